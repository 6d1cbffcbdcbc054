using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ValnoNo.Tests
{
	internal static class TestHelpers
	{
		/// <summary>
		/// Runs action while a timer takes every window that opens meanwhile (a dialog, or a
		/// MessageBox, which is modal under Mono too). A window of the program goes to answer when
		/// one is given; any other window is closed, and its text (a message box's message, else
		/// its caption) is returned in the order they were closed.
		/// </summary>
		public static List<string> WithModals(Action action, Action<Form> answer = null)
		{
			var closed = new List<string>();
			var known = Application.OpenForms.Cast<Form>().ToList();
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (known.Contains(f) || !f.Visible) continue;
					known.Add(f);
					if (answer != null && f.GetType().Assembly == typeof(Slide).Assembly)
					{
						// Answered after this tick returns, so the timer ticks on while answer
						// waits in a message box.
						f.BeginInvoke((Action)(() => answer(f)));
						continue;
					}
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					closed.Add(text != null ? (string)text.GetValue(f) : f.Text);
					f.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return closed;
		}
	}
}
