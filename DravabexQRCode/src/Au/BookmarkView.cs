/*
 * Collects a site name and URL for a bookmark, checks that both are filled in, and wraps them in a
 * BookmarkItem that produces the QR code text or reads and writes a file. GetString and Save each
 * build a fresh item from the current text box contents through GetQRCodeItem, so nothing is
 * cached between calls. Laod goes the other way, copying a loaded item back into the boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Dravabex.QRCode.Au
{
	public class BookmarkView : ViewBase ,IQRCodeView, IPersistFile
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Label labelUrl;
		private System.Windows.Forms.Label labelWarning;

		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;
    
		public BookmarkView()
		{
			InitializeComponent();
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream input = asm.GetManifestResourceStream("QRCode.BookmarkView.bmp");
			this.BackgroundImage = new Bitmap(input);
			this.BackgroundImageLayout = ImageLayout.Stretch;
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
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelUrl = new System.Windows.Forms.Label();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelTitle = new System.Windows.Forms.Label();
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
			this.labelInfomation.Text = "ブックマーク の QRコード を作成します。";
			// 
			// panelBottom
			// 
            this.panelBottom.AutoScroll = true;
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Controls.Add(this.labelWarning);
			this.panelBottom.Controls.Add(this.labelUrl);
			this.panelBottom.Controls.Add(this.textBoxUrl);
			this.panelBottom.Controls.Add(this.textBoxTitle);
			this.panelBottom.Controls.Add(this.labelTitle);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 40);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1071, 746);
			this.panelBottom.TabIndex = 1;
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.labelWarning.Location = new System.Drawing.Point(120, 280);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(930, 15);
			this.labelWarning.TabIndex = 4;
			this.labelWarning.Text = "* : この項目は入力必須項目です。";
			this.labelWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelUrl
			// 
			this.labelUrl.Location = new System.Drawing.Point(16, 32);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.Size = new System.Drawing.Size(104, 23);
			this.labelUrl.TabIndex = 2;
			this.labelUrl.Text = "URL (*) :";
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxUrl.Location = new System.Drawing.Point(120, 32);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(930, 19);
			this.textBoxUrl.TabIndex = 3;
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxTitle.Location = new System.Drawing.Point(120, 8);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(930, 19);
			this.textBoxTitle.TabIndex = 1;
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Location = new System.Drawing.Point(16, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(104, 24);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "サイト名 (*) :";
			// 
			// BookmarkView
			// 
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
			this.Name = "BookmarkView";
			this.Size = new System.Drawing.Size(1071, 786);
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region IQRCodeView メンバ

		public string GetString()
		{
			return this.GetQRCodeItem().GetString();
		}

		public bool IsValid()
		{
			// Only an exact empty string fails, so text made only of spaces passes. The title is
			// checked first, so when both fields are empty only the site name is reported and
			// focused.
			if (this.textBoxTitle.Text == String.Empty)
			{
				this.ShowWarnigMessage("サイト名");
				this.textBoxTitle.Focus();
				return false;
			}
			if (this.textBoxUrl.Text == String.Empty)
			{
				this.ShowWarnigMessage("URL");
				this.textBoxUrl.Focus();
				return false;
			}
			return true;
		}

		public void Clear()
		{
			this.textBoxTitle.Clear();
			this.textBoxUrl.Clear();
		}

		/// <summary>
		/// Shared by both checks in IsValid; the field name is quoted into the prompt.
		/// </summary>
		private void ShowWarnigMessage(string fieldName)
		{
			string message = String.Format("\"{0}\"を、入力してください。", fieldName);
			MessageBox.Show(message, "QRコード作成ツール" , MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		private IQRCodeItem GetQRCodeItem()
		{
			BookmarkItem item = new BookmarkItem();
			item.Title = this.textBoxTitle.Text;
			item.Url   = this.textBoxUrl.Text;
			return item;
		}

		#endregion

		#region IPersistFile メンバ

		/// <summary>
		/// When the item fails to load, the text boxes keep their previous contents and no message
		/// is shown, unlike Save.
		/// </summary>
		public bool Laod(string fileName)
		{
			BookmarkItem item = new BookmarkItem();
			if (item.Laod(fileName))
			{
				this.textBoxTitle.Text = item.Title;
				this.textBoxUrl.Text   = item.Url;
				return true;
			}
			return false;
		}

		public bool Save(string fileName)
		{
			// The cast holds because GetQRCodeItem always returns a BookmarkItem.
			BookmarkItem item = (BookmarkItem)this.GetQRCodeItem();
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
