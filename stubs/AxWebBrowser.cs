// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms wrapper of Internet Explorer's
// WebBrowser ActiveX control, which neither exists here nor can be hosted by Mono's AxHost. It
// renders nothing: Navigate shows the address and the file's text as it is.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private TextBox textBox = new TextBox();

		public AxHost.State OcxState;

		public AxWebBrowser()
		{
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Dock = DockStyle.Fill;
			Controls.Add(textBox);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Navigate(string url)
		{
			textBox.Text = url;
			if (File.Exists(url))
				textBox.Text += "\r\n\r\n" + File.ReadAllText(url);
		}
	}
}
