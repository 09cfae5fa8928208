/*
 * A Windows Forms user control that collects a mail recipient, subject and body for a QR code.
 * GetQRCodeItem is the single point where the screen fields become a MailItem, with line breaks
 * stripped from the body. GetString and Save both go through that MailItem. IsValid requires the
 * recipient and then the subject, focusing the first empty box. Laod and Save round-trip the three
 * fields through a qrc file via MailItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Dravabex.QRCode.Au
{
	/// <summary>
	/// メール QRCode 情報を入力する UserControl
	/// </summary>
	public class MailView : ViewBase, IQRCodeView, IPersistFile
	{
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelInfomation;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TextBox textBoxTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.TextBox textBoxSub;
        private System.Windows.Forms.Label labelSub;
        private System.Windows.Forms.Label labelBody;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Label labelBodyWarning;
        private System.Windows.Forms.TextBox textBoxBody;

        /// <summary>
        /// 必須変数
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public MailView()
		{
            // このメソッド呼び出しはデザイナで必要です。
            this.InitializeComponent();

            // 背景画像を、埋め込みリソースから取得
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The background bitmap is read from an embedded resource stream in this assembly and
            // stretched to fill the control.
            this.BackgroundImage
                = new Bitmap(
                    assembly.GetManifestResourceStream("QRCode.MailView.bmp"));
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // XP以下のバージョンでは、テキストボックスの下線表示を無くします
            Dravabex.Misc.WinFormHelper.FixedVistaTextBox(this);
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When called from a finalizer (disposing false), only the base cleanup runs and the
			// components container is left alone.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

        private void InitializeComponent() {
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelInfomation = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.labelBodyWarning = new System.Windows.Forms.Label();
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
            this.panelBottom.Controls.Add(this.labelBodyWarning);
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
            this.textBoxBody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxBody.Location = new System.Drawing.Point(120, 56);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(930, 128);
            this.textBoxBody.TabIndex = 9;
            // 
            // labelBodyWarning
            // 
            this.labelBodyWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.labelBodyWarning.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelBodyWarning.Location = new System.Drawing.Point(120, 192);
            this.labelBodyWarning.Name = "labelBodyWarning";
            this.labelBodyWarning.Size = new System.Drawing.Size(930, 15);
            this.labelBodyWarning.TabIndex = 7;
            this.labelBodyWarning.Text = "QRコード作成時、改行は取り除かれます。";
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.labelWarning.Location = new System.Drawing.Point(120, 280);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(930, 15);
            this.labelWarning.TabIndex = 6;
            this.labelWarning.Text = "* : この項目は入力必須項目です。";
            this.labelWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBody
            // 
            this.labelBody.Location = new System.Drawing.Point(16, 56);
            this.labelBody.Name = "labelBody";
            this.labelBody.Size = new System.Drawing.Size(100, 23);
            this.labelBody.TabIndex = 4;
            this.labelBody.Text = "本文 :";
            // 
            // textBoxSub
            // 
            this.textBoxSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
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
            this.labelSub.Text = "タイトル (*) :";
            // 
            // textBoxTo
            // 
            this.textBoxTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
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
		#region IQRCodeView メンバ

		/// <summary>
		/// QRCode にセットする文字列を取得する
		/// </summary>
		public string GetString()
		{
			return GetQRCodeItem().GetString() ;
		}

		/// <summary>
		/// データの正当性を確認する
		/// </summary>
		/// <returns>
		/// true  : OK
		/// false : データが正しくない
		/// </returns>
		public bool IsValid()
		{
            // Only an exactly empty string fails, so whitespace-only input passes. Checks run in
            // order, so when both boxes are empty only the recipient warning is shown.
            if( textBoxTo.Text == string.Empty )
			{
				ShowWarnigMessage( "宛先" ) ;
                textBoxTo.Focus() ;
				return false ;
			}
            if( textBoxSub.Text == string.Empty )
			{
				ShowWarnigMessage( "タイトル" ) ;
                textBoxSub.Focus() ;
				return false ;
			}
			return true ;
		}

		/// <summary>
		/// 画面に入力されているデータをクリアする
		/// </summary>
		public void Clear()
		{
            textBoxTo.Clear() ;
            textBoxSub.Clear() ;
            textBoxBody.Clear() ;
		}
		#endregion

		/// <summary>
		/// 入力エラーメッセージを表示
		/// </summary>
		/// <param name="fieldName">フィールド名</param>
		private void ShowWarnigMessage( string fieldName )
		{
            // For fieldName "宛先" the message reads "\"宛先\"を、入力してください。".
            string msg = string.Format( "\"{0}\"を、入力してください。", fieldName ) ;
			MessageBox.Show( msg,
							 "QRコード作成ツール",
							 MessageBoxButtons.OK,
							 MessageBoxIcon.Warning ) ;
		}

		/// <summary>
		/// QRCode の item を作る
		/// </summary>
		private IQRCodeItem GetQRCodeItem()
		{
			MailItem mailItem = new MailItem() ;
            mailItem.To = textBoxTo.Text ;
            mailItem.Sub = textBoxSub.Text ;
			string s = textBoxBody.Text ;
            // QRcode作成時は改行を除く
			mailItem.Body = s.Replace( "\r\n", "" ) ;
			return mailItem ;
		}

		#region IPersistFile メンバ

		/// <summary>
		/// qrc ファイルを読み込んで、データを設定する
		/// </summary>
		public bool Laod( string fileName )
		{
			MailItem mailItem = new MailItem() ;
			// The boxes are overwritten only after a successful load; on failure the current input
			// stays and no message is shown here.
			if ( mailItem.Laod( fileName ) )
			{
                textBoxTo.Text = mailItem.To ;
                textBoxSub.Text = mailItem.Sub ;
                textBoxBody.Text   = mailItem.Body ;
				return true ;
			}
			return false ;
		}

		/// <summary>
		/// 画面からデータを読み込んで、qrc ファイルに保存する
		/// </summary>
		public bool Save( string fileName )
		{
			// The cast holds because GetQRCodeItem always builds a MailItem. The saved body
			// therefore has its CRLF pairs already removed.
			MailItem mailItem = ( MailItem ) GetQRCodeItem() ;
			if ( !mailItem.Save( fileName ) )
			{
				MessageBox.Show( "Saving data error!!",
								 "ERROR",
								 MessageBoxButtons.OK,
								 MessageBoxIcon.Error ) ;
				return false ;
			}
			return true ;
		}

		#endregion
	}
}
