using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cremation.Tests
{
	/// <summary>
	/// A fresh database from Cremation.sql in a temporary folder, a config.xml that points at it
	/// where DBCONN reads it, and the program's own DBCONN on top.
	/// </summary>
	public class TestDb : IDisposable
	{
		public readonly string Dir;
		public readonly string DbPath;
		public readonly DBCONN Dbconn;

		public TestDb()
		{
			Dir = Path.Combine(Path.GetTempPath(), "cremation-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			DbPath = Path.Combine(Dir, "Cremation.mdb");
			string sql = File.ReadAllText(Path.Combine(Root, "src", "Cremation.sql"));
			using (var c = new SqliteConnection("Data Source=" + DbPath))
			{
				c.Open();
				using (var cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
			}
			WriteConfig(DbPath);
			Dbconn = new DBCONN();
		}

		public static string Root
		{
			get
			{
				string d = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(d, "src", "Cremation.sql"))) d = Path.GetDirectoryName(d);
				return d;
			}
		}

		public static string ConfigPath { get { return Path.Combine(Application.StartupPath, "config.xml"); } }

		/// <summary>config.xml as DBCONN's default_xml writes it, with the database at db.</summary>
		public void WriteConfig(string db)
		{
			File.WriteAllText(ConfigPath, "<?xml version=\"1.0\"?>\n<config>\n<DB경로>" + db + "</DB경로>\n<백업위치>" + Dir +
				"</백업위치>\n<stamp />\n<사망장소><place>주택내</place><place>의료기관</place></사망장소>\n" +
				"<사망원인><cause>병사</cause><cause>외인사</cause><cause>기타</cause></사망원인>\n" +
				"<면제사유><exemption>장애인</exemption><exemption>유공자</exemption></면제사유>\n</config>\n");
		}

		/// <summary>Runs SQL straight on the database file, for setting up and checking rows.</summary>
		public object Scalar(string sql)
		{
			using (var c = new SqliteConnection("Data Source=" + DbPath))
			{
				c.Open();
				using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
			}
		}

		public void Exec(string sql) { Scalar(sql); }

		public void Dispose()
		{
			Dbconn.Oledb_Close();
			File.Delete(ConfigPath);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		/// <summary>Calls a click handler of a form, as a click on the control does.</summary>
		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		/// <summary>
		/// Runs action; every modal window it opens meanwhile (message boxes, dialogs) is handed to
		/// answer, which closes it. Returns the texts of the message boxes that came up.
		/// </summary>
		public static string Modal(Action action, Func<Form, bool> answer)
		{
			string seen = "";
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Modal || !f.Visible) continue;
					if (f.GetType().Name == "MessageBoxForm") seen += TextOf(f) + "\n";
					if (answer(f)) return;
				}
			};
			timer.Start();
			try { action(); } finally { timer.Stop(); }
			return seen;
		}

		/// <summary>Runs action, answering every message box with Yes/OK; returns their texts.</summary>
		public static string Answer(Action action, DialogResult result = DialogResult.Yes)
		{
			return Modal(action, f =>
			{
				if (f.GetType().Name != "MessageBoxForm") return false;
				f.DialogResult = result;
				f.Close();
				return true;
			});
		}

		static string TextOf(Form f)
		{
			var fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return fi != null ? (string)fi.GetValue(f) : f.Text;
		}
	}
}
