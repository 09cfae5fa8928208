/*
 * Shows a preview of a QR code built from a string the caller passes in through InputData, and
 * lets the user copy it to the clipboard, save it to a file or print it. An AxQRmakerPro ActiveX
 * control inside panelPreview draws the code and is also the source of every copied, saved and
 * printed image. PrintForm_Load fills the error-correction list, selects automatic mode, records
 * the control's default cell pitch and then refreshes. Each option change goes through
 * refreshQRmakerPro, which writes either fixed automatic values or the user's settings into the
 * control, redraws it, and then calls refreshControls to copy the control's values back into the
 * inputs and size fields. Copy, save and print all stop with a message when Misc.IsTrial() returns
 * true, and after each success the user is asked whether to close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using QRmakerProLib;
using Microsoft.Win32;
using System.Configuration;
 
namespace Dravabex.QRCode
{
	/// <summary>
	/// 印刷画面を表すクラスです。
	/// </summary>
	public class PrintForm : System.Windows.Forms.Form
	{
		// 印刷オプション (Radio Button, Auto)
		private System.Windows.Forms.RadioButton radioButtonAuto;
		// 印刷オプション (Radio Button, Setting)
		private System.Windows.Forms.RadioButton radioButtonSetting;
		// セル領域 (Label)
		private System.Windows.Forms.Label labelCellRegion;
		// 印刷領域 (Label)
		private System.Windows.Forms.Label labelPrintRegion;
		// 誤り訂正レベル (Label)
		private System.Windows.Forms.Label labelEccLevel;
		// 余白 (ラベル)
		private System.Windows.Forms.Label labelMargin;
		// セルサイズ (Label)
		private System.Windows.Forms.Label labelCellSize;
		// 印刷結果 (Label)
		private System.Windows.Forms.Label labelInfomation;
		// プレビュー (Label)
		private System.Windows.Forms.Label labelPreview;
		// プレビューパネル
		private System.Windows.Forms.Panel panelPreview;

		// クローズ (Button)
		private System.Windows.Forms.Button buttonClose;
		// 誤り訂正レベル選択 ComboBox
		private System.Windows.Forms.ComboBox comboBoxEccLevel;
		// マージン数値入力 NumericUpDown コントロール
		private System.Windows.Forms.NumericUpDown numericUpDownMargin;
		// セル寸法入力 NumericUpDown コントロール
		private System.Windows.Forms.NumericUpDown numericUpDownCellSize;
		// コピー (Button)
		private System.Windows.Forms.Button buttonCopy;
		// 保存 (Button)
		private System.Windows.Forms.Button buttonSave;
		// 印刷 (Button)
		private System.Windows.Forms.Button buttonPrinting;
		// BorderStyle = None で ReadOnly = true の TextBox ... テキスト表示用
		private System.Windows.Forms.TextBox textBoxCellRegion;
		// BorderStyle = None で ReadOnly = true の TextBox ... テキスト表示用
		private System.Windows.Forms.TextBox textBoxPrintRegion;
		// 水平線 GroupBox
		private System.Windows.Forms.GroupBox groupBoxLine;

		/// <summary>
		/// Written only by the InputData setter and passed to the control on every refresh.
		/// </summary>
		private string stringQRData;
		/// <summary>
		/// Cell pitch the control has right after PrintForm_Load sets CellUnit to -1; automatic
		/// mode puts this value back.
		/// </summary>
		private short DefaltCellPitch;
		/// <summary>
		/// Docked to fill panelPreview, so the preview grows and shrinks with the panel.
		/// </summary>
		private AxQRmakerProLib.AxQRmakerPro axQRmakerPro;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 初期化コードです。
		/// </summary>
		public PrintForm()
		{
			InitializeComponent();

			StartPosition = FormStartPosition.CenterParent;
			
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so it stays null; the hosted
			// controls are released through base.Dispose as children of the form.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintForm));
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonPrinting = new System.Windows.Forms.Button();
			this.labelPreview = new System.Windows.Forms.Label();
			this.radioButtonAuto = new System.Windows.Forms.RadioButton();
			this.radioButtonSetting = new System.Windows.Forms.RadioButton();
			this.labelCellRegion = new System.Windows.Forms.Label();
			this.labelPrintRegion = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelEccLevel = new System.Windows.Forms.Label();
			this.labelMargin = new System.Windows.Forms.Label();
			this.labelCellSize = new System.Windows.Forms.Label();
			this.labelInfomation = new System.Windows.Forms.Label();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.axQRmakerPro = new AxQRmakerProLib.AxQRmakerPro();
			this.comboBoxEccLevel = new System.Windows.Forms.ComboBox();
			this.numericUpDownMargin = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownCellSize = new System.Windows.Forms.NumericUpDown();
			this.groupBoxLine = new System.Windows.Forms.GroupBox();
			this.textBoxCellRegion = new System.Windows.Forms.TextBox();
			this.textBoxPrintRegion = new System.Windows.Forms.TextBox();
			this.panelPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axQRmakerPro)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCellSize)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCopy
			// 
			this.buttonCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCopy.Location = new System.Drawing.Point(424, 60);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(88, 23);
			this.buttonCopy.TabIndex = 21;
			this.buttonCopy.Text = "作成";
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSave.Location = new System.Drawing.Point(424, 34);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(88, 23);
			this.buttonSave.TabIndex = 20;
			this.buttonSave.Text = "保存";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonPrinting
			// 
			this.buttonPrinting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPrinting.Location = new System.Drawing.Point(424, 8);
			this.buttonPrinting.Name = "buttonPrinting";
			this.buttonPrinting.Size = new System.Drawing.Size(88, 23);
			this.buttonPrinting.TabIndex = 19;
			this.buttonPrinting.Text = "印刷";
			this.buttonPrinting.Click += new System.EventHandler(this.buttonPrinting_Click);
			// 
			// labelPreview
			// 
			this.labelPreview.Location = new System.Drawing.Point(8, 8);
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.Size = new System.Drawing.Size(88, 16);
			this.labelPreview.TabIndex = 0;
			this.labelPreview.Text = "プレビュー :";
			// 
			// radioButtonAuto
			// 
			this.radioButtonAuto.Location = new System.Drawing.Point(184, 24);
			this.radioButtonAuto.Name = "radioButtonAuto";
			this.radioButtonAuto.TabIndex = 2;
			this.radioButtonAuto.Text = "自動調整";
			this.radioButtonAuto.Click += new System.EventHandler(this.radioCheck_Click);
			// 
			// radioButtonSetting
			// 
			this.radioButtonSetting.Location = new System.Drawing.Point(184, 72);
			this.radioButtonSetting.Name = "radioButtonSetting";
			this.radioButtonSetting.TabIndex = 4;
			this.radioButtonSetting.Text = "任意調整";
			this.radioButtonSetting.Click += new System.EventHandler(this.radioCheck_Click);
			// 
			// labelCellRegion
			// 
			this.labelCellRegion.Location = new System.Drawing.Point(8, 208);
			this.labelCellRegion.Name = "labelCellRegion";
			this.labelCellRegion.Size = new System.Drawing.Size(104, 16);
			this.labelCellRegion.TabIndex = 15;
			this.labelCellRegion.Text = "セル領域 (mm) :";
			// 
			// labelPrintRegion
			// 
			this.labelPrintRegion.Location = new System.Drawing.Point(8, 224);
			this.labelPrintRegion.Name = "labelPrintRegion";
			this.labelPrintRegion.Size = new System.Drawing.Size(104, 16);
			this.labelPrintRegion.TabIndex = 17;
			this.labelPrintRegion.Text = "印刷領域 (mm) :";
			// 
			// buttonClose
			// 
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(424, 92);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 22;
			this.buttonClose.Text = "閉じる";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelEccLevel
			// 
			this.labelEccLevel.Location = new System.Drawing.Point(200, 104);
			this.labelEccLevel.Name = "labelEccLevel";
			this.labelEccLevel.Size = new System.Drawing.Size(88, 16);
			this.labelEccLevel.TabIndex = 5;
			this.labelEccLevel.Text = "誤り訂正レベル :";
			// 
			// labelMargin
			// 
			this.labelMargin.Location = new System.Drawing.Point(200, 128);
			this.labelMargin.Name = "labelMargin";
			this.labelMargin.Size = new System.Drawing.Size(88, 16);
			this.labelMargin.TabIndex = 7;
			this.labelMargin.Text = "余白 :";
			// 
			// labelCellSize
			// 
			this.labelCellSize.Location = new System.Drawing.Point(200, 152);
			this.labelCellSize.Name = "labelCellSize";
			this.labelCellSize.Size = new System.Drawing.Size(88, 16);
			this.labelCellSize.TabIndex = 9;
			this.labelCellSize.Text = "セルサイズ :";
			// 
			// labelInfomation
			// 
			this.labelInfomation.Location = new System.Drawing.Point(200, 48);
			this.labelInfomation.Name = "labelInfomation";
			this.labelInfomation.Size = new System.Drawing.Size(168, 16);
			this.labelInfomation.TabIndex = 3;
			this.labelInfomation.Text = "通常はこちらをお勧めします。";
			// 
			// panelPreview
			// 
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Controls.Add(this.axQRmakerPro);
			this.panelPreview.Location = new System.Drawing.Point(8, 24);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(160, 160);
			this.panelPreview.TabIndex = 1;
			// 
			// axQRmakerPro
			// 
			this.axQRmakerPro.ContainingControl = this;
			this.axQRmakerPro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axQRmakerPro.Enabled = true;
			this.axQRmakerPro.Location = new System.Drawing.Point(0, 0);
			this.axQRmakerPro.Name = "axQRmakerPro";
			this.axQRmakerPro.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axQRmakerPro.OcxState")));
			this.axQRmakerPro.Size = new System.Drawing.Size(156, 156);
			this.axQRmakerPro.TabIndex = 0;
			// 
			// comboBoxEccLevel
			// 
			this.comboBoxEccLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEccLevel.Location = new System.Drawing.Point(288, 96);
			this.comboBoxEccLevel.Name = "comboBoxEccLevel";
			this.comboBoxEccLevel.Size = new System.Drawing.Size(121, 20);
			this.comboBoxEccLevel.TabIndex = 6;
			this.comboBoxEccLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxEccLevel_SelectedIndexChanged);
			// 
			// numericUpDownMargin
			// 
			this.numericUpDownMargin.Location = new System.Drawing.Point(288, 120);
			this.numericUpDownMargin.Maximum = new System.Decimal(new int[] {
																				10,
																				0,
																				0,
																				0});
			this.numericUpDownMargin.Name = "numericUpDownMargin";
			this.numericUpDownMargin.TabIndex = 8;
			this.numericUpDownMargin.ValueChanged += new System.EventHandler(this.numericUpDownMargin_ValueChanged);
			// 
			// numericUpDownCellSize
			// 
			this.numericUpDownCellSize.DecimalPlaces = 2;
			this.numericUpDownCellSize.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					131072});
			this.numericUpDownCellSize.Location = new System.Drawing.Point(288, 144);
			this.numericUpDownCellSize.Maximum = new System.Decimal(new int[] {
																				  5,
																				  0,
																				  0,
																				  65536});
			this.numericUpDownCellSize.Minimum = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  131072});
			this.numericUpDownCellSize.Name = "numericUpDownCellSize";
			this.numericUpDownCellSize.TabIndex = 10;
			this.numericUpDownCellSize.Value = new System.Decimal(new int[] {
																				5,
																				0,
																				0,
																				131072});
			this.numericUpDownCellSize.ValueChanged += new System.EventHandler(this.numericUpDownCellSize_ValueChanged);
			// 
			// groupBoxLine
			// 
			this.groupBoxLine.Location = new System.Drawing.Point(8, 192);
			this.groupBoxLine.Name = "groupBoxLine";
			this.groupBoxLine.Size = new System.Drawing.Size(400, 4);
			this.groupBoxLine.TabIndex = 11;
			this.groupBoxLine.TabStop = false;
			// 
			// textBoxCellRegion
			// 
			this.textBoxCellRegion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxCellRegion.Location = new System.Drawing.Point(120, 208);
			this.textBoxCellRegion.Name = "textBoxCellRegion";
			this.textBoxCellRegion.ReadOnly = true;
			this.textBoxCellRegion.Size = new System.Drawing.Size(176, 12);
			this.textBoxCellRegion.TabIndex = 16;
			this.textBoxCellRegion.TabStop = false;
			this.textBoxCellRegion.Text = "textBox2";
			// 
			// textBoxPrintRegion
			// 
			this.textBoxPrintRegion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxPrintRegion.Location = new System.Drawing.Point(120, 224);
			this.textBoxPrintRegion.Name = "textBoxPrintRegion";
			this.textBoxPrintRegion.ReadOnly = true;
			this.textBoxPrintRegion.Size = new System.Drawing.Size(176, 12);
			this.textBoxPrintRegion.TabIndex = 18;
			this.textBoxPrintRegion.TabStop = false;
			this.textBoxPrintRegion.Text = "textBox3";
			// 
			// PrintForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(522, 248);
			this.Controls.Add(this.textBoxPrintRegion);
			this.Controls.Add(this.textBoxCellRegion);
			this.Controls.Add(this.groupBoxLine);
			this.Controls.Add(this.numericUpDownCellSize);
			this.Controls.Add(this.numericUpDownMargin);
			this.Controls.Add(this.comboBoxEccLevel);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.labelInfomation);
			this.Controls.Add(this.labelCellSize);
			this.Controls.Add(this.labelMargin);
			this.Controls.Add(this.labelEccLevel);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelPrintRegion);
			this.Controls.Add(this.labelCellRegion);
			this.Controls.Add(this.radioButtonSetting);
			this.Controls.Add(this.radioButtonAuto);
			this.Controls.Add(this.labelPreview);
			this.Controls.Add(this.buttonPrinting);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCopy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintForm";
			this.ShowInTaskbar = false;
			this.Text = "QRコードの作成";
			this.Load += new System.EventHandler(this.PrintForm_Load);
			this.panelPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axQRmakerPro)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCellSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// フォームの読込
		/// </summary>
		private void PrintForm_Load(object sender, System.EventArgs e)
		{
			// 誤り訂正レベルに項目を追加
			comboBoxEccLevel.Items.Add( "L (7%)" );
			// The item order must match the numeric order of enumEccLevel, because refreshControls
			// and PrintDocument_PrintPage use the enum value directly as an index into this list.
			comboBoxEccLevel.Items.Add( "M (15%)" );
			comboBoxEccLevel.Items.Add( "Q (25%)" );
			comboBoxEccLevel.Items.Add( "H (30%)" );
			// 自動調整をデフォルトで選択
			radioButtonAuto.Checked = true;

			// セルの実寸法
			axQRmakerPro.CellUnit = -1;
			// デフォルトのセルピッチを記憶
			DefaltCellPitch = axQRmakerPro.CellPitch;

			// Setting Checked does not raise the radio buttons' Click event, so the first refresh
			// has to be called here.
			refreshQRmakerPro();
		}

		/// <summary>
		/// クリップボードへのコピー
		/// </summary>
		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			// 体験版ならば実行せず
			if( Misc.IsTrial() )
			{
				// Returns before the control is used, so nothing reaches the clipboard in the
				// trial.
				MessageBox.Show( "体験版では[作成]の機能はご利用いただけません。", 
					Text, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information );
				return;
			}

			axQRmakerPro.QrImageCopy( 0 );

			// Closing is optional, so the user can change the settings and copy again.
			DialogResult result = MessageBox.Show( "クリップボードへ画像をコピーしました。\n作成ダイアログを終了しますか？", 
				Text, 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question );
			if( result == DialogResult.Yes )
			{
				Close();
			}
		}

		/// <summary>
		/// ファイルへ保存
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// 体験版ならば実行せず
			if( Misc.IsTrial() )
			{
				MessageBox.Show( "体験版では[保存]の機能はご利用いただけません。", 
					Text, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information );
				return;
			}

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "bitmap files (*.bmp)|*.bmp|All files (*.*)|*.*";
			dialog.FileName = "無題";

			// Nothing is written if the user cancels the dialog.
			if( DialogResult.OK == dialog.ShowDialog() )
			{
				string filename = dialog.FileName;

				// QRmakerPro で出力
				axQRmakerPro.CreateQrMetaFile( 0, filename,  2 );

				DialogResult result = MessageBox.Show( "ファイルへ画像を保存しました。\n作成ダイアログを終了しますか？", 
					Text, 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question );
				if( result == DialogResult.Yes )
				{
					Close();
				}
			}
		}

		/// <summary>
		/// プリンタへ印刷
		/// </summary>
		private void buttonPrinting_Click(object sender, System.EventArgs e)
		{
			// 体験版ならば実行せず
			if( Misc.IsTrial() )
			{
				MessageBox.Show( "体験版では[印刷]の機能はご利用いただけません。", 
					Text, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information );
				return;
			}

			// 印刷ダイアログ
			PrintDialog printDialog = new PrintDialog();
			// PrintDocument-クラスのインスタンス
			PrintDocument doc = new PrintDocument();
			// 印刷ハンドラが必要！
			doc.PrintPage += new PrintPageEventHandler( PrintDocument_PrintPage );
			// 印刷ダイアログ
			printDialog.Document = doc;
			// The page is drawn only after the user confirms the printer; doc.Print raises
			// PrintPage, and PrintDocument_PrintPage draws the single page.
			if( DialogResult.OK == printDialog.ShowDialog() )
			{
				doc.Print();

				// Shown after doc.Print returns, which happens once the page handler has run.
				DialogResult result = MessageBox.Show( "QRコードを印刷しました。\n作成ダイアログを終了しますか？", 
					Text, 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question );
				if( result == DialogResult.Yes )
				{
					Close();
				}
			}
		}

		/// <summary>
		/// フォームを閉じる
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ラジオボタンのチェック
		/// </summary>
		private void radioCheck_Click(object secnder, System.EventArgs e)
		{
			// Both radio buttons share this handler, and refreshQRmakerPro reads which one is
			// checked, so clicking a button that is already checked only redraws.
			refreshQRmakerPro();
		}

		/// <summary>
		/// ComboBox の値が変更
		/// </summary>
		private void comboBoxEccLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			refreshQRmakerPro();
		}

		/// <summary>
		/// NumericUpDownMargin の値が変更
		/// </summary>
		private void numericUpDownMargin_ValueChanged(object sender, System.EventArgs e)
		{
			refreshQRmakerPro();
		}

		/// <summary>
		/// NumericUpDownCellSize の値が変更
		/// </summary>
		private void numericUpDownCellSize_ValueChanged(object sender, System.EventArgs e)
		{
			refreshQRmakerPro();
		}

		/// <summary>
		/// QRコードにしたい文字列を設定
		/// </summary>
		public string InputData
		{
			// Write-only, and it must be set before the form loads for the first preview to use
			// it; later sets take effect only on the next refresh.
			set{ stringQRData = value; }
		}

		/// <summary>
		/// QRmakerPro 状態更新
		/// </summary>
		private void refreshQRmakerPro()
		{
			axQRmakerPro.InputData = stringQRData;
			axQRmakerPro.CellUnit = -1;
			// In setting mode, the three inputs become the control's parameters.
			if( radioButtonSetting.Checked )
			{
				// The decimal millimetre value is scaled to the control's 0.01 mm steps; for
				// example, 0.25 mm becomes 25.
				axQRmakerPro.CellPitch	= (short)(numericUpDownCellSize.Value * 100);	// x 0.01mm
				axQRmakerPro.EccLevel	= (QRmakerProLib.enumEccLevel)comboBoxEccLevel.SelectedIndex;
				axQRmakerPro.QuietZone	= (short)(numericUpDownMargin.Value);
			}
			else
			{
				// Automatic mode ignores the inputs and always uses the stored pitch, level M and
				// a quiet zone of 4.
				axQRmakerPro.CellPitch	= DefaltCellPitch;
				axQRmakerPro.EccLevel	= enumEccLevel.M;					// M (15%)
				axQRmakerPro.QuietZone	= 4;
			}
			// Redraws the preview with the values just set; refreshControls then reads the sizes
			// back from the control.
			axQRmakerPro.Refresh();

			refreshControls();
		}

		/// <summary>
		/// 印刷オプション情報の表示
		/// </summary>
		private void refreshControls()
		{
			// If neither button is checked, the enabled states are left as they were.
			if( radioButtonAuto.Checked )
			{
				comboBoxEccLevel.Enabled	= false;
				numericUpDownMargin.Enabled = false;
				numericUpDownCellSize.Enabled = false;
			}
			else if( radioButtonSetting.Checked )
			{
				comboBoxEccLevel.Enabled	= true;
				numericUpDownMargin.Enabled = true;
				numericUpDownCellSize.Enabled = true;
			}

			// Setting these three values raises the inputs' change events, which call
			// refreshQRmakerPro again; the nesting stops once the written value equals the current
			// one, because those events fire only on a change.
			comboBoxEccLevel.SelectedIndex		= (int)axQRmakerPro.EccLevel;
			numericUpDownMargin.Value			= (int)axQRmakerPro.QuietZone;
			// The reverse of the scaling in refreshQRmakerPro: a pitch of 25 shows as 0.25. The
			// value must lie within the cell size input's Minimum and Maximum, or NumericUpDown
			// rejects it.
			numericUpDownCellSize.Value			= (decimal)axQRmakerPro.CellPitch/100;

			SizeF size = InternalCellSize();
			textBoxCellRegion.Text	= string.Format( "{0:F2} × {1:F2}", size.Width, size.Height );			
			// These are the same ImageWidth and ImageHeight values that PrintDocument_PrintPage
			// draws at in millimetres.
			textBoxPrintRegion.Text	= string.Format( "{0:F2} × {1:F2}", axQRmakerPro.ImageWidth, axQRmakerPro.ImageHeight );			
		}

		/// <summary>
		/// 印刷イベント
		/// </summary>
		private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) 
		{
			//指定したデバイスへの描画や、PrintDocumentの情報取得に使うクラス
			Graphics g = e.Graphics;
			// From here on, every coordinate and size, including the control's ImageWidth and
			// ImageHeight, is taken as millimetres.
			g.PageUnit = GraphicsUnit.Millimeter;

			// フォント，ブラシのオブジェクト
			Font font = new Font("ＭＳゴシック", 10f);
			SolidBrush brush = new SolidBrush(Color.Black);

			// 用紙の幅 (mm)
			PaperSize papersize	= e.PageSettings.PaperSize;
			// PaperSize.Width is in hundredths of an inch; for example, 827 becomes 8.27 in, then
			// 21.006 cm, then about 210.06 mm.
			float PaperWidth		= (papersize.Width/100f)*2.54f*10;

			// 中央描画用の矩形
			RectangleF rectangle = new RectangleF(0, 0, PaperWidth, font.GetHeight(g));

			// 文字を描画するときの位置を指定するFormatオブジェクト
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;

			string strSrc;

			// 印刷のタイトル
			float FontHeight	= font.GetHeight(g);
			strSrc				= "QRコード印刷結果";
			g.DrawString( strSrc, font, brush, rectangle, stringFormat );
			// Moves the drawing position 20 mm below the top of the title line.
			rectangle.Y += 20;

			// QR コード
			g.DrawImage(	axQRmakerPro.Picture, 
					rectangle.Width/2-axQRmakerPro.ImageWidth/2,
					rectangle.Y,
					axQRmakerPro.ImageWidth,
					axQRmakerPro.ImageHeight );
			// The first text line starts 20 mm below the bottom edge of the image.
			rectangle.Y += axQRmakerPro.ImageHeight + 20;

			// QR情報の出力領域
			RectangleF rect	= rectangle;
			stringFormat.Alignment	= StringAlignment.Near;
			rect.X		= PaperWidth/4;
			rectangle.X	= PaperWidth/2;
			rect.Y		+= FontHeight;
			rectangle.Y	+= FontHeight;

			// 誤り訂正値
			string eccLevel = comboBoxEccLevel.Items[(int)axQRmakerPro.EccLevel].ToString();
			g.DrawString( "【誤り訂正レベル】", font, brush, rect, stringFormat );
			// The level text comes from the combo item at the control's current level, using the
			// same enum-to-index match as refreshControls.
			strSrc = string.Format( "{0}", eccLevel );		
			g.DrawString( strSrc, font, brush, rectangle, stringFormat );
			rect.Y		+= FontHeight;
			rectangle.Y	+= FontHeight;

			// セルの数
			g.DrawString( "【セル数】", font, brush, rect, stringFormat );
			// NumCell and NumRow are also the multipliers InternalCellSize uses for width and
			// height.
			strSrc = string.Format( "{0} × {1}", axQRmakerPro.NumCell, axQRmakerPro.NumRow );		
			g.DrawString( strSrc, font, brush, rectangle, stringFormat );
			rect.Y		+= FontHeight;
			rectangle.Y	+= FontHeight;

			// セルの寸法
			SizeF size = InternalCellSize();
			g.DrawString( "【セル領域 (mm)】", font, brush, rect, stringFormat );
			strSrc = string.Format( "{0:F2} × {1:F2}", size.Width, size.Height );		
			g.DrawString( strSrc, font, brush, rectangle, stringFormat );
			rect.Y		+= FontHeight;
			rectangle.Y	+= FontHeight;


			// 印刷領域
			g.DrawString( "【印刷領域 (mm)】", font, brush, rect, stringFormat );
			strSrc = string.Format( "{0:F2} × {1:F2}", axQRmakerPro.ImageWidth, axQRmakerPro.ImageHeight );		
			g.DrawString( strSrc, font, brush, rectangle, stringFormat );
			rect.Y		+= FontHeight;
			rectangle.Y	+= FontHeight;

			font.Dispose();
			brush.Dispose();
			stringFormat.Dispose();

			// Everything fits on one page, so printing ends after this call.
			e.HasMorePages = false;
		}

		/// <summary>
		/// QRコードの一辺の長さ(mm)
		/// <para>QRmakerPro の ImageHeight, ImageWidth では正確な領域が計算できないため</para>
		/// </summary>
		private SizeF InternalCellSize()
		{
			// Width is (CellPitch × NumCell + CellAdjust) / 100, with CellAdjust added in the same
			// 0.01 mm units; for example, pitch 25, 21 cells and CellAdjust 0 give (525 + 0) / 100
			// = 5.25 mm.
			SizeF size = new SizeF();
			// QRmakerPro の単位系が不明なため直値計算で算出（セルピッチは 0.01mm 単位）
			size.Width	= (float)(axQRmakerPro.CellPitch * axQRmakerPro.NumCell + axQRmakerPro.CellAdjust) / 100; 
			// Height follows the same formula with NumRow in place of NumCell.
			size.Height	= (float)(axQRmakerPro.CellPitch * axQRmakerPro.NumRow  + axQRmakerPro.CellAdjust) / 100;
			return size;
		}
	}
};
