/*
 * Holds one contact's fields and turns them into MECARD text for a QR code, or saves them to and
 * reads them from an XML file with a VCARD root. Save and Laod mirror each other: Save writes one
 * element per property plus a timestamp from DateTimeHelper. Laod finds each element by XPath and
 * overwrites only the properties whose element is present. GetString uses the property values as
 * they stand, so the properties are filled, directly or through Laod, before encoding.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Dravabex.Misc;

namespace Dravabex.QRCode.DoCoMo
{
	/// <summary>
	/// PhoneItem の概要の説明です。
	/// </summary>
	public class PhoneItem : IQRCodeItem, IPersistFile
	{
		/// <summary>
		/// Set only by Laod from the saved timestamp; neither GetString nor Save reads it.
		/// </summary>
		private DateTime _Date;
		private string   _Name;
		private string   _Sound;
		private string   _Tel;
		private string   _TelAv;
		private string   _EMail;
		private string   _Note;
		private string   _BDay;
		private string   _Adr;
		private string   _Url;
		private string	 _NickName;
	
		public PhoneItem()
		{
		}

		public DateTime Date
		{
			get
			{
				return _Date;
			}
			set
			{
				_Date = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public string Sound
		{
			get
			{
				return _Sound;
			}
			set
			{
				_Sound = value;
			}
		}

			
		public string Tel
		{
			get
			{
				return _Tel;
			}
			set
			{
				_Tel = value;
			}
		}

			
		public string TelAv
		{
			get
			{
				return _TelAv;
			}
			set
			{
				_TelAv = value;
			}
		}

		public string EMail
		{
			get
			{
				return _EMail;
			}
			set
			{
				_EMail = value;
			}
		}

		public string Note
		{
			get
			{
				return _Note;
			}
			set
			{
				_Note = value;
			}
		}

		public string BDay
		{
			get
			{
				return _BDay;
			}
			set
			{
				_BDay = value;
			}
		}

		public string Adr
		{
			get
			{
				return _Adr;
			}
			set
			{
				_Adr = value;
			}
		}

		public string Url
		{
			get
			{
				return _Url;
			}
			set
			{
				_Url = value;
			}
		}

		public string NickName
		{
			get
			{
				return _NickName;
			}
			set
			{
				_NickName = value;
			}
		}
		#region	IQRCodeItem メンバ

		public string GetString()
		{
			string strInfo = "MECARD:";

			// A field is left out only when it equals the empty string. A property never set is
			// null, and it is still written with an empty value, as in "N:;".
			if(_Name != string.Empty)
			{
				strInfo += "N:" + _Name + ";";
			}

			if(_Sound != string.Empty)
			{
				strInfo += "SOUND:" + _Sound + ";";
			}

			if(_Tel != string.Empty)
			{
				strInfo += "TEL:" + _Tel + ";";
			}

			if(_TelAv != string.Empty)
			{
				strInfo += "TEL-AV:" + _TelAv + ";";
			}

			if(_EMail != string.Empty)
			{
				strInfo += "EMAIL:" + _EMail + ";";
			}

			if(_Note != string.Empty)
			{
				strInfo += "NOTE:" + _Note + ";";
			}

			if(_BDay != string.Empty)
			{
				strInfo += "BDAY:" + _BDay + ";";
			}

			if(_Adr != string.Empty)
			{
				strInfo += "ADR:" + _Adr + ";";
			}

			if(_Url != string.Empty)
			{
				string strEscapeUrl = _Url;
				// The backslash is doubled first so that the backslashes added for ':', ';' and
				// ',' are not doubled again; for example a:b;c becomes a\:b\;c. Only the URL is
				// escaped this way; the other fields are copied as they are.
				strEscapeUrl = strEscapeUrl.Replace (@"\", @"\\");
				strEscapeUrl = strEscapeUrl.Replace (@":", @"\:");
				strEscapeUrl = strEscapeUrl.Replace (@";", @"\;");
				strEscapeUrl = strEscapeUrl.Replace (@",", @"\,");

				strInfo += "URL:" + strEscapeUrl + ";";
			}

			if(_NickName != string.Empty)
			{
				strInfo += "NICKNAME:" + _NickName + ";";
			}

			// Ends the record; every field already carries its own semicolon, so a card with only
			// the name A gives MECARD:N:A;;.
			strInfo += ";";

			return strInfo;
		}

		public bool Laod(string fileName)
		{
			if (File.Exists(fileName) == false)
			{
				return false;
			}

			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities that the file refers to are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(fileName);

				XmlNodeList list;

				XmlNode rootNode = doc.DocumentElement;
				// The // prefix finds VCARD anywhere in the document, and only the first match of
				// each query is used.
				list = rootNode.SelectNodes("//VCARD/X-QRCODE-LAST-MODIFIED");
				if (list.Count > 0)
				{
					string dateText = list[0].InnerText;
					// A timestamp that does not parse leaves Date unchanged and does not fail the
					// load; the text is parsed twice, once to test it and once to keep the value.
					if (DateTimeHelper.TryParseVFormatDateTime(dateText))
					{
						this.Date = DateTimeHelper.ParseVFormatDateTime (dateText);
					}
				}

				list = rootNode.SelectNodes("//VCARD/N");
				if (list.Count > 0)
				{
					this.Name = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/SOUND");
				if (list.Count > 0)
				{
					this.Sound = list[0].InnerText;
				}

				// This query also matches the TEL element with type VIDEO. Tel gets the plain
				// number because Save writes the plain TEL first, but a file with only the video
				// TEL gives that value to both Tel and TelAv.
				list = rootNode.SelectNodes("//VCARD/TEL");
				if (list.Count > 0)
				{
					this.Tel = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/TEL[@type='VIDEO']");
				if (list.Count > 0)
				{
					this.TelAv = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/EMAIL");
				if (list.Count > 0)
				{
					this.EMail = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/ADR");
				if (list.Count > 0)
				{
					this.Adr = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/BDAY");
				if (list.Count > 0)
				{
					this.BDay = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/NICKNAME");
				if (list.Count > 0)
				{
					this.NickName = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/URL");
				if (list.Count > 0)
				{
					this.Url = list[0].InnerText;
				}

				list = rootNode.SelectNodes("//VCARD/NOTE");
				if (list.Count > 0)
				{
					this.Note = list[0].InnerText;
				}
			}
			catch (XmlException)
			{
				// Only XmlException becomes false; other exceptions, such as I/O errors from Load,
				// reach the caller.
				return false;
			}

			return true;
		}

		/// <summary>
		/// The timestamp written is the current time, not the Date property. Any error returns
		/// false.
		/// </summary>
		public bool Save(string fileName)
		{
			XmlTextWriter writer = null;
			// XMLファイルへ保存する。
			try
			{
				writer = new XmlTextWriter (fileName, System.Text.Encoding.UTF8);

				writer.Formatting = Formatting.Indented;

				writer.WriteStartDocument();

				writer.WriteComment("This is a XML document generated by QRCode2.0");

				writer.WriteStartElement("VCARD");
					DateTime now = DateTime.Now;
					writer.WriteElementString ("X-QRCODE-LAST-MODIFIED", DateTimeHelper.FormatVFormatDateTime (now, true));
					writer.WriteElementString ("N", this.Name);
					writer.WriteElementString ("SOUND", this.Sound);
					writer.WriteElementString ("TEL", this.Tel);
					// Written after the plain TEL so that Laod's first match for //VCARD/TEL is
					// the plain number.
					writer.WriteStartElement("TEL");
						writer.WriteAttributeString ("type", "VIDEO");
						writer.WriteString (this.TelAv);
					writer.WriteEndElement();
					writer.WriteElementString ("EMAIL", this.EMail);
					writer.WriteElementString ("ADR", this.Adr);
					writer.WriteElementString ("BDAY", this.BDay);
					writer.WriteElementString ("NICKNAME", this.NickName);
					writer.WriteElementString ("URL", this.Url);
					writer.WriteElementString ("NOTE", this.Note);
				writer.WriteEndElement();

				writer.WriteEndDocument();
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}

			return true;
		}
		#endregion
	}
}
