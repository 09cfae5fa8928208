/*
 * Reads the application's configuration settings and turns them into a trial flag, a view type, a
 * home-visibility flag and two paths, falling back to defaults where a value is absent. It also
 * finds the per-user data folder under roaming application data, creating it on first use. Each
 * call reads the configuration again, and no state is kept between calls.
 */
using System;
using System.IO;

namespace Dravabex.QRCode
{
    public class Misc
    {
        public enum EnumViewType
        {
            au,
            docomo,
            softbank,
            general,
            all
        }

        public static bool IsTrial() {
            // The Trial key must exist: AppSettings gives null for a missing key, and calling
            // ToString on that throws. The value is matched ignoring case, so "True" counts as
            // true.
            string val = System.Configuration.ConfigurationManager.AppSettings["Trial"].ToString();
            if (val.ToLower() != "true") return false;
            return true;
        }

        public static Misc.EnumViewType GetViewType() {
            string val = System.Configuration.ConfigurationManager.AppSettings["ViewType"].ToString();
            // The match ignores case, and any unlisted value, "general" included, maps to general.
            switch(val.ToLower()) {
                case "au":
                    return EnumViewType.au;
                case "docomo":
                    return EnumViewType.docomo;
                case "softbank":
                    return EnumViewType.softbank;
                case "all":
                    return EnumViewType.all;
                default:
                    return EnumViewType.general;
            }
        }

        public static bool IsHomeVisible() {
            string val = System.Configuration.ConfigurationManager.AppSettings["HomeView"].ToString();
            if (val.ToLower() == "true") return true;
            return false;
        }

        public static string GetHomeViewPath() {
            string homePath = System.Configuration.ConfigurationManager.AppSettings["HomePath"];
            // A missing or empty HomePath falls back to a path relative to the working directory.
            if (homePath == null || homePath == String.Empty) homePath = "home\\index.htm";
            return homePath;
        }
        public static string GetTitlePath() {
            string titlePath = System.Configuration.ConfigurationManager.AppSettings["TopPane"];
            if (titlePath == null || titlePath == String.Empty) return String.Empty;
            return titlePath;
        }
        /// <summary>
        /// Gives a CRLF separator only if prevString already has text, so joined lines get no
        /// leading blank line; "" gives "", while "a" gives "\r\n".
        /// </summary>
        public static string AppendNewLine(string prevString) {
            string ret = string.Empty; 
            if(prevString.Length>0)
                ret = "\r\n";
            return ret;
        }

        /// <summary>
        /// データ保存ディレクトリを取得(存在しない場合は作成します)
        /// </summary>
        /// <returns></returns>
        public static String GetDataSaveDirectory() {
		    String	rootdir;
            String appDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            rootdir = Path.Combine(appDataDir, "DRAVABEX.com\\QRCode\\2.0\\");
            // The folder is created only when it is absent, and then the path comes from the
            // created DirectoryInfo.
            if (!Directory.Exists(rootdir)) {
                DirectoryInfo dirInfo = Directory.CreateDirectory(rootdir);
                rootdir = dirInfo.FullName;
            }
            return rootdir;
        }
    }
}
