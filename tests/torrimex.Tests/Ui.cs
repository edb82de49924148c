using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torrimex.Tests
{
	/// <summary>Reaches the forms' private members as their own events do, and pumps the message loop.</summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		public static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, Any).Invoke(o, args);
		}

		public static void Until(Func<bool> done, int seconds = 30)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>The checkout's stubs folder, where the stand-ins keep what they receive.</summary>
		public static string Stubs
		{
			get
			{
				DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
				while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent;
				return Path.Combine(d.FullName, "stubs");
			}
		}
	}

	/// <summary>Answers the modal dialogs that open while it lives, from inside their loops.</summary>
	sealed class Dialogs : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		/// <param name="answer">Answers one dialog (all are closed without it); false to look at it again on the next tick.</param>
		public Dialogs(Func<Form, bool> answer = null)
		{
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					string text = f.Text;
					if ((answer ?? Close)(f))
					{
						Seen.Add(text);
					}
				}
			};
			timer.Start();
		}

		/// <summary>Closes a dialog, as its close box would.</summary>
		public static bool Close(Form f)
		{
			f.Close();
			return true;
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}

	/// <summary>
	/// A working folder (cwd) holding data/ and Settings.txt, and a game folder that lacks one served
	/// file, holds a changed one and one the server does not have.
	/// </summary>
	sealed class Launcher : IDisposable
	{
		public readonly string Dir;
		public readonly string Game;
		public MainForm Main;

		public Launcher(string options = null, bool gameFolder = true)
		{
			Dir = Path.Combine(Path.GetTempPath(), "torrimex-" + Guid.NewGuid().ToString("N"));
			Game = Path.Combine(Dir, "game");
			string core = Path.Combine(Game, "@zalnetec_core");
			Directory.CreateDirectory(Path.Combine(core, "addons"));
			Directory.CreateDirectory(Path.Combine(Dir, "data"));
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "intro.html"), Path.Combine(Dir, "data", "intro.html"));
			if (gameFolder) File.WriteAllText(Path.Combine(Game, "arma3.exe"), "");
			File.WriteAllText(Path.Combine(core, "addons", "core.pbo"), "old core\n");
			File.Copy(Path.Combine(Ui.Stubs, "ftp", "mods", "@zalnetec_core", "mod.cpp"), Path.Combine(core, "mod.cpp"));
			File.WriteAllText(Path.Combine(core, "extra.txt"), "extra\n");
			File.WriteAllText(Path.Combine(Dir, "Settings.txt"), "SelectedPath%%%" + Game + "$$$" + options);
			Directory.SetCurrentDirectory(Dir);
			Common.ste = new settings();
			Common.sfpsettings = new zalnetec_settings();
		}

		public string Status { get { return Ui.Get<Label>(Main, "tool_status").Text; } }

		/// <summary>Starts as Program.Main does and waits for the launcher screen and the update's end.</summary>
		public void Start()
		{
			new splash();
			Main = (MainForm)Application.OpenForms["MainForm"];
			Ui.Until(() => Ui.Get<Panel>(Main, "panel2").Visible
				&& (Status == "Téléchargement terminé" || Status == "Pas de mise à jour trouvée"));
		}

		public void Dispose()
		{
			if (Main != null) Main.Dispose();
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(Dir, true);
		}
	}
}
