using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravabex.Misc
{
	/// <summary>
	/// WinFromHelper の概要の説明です。
	/// </summary>
	internal class WinFormHelper
	{
		/// <summary>
		/// Windows Vista 環境で、スクロールバー付きのマルチライン TextBox を
		/// Panel 配下に移す。
		/// </summary>
		public static bool FixedVistaTextBox(Control parent)
		{
			// Vista 以外では何もしない。
			if (IsWinVista() == false)
			{
				return true;
			}

			// 配下のコントロールをすべて列挙して。
			List<Control> controls = EnumControls(parent);

			// Control の配置を修正する
			return InsertPanel(controls);
		}

		/// <summary>
		/// 動作環境が Win Vista かどうか判定する
		/// </summary>
		private static bool IsWinVista()
		{
			// Vista 判定
			bool isVista = false;
			// Every NT version with Major at 6 or above counts as "Vista", so later Windows
			// versions are included too. The switch below never changes the result.
			OperatingSystem os = Environment.OSVersion;
			//Windows NT系列なら（Win95/98/Meではない）
			if (os.Platform == PlatformID.Win32NT)
			{
				//NT6 以降
				if (os.Version.Major >= 6)
				{
					isVista = true;
				}
			}
			else
			{
				//それ以外
				switch (os.Platform)
				{
					case PlatformID.Win32Windows:
						break;
					case PlatformID.Win32S:
						break;
					case PlatformID.WinCE:
						break;
				}

			}

			return isVista;
		}

		/// <summary>
		/// Control 配下のすべての Control を再帰的に調べて、
		/// List 化して返す。
		/// </summary>
		private static List<Control> EnumControls(Control parent)
		{
			if (parent == null)
			{
				return null;
			}

			// Lists the controls depth first, each parent before its children. Because the list is
			// built before anything moves, adding a Panel later does not change what gets visited.
			List<Control> controls = new List<Control>();
			for (int i = 0; i < parent.Controls.Count; i++)
			{
				Control control = parent.Controls[i];
				// コントロールを配列に追加する。
				controls.Add(control);
				//配下にコントロールを持っているならば
				if (control.HasChildren == true)
				{
					// 再帰で配下のコントロールを舐める
					controls.AddRange(EnumControls(control));
				}
			}

			//メソッドを終わる。
			return controls;
		}

		/// <summary>
		/// スクロールバー付きのマルチライン TextBox を新たに生成した Panel 配下に移す。
		/// </summary>
		private static bool InsertPanel(List<Control> controls)
		{
			if (controls == null)
			{
				return false;
			}

			for (int i = 0; i < controls.Count; i++)
			{
				Control current = controls[i];

				// TextBox は存在する？
				if (current is TextBox)
				{
					TextBox ctrlTextBox = (TextBox)current;
					// スクロールバー付きのマルチライン TextBox
					if (ctrlTextBox.Multiline && ctrlTextBox.ScrollBars != ScrollBars.None)
					{
						// TextBox と同じ場所に代理の Panel を新規作成する。
						// Dock や Location はもとの TextBox のもので。あとは全部適当に
						// もとの TextBox からコピー。
						Panel ctrlPanel = new Panel();
						ctrlPanel.Anchor = ctrlTextBox.Anchor;
						ctrlPanel.Dock = ctrlTextBox.Dock;
						ctrlPanel.Location = ctrlTextBox.Location;
						ctrlPanel.Margin = ctrlTextBox.Margin;
						ctrlPanel.MaximumSize = ctrlTextBox.MaximumSize;
						ctrlPanel.MinimumSize = ctrlTextBox.MinimumSize;
						ctrlPanel.Size = ctrlTextBox.Size;
						//SystemColors.Control あたりを配色として無難なのでもってくる。
						ctrlPanel.BackColor = SystemColors.Control;
						// TextBox の親に Panel を追加する。
						ctrlTextBox.Parent.Controls.Add(ctrlPanel);
						// TextBox と同じ重なり順に置き、Dock の配置順を保つ。
						ctrlTextBox.Parent.Controls.SetChildIndex(ctrlPanel, ctrlTextBox.Parent.Controls.GetChildIndex(ctrlTextBox));

						ctrlTextBox.Dock = DockStyle.Fill;
						// もとの TextBox を新規に作った Panel の直下に配置
						ctrlPanel.Controls.Add(ctrlTextBox);
					}
				}
			}
			return true;
		}

	}
}
