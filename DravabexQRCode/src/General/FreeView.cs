/*
 * Collects a single free-text body for a QR code, requires it to be non-empty, and turns it into a
 * FreeItem that builds the encoded string or reads and writes a file. GetString and Save each
 * build a fresh FreeItem from the text box through GetQRCodeItem, so the view keeps no item state
 * between calls. Laod goes the other way and writes the loaded text back into the box. GetString
 * and Save do not call IsValid themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Dravabex.Misc;

namespace Dravabex.QRCode.General
{
	/// <summary>
	/// FreeView の概要の説明です。
	/// </summary>
	public class FreeView : Dravabex.QRCode.ViewBase, Dravabex.QRCode.IQRCodeView, IPersistFile
	{
		private Panel panelTop;
		private Label labelInfomation;
		private Panel panelBottom;
		private System.Windows.Forms.Label labelFree;
		private Label labelWarning;
		private TextBox textBoxFree;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FreeView()
		{
			//
			// Windows フォーム デザイナサポートに必要です。
			//
			InitializeComponent();

			System.Reflection.Assembly ThisExeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The resource name must match an embedded resource exactly; otherwise the stream is
			// null, the Bitmap constructor throws and the view cannot be constructed.
			this.BackgroundImage = new Bitmap(ThisExeAssembly.GetManifestResourceStream("QRCode.FreeView.bmp"));
			this.BackgroundImageLayout = ImageLayout.Stretch;

			WinFormHelper.FixedVistaTextBox(this);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not on the finalizer path.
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
			this.panelTop = new Panel();
			this.labelInfomation = new Label();
			this.panelBottom = new Panel();
			this.textBoxFree = new TextBox();
			this.labelWarning = new Label();
			this.labelFree = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.Transparent;
			this.panelTop.Controls.AddRange(new Control[] {
															   this.labelInfomation});
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1071, 40);
			this.panelTop.TabIndex = 0;
			// 
			// labelInfomation
			// 
			this.labelInfomation.BackColor = System.Drawing.Color.Transparent;
			this.labelInfomation.Font = new Font("MS UI Gothic", 12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
			this.labelInfomation.Location = new System.Drawing.Point(16, 8);
			this.labelInfomation.Name = "labelInfomation";
			this.labelInfomation.Size = new System.Drawing.Size(328, 23);
			this.labelInfomation.TabIndex = 0;
			this.labelInfomation.Text = "フリーテキスト の QRコード を作成します。";
			// 
			// panelBottom
			// 
			this.panelBottom.AutoScroll = true;
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Controls.AddRange(new Control[] {
																  this.textBoxFree,
																  this.labelWarning,
																  this.labelFree});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 40);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1071, 746);
			this.panelBottom.TabIndex = 1;
			// 
			// textBoxFree
			// 
			this.textBoxFree.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.textBoxFree.Location = new System.Drawing.Point(120, 8);
			this.textBoxFree.Multiline = true;
			this.textBoxFree.Name = "textBoxFree";
			this.textBoxFree.ScrollBars = ScrollBars.Vertical;
			this.textBoxFree.Size = new System.Drawing.Size(930, 112);
			this.textBoxFree.TabIndex = 7;
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.labelWarning.Location = new System.Drawing.Point(120, 280);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(930, 15);
			this.labelWarning.TabIndex = 5;
			this.labelWarning.Text = "* : この項目は入力必須項目です。";
			this.labelWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelFree
			// 
			this.labelFree.BackColor = System.Drawing.Color.Transparent;
			this.labelFree.Location = new System.Drawing.Point(16, 8);
			this.labelFree.Name = "labelFree";
			this.labelFree.Size = new System.Drawing.Size(104, 24);
			this.labelFree.TabIndex = 0;
			this.labelFree.Text = "本文 (*) :";
			// 
			// FreeView
			// 
			this.Controls.AddRange(new Control[] {
													 this.panelBottom,
													 this.panelTop});
			this.Name = "FreeView";
			this.Size = new System.Drawing.Size(1071, 786);
			this.panelTop.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public string GetString()
		{
			return GetQRCodeItem().GetString();
		}

		public bool IsValid()
		{
			// Only an exactly empty string fails, so a body of spaces or line breaks passes.
			if(textBoxFree.Text == string.Empty)
			{
				ShowWarnigMessage("本文");
				textBoxFree.Focus();
				return false;
			}

			return true;
		}

		public void Clear()
		{
			textBoxFree.Clear ();
		}

		private void ShowWarnigMessage(string fieldName)
		{
			string strMsg = string.Format("\"{0}\"を、入力してください。", fieldName);
			MessageBox.Show(strMsg,
				"QRコード作成ツール",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation
				);
		}

		private IQRCodeItem GetQRCodeItem ()
		{
			// Save casts this result back to FreeItem, so it must stay a FreeItem.
			FreeItem item = new FreeItem ();
			item.Free = textBoxFree.Text;
			return item;
		}

		public bool Laod(string fileName)
		{
			FreeItem item = new FreeItem ();
			// On failure the text box keeps its previous contents and no message is shown here.
			if (item.Laod(fileName) == true)
			{
				textBoxFree.Text = item.Free;

				return true;
			}
			
			return false;
		}

		public bool Save(string fileName)
		{
			FreeItem item = (FreeItem)this.GetQRCodeItem();
			// The error is reported here, so the caller only gets false.
			if (item.Save(fileName) == false)
			{
				MessageBox.Show("Saving data error!!", "ERROR",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
	}
}
