/*
 * Lets the user enter a bookmark's site name and URL, then turns that pair into QR code text or a
 * file through BookmarkItem. GetString, Save and Load each pass through a BookmarkItem that is
 * created for that single call, and the two text boxes hold all the state. Validation here asks
 * only for the URL, so a bookmark with an empty site name is accepted. A failed save shows an
 * error box, while a failed load returns false silently.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Dravabex.QRCode.General
{
	/// <summary>
	/// BookmarkView の概要の説明です。
	/// </summary>
	public class BookmarkView : ViewBase, IQRCodeView, IPersistFile
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Label labelUrl;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The background is read from an embedded bitmap after the controls are built. It is
		/// stretched to fill the view, and the transparent panels let it show through.
		/// </summary>
		public BookmarkView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Create bitmap.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			this.BackgroundImage = new Bitmap(myAssembly.GetManifestResourceStream("QRCode.BookmarkView.bmp"));
			this.BackgroundImageLayout = ImageLayout.Stretch;
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.labelWarning.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.textBoxUrl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxUrl.Location = new System.Drawing.Point(120, 32);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(930, 19);
			this.textBoxUrl.TabIndex = 3;
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.labelTitle.Text = "サイト名 :";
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
		#region Interface implementation of IQRCodeView

		public string GetString()
		{
			return GetQRCodeItem().GetString();
		}

		/// <summary>
		/// Only the URL is required here, and the site name may be left empty. An exactly empty URL
		/// shows a warning and moves focus to that box, while spaces alone pass.
		/// </summary>
		public bool IsValid()
		{
			if (this.textBoxUrl.Text == String.Empty)
			{
				ShowWarnigMessage("URL");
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

		#endregion

		#region private methods

		private void ShowWarnigMessage(string fieldName)
		{
			string message = String.Format("\"{0}\"を、入力してください。", fieldName);
			MessageBox.Show(message, "QRコード作成ツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The boxes' text is copied into a fresh item, so each caller gets its own snapshot of the
		/// fields.
		/// </summary>
		private IQRCodeItem GetQRCodeItem()
		{
			BookmarkItem item = new BookmarkItem();

			item.Title = this.textBoxTitle.Text;
			item.Url = this.textBoxUrl.Text;

			return item;
		}
		#endregion

		#region interface IPersistFile
		/// <summary>
		/// The fields are overwritten only after a successful load. A failed load leaves the user's
		/// current input untouched.
		/// </summary>
		public bool Laod(string fileName)
		{
			BookmarkItem item = new BookmarkItem();
			if (item.Laod(fileName))
			{
				this.textBoxTitle.Text = item.Title;
				this.textBoxUrl.Text = item.Url;
				return true;
			}

			return false;
		}

		public bool Save(string fileName)
		{
			// GetQRCodeItem only ever returns a BookmarkItem, so this cast holds. Save does not
			// run IsValid, so an empty URL can still be written to the file.
			BookmarkItem item = (BookmarkItem)GetQRCodeItem();
			if (!item.Save(fileName))
			{
				MessageBox.Show("Saving data error!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		#endregion
	}
}
