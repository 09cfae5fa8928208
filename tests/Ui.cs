using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainForm = Dravabex.QRCode.Form;

// Windows Forms is single-threaded: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QRCode.Tests
{
	/// <summary>
	/// Drives the program's windows as a user does: clicks, typed fields and answered dialogs.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// The main window, shown as Main shows it.
		/// </summary>
		public static MainForm Start()
		{
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, Any).GetValue(owner);
		}

		public static UserControl View(MainForm form)
		{
			return Get<UserControl>(form, "currentView");
		}

		public static void Click(object owner, string button)
		{
			object control = Get<object>(owner, button);
			control.GetType().GetMethod("PerformClick").Invoke(control, null);
		}

		/// <summary>
		/// Runs act; each window that opens meanwhile goes to the next handler, which closes it
		/// (one with no handler is cancelled). Returns what each said: a message box's text, else
		/// the window's class name.
		/// </summary>
		public static List<string> Dialogs(Action act, params Action<Form>[] handlers)
		{
			List<string> said = new List<string>();
			HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && !seen.Contains(x));
				if (f == null)
					return;
				seen.Add(f);
				FieldInfo text = f.GetType().GetField("msgbox_text", Any);
				said.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
				if (said.Count <= handlers.Length)
					handlers[said.Count - 1](f);
				else
					f.DialogResult = DialogResult.Cancel;
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				timer.Dispose();
			}
			return said;
		}

		public static Action<Form> Answer(DialogResult result)
		{
			return f => f.DialogResult = result;
		}

		/// <summary>
		/// Picks a carrier in CarrierSelectForm and presses OK: -1 for キャリア共通, else the
		/// キャリア専用 list's index (DoCoMo, au, SoftBank).
		/// </summary>
		public static Action<Form> Carrier(int index)
		{
			return f =>
			{
				Get<RadioButton>(f, index < 0 ? "radioButtonMulti" : "radioButtonSingle").Checked = true;
				if (index >= 0)
					Get<ComboBox>(f, "comboBoxCarrier").SelectedIndex = index;
				Click(f, "buttonOK");
			};
		}

		public static void ChooseCarrier(MainForm form, int index)
		{
			Dialogs(() => form.GetType().GetMethod("linkLabelCarrier_LinkClicked", Any).Invoke(form, new object[] { null, null }), Carrier(index));
		}
	}
}
