using System;
using System.Drawing;
using ObviTec;

namespace SkinExample
{
    /// <summary>
    /// Saves one skin into a folder, lists every skin file of that folder and raises the
    /// skin-changed event, as a caller of the library does.
    /// Usage: SkinExample FOLDER NAME [BANNER-IMAGE]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            CSkinManager.SkinChanged += delegate { Console.WriteLine("SkinChanged raised"); };

            CSkin skin = new CSkin();
            skin.Name = args[1];
            skin.AuthorName = args[1];
            skin.ButtonsBackColor = Color.SteelBlue;
            skin.FormsBackColor = Color.WhiteSmoke;
            skin.LabelsForeColor = Color.DarkSlateGray;

            CSkinManager manager = new CSkinManager();
            manager.SkinFolder = args[0];
            string bannerPath = null;
            if (args.Length > 2)
            {
                bannerPath = args[2];
            }
            Console.WriteLine("CreateSkinFile: " + manager.CreateSkinFile(skin, args[1], bannerPath));

            foreach (CSkin loaded in manager.LoadSkinFiles(args[0], CSkinManager._Skin_Extention))
            {
                string banner = "no banner";
                if (loaded.Banner == null)
                { }
                else
                {
                    banner = "banner " + loaded.Banner.Width + "x" + loaded.Banner.Height;
                }
                Console.WriteLine("{0} by {1}, ButtonsBackColor {2}, {3}, IsValidSkinForVersion {4}",
                    loaded.Name, loaded.AuthorName, loaded.ButtonsBackColor, banner, loaded.IsValidSkinForVersion);
            }

            CSkinManager.RaiseEvent();
        }
    }
}
