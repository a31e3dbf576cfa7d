/*
 * Tests CSkinManager against real files, each test in a fresh temporary folder. Skins are saved
 * with CreateSkinFile, read back with LoadSkinFile or LoadSkinFiles, and compared by reflection
 * over the properties that SavedProperties returns. Other tests check that foreign or missing
 * input gives null or false instead of a skin. They also check that the static SkinChanged event
 * reaches only handlers that are still subscribed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace ObviTec.Tests
{
    public class CSkinManagerTests
    {
        #region Helpers
        private static string NewFolder()
        {
            // A random name under the temp path gives each test its own folder, so LoadSkinFiles
            // in one test never sees skins saved by another.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The CSkin properties that a skin file holds
        /// </summary>
        private static PropertyInfo[] SavedProperties()
        {
            // Only writable properties are compared, minus these five; Banner is checked
            // separately by its size after loading.
            string[] notSaved = { "Banner", "Version", "FilePath", "RadioBackColor", "RadioForeColor" };
            return typeof(CSkin).GetProperties().Where(p => p.CanWrite && !notSaved.Contains(p.Name)).ToArray();
        }

        private static void SaveNamedSkin(CSkinManager manager, string name)
        {
            CSkin skin = new CSkin();
            skin.Name = name;
            // Fails the calling test if saving is refused, since a named default skin without a
            // banner is expected to save.
            Assert.True(manager.CreateSkinFile(skin, name, null));
        }
        #endregion

        [Fact]
        public void SavedSkinLoadsBackWithItsValuesAndBanner()
        {
            string folder = NewFolder();
            string bannerPath = Path.Combine(folder, "banner.png");
            using (Bitmap banner = new Bitmap(5, 4))
            {
                // The banner is a real 5x4 PNG on disk, so the size check after loading shows it
                // was stored and read back.
                banner.Save(bannerPath, ImageFormat.Png);
            }
            CSkin skin = new CSkin();
            int n = 1;
            foreach (PropertyInfo property in SavedProperties())
            {
                // Each saved property gets a value unlike its default. Colors step by 0x010203, so
                // the first is 0x010203 and the next is 0x020406. Strings carry the running count,
                // which colors share, and bools are flipped.
                if (property.PropertyType == typeof(Color))
                    property.SetValue(skin, Color.FromArgb(n++ * 0x010203));
                else if (property.PropertyType == typeof(string))
                    property.SetValue(skin, "text " + n++);
                else if (property.PropertyType == typeof(bool))
                    property.SetValue(skin, !(bool)property.GetValue(skin));
            }
            skin.ButtonsBorderSize = 3;
            skin.ButtonsFlatStyle = FlatStyle.Popup;
            CSkinManager manager = new CSkinManager();
            manager.SkinFolder = folder;

            Assert.True(manager.CreateSkinFile(skin, "Round", bannerPath));
            CSkin loaded = manager.LoadSkinFile(manager.SkinFolder + "Round" + CSkinManager._Skin_Extention);

            foreach (PropertyInfo property in SavedProperties())
            {
                object expected = property.GetValue(skin);
                object actual = property.GetValue(loaded);
                if (expected is Color)
                {
                    // Colors are compared as ARGB values, because Color equality also compares
                    // whether a color is named or known.
                    expected = ((Color)expected).ToArgb();
                    actual = ((Color)actual).ToArgb();
                }
                Assert.True(Equals(expected, actual), property.Name + ": " + expected + " became " + actual);
            }
            Assert.Equal(new Size(5, 4), loaded.Banner.Size);

            // Round-trips the loaded skin through XmlSerializer to show that a loaded CSkin still
            // serializes, with its Name intact.
            XmlSerializer serializer = new XmlSerializer(typeof(CSkin));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, loaded);
            Assert.Equal(skin.Name, ((CSkin)serializer.Deserialize(new StringReader(xml.ToString()))).Name);
        }

        [Fact]
        public void RefusedFilesAndMissingParts()
        {
            string folder = NewFolder();
            CSkinManager manager = new CSkinManager();
            manager.SkinFolder = folder;

            string otherHeader = Path.Combine(folder, "other.etff");
            using (BinaryWriter writer = new BinaryWriter(File.Create(otherHeader)))
            {
                writer.Write("Some Other Theme File");
            }
            // A file that starts with some other string is refused with null, as are a missing
            // file and a missing folder.
            Assert.Null(manager.LoadSkinFile(otherHeader));
            Assert.Null(manager.LoadSkinFile(Path.Combine(folder, "missing.etff")));
            Assert.Null(manager.LoadSkinFiles(Path.Combine(folder, "missing"), CSkinManager._Skin_Extention));

            CSkin noNotes = new CSkin();
            noNotes.Notes = null;
            // Saving a skin whose Notes is null is refused, and CreateSkinFile reports this with
            // false.
            Assert.False(manager.CreateSkinFile(noNotes, "NoNotes", null));

            SaveNamedSkin(manager, "NoBanner");
            CSkin loaded = manager.LoadSkinFile(manager.SkinFolder + "NoBanner" + CSkinManager._Skin_Extention);
            Assert.Equal("NoBanner", loaded.Name);
            Assert.Null(loaded.Banner);
        }

        [Fact]
        public void LoadSkinFilesGivesTheSkinsOfAFolder()
        {
            string folder = NewFolder();
            CSkinManager manager = new CSkinManager();
            manager.SkinFolder = folder;
            SaveNamedSkin(manager, "Dark");
            SaveNamedSkin(manager, "Light");
            // A non-skin file with the skin extension and a real skin under another extension must
            // both be left out of the result.
            File.WriteAllText(Path.Combine(folder, "notes.etff"), "not a skin file");
            File.Copy(Path.Combine(folder, "Dark.etff"), Path.Combine(folder, "Dark.bak"));

            CSkin[] skins = manager.LoadSkinFiles(folder, CSkinManager._Skin_Extention);

            // The names are sorted first, so the test does not depend on the order LoadSkinFiles
            // returns them in.
            Assert.Equal(new[] { "Dark", "Light" }, skins.Select(s => s.Name).OrderBy(s => s));
        }

        [Fact]
        public void RaiseEventCallsSubscribedHandlersOnly()
        {
            int calls = 0;
            CSkinManager.SkinChangedEventHandler handler = delegate { calls++; };

            CSkinManager.SkinChanged += handler;
            CSkinManager.RaiseEvent();
            // After removal, the second RaiseEvent must not reach the handler, so calls stays at
            // 1; handlers added elsewhere cannot touch this local counter.
            CSkinManager.SkinChanged -= handler;
            CSkinManager.RaiseEvent();

            Assert.Equal(1, calls);
        }
    }
}
