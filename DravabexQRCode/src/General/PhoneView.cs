/*
 * Collects address-book fields (name, reading, phone, second phone, e-mail and note) and maps them
 * onto a PhoneItem that builds the QR string or reads and writes a file. GetString and Save each
 * build a fresh PhoneItem from the six text boxes through GetQRCodeItem. Laod copies a loaded
 * item's fields back into the same boxes, and Clear empties all six. IsValid requires only the
 * name and the phone number, and neither GetString nor Save calls it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Dravabex.Misc;

namespace Dravabex.QRCode.General
{
	/// <summary>
	/// Address-book form, the DoCoMo layout with only the fields of the common MECARD item.
	/// </summary>
	public class PhoneView : Dravabex.QRCode.ViewBase,
		Dravabex.QRCode.IQRCodeView, Dravabex.QRCode.IPersistFile
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxSound;
		private System.Windows.Forms.Label labelSound;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.Label labelTel;
		private System.Windows.Forms.TextBox textBoxTelAv;
		private System.Windows.Forms.Label labelTelAv;
		private System.Windows.Forms.TextBox textBoxEMail;
		private System.Windows.Forms.Label labelEMail;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.TextBox textBoxNote;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Loads the background bitmap from the manifest resource "QRCode.PhoneView.bmp" after
		/// InitializeComponent, so the designer never sees it; the resource name must match the
		/// embedded resource name or the stream comes back null and the Bitmap constructor throws.
		/// </summary>
		public PhoneView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			System.Reflection.Assembly asm =
				System.Reflection.Assembly.GetExecutingAssembly();
			this.BackgroundImage =
				new Bitmap(asm.GetManifestResourceStream(
					"QRCode.PhoneView.bmp"));
			this.BackgroundImageLayout = ImageLayout.Stretch;

			// Runs only after InitializeComponent, because it walks the controls already created
			// and on NT 6 or later reparents textBoxNote into a new Panel.
			WinFormHelper.FixedVistaTextBox(this);

		}
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// As in the other views, the designer container is disposed only when Dispose is
			// called explicitly.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTop = new System.Windows.Forms.Panel();
			this.labelInfomation = new System.Windows.Forms.Label();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.textBoxNote = new System.Windows.Forms.TextBox();
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelNote = new System.Windows.Forms.Label();
			this.textBoxEMail = new System.Windows.Forms.TextBox();
			this.labelEMail = new System.Windows.Forms.Label();
			this.textBoxTelAv = new System.Windows.Forms.TextBox();
			this.labelTelAv = new System.Windows.Forms.Label();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.labelTel = new System.Windows.Forms.Label();
			this.textBoxSound = new System.Windows.Forms.TextBox();
			this.labelSound = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.Transparent;
			this.panelTop.Controls.Add(this.labelInfomation);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1071, 40);
			this.panelTop.TabIndex = 0;
			// 
			// labelInfomation
			// 
			this.labelInfomation.BackColor = System.Drawing.Color.Transparent;
			this.labelInfomation.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelInfomation.Location = new System.Drawing.Point(16, 8);
			this.labelInfomation.Name = "labelInfomation";
			this.labelInfomation.Size = new System.Drawing.Size(328, 23);
			this.labelInfomation.TabIndex = 0;
			this.labelInfomation.Text = "アドレス帳 の QRコード を作成します。";
			// 
			// panelBottom
			// 
			this.panelBottom.AutoScroll = true;
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Controls.Add(this.textBoxNote);
			this.panelBottom.Controls.Add(this.labelWarning);
			this.panelBottom.Controls.Add(this.labelNote);
			this.panelBottom.Controls.Add(this.textBoxEMail);
			this.panelBottom.Controls.Add(this.labelEMail);
			this.panelBottom.Controls.Add(this.textBoxTelAv);
			this.panelBottom.Controls.Add(this.labelTelAv);
			this.panelBottom.Controls.Add(this.textBoxTel);
			this.panelBottom.Controls.Add(this.labelTel);
			this.panelBottom.Controls.Add(this.textBoxSound);
			this.panelBottom.Controls.Add(this.labelSound);
			this.panelBottom.Controls.Add(this.textBoxName);
			this.panelBottom.Controls.Add(this.labelName);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 40);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1071, 746);
			this.panelBottom.TabIndex = 1;
			// 
			// textBoxNote
			// 
			this.textBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxNote.Location = new System.Drawing.Point(120, 128);
			this.textBoxNote.Multiline = true;
			this.textBoxNote.Name = "textBoxNote";
			this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNote.Size = new System.Drawing.Size(930, 48);
			this.textBoxNote.TabIndex = 11;
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWarning.Location = new System.Drawing.Point(120, 280);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(930, 15);
			this.labelWarning.TabIndex = 20;
			this.labelWarning.Text = "* : この項目は入力必須項目です。";
			this.labelWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelNote
			// 
			this.labelNote.BackColor = System.Drawing.Color.Transparent;
			this.labelNote.Location = new System.Drawing.Point(16, 128);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(100, 23);
			this.labelNote.TabIndex = 18;
			this.labelNote.Text = "メモ :";
			// 
			// textBoxEMail
			// 
			this.textBoxEMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEMail.Location = new System.Drawing.Point(120, 104);
			this.textBoxEMail.Name = "textBoxEMail";
			this.textBoxEMail.Size = new System.Drawing.Size(930, 19);
			this.textBoxEMail.TabIndex = 9;
			// 
			// labelEMail
			// 
			this.labelEMail.BackColor = System.Drawing.Color.Transparent;
			this.labelEMail.Location = new System.Drawing.Point(16, 104);
			this.labelEMail.Name = "labelEMail";
			this.labelEMail.Size = new System.Drawing.Size(100, 23);
			this.labelEMail.TabIndex = 8;
			this.labelEMail.Text = "メールアドレス :";
			// 
			// textBoxTelAv
			// 
			this.textBoxTelAv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTelAv.Location = new System.Drawing.Point(120, 80);
			this.textBoxTelAv.Name = "textBoxTelAv";
			this.textBoxTelAv.Size = new System.Drawing.Size(930, 19);
			this.textBoxTelAv.TabIndex = 7;
			// 
			// labelTelAv
			// 
			this.labelTelAv.BackColor = System.Drawing.Color.Transparent;
			this.labelTelAv.Location = new System.Drawing.Point(16, 80);
			this.labelTelAv.Name = "labelTelAv";
			this.labelTelAv.Size = new System.Drawing.Size(100, 23);
			this.labelTelAv.TabIndex = 6;
			this.labelTelAv.Text = "電話番号(テレビ) :";
			// 
			// textBoxTel
			// 
			this.textBoxTel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTel.Location = new System.Drawing.Point(120, 56);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(930, 19);
			this.textBoxTel.TabIndex = 5;
			// 
			// labelTel
			// 
			this.labelTel.BackColor = System.Drawing.Color.Transparent;
			this.labelTel.Location = new System.Drawing.Point(16, 56);
			this.labelTel.Name = "labelTel";
			this.labelTel.Size = new System.Drawing.Size(100, 23);
			this.labelTel.TabIndex = 4;
			this.labelTel.Text = "電話番号 (*) :";
			// 
			// textBoxSound
			// 
			this.textBoxSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSound.Location = new System.Drawing.Point(120, 32);
			this.textBoxSound.Name = "textBoxSound";
			this.textBoxSound.Size = new System.Drawing.Size(930, 19);
			this.textBoxSound.TabIndex = 3;
			// 
			// labelSound
			// 
			this.labelSound.BackColor = System.Drawing.Color.Transparent;
			this.labelSound.Location = new System.Drawing.Point(16, 32);
			this.labelSound.Name = "labelSound";
			this.labelSound.Size = new System.Drawing.Size(100, 23);
			this.labelSound.TabIndex = 2;
			this.labelSound.Text = "フリガナ :";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Location = new System.Drawing.Point(120, 8);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(930, 19);
			this.textBoxName.TabIndex = 1;
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.Transparent;
			this.labelName.Location = new System.Drawing.Point(16, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(104, 24);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "名前 (*) :";
			// 
			// PhoneView
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelTop);
			this.Name = "PhoneView";
			this.Size = new System.Drawing.Size(1071, 786);
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The item reflects the boxes at call time, and empty optional fields are passed on as
		/// empty strings.
		/// </summary>
		public string GetString()
		{
			return GetQRCodeItem().GetString();
		}

		/// <summary>
		/// Checks only the two required fields, name and phone, in that order, so the focus goes to
		/// the first empty one. Whitespace-only text passes the check.
		/// </summary>
		public bool IsValid()
		{
			if (textBoxName.Text == String.Empty)
			{
				ShowWarnigMessage("名前");
				textBoxName.Focus();
				return false;
			}
			// For example, a name of "A" with an empty phone box shows the 電話番号 warning, moves the
			// focus to textBoxTel and returns false.
			if (textBoxTel.Text == String.Empty)
			{
				ShowWarnigMessage("電話番号");
				textBoxTel.Focus();
				return false;
			}
			return true;
		}

		public void Clear()
		{
			// These are the same six boxes that GetQRCodeItem and Laod map, so a new field has to
			// be added in all three places.
			textBoxName.Clear();
			textBoxSound.Clear();
			textBoxTel.Clear();
			textBoxTelAv.Clear();
			textBoxEMail.Clear();
			textBoxNote.Clear();
		}

		private void ShowWarnigMessage(string fieldName)
		{
			// For fieldName 名前 this gives "名前"を、入力してください。 with the quotes kept.
			string message = String.Format(
				"\"{0}\"を、入力してください。",
				fieldName);
			MessageBox.Show(
				message, "QRコード作成ツール",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}

		private Dravabex.QRCode.IQRCodeItem GetQRCodeItem()
		{
			PhoneItem item = new PhoneItem();
			// Each box maps to one property, with textBoxTelAv going to Tel2. Laod must use the
			// reverse of this mapping so that a saved file reloads into the same boxes.
			item.Name = textBoxName.Text;
			item.Sound = textBoxSound.Text;
			item.Tel = textBoxTel.Text;
			item.Tel2 = textBoxTelAv.Text;
			item.EMail = textBoxEMail.Text;
			item.Note = textBoxNote.Text;
			return item;
		}

		/// <summary>
		/// Fills the fields only when the item loaded.
		/// </summary>
		public bool Laod(string fileName)
		{
			PhoneItem item = new PhoneItem();
			if (item.Laod(fileName))
			{
				textBoxName.Text = item.Name;
				textBoxSound.Text = item.Sound;
				textBoxTel.Text = item.Tel;
				textBoxTelAv.Text = item.Tel2;
				textBoxEMail.Text = item.EMail;
				textBoxNote.Text = item.Note;
				return true;
			}
			else
			{
				// The boxes keep their earlier contents, and unlike Save no message is shown.
				return false;
			}
		}

		public bool Save(string fileName)
		{
			// The cast holds only while GetQRCodeItem builds a PhoneItem.
			PhoneItem item = (PhoneItem)GetQRCodeItem();
			
			// MessageBoxIcon.Hand has the same value as the Error icon that FreeView uses.
			if (!item.Save(fileName))
			{
				MessageBox.Show(
					"Saving data error!!",
					"ERROR",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);

				return false;
			}

			return true;
		}
	}
}
