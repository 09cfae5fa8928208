using System;
using System.IO;
using System.Text;
using System.Xml;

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

        /// <summary>
        /// The Trial key must exist, or ToString throws on null. Any value other than "true"
        /// (case-insensitive) means false.
        /// </summary>
        public static bool IsTrial() {
            string val = System.Configuration.ConfigurationManager.AppSettings["Trial"].ToString();
            if (val.ToLower() != "true") return false;
            return true;
        }

        public static Misc.EnumViewType GetViewType() {
            // The ViewType key must exist. Unrecognized values fall back to general.
            string val = System.Configuration.ConfigurationManager.AppSettings["ViewType"].ToString();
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
            // HomeView must exist. Only "true" in any case makes the home page visible.
            string val = System.Configuration.ConfigurationManager.AppSettings["HomeView"].ToString();
            if (val.ToLower() == "true") return true;
            return false;
        }

        public static string GetHomeViewPath() {
            string homePath = System.Configuration.ConfigurationManager.AppSettings["HomePath"];
            // A missing or empty setting falls back to a path relative to the working directory.
            if (homePath == null || homePath == String.Empty) homePath = "home\\index.htm";
            return homePath;
        }
        public static string GetTitlePath() {
            string titlePath = System.Configuration.ConfigurationManager.AppSettings["TopPane"];
            // Unlike HomePath, a missing TopPane gives an empty string rather than a default.
            if (titlePath == null || titlePath == String.Empty) return String.Empty;
            return titlePath;
        }
        /// <summary>
        /// Returns only the separator, not the joined text. It is CRLF when prevString is non-empty
        /// and empty otherwise. prevString must not be null.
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
            // Both branches return the same directory. The combined path keeps its trailing
            // separator.
            rootdir = Path.Combine(appDataDir, "DRAVABEX.com\\QRCode\\2.0\\");
            if (!Directory.Exists(rootdir)) {
                DirectoryInfo dirInfo = Directory.CreateDirectory(rootdir);
                rootdir = dirInfo.FullName;
            }
            return rootdir;
        }
    }
}

namespace Dravabex.QRCode.General
{
	/// <summary>
	/// VBOOKMARKクラスは 一般用QR Codeのブックマークの内容を保持するクラスです
	/// </summary>
	public class BookmarkItem : IQRCodeItem, IPersistFile
	{
		#region メンバー
		private DateTime _Date;	
		private String _Title;
		private String _Url;
		#endregion
		#region プロパティ
		public DateTime Date {
			get {
				return _Date;
			}
			set {
				_Date = value;
			}
		}
		public String Title {
			get {
				return _Title;
			}
			set {
				_Title = value;
			}
		}
		public String Url {
			get {
				return _Url;
			}
			set {
				_Url = value;
			}
		}
		#endregion

		#region コンストラクタ
        public BookmarkItem()
        {
        }
        #endregion

		#region パブリックメソッド
		public String GetString()
		{
			String ret = string.Empty;
		
			if (_Title != string.Empty)
			{
				ret += Misc.AppendNewLine(ret);
				ret += _Title;
			}
			if (_Url != string.Empty)
			{
				ret += Misc.AppendNewLine(ret);
				ret += _Url;
			}
			return ret;
		}
		#endregion
        #region IPersistFileメンバ
        public bool Laod(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            try {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(fileName);

                System.Xml.XmlNode rootNode = doc.DocumentElement;
                // Only the first match of each element is read. Missing elements leave their
                // properties unchanged.
                System.Xml.XmlNodeList elems = rootNode.SelectNodes("//VBOOKMARK/X-QRCODE-LAST-MODIFIED");
                if (elems.Count > 0) {
                    String xmlText = elems.Item(0).InnerText;
                    // An unparsable timestamp keeps the previous Date.
                    if (Dravabex.Misc.DateTimeHelper.TryParseVFormatDateTime(xmlText))
                        this.Date = Dravabex.Misc.DateTimeHelper.ParseVFormatDateTime(xmlText);
                }
                elems = rootNode.SelectNodes("//VBOOKMARK/TITLE");
                if (elems.Count > 0)
                    this.Title = elems.Item(0).InnerText;
                elems = rootNode.SelectNodes("//VBOOKMARK/URL");
                if (elems.Count > 0)
                    this.Url = elems.Item(0).InnerText;
            } catch (XmlException) {
                return false;
            }
            return true;
        }

        public bool Save(string fileName)
        {
            try {
                XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteComment("This is a XML document generated by QRCode2.0");
                writer.WriteStartElement("VBOOKMARK");
                // The stamp is always the current time, not the Date property.
                DateTime modifiedDate = System.DateTime.Now;
                writer.WriteElementString("X-QRCODE-LAST-MODIFIED", Dravabex.Misc.DateTimeHelper.FormatVFormatDateTime(modifiedDate, true));
                writer.WriteElementString("TITLE", Title);
                writer.WriteElementString("URL", Url);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            } catch (XmlException) {
                return false;
            }
            return true;
        }
        #endregion

	}
}
