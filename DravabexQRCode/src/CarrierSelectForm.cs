/*
 * Shows a fixed-size dialog where the user picks a QR code for all carriers or one for a single
 * carrier from a three-item list. The constructor fills the list and then calls CarrierSetting to
 * preselect the all-carrier option. A caller can call CarrierSetting again with a saved carrier
 * key before showing the dialog. On OK the choice is written to the public CarrierName and
 * CarrierDisplayName fields. On Cancel those fields are left unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravabex.QRCode
{
	/// <summary>
	/// CarrierSelectForm の概要の説明です。
	/// </summary>
	public class CarrierSelectForm : System.Windows.Forms.Form
	{
		//=======================================================================
		//	メンバ定義
		//=======================================================================

		public CarrierSelectForm()
		{
			// This must run first, because the combo box and radio buttons used below are created
			// here.
			InitializeComponent();

			//
			// 配置位置を親MainFormの中央にセットする
			//
			StartPosition  = System.Windows.Forms.FormStartPosition.CenterParent;

			//コンボボックスにキャリア追加
			comboBoxCarrier.Items.AddRange(new object[] {
															"DoCoMo",
															"au",
															"SoftBank"});
			// Preselecting index 0 means that choosing the single-carrier option without touching
			// the list gives the first carrier.
			comboBoxCarrier.SelectedIndex = 0;

			//選択状態のセット
			CarrierSetting("General");
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelInfomation = new System.Windows.Forms.Label();
			this.groupBoxLine = new System.Windows.Forms.GroupBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.radioButtonMulti = new System.Windows.Forms.RadioButton();
			this.radioButtonSingle = new System.Windows.Forms.RadioButton();
			this.comboBoxCarrier = new System.Windows.Forms.ComboBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.labelInfoCarrier = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelInfomation
			// 
			this.labelInfomation.Location = new System.Drawing.Point(24, 8);
			this.labelInfomation.Name = "labelInfomation";
			this.labelInfomation.Size = new System.Drawing.Size(248, 24);
			this.labelInfomation.TabIndex = 3;
			this.labelInfomation.Text = "QRコードを作成したいキャリアを選択してください";
			// 
			// groupBoxLine
			// 
			this.groupBoxLine.Location = new System.Drawing.Point(8, 160);
			this.groupBoxLine.Name = "groupBoxLine";
			this.groupBoxLine.Size = new System.Drawing.Size(384, 4);
			this.groupBoxLine.TabIndex = 4;
			this.groupBoxLine.TabStop = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(304, 172);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(216, 172);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// radioButtonMulti
			// 
			this.radioButtonMulti.Location = new System.Drawing.Point(48, 32);
			this.radioButtonMulti.Name = "radioButtonMulti";
			this.radioButtonMulti.TabIndex = 7;
			this.radioButtonMulti.Text = "キャリア共通";
			this.radioButtonMulti.CheckedChanged += new System.EventHandler(this.radioButtonMulti_CheckedChanged);
			// 
			// radioButtonSingle
			// 
			this.radioButtonSingle.Location = new System.Drawing.Point(48, 80);
			this.radioButtonSingle.Name = "radioButtonSingle";
			this.radioButtonSingle.TabIndex = 8;
			this.radioButtonSingle.Text = "キャリア専用";
			// 
			// comboBoxCarrier
			// 
			this.comboBoxCarrier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCarrier.Location = new System.Drawing.Point(136, 104);
			this.comboBoxCarrier.Name = "comboBoxCarrier";
			this.comboBoxCarrier.Size = new System.Drawing.Size(208, 20);
			this.comboBoxCarrier.TabIndex = 9;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(72, 56);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(240, 23);
			this.labelInfo.TabIndex = 10;
			this.labelInfo.Text = "通常作成する時はこちらをお勧めします。";
			// 
			// labelInfoCarrier
			// 
			this.labelInfoCarrier.Location = new System.Drawing.Point(80, 104);
			this.labelInfoCarrier.Name = "labelInfoCarrier";
			this.labelInfoCarrier.Size = new System.Drawing.Size(54, 17);
			this.labelInfoCarrier.TabIndex = 11;
			this.labelInfoCarrier.Text = "キャリア : ";
			// 
			// CarrierSelectForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(398, 202);
			this.Controls.Add(this.labelInfoCarrier);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.comboBoxCarrier);
			this.Controls.Add(this.radioButtonSingle);
			this.Controls.Add(this.radioButtonMulti);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxLine);
			this.Controls.Add(this.labelInfomation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CarrierSelectForm";
			this.ShowInTaskbar = false;
			this.Text = "キャリアを選択";
			this.ResumeLayout(false);

		}
		#endregion

		//=======================================================================
		//	イベントハンドラ
		//=======================================================================
		//----------------------------------------------------
		// OKボタン
		//----------------------------------------------------
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			//キャリアと専用のチェック
			if( radioButtonMulti.Checked == true)
			{
				//キャリア共通
				CarrierName = "General";
				CarrierDisplayName = "キャリア共通";
			}
			else
			{
				//選択されているアイテムインデックス
				int selectIndex = comboBoxCarrier.SelectedIndex;
				// The combo index maps to an internal key and a display label. The key for index 1
				// is "Au", not the list text "au", so it matches the case-sensitive keys that
				// CarrierSetting accepts.
				switch( selectIndex)
				{
					case 0:
						//DoCoMo専用
						CarrierName	= "DoCoMo";
						CarrierDisplayName ="DoCoMo専用";
						break;
					case 1:
						//au専用
						CarrierName	= "Au";
						CarrierDisplayName ="au専用";
						break;
					case 2:
						//SoftBank専用
						CarrierName = "SoftBank";
						CarrierDisplayName ="SoftBank専用";
						break;
					// With no item selected (index -1), both fields keep whatever values they held
					// before.
					default:
						break;
				}
			}

			//formの戻り値決定
			DialogResult = DialogResult.OK;
			this.Close();
		}

		//----------------------------------------------------
		// キャンセル
		//----------------------------------------------------
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			//formの戻り値決定
			DialogResult = DialogResult.Cancel;
			Close();
		}

		//----------------------------------------------------------------
		// キャリア共通のラジオボタンに変更があったとき
		//----------------------------------------------------------------
		private void radioButtonMulti_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only this radio button has a handler. Both buttons share the form as their parent,
			// so checking the single-carrier button unchecks this one, which fires this handler
			// and enables the list.
			if( radioButtonMulti.Checked == true)
			{
				comboBoxCarrier.Enabled = false;
				labelInfoCarrier.Enabled = false;
			}
			else
			{
				comboBoxCarrier.Enabled = true;
				labelInfoCarrier.Enabled = true;
			}
		}
		//==================================================================
		//	フォーム初期化
		//==================================================================
		//----------------------------------------------------
		// 現在のキャリアの設定に選択状態を初期化
		//----------------------------------------------------
		public void CarrierSetting(string carrier)
		{
			// Keys are case-sensitive. An unknown string such as "au" falls to default and leaves
			// the current selection as it is.
			switch( carrier )
			{
				case "General":
					// Checking this button fires radioButtonMulti_CheckedChanged, which disables
					// the carrier list.
					radioButtonMulti.Checked = true;
					radioButtonSingle.Checked = false;
					break;
				case "DoCoMo":
					radioButtonMulti.Checked = false;
					radioButtonSingle.Checked = true;
					comboBoxCarrier.SelectedIndex = 0;
					break;
				case "Au":
					radioButtonMulti.Checked = false;
					radioButtonSingle.Checked = true;
					comboBoxCarrier.SelectedIndex = 1;
					break;
				case "SoftBank":
					radioButtonMulti.Checked = false;
					radioButtonSingle.Checked = true;
					comboBoxCarrier.SelectedIndex = 2;
					break;
				default:
					break;
			}
		}
		//=======================================================================
		//	メンバ
		//=======================================================================
		//キャリア
		public string CarrierName;
		/// <summary>
		/// Together with CarrierName, this is set only in buttonOK_Click. CarrierName takes one of
		/// "General", "DoCoMo", "Au" or "SoftBank", the same keys CarrierSetting accepts, so a
		/// saved value can be passed back to restore the selection.
		/// </summary>
		public string CarrierDisplayName;

		private System.Windows.Forms.Label labelInfomation;
		private System.Windows.Forms.GroupBox groupBoxLine;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboBoxCarrier;
		private System.Windows.Forms.RadioButton radioButtonMulti;
		private System.Windows.Forms.RadioButton radioButtonSingle;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelInfoCarrier;

		private System.ComponentModel.Container components = null;
	}
}
