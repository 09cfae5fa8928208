/*
 * Holds one phone-book entry and moves it between three forms. GetString flattens the fields into
 * labelled lines for QR encoding, Save writes them as a VCARD XML document, and Laod reads such a
 * document back. Save and Laod share the element names and the order of the repeated TEL and EMAIL
 * elements, so the two must change together.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml;
using Dravabex.Misc;

namespace Dravabex.QRCode.Au
{
	/// <summary>
	/// PhoneItem の概要の説明です。
	/// </summary>
	public class PhoneItem : Dravabex.QRCode.IQRCodeItem
	{
		/// <summary>
		/// Set only by Laod from X-QRCODE-LAST-MODIFIED; Save stamps the current time instead of
		/// writing this value.
		/// </summary>
		private DateTime _Date;

		/// <summary>
		/// Left null by the constructor, like the other string fields; GetString treats null as
		/// present because it compares only against String.Empty.
		/// </summary>
		private string _Name;
		private string _Sound;
		private string _EMail1;
		private string _EMail2;
		private string _EMail3;
		private string _Tel1;
		private string _Tel2;
		private string _Tel3;
		private string _Adr;
		private string _Note;

		public PhoneItem()
		{
		}

		#region Public Properties
		public DateTime Date
		{
			set { _Date = value; }
			get { return _Date; }
		}

		public string Name
		{
			set { _Name = value; }
			get { return _Name; }
		}
		public string Sound
		{
			set { _Sound = value; }
			get { return _Sound; }
		}
		public string EMail1
		{
			set { _EMail1 = value; }
			get { return _EMail1; }
		}
		public string EMail2
		{
			set { _EMail2 = value; }
			get { return _EMail2; }
		}
		public string EMail3
		{
			set { _EMail3 = value; }
			get { return _EMail3; }
		}
		public string Tel1
		{
			set { _Tel1 = value; }
			get { return _Tel1; }
		}
		public string Tel2
		{
			set { _Tel2 = value; }
			get { return _Tel2; }
		}
		public string Tel3
		{
			set { _Tel3 = value; }
			get { return _Tel3; }
		}
		public string Adr
		{
			set { _Adr = value; }
			get { return _Adr; }
		}
		public string Note
		{
			set { _Note = value; }
			get { return _Note; }
		}
		#endregion
		public string GetString()
		{
			// Lines come in fixed order MEMORY, NAME1, NAME2, MAIL1-3, TEL1-3, ADD; each is
			// preceded by whatever Misc.AppendNewLine returns for the text built so far.
			string v = string.Empty;
			if (_Note != String.Empty)
			{

				v += Misc.AppendNewLine(v);
				// MEMORY is always written, with the note or empty, and because this assigns
				// rather than appends, the text always begins with this label.
				v = String.Format(
					"MEMORY:{0}",
					_Note);
			}
			else
			{
				v += Misc.AppendNewLine(v);
				v = String.Format(
					"MEMORY:");
			}
			// Example: Name "Taro" and Tel1 "0312" with the rest empty gives MEMORY:, NAME1:Taro,
			// TEL1:0312 in that order; a null field still emits its label with nothing after the
			// colon.
			if (_Name != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"NAME1:{0}",
					_Name);
			}

			if (_Sound != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"NAME2:{0}",
					_Sound);
			}

			if (_EMail1 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"MAIL1:{0}",
					_EMail1);
			}
			if (_EMail2 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"MAIL2:{0}",
					_EMail2);
			}
			if (_EMail3 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"MAIL3:{0}",
					_EMail3);
			}

			if (_Tel1 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"TEL1:{0}",
					_Tel1);
			}
			if (_Tel2 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"TEL2:{0}",
					_Tel2);
			}
			if (_Tel3 != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"TEL3:{0}",
					_Tel3);
			}

			if (_Adr != String.Empty)
			{
				v += Misc.AppendNewLine(v);
				v += String.Format(
					"ADD:{0}",
					_Adr);
			}
			
			v += Misc.AppendNewLine(v);
			
			return v;
		}

		/// <summary>
		/// XML ファイルを読み込む。
		/// </summary>
		/// <param name="fileName"></param>
		public bool Laod(string fileName)
		{
			// A missing file returns false before any field changes; fields with no matching
			// element keep their current values.
			if (!File.Exists(fileName))
			{
				return false;
			}

			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, external DTDs or entities are not fetched while loading.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(fileName);

				XmlNodeList xmlNodeList;
				XmlNode node = xmlDocument.DocumentElement;

				// The //VCARD paths match anywhere in the document, and single-valued fields take
				// only the first match.
				xmlNodeList = node.SelectNodes("//VCARD/X-QRCODE-LAST-MODIFIED");
				if (xmlNodeList.Count > 0)
				{
					string s = xmlNodeList.Item(0).InnerText;
					// Date changes only when the text passes the helper's check, so an unparsable
					// stamp leaves it as it was.
					if (DateTimeHelper.TryParseVFormatDateTime(s))
					{
						this.Date = DateTimeHelper.ParseVFormatDateTime(s);
					}
				}

				// 1
				xmlNodeList = node.SelectNodes("//VCARD/N");
				if (xmlNodeList.Count > 0)
				{
					this.Name = xmlNodeList.Item(0).InnerText;
				}

				// 2
				xmlNodeList = node.SelectNodes("//VCARD/SOUND");
				if (xmlNodeList.Count > 0)
				{
					this.Sound = xmlNodeList.Item(0).InnerText;
				}

				// 3
				xmlNodeList = node.SelectNodes("//VCARD/TEL");
				// The first three TEL elements fill Tel1 to Tel3 in document order; extra ones are
				// ignored, and with one match Tel2 and Tel3 stay unchanged.
				if (xmlNodeList.Count > 0)
				{
					this.Tel1 = xmlNodeList.Item(0).InnerText;
				}
				if (xmlNodeList.Count > 1)
				{
					this.Tel2 = xmlNodeList.Item(1).InnerText;
				}
				if (xmlNodeList.Count > 2)
				{
					this.Tel3 = xmlNodeList.Item(2).InnerText;
				}

				// 4
				xmlNodeList = node.SelectNodes("//VCARD/EMAIL");
				if (xmlNodeList.Count > 0)
				{
					this.EMail1 = xmlNodeList.Item(0).InnerText;
				}
				if (xmlNodeList.Count > 1)
				{
					this.EMail2 = xmlNodeList.Item(1).InnerText;
				}
				if (xmlNodeList.Count > 2)
				{
					this.EMail3 = xmlNodeList.Item(2).InnerText;
				}

				// 5
				xmlNodeList = node.SelectNodes("//VCARD/ADR");
				if (xmlNodeList.Count > 0)
				{
					this.Adr = xmlNodeList.Item(0).InnerText;
				}

				// 6
				xmlNodeList = node.SelectNodes("//VCARD/NOTE");
				if (xmlNodeList.Count > 0)
				{
					this.Note = xmlNodeList.Item(0).InnerText;
				}
			}
			catch(XmlException)
			{
				// Only malformed XML yields false here; other exceptions, such as I/O failures,
				// reach the caller.
				return false;
			}

			return true;
		}

		/// <summary>
		/// XML ファイルに保存する
		/// </summary>
		/// <param name="fileName"></param>
		public bool Save(string fileName)
		{
			// Declared outside try so finally can close the writer even after a write throws.
			XmlTextWriter xmlTextWriter = null;
			try
			{
				xmlTextWriter =
					new XmlTextWriter(fileName, Encoding.UTF8);
				//書式付き
				xmlTextWriter.Formatting = Formatting.Indented;
				//Documentの開始
				xmlTextWriter.WriteStartDocument();
				//コメントを配置
				xmlTextWriter.WriteComment("This is a XML document generated by QRCode2.0");
				//Root要素の開始
				xmlTextWriter.WriteStartElement("VCARD");
				//各項目のノードを書く
				DateTime dateTime = DateTime.Now;
				xmlTextWriter.WriteElementString(
					"X-QRCODE-LAST-MODIFIED",
					DateTimeHelper.FormatVFormatDateTime(dateTime, true));
				xmlTextWriter.WriteElementString("N", Name);
				xmlTextWriter.WriteElementString("SOUND", Sound);
				// All three TEL and EMAIL elements are written even when empty, keeping positions
				// fixed so Laod maps them back to the same numbered fields.
				xmlTextWriter.WriteElementString("TEL", Tel1);
				xmlTextWriter.WriteElementString("TEL", Tel2);
				xmlTextWriter.WriteElementString("TEL", Tel3);
				xmlTextWriter.WriteElementString("EMAIL", EMail1);
				xmlTextWriter.WriteElementString("EMAIL", EMail2);
				xmlTextWriter.WriteElementString("EMAIL", EMail3);
				xmlTextWriter.WriteElementString("ADR", Adr);
				xmlTextWriter.WriteElementString("NOTE", Note);

				//閉じて閉じて
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteEndDocument();
			}
			catch(Exception)
			{
				// Any exception during writing returns false; the file may be left incomplete.
				return false;
			}
			finally
			{
				if (xmlTextWriter != null)
				{
					xmlTextWriter.Close();
				}
			}

			return true;
		}
	}
}
