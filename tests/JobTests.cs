/*
 * xUnit tests drive the whole program through its main window. Each test starts it, picks a
 * carrier and a function, types into the shown view's text boxes and clicks buttons. It then
 * asserts on window texts, on the types of the views shown and on the lists of strings that
 * Ui.Dialogs returns. Open and InPrintForm hold the steps that many tests share. Other tests build
 * a view directly to check Save and Laod against XML files in the temp folder, and delete those
 * files in finally blocks so that a failed assertion leaves nothing behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using MainForm = Dravabex.QRCode.Form;

namespace QRCode.Tests
{
	/// <summary>
	/// One test a job of the program, through the main window as a user starts and clicks it.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// Expected as the first string, ahead of PrintForm, in every create test that gets past
		/// validation.
		/// </summary>
		const string TrialNotice = "体験版では[印刷]、[保存]、[作成]の機能はご利用いただけません。";

		/// <summary>
		/// The main window with a carrier chosen (-1 keeps キャリア共通), a function clicked and
		/// the fields ("textBoxName=...|textBoxTel=...") typed in.
		/// </summary>
		static MainForm Open(int carrier, string function, string fields)
		{
			MainForm form = Ui.Start();
			// The carrier is set before the function is clicked, and the text boxes are then
			// looked up in the view that Ui.View returns after that click.
			if (carrier >= 0)
				Ui.ChooseCarrier(form, carrier);
			Ui.Click(form, function);
			// With RemoveEmptyEntries an empty fields string types nothing, and the free-text
			// validation rows rely on this to leave the box empty.
			foreach (string field in fields.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Only pair[1] is typed, so a value must not contain '=' and every field must have
				// one; the URLs and addresses used here have none.
				string[] pair = field.Split('=');
				Ui.Get<TextBox>(Ui.View(form), pair[0]).Text = pair[1];
			}
			return form;
		}

		/// <summary>
		/// 作成 on a filled-in free text, OK on the trial notice, then inPrintForm in PrintForm.
		/// </summary>
		static void InPrintForm(string text, Action<Form> inPrintForm)
		{
			// Free text with the shared carrier is used because the one box filled here is all
			// that its validation needs.
			using (MainForm form = Open(-1, "radioFree", "textBoxFree=" + text))
			{
				List<string> said = Ui.Dialogs(() => Ui.Click(form, "buttonPrint"), Ui.Answer(DialogResult.OK), inPrintForm);
				// The trial notice is answered with OK, and PrintForm must open after it; any
				// other list of strings fails the test.
				Assert.Equal(new string[] { TrialNotice, "PrintForm" }, said);
			}
		}

		[Fact]
		public void StartShowsTheTrialVersionTheCarrierPaneAndTheHomeView()
		{
			using (MainForm form = Ui.Start())
			{
				Assert.Equal("QRコード作成ツール", form.Text);
				Assert.Equal("QRコード作成ツール", Ui.Get<Label>(form, "AppNameLabel").Text);
				Assert.Equal("バージョン : 2.0 体験版", Ui.Get<Label>(form, "Versionlabel").Text);
				Assert.True(Ui.Get<Panel>(form, "CarrierPane").Visible);
				Assert.Equal("キャリア共通", Ui.Get<Label>(form, "CarrierLabel").Text);
				Assert.True(Ui.Get<RadioButton>(form, "radioHome").Checked);
				Assert.IsType<Dravabex.QRCode.General.HomeView>(Ui.View(form));
				// Print and clear are disabled while the home view is shown, and HomeShows checks
				// the same after switching back.
				Assert.False(Ui.Get<Button>(form, "buttonPrint").Enabled);
				Assert.False(Ui.Get<Button>(form, "buttonClear").Enabled);
			}
		}

		[Fact]
		public void HomeShowsTheHomePageBesideTheProgram()
		{
			using (MainForm form = Ui.Start())
			{
				Ui.Click(form, "radioPhone");
				Ui.Click(form, "radioHome");
				// The address is read as the Text of the browser control's first child; StartsWith
				// lets anything follow the file path.
				string shown = Ui.Get<Control>(Ui.View(form), "axWebBrowser").Controls[0].Text;
				Assert.StartsWith(Application.StartupPath + Path.DirectorySeparatorChar + "home\\index.htm", shown);
				Assert.False(Ui.Get<Button>(form, "buttonPrint").Enabled);
			}
		}

		[Fact]
		public void CarrierChoiceSetsTheLabelAndTheViewAndCancelKeepsThem()
		{
			using (MainForm form = Ui.Start())
			{
				Ui.Click(form, "radioPhone");
				Assert.IsType<Dravabex.QRCode.General.PhoneView>(Ui.View(form));
				Ui.ChooseCarrier(form, 0);
				Assert.Equal("DoCoMo専用", Ui.Get<Label>(form, "CarrierLabel").Text);
				Assert.IsType<Dravabex.QRCode.DoCoMo.PhoneView>(Ui.View(form));
				Ui.ChooseCarrier(form, 1);
				Assert.Equal("au専用", Ui.Get<Label>(form, "CarrierLabel").Text);
				Assert.IsType<Dravabex.QRCode.Au.PhoneView>(Ui.View(form));
				Ui.ChooseCarrier(form, 2);
				Assert.Equal("SoftBank専用", Ui.Get<Label>(form, "CarrierLabel").Text);
				Assert.IsType<Dravabex.QRCode.Au.PhoneView>(Ui.View(form));

				// It starts at -1, so the assertion fails if the dialog never opened and the
				// callback never ran.
				int shownIndex = -1;
				// The carrier link's handler is private, so it is invoked by reflection with a
				// null sender and null arguments.
				Ui.Dialogs(() => form.GetType().GetMethod("linkLabelCarrier_LinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, null }),
					f => { shownIndex = Ui.Get<ComboBox>(f, "comboBoxCarrier").SelectedIndex; Ui.Click(f, "buttonCancel"); });
				// The dialog opens on the current choice, index 2, and Cancel leaves the label as
				// it was.
				Assert.Equal(2, shownIndex);
				Assert.Equal("SoftBank専用", Ui.Get<Label>(form, "CarrierLabel").Text);

				Ui.ChooseCarrier(form, -1);
				Assert.Equal("キャリア共通", Ui.Get<Label>(form, "CarrierLabel").Text);
				Assert.IsType<Dravabex.QRCode.General.PhoneView>(Ui.View(form));
			}
		}

		/// <summary>
		/// Each row gives the carrier, the function, the typed fields and the exact text the view
		/// hands to PrintForm, for the shared carrier (-1) and carriers 0 and 1. Carrier 0 escapes
		/// the colon inside a URL, giving http\://example.jp/, while the shared bookmark is the
		/// title, a CRLF, then the URL unescaped. Carrier 1 drops line breaks inside a value, so
		/// the two-line note comes out as one line, and it writes fields in its own order, MEMORY
		/// before NAME1.
		/// </summary>
		[Theory]
		[InlineData(-1, "radioPhone", "textBoxName=山田太郎|textBoxSound=ヤマダタロウ|textBoxTel=0312345678|textBoxTelAv=0398765432|textBoxEMail=taro@example.jp|textBoxNote=メモ",
			"MECARD:N:山田太郎;SOUND:ヤマダタロウ;TEL:0312345678;TEL-AV:0398765432;EMAIL:taro@example.jp;NOTE:メモ;;")]
		[InlineData(-1, "radioMail", "textBoxTo=taro@example.jp|textBoxSub=件名|textBoxBody=本文", "MATMSG:TO:taro@example.jp;SUB:件名;BODY:本文;;")]
		[InlineData(-1, "radioBookmark", "textBoxTitle=サイト|textBoxUrl=http://example.jp/", "サイト\r\nhttp://example.jp/")]
		[InlineData(-1, "radioFree", "textBoxFree=自由 text", "自由 text")]
		[InlineData(0, "radioPhone", "textBoxName=山田|textBoxTel=0312345678|textBoxAdr=東京|textBoxUrl=http://example.jp/",
			"MECARD:N:山田;TEL:0312345678;ADR:東京;URL:http\\://example.jp/;;")]
		[InlineData(0, "radioMail", "textBoxTo=taro@example.jp|textBoxBody=本文", "MATMSG:TO:taro@example.jp;BODY:本文;;")]
		[InlineData(0, "radioBookmark", "textBoxTitle=サイト|textBoxUrl=http://example.jp/", "MEBKM:TITLE:サイト;URL:http\\://example.jp/;;")]
		[InlineData(0, "radioFree", "textBoxFree=自由 text", "自由 text")]
		[InlineData(1, "radioPhone", "textBoxName=山田|textBoxTel1=0312345678|textBoxEMail1=taro@example.jp|textBoxNote=一行目\r\n二行目",
			"MEMORY:一行目二行目\r\nNAME1:山田\r\nMAIL1:taro@example.jp\r\nTEL1:0312345678\r\n")]
		[InlineData(1, "radioMail", "textBoxTo=taro@example.jp|textBoxSub=件名|textBoxBody=一行目\r\n二行目",
			"MAILTO:taro@example.jp\r\nBODY:一行目二行目\r\nSUBJECT:件名\r\n")]
		[InlineData(1, "radioBookmark", "textBoxTitle=サイト|textBoxUrl=http://example.jp/", "サイト\r\nhttp://example.jp/")]
		[InlineData(1, "radioFree", "textBoxFree=自由 text", "自由 text")]
		public void CreateHandsTheViewsTextToPrintForm(int carrier, string function, string fields, string expected)
		{
			using (MainForm form = Open(carrier, function, fields))
			{
				// data starts null, so a PrintForm that never opens fails the equality check; the
				// value is read before the form is closed.
				string data = null;
				List<string> said = Ui.Dialogs(() => Ui.Click(form, "buttonPrint"),
					Ui.Answer(DialogResult.OK), f => { data = Ui.Get<string>(f, "stringQRData"); f.Close(); });
				Assert.Equal(new string[] { TrialNotice, "PrintForm" }, said);
				Assert.Equal(expected, data);
			}
		}

		/// <summary>
		/// Each row leaves one required field empty and names the field that the warning must
		/// quote. The rules differ by carrier: carrier 1 needs the mail subject and its first phone
		/// number, and carrier 0 needs the bookmark's site name, while the shared mail view needs
		/// only the recipient.
		/// </summary>
		[Theory]
		[InlineData(-1, "radioPhone", "textBoxTel=03", "名前")]
		[InlineData(-1, "radioPhone", "textBoxName=山田", "電話番号")]
		[InlineData(-1, "radioMail", "textBoxSub=件名", "宛先")]
		[InlineData(-1, "radioBookmark", "textBoxTitle=サイト", "URL")]
		[InlineData(-1, "radioFree", "", "本文")]
		[InlineData(0, "radioPhone", "textBoxTel=03", "名前")]
		[InlineData(0, "radioPhone", "textBoxName=山田", "電話番号")]
		[InlineData(0, "radioMail", "textBoxSub=件名", "宛先")]
		[InlineData(0, "radioBookmark", "textBoxUrl=http://example.jp/", "サイト名")]
		[InlineData(0, "radioFree", "", "本文")]
		[InlineData(1, "radioPhone", "textBoxTel1=03", "名前")]
		[InlineData(1, "radioPhone", "textBoxName=山田", "電話番号1")]
		[InlineData(1, "radioMail", "textBoxTo=taro@example.jp", "タイトル")]
		[InlineData(1, "radioBookmark", "textBoxTitle=サイト", "URL")]
		[InlineData(1, "radioFree", "", "本文")]
		public void CreateWithARequiredFieldEmptyWarnsAndOpensNothing(int carrier, string function, string fields, string missing)
		{
			using (MainForm form = Open(carrier, function, fields))
			{
				List<string> said = Ui.Dialogs(() => Ui.Click(form, "buttonPrint"), Ui.Answer(DialogResult.OK));
				// Exactly one string is expected, the warning, with no trial notice and no
				// PrintForm, so validation must stop creation before either appears.
				Assert.Equal(new string[] { "\"" + missing + "\"を、入力してください。" }, said);
			}
		}

		[Fact]
		public void ClearAsksAndYesEmptiesTheFieldsNoKeepsThem()
		{
			using (MainForm form = Open(-1, "radioFree", "textBoxFree=本文"))
			{
				TextBox box = Ui.Get<TextBox>(Ui.View(form), "textBoxFree");
				// No keeps the text; the second click asks the same question again, and Yes
				// empties the box.
				List<string> said = Ui.Dialogs(() => Ui.Click(form, "buttonClear"), Ui.Answer(DialogResult.No));
				Assert.Equal(new string[] { "入力した内容をクリアしてよろしいですか？" }, said);
				Assert.Equal("本文", box.Text);
				Ui.Dialogs(() => Ui.Click(form, "buttonClear"), Ui.Answer(DialogResult.Yes));
				Assert.Equal("", box.Text);
			}
		}

		[Fact]
		public void CreateShowsTheCodeAndItsSizesForAutomaticAndChosenSettings()
		{
			InPrintForm("Hello QR", f =>
			{
				AxQRmakerProLib.AxQRmakerPro preview = Ui.Get<AxQRmakerProLib.AxQRmakerPro>(f, "axQRmakerPro");
				// The preview picture is decoded with ZXing to show that the bitmap holds the
				// typed text, not merely that something was drawn.
				Assert.Equal("Hello QR", new ZXing.BarcodeReader().Decode((Bitmap)preview.Picture).Text);
				ComboBox level = Ui.Get<ComboBox>(f, "comboBoxEccLevel");
				NumericUpDown margin = Ui.Get<NumericUpDown>(f, "numericUpDownMargin");
				NumericUpDown cellSize = Ui.Get<NumericUpDown>(f, "numericUpDownCellSize");
				Assert.Equal("M (15%)", level.Text);
				Assert.Equal(4, margin.Value);
				Assert.Equal(0.25m, cellSize.Value);
				Assert.False(level.Enabled);
				// Version 1: 21 cells of 0.25 mm, and 4 cells of margin each side.
				Assert.Equal("5.25 × 5.25", Ui.Get<TextBox>(f, "textBoxCellRegion").Text);
				// The print region adds the margin on both sides: 5.25 + 2 × 4 × 0.25 = 7.25 mm.
				Assert.Equal("7.25 × 7.25", Ui.Get<TextBox>(f, "textBoxPrintRegion").Text);

				Ui.Click(f, "radioButtonSetting");
				level.SelectedIndex = 3;
				margin.Value = 2;
				cellSize.Value = 0.3m;
				// Level H needs version 2: 25 cells of 0.3 mm, and 2 cells of margin each side.
				Assert.Equal("7.50 × 7.50", Ui.Get<TextBox>(f, "textBoxCellRegion").Text);
				// Likewise 7.50 + 2 × 2 × 0.3 = 8.70 mm, and the picture still decodes after the
				// settings change.
				Assert.Equal("8.70 × 8.70", Ui.Get<TextBox>(f, "textBoxPrintRegion").Text);
				Assert.Equal("Hello QR", new ZXing.BarcodeReader().Decode((Bitmap)preview.Picture).Text);
				f.Close();
			});
		}

		[Fact]
		public void PrintFormRefusesCopySaveAndPrintInTheTrialAndClosesOnClose()
		{
			InPrintForm("Hello QR", f =>
			{
				// Each button answers with its own trial message and nothing else, and the form
				// stays visible after all three.
				Assert.Equal(new string[] { "体験版では[作成]の機能はご利用いただけません。" }, Ui.Dialogs(() => Ui.Click(f, "buttonCopy")));
				Assert.Equal(new string[] { "体験版では[保存]の機能はご利用いただけません。" }, Ui.Dialogs(() => Ui.Click(f, "buttonSave")));
				Assert.Equal(new string[] { "体験版では[印刷]の機能はご利用いただけません。" }, Ui.Dialogs(() => Ui.Click(f, "buttonPrinting")));
				Assert.True(f.Visible);
				Ui.Click(f, "buttonClose");
				Assert.False(f.Visible);
			});
		}

		[Fact]
		public void ExitAsksAndNoKeepsTheWindow()
		{
			using (MainForm form = Ui.Start())
			{
				List<string> said = Ui.Dialogs(() => Ui.Click(form, "buttonAppExit"), Ui.Answer(DialogResult.No));
				Assert.Equal(new string[] { "QRコード作成ツールを終了してよろしいですか？" }, said);
				Assert.True(form.Visible);
			}
		}

		/// <summary>
		/// Each row pairs a view type with the root element that its saved XML must have, drawn
		/// from both the shared and the carrier namespaces.
		/// </summary>
		[Theory]
		[InlineData(typeof(Dravabex.QRCode.General.PhoneView), "VCARD", "textBoxName=山田|textBoxSound=ヤマダ|textBoxTel=03|textBoxTelAv=04|textBoxEMail=taro@example.jp|textBoxNote=メモ")]
		[InlineData(typeof(Dravabex.QRCode.DoCoMo.MailView), "VMSG", "textBoxTo=taro@example.jp|textBoxSub=件名|textBoxBody=本文")]
		[InlineData(typeof(Dravabex.QRCode.Au.BookmarkView), "VBOOKMARK", "textBoxTitle=サイト|textBoxUrl=http://example.jp/")]
		[InlineData(typeof(Dravabex.QRCode.General.FreeView), "VNOTE", "textBoxFree=本文")]
		public void SaveWritesTheEntryAndLaodFillsAFreshViewBack(Type viewType, string root, string fields)
		{
			string file = Path.GetTempFileName();
			try
			{
				string[] pairs = fields.Split('|');
				// The view is built without a main window, and Save and Laod are looked up by
				// name, so one test body serves all four types.
				using (Control view = (Control)Activator.CreateInstance(viewType))
				{
					foreach (string pair in pairs)
						Ui.Get<TextBox>(view, pair.Split('=')[0]).Text = pair.Split('=')[1];
					Assert.True((bool)viewType.GetMethod("Save").Invoke(view, new object[] { file }));
				}
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				Assert.Equal(root, doc.DocumentElement.Name);

				// A fresh view shows that Laod fills the boxes from the file and not from state
				// left in the first view.
				using (Control view = (Control)Activator.CreateInstance(viewType))
				{
					Assert.True((bool)viewType.GetMethod("Laod").Invoke(view, new object[] { file }));
					foreach (string pair in pairs)
						Assert.Equal(pair.Split('=')[1], Ui.Get<TextBox>(view, pair.Split('=')[0]).Text);

					// An unclosed root element is not well-formed XML, and Laod must return false
					// for it just as for a missing file.
					File.WriteAllText(file, "<" + root + ">");
					Assert.False((bool)viewType.GetMethod("Laod").Invoke(view, new object[] { file }));
					File.Delete(file);
					Assert.False((bool)viewType.GetMethod("Laod").Invoke(view, new object[] { file }));
				}
			}
			finally
			{
				// File.Delete does not throw for a missing file, so this still succeeds after the
				// deletion above.
				File.Delete(file);
			}
		}

		[Fact]
		public void DoCoMoAddressSaveKeepsMarkupInTheVideoNumberAndLaodClearsAnEarlierBirthday()
		{
			string withBirthday = Path.GetTempFileName();
			string without = Path.GetTempFileName();
			try
			{
				using (Dravabex.QRCode.DoCoMo.PhoneView view = new Dravabex.QRCode.DoCoMo.PhoneView())
				{
					Ui.Get<TextBox>(view, "textBoxName").Text = "山田";
					// The angle brackets and the ampersand must survive saving and loading as
					// plain text, so the XML writing has to escape them.
					Ui.Get<TextBox>(view, "textBoxTelAv").Text = "03 <内線> & 4";
					DateTimePicker birthday = Ui.Get<DateTimePicker>(view, "dateTimePickerBDay");
					birthday.Checked = true;
					birthday.Value = new DateTime(1980, 3, 15);
					Assert.True(view.Save(withBirthday));
					birthday.Checked = false;
					Assert.True(view.Save(without));
				}
				using (Dravabex.QRCode.DoCoMo.PhoneView view = new Dravabex.QRCode.DoCoMo.PhoneView())
				{
					DateTimePicker birthday = Ui.Get<DateTimePicker>(view, "dateTimePickerBDay");
					Assert.True(view.Laod(withBirthday));
					Assert.Equal("03 <内線> & 4", Ui.Get<TextBox>(view, "textBoxTelAv").Text);
					Assert.True(birthday.Checked);
					Assert.Equal(new DateTime(1980, 3, 15), birthday.Value.Date);
					// Loading a file without a birthday into a view that has one checked must
					// clear the check, not keep the earlier date.
					Assert.True(view.Laod(without));
					Assert.False(birthday.Checked);
				}
			}
			finally
			{
				File.Delete(withBirthday);
				File.Delete(without);
			}
		}

		[Fact]
		public void SaveToAPathThatCannotBeWrittenSaysSoAndReturnsFalse()
		{
			string file = Path.GetTempFileName();
			try
			{
				Dravabex.QRCode.Au.PhoneView phoneView = new Dravabex.QRCode.Au.PhoneView();
				Dravabex.QRCode.General.BookmarkView bookmarkView = new Dravabex.QRCode.General.BookmarkView();
				Func<string, bool>[] saves = { phoneView.Save, bookmarkView.Save };
				foreach (Func<string, bool> save in saves)
				{
					bool saved = true;
					// The temp file is used as though it were a folder, so the path cannot be
					// written; saved starts true, so the assertion passes only if the save really
					// returned false.
					List<string> said = Ui.Dialogs(() => saved = save(Path.Combine(file, "entry.xml")), Ui.Answer(DialogResult.OK));
					Assert.Equal(new string[] { "Saving data error!!" }, said);
					Assert.False(saved);
				}
				phoneView.Dispose();
				bookmarkView.Dispose();
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
