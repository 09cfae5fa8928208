/*
 * Fills the view with a web browser control and, when the view loads, navigates it to a page whose
 * relative path comes from configuration, joined to the application's startup folder.
 */
using System;
using System.Windows.Forms;

namespace Dravabex.QRCode.General
{
	public class HomeView : ViewBase
	{
		private AxSHDocVw.AxWebBrowser axWebBrowser;
		private System.ComponentModel.Container components = null;

		public HomeView()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HomeView));
			this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser
			// 
			this.axWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser.Enabled = true;
			this.axWebBrowser.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
			this.axWebBrowser.Size = new System.Drawing.Size(866, 852);
			this.axWebBrowser.TabIndex = 3;
			// 
			// HomeView
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.axWebBrowser);
			this.Name = "HomeView";
			this.Size = new System.Drawing.Size(866, 852);
			this.Load += new System.EventHandler(this.HomeView_Load);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
			this.ResumeLayout(false);
		}

		private void HomeView_Load(object sender, System.EventArgs e)
		{
			string strBasePath = System.Windows.Forms.Application.StartupPath;
			// A separator is added only when missing, so a startup path of C:\App becomes C:\App\
			// before the configured relative path is appended.
			if( ! strBasePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) )
				strBasePath += System.IO.Path.DirectorySeparatorChar;

			// iniから取得
			string strHomeViewPath = Misc.GetHomeViewPath();
			string strPath = strBasePath + strHomeViewPath;

			axWebBrowser.Navigate(strPath);
		}
	}
}
