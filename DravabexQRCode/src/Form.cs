/*
 * Runs the main window of a QR code creation tool, with a header, a left column holding a carrier
 * picker and function buttons, a bottom row of Clear, Create and Exit buttons, and a centre pane
 * that shows one view at a time. Clicking a function button or choosing a carrier builds a full
 * type name from the carrier string and the checked button. ChangeView creates that UserControl by
 * reflection once, caches it in hashView and brings it to the front. Clear and Create act only on
 * a current view that implements IQRCodeView, and Create passes the view's string to PrintForm.
 * Form_Load sets stringCarrier and the first checked button before the first view switch.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Configuration;
using System.Diagnostics;

using Dravabex.Controls;

namespace Dravabex.QRCode
{
	public class Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// The view now in front; ChangeView is its only setter, and the button handlers cast it to
		/// IQRCodeView.
		/// </summary>
		private System.Windows.Forms.UserControl currentView;
		/// <summary>
		/// Maps a full class name to its already created view, so switching back reuses the same
		/// instance along with whatever the user typed into it.
		/// </summary>
		private System.Collections.Hashtable hashView = new Hashtable();
 		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Carrier namespace segment, set in Form_Load from the configured view type and later by
		/// the carrier dialog; BuildViewClassName reads it through InternalGetCarrierName.
		/// </summary>
		private string stringCarrier;
		private System.Windows.Forms.Panel BottomPane;
		private System.Windows.Forms.Button buttonPrint;
		private System.Drawing.Bitmap bitmapTopPane;
		private System.Drawing.Bitmap bitmapLeftPane;
		private System.Drawing.Bitmap bitmapBottomPane;
		private System.Windows.Forms.Panel TopPane;
		private System.Windows.Forms.Label AppNameLabel;
		private System.Windows.Forms.Panel LeftPane;
		private System.Windows.Forms.Panel FuncPane;
		private BitmapRadioButton radioHome;
		private BitmapRadioButton radioFree;
		private BitmapRadioButton radioBookmark;
		private BitmapRadioButton radioMail;
		private BitmapRadioButton radioPhone;
		private System.Windows.Forms.Panel CarrierPane;
		private System.Windows.Forms.Label Versionlabel;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonAppExit;
		private System.Windows.Forms.Label CarrierLabel;
		private System.Windows.Forms.LinkLabel linkLabelCarrier;
		private System.Windows.Forms.Panel ViewPane = null;

		public Form()
		{
		    InitializeComponent();
			Assembly asm = Assembly.GetExecutingAssembly();		    
		    // Button images and the side and bottom backgrounds come from embedded resources, and
		    // a resource name that is not found stops construction with an exception.
		    radioHome.Image = new Bitmap( asm.GetManifestResourceStream( "QRCode.buttonHome.bmp" ) );	    
		    radioPhone.Image = new Bitmap( asm.GetManifestResourceStream( "QRCode.buttonPhone.bmp" ) );	    
		    radioMail.Image = new Bitmap( asm.GetManifestResourceStream( "QRCode.buttonMail.bmp" ) );	    
		    radioBookmark.Image = new Bitmap( asm.GetManifestResourceStream( "QRCode.buttonBookmark.bmp" ) );	    
		    radioFree.Image = new Bitmap( asm.GetManifestResourceStream( "QRCode.buttonFree.bmp" ) );	    
			string strPath = Misc.GetTitlePath();	
			// An empty title path falls back to the embedded title image; otherwise the header
			// bitmap is loaded from that file.
			if( strPath == string.Empty )
			{
		        bitmapTopPane = new Bitmap( asm.GetManifestResourceStream( "QRCode.Title.bmp" ) );	    		
			}
			else
			{
		        bitmapTopPane = new System.Drawing.Bitmap( strPath );	    
			}
		    bitmapLeftPane = new Bitmap( asm.GetManifestResourceStream( "QRCode.LeftPane.bmp" ) );	    
		    bitmapBottomPane = new Bitmap( asm.GetManifestResourceStream( "QRCode.BottomPane.bmp" ) );	    
		}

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

		/// <summary>
		/// Builds the layout and reads the window title and header label text from application
		/// settings through AppSettingsReader, which throws if either key is absent. ViewPane,
		/// docked Fill, takes the space the top, left and bottom panes leave.
		/// </summary>
		private void InitializeComponent()
		{
			AppSettingsReader asr = new AppSettingsReader();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form));
			this.BottomPane = new System.Windows.Forms.Panel();
			this.buttonAppExit = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.TopPane = new System.Windows.Forms.Panel();
			this.Versionlabel = new System.Windows.Forms.Label();
			this.AppNameLabel = new System.Windows.Forms.Label();
			this.LeftPane = new System.Windows.Forms.Panel();
			this.FuncPane = new System.Windows.Forms.Panel();
			this.radioHome = new Dravabex.Controls.BitmapRadioButton();
			this.radioFree = new Dravabex.Controls.BitmapRadioButton();
			this.radioBookmark = new Dravabex.Controls.BitmapRadioButton();
			this.radioMail = new Dravabex.Controls.BitmapRadioButton();
			this.radioPhone = new Dravabex.Controls.BitmapRadioButton();
			this.CarrierPane = new System.Windows.Forms.Panel();
			this.linkLabelCarrier = new System.Windows.Forms.LinkLabel();
			this.CarrierLabel = new System.Windows.Forms.Label();
			this.ViewPane = new System.Windows.Forms.Panel();
			this.BottomPane.SuspendLayout();
			this.TopPane.SuspendLayout();
			this.LeftPane.SuspendLayout();
			this.FuncPane.SuspendLayout();
			this.CarrierPane.SuspendLayout();
			this.SuspendLayout();
			// 
			// BottomPane
			// 
			this.BottomPane.Controls.Add(this.buttonAppExit);
			this.BottomPane.Controls.Add(this.buttonPrint);
			this.BottomPane.Controls.Add(this.buttonClear);
			this.BottomPane.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPane.Location = new System.Drawing.Point(0, 444);
			this.BottomPane.Name = "BottomPane";
			this.BottomPane.Size = new System.Drawing.Size(634, 34);
			this.BottomPane.TabIndex = 2;
			this.BottomPane.Paint += new System.Windows.Forms.PaintEventHandler(this.BottomPane_Paint);
			// 
			// buttonAppExit
			// 
			this.buttonAppExit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonAppExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAppExit.Location = new System.Drawing.Point(536, 6);
			this.buttonAppExit.Name = "buttonAppExit";
			this.buttonAppExit.TabIndex = 2;
			this.buttonAppExit.Text = "終了";
			this.buttonAppExit.Click += new System.EventHandler(this.buttonAppExit_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPrint.Location = new System.Drawing.Point(368, 6);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.TabIndex = 0;
			this.buttonPrint.Text = "作成";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClear.Location = new System.Drawing.Point(448, 6);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.TabIndex = 1;
			this.buttonClear.Text = "クリア";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// TopPane
			// 
			this.TopPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(34)), ((System.Byte)(69)), ((System.Byte)(190)));
			this.TopPane.Controls.Add(this.Versionlabel);
			this.TopPane.Controls.Add(this.AppNameLabel);
			this.TopPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPane.Location = new System.Drawing.Point(0, 0);
			this.TopPane.Name = "TopPane";
			this.TopPane.Size = new System.Drawing.Size(634, 100);
			this.TopPane.TabIndex = 0;
			this.TopPane.Paint += new System.Windows.Forms.PaintEventHandler(this.TopPane_Paint);
			// 
			// Versionlabel
			// 
			this.Versionlabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.Versionlabel.BackColor = System.Drawing.Color.Transparent;
			this.Versionlabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Versionlabel.ForeColor = System.Drawing.Color.White;
			this.Versionlabel.Location = new System.Drawing.Point(8, 48);
			this.Versionlabel.Name = "Versionlabel";
			this.Versionlabel.Size = new System.Drawing.Size(608, 24);
			this.Versionlabel.TabIndex = 1;
			this.Versionlabel.Text = "QRコード作成ツール";
			this.Versionlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// AppNameLabel
			// 
			this.AppNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.AppNameLabel.BackColor = System.Drawing.Color.Transparent;
			this.AppNameLabel.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.AppNameLabel.ForeColor = System.Drawing.Color.White;
			this.AppNameLabel.Location = new System.Drawing.Point(8, 16);
			this.AppNameLabel.Name = "AppNameLabel";
			this.AppNameLabel.Size = new System.Drawing.Size(608, 32);
			this.AppNameLabel.TabIndex = 0;
			this.AppNameLabel.Text = (string)asr.GetValue("AppNameLabel.Text", typeof(string));
			this.AppNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LeftPane
			// 
			this.LeftPane.Controls.Add(this.FuncPane);
			this.LeftPane.Controls.Add(this.CarrierPane);
			this.LeftPane.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftPane.Location = new System.Drawing.Point(0, 100);
			this.LeftPane.Name = "LeftPane";
			this.LeftPane.Size = new System.Drawing.Size(123, 344);
			this.LeftPane.TabIndex = 1;
			this.LeftPane.Paint += new System.Windows.Forms.PaintEventHandler(this.LeftPane_Paint);
			// 
			// FuncPane
			// 
			this.FuncPane.BackColor = System.Drawing.Color.Transparent;
			this.FuncPane.Controls.Add(this.radioHome);
			this.FuncPane.Controls.Add(this.radioFree);
			this.FuncPane.Controls.Add(this.radioBookmark);
			this.FuncPane.Controls.Add(this.radioMail);
			this.FuncPane.Controls.Add(this.radioPhone);
			this.FuncPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FuncPane.Location = new System.Drawing.Point(0, 46);
			this.FuncPane.Name = "FuncPane";
			this.FuncPane.Size = new System.Drawing.Size(123, 298);
			this.FuncPane.TabIndex = 1;
			// 
			// radioHome
			// 
			this.radioHome.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(155)), ((System.Byte)(221)));
			this.radioHome.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioHome.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.radioHome.HoverColor = System.Drawing.Color.WhiteSmoke;
			this.radioHome.Location = new System.Drawing.Point(0, 8);
			this.radioHome.Name = "radioHome";
			this.radioHome.Size = new System.Drawing.Size(120, 20);
			this.radioHome.TabIndex = 0;
			this.radioHome.Text = "ホーム";
			this.radioHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioHome.Click += new System.EventHandler(this.radioHome_Click);
			// 
			// radioFree
			// 
			this.radioFree.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioFree.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(155)), ((System.Byte)(221)));
			this.radioFree.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioFree.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.radioFree.HoverColor = System.Drawing.Color.WhiteSmoke;
			this.radioFree.Location = new System.Drawing.Point(0, 136);
			this.radioFree.Name = "radioFree";
			this.radioFree.Size = new System.Drawing.Size(120, 20);
			this.radioFree.TabIndex = 4;
			this.radioFree.Text = "フリーテキスト";
			this.radioFree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioFree.Click += new System.EventHandler(this.radioFree_Click);
			// 
			// radioBookmark
			// 
			this.radioBookmark.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioBookmark.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(155)), ((System.Byte)(221)));
			this.radioBookmark.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioBookmark.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.radioBookmark.HoverColor = System.Drawing.Color.WhiteSmoke;
			this.radioBookmark.Location = new System.Drawing.Point(0, 104);
			this.radioBookmark.Name = "radioBookmark";
			this.radioBookmark.Size = new System.Drawing.Size(120, 20);
			this.radioBookmark.TabIndex = 3;
			this.radioBookmark.Text = "ブックマーク";
			this.radioBookmark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioBookmark.Click += new System.EventHandler(this.radioBookmark_Click);
			// 
			// radioMail
			// 
			this.radioMail.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioMail.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(155)), ((System.Byte)(221)));
			this.radioMail.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioMail.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.radioMail.HoverColor = System.Drawing.Color.WhiteSmoke;
			this.radioMail.Location = new System.Drawing.Point(0, 72);
			this.radioMail.Name = "radioMail";
			this.radioMail.Size = new System.Drawing.Size(120, 20);
			this.radioMail.TabIndex = 2;
			this.radioMail.Text = "メール";
			this.radioMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioMail.Click += new System.EventHandler(this.radioMail_Click);
			// 
			// radioPhone
			// 
			this.radioPhone.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioPhone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(155)), ((System.Byte)(221)));
			this.radioPhone.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioPhone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.radioPhone.HoverColor = System.Drawing.Color.WhiteSmoke;
			this.radioPhone.Location = new System.Drawing.Point(0, 40);
			this.radioPhone.Name = "radioPhone";
			this.radioPhone.Size = new System.Drawing.Size(120, 20);
			this.radioPhone.TabIndex = 1;
			this.radioPhone.Text = "アドレス帳";
			this.radioPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPhone.Click += new System.EventHandler(this.radioPhone_Click);
			// 
			// CarrierPane
			// 
			this.CarrierPane.BackColor = System.Drawing.Color.Transparent;
			this.CarrierPane.Controls.Add(this.linkLabelCarrier);
			this.CarrierPane.Controls.Add(this.CarrierLabel);
			this.CarrierPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.CarrierPane.Location = new System.Drawing.Point(0, 0);
			this.CarrierPane.Name = "CarrierPane";
			this.CarrierPane.Size = new System.Drawing.Size(123, 46);
			this.CarrierPane.TabIndex = 0;
			// 
			// linkLabelCarrier
			// 
			this.linkLabelCarrier.Location = new System.Drawing.Point(16, 24);
			this.linkLabelCarrier.Name = "linkLabelCarrier";
			this.linkLabelCarrier.Size = new System.Drawing.Size(100, 16);
			this.linkLabelCarrier.TabIndex = 2;
			this.linkLabelCarrier.TabStop = true;
			this.linkLabelCarrier.Text = "キャリアを選択";
			this.linkLabelCarrier.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelCarrier.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCarrier_LinkClicked);
			// 
			// CarrierLabel
			// 
			this.CarrierLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CarrierLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.CarrierLabel.Location = new System.Drawing.Point(8, 8);
			this.CarrierLabel.Name = "CarrierLabel";
			this.CarrierLabel.Size = new System.Drawing.Size(104, 16);
			this.CarrierLabel.TabIndex = 1;
			this.CarrierLabel.Text = "キャリア共通";
			this.CarrierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ViewPane
			// 
			this.ViewPane.BackColor = System.Drawing.SystemColors.Control;
			this.ViewPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViewPane.Location = new System.Drawing.Point(123, 100);
			this.ViewPane.Name = "ViewPane";
			this.ViewPane.Size = new System.Drawing.Size(511, 344);
			this.ViewPane.TabIndex = 1;
			// 
			// Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(634, 478);
			this.Controls.Add(this.ViewPane);
			this.Controls.Add(this.LeftPane);
			this.Controls.Add(this.TopPane);
			this.Controls.Add(this.BottomPane);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(640, 400);
			this.Name = "Form";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = (string)asr.GetValue("Form.Text", typeof(string));
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.Load += new System.EventHandler(this.Form_Load);
			this.BottomPane.ResumeLayout(false);
			this.TopPane.ResumeLayout(false);
			this.LeftPane.ResumeLayout(false);
			this.FuncPane.ResumeLayout(false);
			this.CarrierPane.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
 		/// <summary>
 		/// The process count includes this one, so a count above 1 means another copy is running
 		/// and this one exits before opening a window.
 		/// </summary>
 		[STAThread]
		private static void Main() 
		{
			// 複数起動は不可とする
			if( 1 < Process.GetProcessesByName( Process.GetCurrentProcess().ProcessName ).Length)
				return;

			Application.EnableVisualStyles();
			Application.Run(new QRCode.Form());
		}

		/// <summary>
		/// Home is the only view whose class name is fixed and does not depend on the carrier.
		/// </summary>
		private void radioHome_Click(object sender, System.EventArgs e)
		{
			ChangeView( "Dravabex.QRCode.General.HomeView" );
		}

		private void radioPhone_Click(object sender, System.EventArgs e)
		{
			// The four function buttons share this path: the checked radio button, read in
			// InternalGetFuncViewName, decides the class, so they rely on Checked already being
			// set when Click fires.
			string strClassName = BuildViewClassName();
			ChangeView( strClassName );
		}

		private void radioMail_Click(object sender, System.EventArgs e)
		{
			string strClassName = BuildViewClassName();
			ChangeView( strClassName );
		}

		private void radioBookmark_Click(object sender, System.EventArgs e)
		{
			string strClassName = BuildViewClassName();
			ChangeView( strClassName );
		}

		private void radioFree_Click(object sender, System.EventArgs e)
		{
			string strClassName = BuildViewClassName();
			ChangeView( strClassName );
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			// ChangeView disables this button for views that are not IQRCodeView, and a null view
			// means nothing has been shown yet.
			IQRCodeView view = (IQRCodeView)currentView;
			if( view == null ) return;
			DialogResult result = MessageBox.Show( "入力した内容をクリアしてよろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			if( result == DialogResult.Yes )
			{
				view.Clear();
			}
		}

		private void buttonAppExit_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show( "QRコード作成ツールを終了してよろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			if( result == DialogResult.Yes )
			{
				Application.Exit();
			}
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			// The type test guards the cast below, and a view that fails IsValid ends the click
			// without any dialog from this method.
			if( ! ( currentView is IQRCodeView ) )
				return;
			IQRCodeView view = (IQRCodeView)currentView;
			if( view == null ) return;
			if( ! view.IsValid() ) return;
			string strData = string.Empty;

			// 体験版チェック
			if( Misc.IsTrial() )
			{
				MessageBox.Show( "体験版では[印刷]、[保存]、[作成]の機能はご利用いただけません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
			}
			// The view's string becomes PrintForm.InputData, and the modal dialog blocks until it
			// is closed.
			strData = view.GetString();

			PrintForm form = new PrintForm();
			form.InputData = strData;
			form.ShowDialog();
		}

		//--------------------------------------------------------------
		//	キャリア選択
		//--------------------------------------------------------------
		private void linkLabelCarrier_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The dialog starts from the current carrier; only OK updates stringCarrier and the
			// label, after which the checked function is shown under the new carrier.
			CarrierSelectForm form = new CarrierSelectForm();
			form.CarrierSetting( stringCarrier );
			if( form.ShowDialog() == DialogResult.OK )
			{
				stringCarrier = form.CarrierName;
				CarrierLabel.Text = form.CarrierDisplayName;
				string strClassName = BuildViewClassName();
				ChangeView( strClassName );
			}
		}

		private void Form_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			// バージョン情報の取得
			Assembly asm = Assembly.GetExecutingAssembly();
		    Versionlabel.Text = "バージョン : " + asm.GetName().Version.Major + "." + asm.GetName().Version.Minor; 
			
			// 体験版チェック
			if( Misc.IsTrial() )
			{
				Versionlabel.Text += " 体験版";
			}

			// iniから表示の設定
			switch( Misc.GetViewType() )
			{
				// Every configured type except all hides the carrier picker and fixes the carrier;
				// all and general both start in the General namespace.
				case Misc.EnumViewType.all:
					stringCarrier = "General";
					break;
				case Misc.EnumViewType.au:
					CarrierPane.Visible = false;
					stringCarrier = "Au";
					break;
				case Misc.EnumViewType.docomo:
					CarrierPane.Visible = false;
					stringCarrier = "DoCoMo";
					break;
				case Misc.EnumViewType.softbank:
					CarrierPane.Visible = false;
					stringCarrier = "SoftBank";
					break;
				case Misc.EnumViewType.general:
					CarrierPane.Visible = false;
					stringCarrier = "General";
					break;
			}

			// ホームボタン
			if( Misc.IsHomeVisible() )
			{
				// When Home is checked none of the four function buttons is, so BuildViewClassName
				// returns empty and ChangeView falls back to HomeView, with a failed Debug.Assert
				// in debug builds. With Home hidden, the phone button is checked instead so that a
				// function name exists.
				radioHome.Checked = true;
			}
			else
			{
				radioHome.Visible = false;
				radioPhone.Checked = true;
			}
			string strClassName = BuildViewClassName();
			ChangeView( strClassName );
		}
		
		private void TopPane_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			drawBackGround( e.Graphics, bitmapTopPane, TopPane.Width, TopPane.Height );
		}

		private void LeftPane_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			drawBackGround( e.Graphics, bitmapLeftPane, LeftPane.Width, LeftPane.Height );			
		}

		private void BottomPane_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			drawBackGround( e.Graphics, bitmapBottomPane, BottomPane.Width, BottomPane.Height );			
		}

		private void drawBackGround( System.Drawing.Graphics g, System.Drawing.Image image, int width, int height )
		{
			// Scales the whole source bitmap to the pane's current size rather than tiling it.
			g.DrawImage( image, new Rectangle ( 0 , 0 , width , height ) ,
						new Rectangle ( 0 , 0 , image.Width , image.Height ) ,
						System.Drawing.GraphicsUnit.Pixel ) ;
		}

		/// <summary>
		///		Viewの切り替え処理
		/// </summary>
		/// <param name="className">フルパスになっていること</param>
		private void ChangeView( string className )
		{
			// Reselecting the shown view does nothing; the test uses currentView.ToString(), so it
			// only matches when that string equals the full class name.
			if( currentView != null && currentView.ToString() == className )
			{
				// 既に表示されていたらスルー
				return;
			}
			// An empty name, which BuildViewClassName returns when a part is missing, is replaced
			// by HomeView after a debug assertion.
			if( className == string.Empty )
			{
				// エラーのため、基本条件に戻す
				className = "Dravabex.QRCode.General.HomeView";

				// メッセージを出力
				System.Diagnostics.Debug.Assert( false, "パスが取得できませんでした。" );
			}

			UserControl view;
			if( ! hashView.ContainsKey( className ) )
			{
				// With a null assembly name, Activator searches the executing assembly for the
				// type. Each view is added to ViewPane only once, when created; later switches
				// only change its z-order.
				view = (UserControl)System.Activator.CreateInstance( null, className ).Unwrap();
				if( view == null ) return;
				hashView.Add( className, view );
				ViewPane.Controls.Add( view );
			}
			else
			{
				view = (UserControl)hashView[className];
			}
			currentView = view;
			// Bringing the view to the front inside ViewPane is how the other cached views are
			// covered.
			currentView.BringToFront();
			// Clear and Create stay enabled only while the shown view implements IQRCodeView.
			if( ! ( currentView is IQRCodeView ) )
			{
				buttonClear.Enabled = false;
				buttonPrint.Enabled = false;
			}
			else
			{
				buttonClear.Enabled = true;
				buttonPrint.Enabled = true;
			}
		}

		/// <summary>
		/// Builds Dravabex.QRCode.&lt;carrier&gt;.&lt;function&gt;, so carrier General with the
		/// mail button checked gives Dravabex.QRCode.General.MailView; if either part is empty, the
		/// result is the empty string.
		/// </summary>
		private string BuildViewClassName()
		{
			string strClass = InternalGetCarrierName();
			if( strClass == string.Empty )
			{
				System.Diagnostics.Debug.Assert( false, "キャリア名が取得できませんでした。" );
				return string.Empty;
			}
			string strFuncView = InternalGetFuncViewName();
			if( strFuncView == string.Empty )
			{
				System.Diagnostics.Debug.Assert( false, "機能名が取得できませんでした。" );
				return string.Empty;
			}
			return "Dravabex.QRCode." + strClass + "." + strFuncView;
		}

		private string InternalGetCarrierName()
		{
			// One carrier value is redirected to another carrier's namespace so both use the same
			// view classes, while stringCarrier itself stays unchanged for the dialog.
			if( stringCarrier == "SoftBank" )
				return "Au";
			return stringCarrier;
		}

		private string InternalGetFuncViewName()
		{
			string str = string.Empty;
			// The buttons are tested in a fixed order and the first checked one wins; Home is not
			// among them, so a checked Home yields the empty string.
			if( radioPhone.Checked )
				str = "PhoneView";
			else if( radioMail.Checked )
				str = "MailView";
			else if( radioBookmark.Checked )
				str = "BookmarkView";
			else if( radioFree.Checked )
				str = "FreeView";
			return str;
		}
	}
}
