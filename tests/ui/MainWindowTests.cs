using System;
using System.Collections;
using System.Windows.Forms;
using etier.util.system;
using HumanResource;
using Xunit;

namespace Tests.ui
{
	/// <summary>
	/// Opens every screen of the main window's menu through its own entry (MainForm.OpenScreen) and
	/// closes it again; a message box or an exception on the way counts as a failure.
	/// </summary>
	public class MainWindowTests
	{
		private const string NOTHINGTOSELECT = "没有可以选择的记录！";

		private static ArrayList OpenAll(string subsystemprefix)
		{
			Assert.True(Program.InitConnection());
			Assert.True(LoginForm.Login("admin", "admin"));
			ArrayList failures = new ArrayList();
			MainForm main = new MainForm();
			main.Show();
			Application.ThreadException += delegate(object s, System.Threading.ThreadExceptionEventArgs e) { failures.Add(e.Exception.ToString()); };
			foreach (MainForm.Screen screen in main.Screens)
			{
				if (!screen.SubSystem.StartsWith(subsystemprefix))
					continue;
				Form opened = null;
				int ticks = 0;
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate
				{
					ticks++;
					foreach (Form f in new ArrayList(Application.OpenForms))
					{
						if (f == main || f.MdiParent == main || f.Modal && ticks < 5 && f.GetType().Namespace != "System.Windows.Forms")
							continue;
						// a screen that asks for its department first: take the one offered
						if (f is SelectDepartmentForm)
						{
							((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
							continue;
						}
						// a screen that offers a selection first tells that there is nothing to select: not an error
						string text = MessageText(f);
						if (f.GetType().Namespace == "System.Windows.Forms" && text.IndexOf(NOTHINGTOSELECT) < 0)
							failures.Add(screen.Module + ": " + f.Text + " " + text);
						f.Close();
					}
				};
				timer.Start();
				try
				{
					opened = main.OpenScreen(screen);
					if (opened == null)
						failures.Add(screen.Module + ": not opened");
					for (int i = 0; i < 5; i++)
						Application.DoEvents();
				}
				finally
				{
					timer.Stop();
					if (opened != null && !opened.IsDisposed)
						opened.Close();
				}
			}
			main.Close();
			return failures;
		}

		private static string MessageText(Form f)
		{
			// Mono's message box draws its text itself: read it from the form's string fields
			string text = "";
			foreach (System.Reflection.FieldInfo field in f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				if (field.FieldType == typeof(string))
					text += field.GetValue(f) + " ";
			return text;
		}

		[Fact]
		public void EveryScreenOfTheMenuOpensAndCloses()
		{
			ArrayList failures = OpenAll("");
			Assert.True(failures.Count == 0, string.Join("\n", (string[])failures.ToArray(typeof(string))));
		}
	}
}
