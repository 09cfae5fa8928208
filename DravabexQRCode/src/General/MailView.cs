/*
 * A Windows Forms user control collects an e-mail recipient, subject and body for a QR code. Every
 * read goes through GetQRCodeItem, which copies the three text boxes into a new MailItem.
 * GetString returns that item's text and Save writes it to a file, while Laod fills the boxes from
 * a MailItem read back from a file. IsValid is the check callers run before taking the text: it
 * warns and focuses the recipient box when that box is empty. The constructor paints a stretched
 * background bitmap taken from an embedded resource.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Dravabex.QRCode.General
{
	/// <summary>
	/// E-mail form, the same layout as the DoCoMo one. Only the recipient is required; subject and
	/// body may stay empty.
	/// </summary>
	public class MailView : ViewBase ,IQRCodeView, IPersistFile
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Label labelBody;
		private System.Windows.Forms.TextBox textBoxSub;
		private System.Windows.Forms.Label labelSub;
		private System.Windows.Forms.TextBox textBoxTo;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.TextBox textBoxBody;
		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;
    
		public MailView()
		{
			// Runs first so that every child control exists before the constructor sets the
			// background and passes the control to the helper.
			InitializeComponent();
			
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			// The name must match the embedded resource exactly. A missing resource gives a null
			// stream, and the view then cannot be constructed.
			System.IO.Stream input = asm.GetManifestResourceStream("QRCode.MailView.bmp");
			this.BackgroundImage = new Bitmap(input);
			// Stretch scales the single bitmap to the control's current size instead of tiling it.
			this.BackgroundImageLayout = ImageLayout.Stretch;
			// Vistaでのスクロールバーの表示不具合を防止する
			Dravabex.Misc.WinFormHelper.FixedVistaTextBox(this);
		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.textBoxBody = new System.Windows.Forms.TextBox();
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelBody = new System.Windows.Forms.Label();
			this.textBoxSub = new System.Windows.Forms.TextBox();
			this.labelSub = new System.Windows.Forms.Label();
			this.textBoxTo = new System.Windows.Forms.TextBox();
			this.labelTo = new System.Windows.Forms.Label();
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
			this.labelInfomation.Text = "メール の QRコード を作成します。";
			// 
			// panelBottom
			// 
            this.panelBottom.AutoScroll = true;
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Controls.Add(this.textBoxBody);
			this.panelBottom.Controls.Add(this.labelWarning);
			this.panelBottom.Controls.Add(this.labelBody);
			this.panelBottom.Controls.Add(this.textBoxSub);
			this.panelBottom.Controls.Add(this.labelSub);
			this.panelBottom.Controls.Add(this.textBoxTo);
			this.panelBottom.Controls.Add(this.labelTo);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 40);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1071, 746);
			this.panelBottom.TabIndex = 1;
			// 
			// textBoxBody
			// 
			this.textBoxBody.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.textBoxBody.Location = new System.Drawing.Point(120, 56);
			this.textBoxBody.Multiline = true;
			this.textBoxBody.Name = "textBoxBody";
			this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxBody.Size = new System.Drawing.Size(930, 128);
			this.textBoxBody.TabIndex = 8;
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.labelWarning.Location = new System.Drawing.Point(120, 280);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(930, 15);
			this.labelWarning.TabIndex = 6;
			this.labelWarning.Text = "* : この項目は入力必須項目です。";
			this.labelWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelBody
			// 
			this.labelBody.BackColor = System.Drawing.Color.Transparent;
			this.labelBody.Location = new System.Drawing.Point(16, 56);
			this.labelBody.Name = "labelBody";
			this.labelBody.Size = new System.Drawing.Size(104, 24);
			this.labelBody.TabIndex = 4;
			this.labelBody.Text = "本文 :";
			// 
			// textBoxSub
			// 
			this.textBoxSub.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.textBoxSub.Location = new System.Drawing.Point(120, 32);
			this.textBoxSub.Name = "textBoxSub";
			this.textBoxSub.Size = new System.Drawing.Size(930, 19);
			this.textBoxSub.TabIndex = 3;
			// 
			// labelSub
			// 
			this.labelSub.BackColor = System.Drawing.Color.Transparent;
			this.labelSub.Location = new System.Drawing.Point(16, 32);
			this.labelSub.Name = "labelSub";
			this.labelSub.Size = new System.Drawing.Size(104, 24);
			this.labelSub.TabIndex = 2;
			this.labelSub.Text = "タイトル :";
			// 
			// textBoxTo
			// 
			this.textBoxTo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.textBoxTo.Location = new System.Drawing.Point(120, 8);
			this.textBoxTo.Name = "textBoxTo";
			this.textBoxTo.Size = new System.Drawing.Size(930, 19);
			this.textBoxTo.TabIndex = 1;
			// 
			// labelTo
			// 
			this.labelTo.BackColor = System.Drawing.Color.Transparent;
			this.labelTo.Location = new System.Drawing.Point(16, 8);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(104, 24);
			this.labelTo.TabIndex = 0;
			this.labelTo.Text = "宛先 (*) :";
			// 
			// MailView
			// 
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
			this.Name = "MailView";
			this.Size = new System.Drawing.Size(1071, 786);
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region IQRCodeView メンバ

		/// <summary>
		/// Reads the text boxes on every call, so unsaved edits are included.
		/// </summary>
		public string GetString()
		{
			return this.GetQRCodeItem().GetString();
		}

		/// <summary>
		/// Only the recipient is checked, and whitespace-only text passes as filled.
		/// </summary>
		public bool IsValid()
		{
			if (this.textBoxTo.Text == String.Empty)
			{
				this.ShowWarnigMessage("宛先");
				// The message box is modal, so focus moves to the recipient box only after the
				// user has closed the warning.
				this.textBoxTo.Focus();
				return false;
			}
			return true;
		}

		public void Clear()
		{
			// Afterwards the view is as it was on construction, and IsValid fails until a
			// recipient is typed again.
			this.textBoxTo.Clear();
			this.textBoxSub.Clear();
			this.textBoxBody.Clear();
		}

		private void ShowWarnigMessage(string fieldName)
		{
			string message = String.Format("\"{0}\"を、入力してください。", fieldName);
			MessageBox.Show(message, "QRコード作成ツール" , MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		/// <summary>
		/// Always returns a MailItem, and Save relies on this for its cast.
		/// </summary>
		private IQRCodeItem GetQRCodeItem()
		{
			MailItem item = new MailItem();
			item.To   = this.textBoxTo.Text;
			item.Sub  = this.textBoxSub.Text;
			item.Body = this.textBoxBody.Text;
			return item;
		}

		#endregion

		#region IPersistFile メンバ

		public bool Laod(string fileName)
		{
			MailItem item = new MailItem();
			// The text boxes change only after a successful load. Otherwise the current entries
			// stay.
			if (item.Laod(fileName))
			{
				this.textBoxTo.Text  = item.To;
				this.textBoxSub.Text = item.Sub;
				this.textBoxBody.Text = item.Body;
				return true;
			}
			return false;
		}

		public bool Save(string fileName)
		{
			MailItem item = (MailItem)this.GetQRCodeItem();
			// On failure the user is told here and false is returned, so a caller only has to
			// check the result; the text boxes are left as they were.
			if (! item.Save(fileName))
			{
				MessageBox.Show( "Saving data error!!", "ERROR" , MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			return true;
		}

		#endregion
	}
}
