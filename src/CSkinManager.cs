/*
 * Saves a CSkin's properties to a binary skin file and reads such files back into CSkin objects,
 * one at a time or for a whole folder. CreateSkinFile writes a header string, a version number,
 * then each property in a fixed order, and finally the raw bytes of an optional banner image.
 * LoadSkinFile reads the same values in the same order and treats whatever bytes are left as the
 * banner, so the two methods must always change together. LoadSkinFiles runs LoadSkinFile over
 * every matching file in a folder. A static SkinChanged event, fired by RaiseEvent, lets any
 * subscriber react when the skin changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
namespace ObviTec
{
    /// <summary>
    /// Class for Skins Management
    /// </summary>
    public class CSkinManager
    {
        /// <summary>
        /// Get or Set skins folder
        /// </summary>
        public string SkinFolder
        {
            get { return _skinFolder; }
            set { _skinFolder = value; }
        }
     /// <summary>
     /// Folder that CreateSkinFile saves into; LoadSkinFile and LoadSkinFiles take their own paths
     /// and do not use it. CreateSkinFile adds a trailing backslash here, and that change stays on
     /// the manager.
     /// </summary>
     private string _skinFolder = "C:\\";
 
        /// <summary>
        /// Skin file header. Every skin file for this manager must contains this header
        /// </summary>
        public const string _Skin_Header = "Encrypt4All Theme File (M.E 26.3.83)";
        /// <summary>
        /// Skin fiel version
        /// </summary>
        public const float _Skin_Version = 1.00f;
        /// <summary>
        /// Skin file extention
        /// </summary>
        public const string _Skin_Extention =".etff";

        /// <summary>
        /// Create new skin file with all its properties and specified settings.
        /// </summary>
        /// <param name="skinObj"> Skin object (CSkin) to create skin file from</param>
        /// <param name="skinFileName"> file to create, with out extention (.etff)</param>
        /// <param name="skinBannerFilePath">Banner file path (image) to add to skin file</param>
        public bool CreateSkinFile(CSkin skinObj, string skinFileName, string skinBannerFilePath)
        {
            // Both are declared outside the try so the finally block can close whichever of them
            // was opened before a failure.
            FileStream fs=null;
            BinaryWriter binWriter=null;
            try
            {
                #region Create File
                // Only a missing trailing backslash is added, so a folder that already ends with
                // one is left as it is.
                if (SkinFolder.EndsWith("\\"))
                {}
                else
                {
                    SkinFolder += "\\";
                }
                // For example, SkinFolder "Themes" becomes "Themes\\", and the name "Blue" gives
                // "Themes\\Blue.etff".
                string fullPath = SkinFolder  + skinFileName + _Skin_Extention;
                // FileMode.Create replaces any existing file of that name.
                fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write);
                binWriter = new BinaryWriter(fs);
                #endregion
                #region Write Properties
                // From here on, the order of writes is the file format: LoadSkinFile reads each
                // value back by position, with no names or markers, so inserting, removing or
                // reordering a line here needs the same change there.
                binWriter.Write(_Skin_Header);
                binWriter.Write(_Skin_Version);
                // BinaryWriter stores a string with a length prefix, which ReadString uses to find
                // its end; a null string throws, and the method then returns false.
                binWriter.Write(skinObj.AuthorName);
                // Colors are stored as their 32-bit ARGB value, and the loader rebuilds them with
                // Color.FromArgb; a named color comes back as a plain ARGB color with the same
                // value.
                binWriter.Write(skinObj.ButtonsBackColor.ToArgb());
                binWriter.Write(skinObj.ButtonsBorderColor.ToArgb());
                // LoadSkinFile reads this value back with ReadInt32, so it must take exactly four
                // bytes here.
                binWriter.Write(skinObj.ButtonsBorderSize);
                binWriter.Write(skinObj.ButtonsDownColor.ToArgb());
                // The FlatStyle is stored as its enum name, and LoadSkinFile turns it back with
                // Enum.Parse.
                binWriter.Write(skinObj.ButtonsFlatStyle.ToString());
                binWriter.Write(skinObj.ButtonsForeColor.ToArgb());
                binWriter.Write(skinObj.ButtonsHoverColor.ToArgb());
                // A bool takes a single byte, which LoadSkinFile reads with ReadBoolean.
                binWriter.Write(skinObj.ButtonsVisualStyle);
                binWriter.Write(skinObj.BYString);
                binWriter.Write(skinObj.ChecksBackColor.ToArgb());
                binWriter.Write(skinObj.ChecksForeColor.ToArgb());
                binWriter.Write(skinObj.ComboBackColor.ToArgb());
                binWriter.Write(skinObj.ComboForeColor.ToArgb());
                binWriter.Write(skinObj.ContainerBackColor.ToArgb());
                binWriter.Write(skinObj.ContainerVisual);
                binWriter.Write(skinObj.CopoyRight);
                binWriter.Write(skinObj.EMail);
                binWriter.Write(skinObj.FormsBackColor.ToArgb());
                binWriter.Write(skinObj.GroupsBackColor.ToArgb());
                binWriter.Write(skinObj.GroupsForeColor.ToArgb());
                binWriter.Write(skinObj.Information);
                binWriter.Write(skinObj.LabelsBackColor.ToArgb());
                binWriter.Write(skinObj.LabelsForeColor.ToArgb());
                binWriter.Write(skinObj.LinksActiveColor.ToArgb());
                binWriter.Write(skinObj.LinksForeColor.ToArgb());
                binWriter.Write(skinObj.ListBoxBackColor.ToArgb());
                binWriter.Write(skinObj.ListBoxForeColor.ToArgb());
                binWriter.Write(skinObj.ListsBackColor.ToArgb());
                binWriter.Write(skinObj.ListsForeColor.ToArgb());
                binWriter.Write(skinObj.MainMenusForeColor.ToArgb());
                binWriter.Write(skinObj.MenuForeColor.ToArgb());
                binWriter.Write(skinObj.MenusBackColor.ToArgb());
                binWriter.Write(skinObj.MenuVisual);
                binWriter.Write(skinObj.Name);
                binWriter.Write(skinObj.Notes);
                binWriter.Write(skinObj.PanelsBackColor.ToArgb());
                binWriter.Write(skinObj.ProgressBackColor.ToArgb());
                binWriter.Write(skinObj.ProgressBorderColor.ToArgb());
                binWriter.Write(skinObj.ProgressForeColor.ToArgb());
                binWriter.Write(skinObj.ProgressVisual);
                binWriter.Write(skinObj.Site);
                binWriter.Write(skinObj.SkinMaker);
                binWriter.Write(skinObj.SplitterBackColor.ToArgb());
                binWriter.Write(skinObj.StatusBarBackColor.ToArgb());
                binWriter.Write(skinObj.StatusBarForeColor.ToArgb());
                binWriter.Write(skinObj.TabsVisualStyle);
                binWriter.Write(skinObj.TextBoxsBackColor.ToArgb());
                binWriter.Write(skinObj.TextBoxsForeColor.ToArgb());
                binWriter.Write(skinObj.ToolBarBackColor.ToArgb());
                binWriter.Write(skinObj.ToolBarForeColor.ToArgb());
                binWriter.Write(skinObj.ToolBarVisual);
                binWriter.Write(skinObj.TreeBackColor.ToArgb());
                binWriter.Write(skinObj.TreesForColor.ToArgb());
                binWriter.Write(skinObj.TreesLinesColor.ToArgb());
                binWriter.Write(skinObj.WithString);
                // Last fixed-size value; everything written after it is treated by the loader as
                // banner image bytes.
                binWriter.Write(skinObj.FormBanner.ToArgb());
                // With no banner path, the file ends here, and LoadSkinFile finds no bytes left
                // and leaves Banner unset.
                if(string.IsNullOrEmpty(skinBannerFilePath))
                {}
                else
                {
                    FileStream bannerStream = null;
                    BinaryReader bannerBinReader = null;
                    byte[] bannerBytes=null;
                    try
                    {
                        bannerStream = new FileStream(skinBannerFilePath, FileMode.Open, FileAccess.Read);
                        bannerBinReader = new BinaryReader(bannerStream);
                        // The whole banner file is read in one call; Convert.ToInt32 throws for
                        // files too long for an int, and the inner catch then skips the banner.
                        bannerBytes = bannerBinReader.ReadBytes(Convert.ToInt32(bannerStream.Length));
                        // Written raw with no length prefix, so the banner can only sit at the end
                        // of the file, where the loader reads up to end of file.
                        binWriter.Write(bannerBytes);
                        bannerBytes = null;
                        bannerBinReader.Close();
                        bannerStream.Close();

                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Any failure while reading the banner is caught above, so the skin file
                        // is still finished and the method still returns true, only without a
                        // banner or with only part of one.
                        if (bannerBytes == null)
                        { }
                        else
                        {
                            bannerBytes = null;
                        }
                        // Closing again here after the close in the try block is harmless, as a
                        // second Close on a reader or stream does nothing.
                        if (bannerBinReader == null)
                        { }
                        else
                        {
                            bannerBinReader.Close();
                        }
                        if (bannerStream == null)
                        { }
                        else
                        {
                            bannerStream.Close();
                        }
                    }
                }
                // Closing the writer flushes its buffered data to the file before success is
                // reported.
                binWriter.Close();
                fs.Close();
                return true;
                #endregion

            }
            catch
            {
            // Any exception, such as a folder that does not exist or a null property string, ends
            // here as false.
            return false;
            }
            finally
            {
                // Runs on both success and failure, so the output file is never left open.
                if (binWriter == null)
                { }
                else{
                    binWriter.Close();
                }
                if (fs == null)
                { }
                else
                {
                    fs.Close();
                }
            }
        }
       /// <summary>
        /// Load skin file as CSkin object
        /// </summary>
        /// <param name="skinFilePath">Path for skin file to load</param>
        /// <returns>CSkin Object</returns>
        public CSkin LoadSkinFile(string skinFilePath)
        {
            FileStream fs = null;
            BinaryReader binRead = null;
            try
            {
                CSkin skin = null;
                #region Load Skin
                // Unlike CreateSkinFile, this takes the full path including the extension and does
                // not use SkinFolder.
                fs = new FileStream(skinFilePath, FileMode.Open, FileAccess.Read);
                binRead = new BinaryReader(fs);
                // A file that is not a skin file can make this read throw or return other text;
                // either way the result is null.
                string header = binRead.ReadString();
                // When the header does not match, skin stays null and the method returns null
                // without reading any further.
                if (header == _Skin_Header)
                {
                    skin = new CSkin();
                    // Each of the following reads must match the write at the same place in
                    // CreateSkinFile, in both type and order.
                    skin.Version = binRead.ReadSingle();
                    skin.AuthorName = binRead.ReadString();
                    skin.ButtonsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ButtonsBorderColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ButtonsBorderSize = binRead.ReadInt32();
                    skin.ButtonsDownColor = Color.FromArgb(binRead.ReadInt32());
                    // A name that is not a FlatStyle member makes Enum.Parse throw, and the outer
                    // catch returns null for the whole skin.
                    skin.ButtonsFlatStyle = (FlatStyle)Enum.Parse(typeof(FlatStyle), binRead.ReadString());
                    skin.ButtonsForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ButtonsHoverColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ButtonsVisualStyle = binRead.ReadBoolean();
                    skin.BYString = binRead.ReadString();
                    skin.ChecksBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ChecksForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ComboBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ComboForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ContainerBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ContainerVisual = binRead.ReadBoolean();
                    skin.CopoyRight = binRead.ReadString();
                    skin.EMail = binRead.ReadString();
                    skin.FormsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.GroupsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.GroupsForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.Information = binRead.ReadString();
                    skin.LabelsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.LabelsForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.LinksActiveColor = Color.FromArgb(binRead.ReadInt32());
                    skin.LinksForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ListBoxBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ListBoxForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ListsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ListsForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.MainMenusForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.MenuForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.MenusBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.MenuVisual = binRead.ReadBoolean();
                    skin.Name = binRead.ReadString();
                    skin.Notes = binRead.ReadString();
                    skin.PanelsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ProgressBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ProgressBorderColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ProgressForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ProgressVisual = binRead.ReadBoolean();
                    skin.Site = binRead.ReadString();
                    skin.SkinMaker = binRead.ReadString();
                    skin.SplitterBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.StatusBarBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.StatusBarForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.TabsVisualStyle = binRead.ReadBoolean();
                    skin.TextBoxsBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.TextBoxsForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ToolBarBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ToolBarForeColor = Color.FromArgb(binRead.ReadInt32());
                    skin.ToolBarVisual = binRead.ReadBoolean();
                    skin.TreeBackColor = Color.FromArgb(binRead.ReadInt32());
                    skin.TreesForColor = Color.FromArgb(binRead.ReadInt32());
                    skin.TreesLinesColor = Color.FromArgb(binRead.ReadInt32());
                    skin.WithString = binRead.ReadString();
                    // After this read the stream sits at the start of the optional banner bytes.
                    skin.FormBanner = Color.FromArgb(binRead.ReadInt32());
                    MemoryStream ms = null;
                    byte[] imgBytes = null;
                    try
                    {
                        // Reads every byte left in the file; with no banner this is an empty
                        // array, Image.FromStream then throws, and the empty catch leaves Banner
                        // unset while the skin is still returned.
                        imgBytes = binRead.ReadBytes(Convert.ToInt32(fs.Length - fs.Position));
                        ms = new MemoryStream(imgBytes);
                        // GDI+ needs the source stream kept open for as long as an Image made from
                        // it exists; copying into a new Bitmap removes that need, so both the
                        // image and the MemoryStream can be released.
                        Image img = Image.FromStream(ms);
                        skin.Banner = new Bitmap(img);
                        img.Dispose();
                        imgBytes = null;
                        ms.Close();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        imgBytes=null;
                        if (ms == null)
                        { }
                        else
                        {
                            ms.Close();
                        }
                    }
                }
                else
                { 
                // not good file
                }
                #endregion
                binRead.Close();
                fs.Close();
                // Returns null when the header did not match, since skin is only created inside
                // the header check.
                return skin;
            }
            catch
            {         
                // An unreadable file, a file cut short or an unknown FlatStyle name all end here
                // as null; LoadSkinFiles relies on this to skip such files.
                return null;
            }
            finally
            {
                // Closing here covers the exception paths; after the normal closes above, a second
                // Close does nothing.
                if (binRead == null)
                { }
                else
                {
                    binRead.Close();
                }          
                if (fs == null)
                { }
                else
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Load every skin file of a folder as CSkin objects
        /// </summary>
        /// <param name="folderPath">Folder Path</param>
        /// <param name="skinExtention">Skin Extention, must start with '.' ex: .skn</param>
        /// <returns>CSkin objects List, or null when the folder can't be read</returns>
        public CSkin[] LoadSkinFiles(string folderPath, string skinExtention)
        {
            try
            {
                // Every file whose name ends in skinExtention is read with LoadSkinFile; a file
                // that it refuses (null) is left out.
                List<CSkin> skins = new List<CSkin>();
                // Directory.GetFiles lists only the folder's own files, not those in its
                // subfolders, and throws when the folder is missing, which the catch turns into
                // null.
                foreach (string skinFilePath in Directory.GetFiles(folderPath))
                {
                    // EndsWith is case-sensitive here, so with the extension ".etff" a file ending
                    // ".ETFF" is not loaded.
                    if (skinFilePath.EndsWith(skinExtention))
                    {
                        CSkin skin = LoadSkinFile(skinFilePath);
                        if (skin == null)
                        { }
                        else
                        {
                            skins.Add(skin);
                        }
                    }
                }
                // An existing folder with no usable skins gives an empty array, not null.
                return skins.ToArray();
            }
            catch
            {
                // Null is returned only when the folder cannot be listed; bad single files are
                // already turned into null by LoadSkinFile and left out above.
                return null;
            }
            finally
            {
            }
        }
        #region Skin Changed Event
        public delegate void SkinChangedEventHandler();
        /// <summary>
        /// The field is static, so every subscriber shares one list no matter which CSkinManager
        /// instance or class added it.
        /// </summary>
        private static SkinChangedEventHandler _skinChanged;
        public static event SkinChangedEventHandler SkinChanged
        {
            // On a static accessor, Synchronized locks on the type, so adding and removing
            // handlers from several threads cannot lose a change to the shared list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _skinChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _skinChanged -= value;
            }
        }
        /// <summary>
        /// Rise Skin Changed Event Form Other Classes.
        /// This will call all library objects and apply the new skin
        /// </summary>
        public static void RaiseEvent()
        {
            // With no subscribers the field is null, and raising the event then does nothing.
            if (_skinChanged == null)
            { }
            else
            {
                // Handlers run one after another on the calling thread in the order they were
                // added; an exception from one stops the rest and reaches the caller.
                _skinChanged();
            }
        }
        #endregion
    }
}
