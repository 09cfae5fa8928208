/*
 * A form control that gathers the fields of one address-book entry: name, reading, three phone
 * numbers, three mail addresses, address and memo. GetQRCodeItem copies the text boxes into a
 * PhoneItem, and both GetString and Save go through it, so the QR text and the saved file come
 * from the same data. Laod runs the other way and fills the boxes from a PhoneItem read from the
 * file. GetString does no checking of its own; the required-field check is the separate IsValid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dravabex.Misc;

namespace Dravabex.QRCode.Au
{
    /// <summary>
    /// 電話帳QRコード作成ダイアログ
    /// </summary>
    public class PhoneView : ViewBase , IQRCodeView, IPersistFile
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxSound;
		private System.Windows.Forms.Label labelSound;
		private System.Windows.Forms.TextBox textBoxTel1;
		private System.Windows.Forms.Label labelTel1;
		private System.Windows.Forms.TextBox textBoxTel2;
		private System.Windows.Forms.Label labelTel2;
		private System.Windows.Forms.TextBox textBoxTel3;
		private System.Windows.Forms.Label labelTel3;
		private System.Windows.Forms.TextBox textBoxEMail1;
		private System.Windows.Forms.Label labelEMail1;
		private System.Windows.Forms.TextBox textBoxEMail2;
		private System.Windows.Forms.Label labelEMail2;
		private System.Windows.Forms.TextBox textBoxEMail3;
		private System.Windows.Forms.Label labelEMail3;
		private System.Windows.Forms.TextBox textBoxAdr;
		private System.Windows.Forms.Label labelAdr;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Label labelNoteWarning;
		private System.Windows.Forms.TextBox textBoxNote;

		/// <summary>
		/// 設計に必要な変数
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PhoneView()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要とされます。
			InitializeComponent();

			// background image
			System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			// The manifest resource name must match the embedded bitmap exactly;
			// GetManifestResourceStream returns null for an unknown name, and building the Bitmap
			// then fails inside the constructor.
			this.BackgroundImage = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("QRCode.PhoneView.bmp"));
			this.BackgroundImageLayout = ImageLayout.Stretch;

			// Vista姿見の解消
			WinFormHelper.FixedVistaTextBox(this);

		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The managed cleanup runs only on an explicit Dispose, not from a finalizer;
			// components stays null because InitializeComponent never creates a Container.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelInfomation = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.labelNoteWarning = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.textBoxAdr = new System.Windows.Forms.TextBox();
            this.labelAdr = new System.Windows.Forms.Label();
            this.textBoxEMail3 = new System.Windows.Forms.TextBox();
            this.labelEMail3 = new System.Windows.Forms.Label();
            this.textBoxEMail2 = new System.Windows.Forms.TextBox();
            this.labelEMail2 = new System.Windows.Forms.Label();
            this.textBoxEMail1 = new System.Windows.Forms.TextBox();
            this.labelEMail1 = new System.Windows.Forms.Label();
            this.textBoxTel3 = new System.Windows.Forms.TextBox();
            this.labelTel3 = new System.Windows.Forms.Label();
            this.textBoxTel2 = new System.Windows.Forms.TextBox();
            this.labelTel2 = new System.Windows.Forms.Label();
            this.textBoxTel1 = new System.Windows.Forms.TextBox();
            this.labelTel1 = new System.Windows.Forms.Label();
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
            this.panelBottom.Controls.Add(this.labelNoteWarning);
            this.panelBottom.Controls.Add(this.labelWarning);
            this.panelBottom.Controls.Add(this.labelNote);
            this.panelBottom.Controls.Add(this.textBoxAdr);
            this.panelBottom.Controls.Add(this.labelAdr);
            this.panelBottom.Controls.Add(this.textBoxEMail3);
            this.panelBottom.Controls.Add(this.labelEMail3);
            this.panelBottom.Controls.Add(this.textBoxEMail2);
            this.panelBottom.Controls.Add(this.labelEMail2);
            this.panelBottom.Controls.Add(this.textBoxEMail1);
            this.panelBottom.Controls.Add(this.labelEMail1);
            this.panelBottom.Controls.Add(this.textBoxTel3);
            this.panelBottom.Controls.Add(this.labelTel3);
            this.panelBottom.Controls.Add(this.textBoxTel2);
            this.panelBottom.Controls.Add(this.labelTel2);
            this.panelBottom.Controls.Add(this.textBoxTel1);
            this.panelBottom.Controls.Add(this.labelTel1);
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
            this.textBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNote.Location = new System.Drawing.Point(120, 224);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNote.Size = new System.Drawing.Size(930, 32);
            this.textBoxNote.TabIndex = 23;
            // 
            // labelNoteWarning
            // 
            this.labelNoteWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNoteWarning.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelNoteWarning.Location = new System.Drawing.Point(120, 264);
            this.labelNoteWarning.Name = "labelNoteWarning";
            this.labelNoteWarning.Size = new System.Drawing.Size(930, 15);
            this.labelNoteWarning.TabIndex = 21;
            this.labelNoteWarning.Text = "QRコード作成時、改行は取り除かれます。";
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.labelNote.Location = new System.Drawing.Point(16, 224);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(100, 23);
            this.labelNote.TabIndex = 18;
            this.labelNote.Text = "メモ :";
            // 
            // textBoxAdr
            // 
            this.textBoxAdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAdr.Location = new System.Drawing.Point(120, 200);
            this.textBoxAdr.Name = "textBoxAdr";
            this.textBoxAdr.Size = new System.Drawing.Size(930, 19);
            this.textBoxAdr.TabIndex = 17;
            // 
            // labelAdr
            // 
            this.labelAdr.BackColor = System.Drawing.Color.Transparent;
            this.labelAdr.Location = new System.Drawing.Point(16, 200);
            this.labelAdr.Name = "labelAdr";
            this.labelAdr.Size = new System.Drawing.Size(100, 23);
            this.labelAdr.TabIndex = 16;
            this.labelAdr.Text = "住所 :";
            // 
            // textBoxEMail3
            // 
            this.textBoxEMail3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEMail3.Location = new System.Drawing.Point(120, 176);
            this.textBoxEMail3.Name = "textBoxEMail3";
            this.textBoxEMail3.Size = new System.Drawing.Size(930, 19);
            this.textBoxEMail3.TabIndex = 15;
            // 
            // labelEMail3
            // 
            this.labelEMail3.BackColor = System.Drawing.Color.Transparent;
            this.labelEMail3.Location = new System.Drawing.Point(16, 176);
            this.labelEMail3.Name = "labelEMail3";
            this.labelEMail3.Size = new System.Drawing.Size(100, 23);
            this.labelEMail3.TabIndex = 14;
            this.labelEMail3.Text = "メールアドレス3 :";
            // 
            // textBoxEMail2
            // 
            this.textBoxEMail2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEMail2.Location = new System.Drawing.Point(120, 152);
            this.textBoxEMail2.Name = "textBoxEMail2";
            this.textBoxEMail2.Size = new System.Drawing.Size(930, 19);
            this.textBoxEMail2.TabIndex = 13;
            // 
            // labelEMail2
            // 
            this.labelEMail2.BackColor = System.Drawing.Color.Transparent;
            this.labelEMail2.Location = new System.Drawing.Point(16, 152);
            this.labelEMail2.Name = "labelEMail2";
            this.labelEMail2.Size = new System.Drawing.Size(100, 23);
            this.labelEMail2.TabIndex = 12;
            this.labelEMail2.Text = "メールアドレス2 :";
            // 
            // textBoxEMail1
            // 
            this.textBoxEMail1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEMail1.Location = new System.Drawing.Point(120, 128);
            this.textBoxEMail1.Name = "textBoxEMail1";
            this.textBoxEMail1.Size = new System.Drawing.Size(930, 19);
            this.textBoxEMail1.TabIndex = 11;
            // 
            // labelEMail1
            // 
            this.labelEMail1.BackColor = System.Drawing.Color.Transparent;
            this.labelEMail1.Location = new System.Drawing.Point(16, 128);
            this.labelEMail1.Name = "labelEMail1";
            this.labelEMail1.Size = new System.Drawing.Size(100, 23);
            this.labelEMail1.TabIndex = 10;
            this.labelEMail1.Text = "メールアドレス1 :";
            // 
            // textBoxTel3
            // 
            this.textBoxTel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTel3.Location = new System.Drawing.Point(120, 104);
            this.textBoxTel3.Name = "textBoxTel3";
            this.textBoxTel3.Size = new System.Drawing.Size(930, 19);
            this.textBoxTel3.TabIndex = 9;
            // 
            // labelTel3
            // 
            this.labelTel3.BackColor = System.Drawing.Color.Transparent;
            this.labelTel3.Location = new System.Drawing.Point(16, 104);
            this.labelTel3.Name = "labelTel3";
            this.labelTel3.Size = new System.Drawing.Size(100, 23);
            this.labelTel3.TabIndex = 8;
            this.labelTel3.Text = "電話番号3 :";
            // 
            // textBoxTel2
            // 
            this.textBoxTel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTel2.Location = new System.Drawing.Point(120, 80);
            this.textBoxTel2.Name = "textBoxTel2";
            this.textBoxTel2.Size = new System.Drawing.Size(930, 19);
            this.textBoxTel2.TabIndex = 7;
            // 
            // labelTel2
            // 
            this.labelTel2.BackColor = System.Drawing.Color.Transparent;
            this.labelTel2.Location = new System.Drawing.Point(16, 80);
            this.labelTel2.Name = "labelTel2";
            this.labelTel2.Size = new System.Drawing.Size(100, 23);
            this.labelTel2.TabIndex = 6;
            this.labelTel2.Text = "電話番号2 :";
            // 
            // textBoxTel1
            // 
            this.textBoxTel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTel1.Location = new System.Drawing.Point(120, 56);
            this.textBoxTel1.Name = "textBoxTel1";
            this.textBoxTel1.Size = new System.Drawing.Size(930, 19);
            this.textBoxTel1.TabIndex = 5;
            // 
            // labelTel1
            // 
            this.labelTel1.BackColor = System.Drawing.Color.Transparent;
            this.labelTel1.Location = new System.Drawing.Point(16, 56);
            this.labelTel1.Name = "labelTel1";
            this.labelTel1.Size = new System.Drawing.Size(100, 23);
            this.labelTel1.TabIndex = 4;
            this.labelTel1.Text = "電話番号1 (*) :";
            // 
            // textBoxSound
            // 
            this.textBoxSound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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

        #region IQRCodeView member

        public string GetString()
        {
            return GetQRCodeItem().GetString();
        }

        public bool IsValid()
        {
            // Only a truly empty box fails, so a name of just spaces passes; name is checked
            // before Tel1, so only the first missing field is reported and gets focus.
            if(textBoxName.Text == string.Empty)
            {
                ShowWarnigMessage("名前");
                textBoxName.Focus();
                return false;
            }
            if(textBoxTel1.Text == string.Empty)
            {
                ShowWarnigMessage("電話番号1");
                textBoxTel1.Focus();
                return false;
            }

            return true;
        }

		/// <summary>
		/// 入力項目の初期化
		/// </summary>
        public void Clear()
        {
            textBoxName.Clear();
            textBoxSound.Clear();
            textBoxTel1.Clear();
            textBoxTel2.Clear();
            textBoxTel3.Clear();
            textBoxEMail1.Clear();
            textBoxEMail2.Clear();
            textBoxEMail3.Clear();
            textBoxAdr.Clear();
            textBoxNote.Clear();
        }
        #endregion

        /// <summary>
        /// 警告ダイアログを表示します
        /// </summary>
        /// <param name="fieldName">エラーとなった項目名</param>
        private void ShowWarnigMessage(string fieldName)
        {
            // For example, ShowWarnigMessage("名前") shows "\"名前\"を、入力してください。" in a warning box.
            string str = string.Format("\"{0}\"を、入力してください。", fieldName);
            MessageBox.Show(str, "QRコード作成ツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 入力内容から電話帳データを作成して返却
        /// </summary>
        /// <returns></returns>
        private IQRCodeItem GetQRCodeItem()
        {
            PhoneItem item = new PhoneItem();

            string note = textBoxNote.Text;
            // Only "\r\n" pairs are removed, so "a\r\nb" becomes "ab", while a lone "\r" or "\n"
            // would stay; the other fields are copied unchanged.
            item.Note = note.Replace("\r\n", "");
            item.Name = textBoxName.Text;
            item.Sound = textBoxSound.Text;
            item.Tel1 = textBoxTel1.Text;
            item.Tel2 = textBoxTel2.Text;
            item.Tel3 = textBoxTel3.Text;
            item.EMail1 = textBoxEMail1.Text;
            item.EMail2 = textBoxEMail2.Text;
            item.EMail3 = textBoxEMail3.Text;
            item.Adr = textBoxAdr.Text;

            return item;
        }

        #region IPersistFile member
		public bool Laod(string fileName)
		{
			PhoneItem item = new PhoneItem();
			// If the item fails to load, the text boxes keep their current contents and false is
			// returned without any message, unlike Save, which shows an error.
			if(item.Laod(fileName))
			{
				textBoxName.Text = item.Name;
				textBoxSound.Text = item.Sound;
				textBoxTel1.Text = item.Tel1;
				textBoxTel2.Text = item.Tel2;
				textBoxTel3.Text = item.Tel3;
				textBoxEMail1.Text = item.EMail1;
				textBoxEMail2.Text = item.EMail2;
				textBoxEMail3.Text = item.EMail3;
				textBoxAdr.Text = item.Adr;
				textBoxNote.Text = item.Note;
				return true;
			}
			return false;
		}

		public bool Save(string fileName)
		{
			// The cast holds because GetQRCodeItem always builds a PhoneItem; since the memo loses
			// its line breaks here, a saved and reloaded memo comes back on one line.
			PhoneItem item = (PhoneItem)GetQRCodeItem();
			if(!item.Save(fileName))
			{
				MessageBox.Show("Saving data error!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		#endregion
	}
}
