/*
 * Tests startup through DBCONN's constructor, the main window's title and counts, the CONFIG
 * settings window and the ZIP lookup. Private handlers are called by name through TestDb, and
 * message boxes or dialogs are answered while modal. Startup tests alter TestDb.ConfigPath and the
 * databases it points at, then use get_title, which returns admin's a_place, to tell which
 * database was opened. Settings tests check both the admin row and the config file written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>Start, the main window's counts and title, settings (CONFIG) and the zip lookup (ZIP).</summary>
	public class StartTests
	{
		static T Get<T>(object form, string name) { return TestDb.Field<T>(form, name); }

		[Fact]
		public void NewMachineOrUnreadableConfig_AnsweringYes_WritesConfigAndOpensTheDatabaseBesideTheExe()
		{
			using (var db = new TestDb())
			{
				db.Dbconn.Oledb_Close();
				string beside = Path.Combine(Application.StartupPath, "Cremation.mdb");
				File.Delete(TestDb.ConfigPath);
				try
				{
					// The place name marks this database, so the title after startup shows it is
					// the one opened.
					db.Exec("update admin set a_place='하늘공원'");
					// The copy beside the executable is the file the rebuilt config points to.
					File.Copy(db.DbPath, beside, true);
					DBCONN started = null;
					string msgs = TestDb.Answer(() => started = new DBCONN());
					Assert.Contains("초기화 하시겠습니까?", msgs);
					string config = File.ReadAllText(TestDb.ConfigPath);
					// The rebuilt config names the database beside the executable and holds the
					// default exemption list.
					Assert.Contains("\\Cremation.mdb</DB경로>", config);
					Assert.Contains("<exemption>행려자</exemption>", config);
					Assert.Equal("하늘공원", started.get_title());
					started.Oledb_Close();

					// A config.xml that cannot be read is rebuilt the same way.
					File.WriteAllText(TestDb.ConfigPath, "<?xml version=\"1.0\"?>\n<config>\n<stamp>\n</config>\n");
					// Same constructor and check, now with a config file that exists but will not
					// parse.
					msgs = TestDb.Answer(() => started = new DBCONN());
					Assert.Contains("초기화 하시겠습니까?", msgs);
					Assert.Contains("<exemption>행려자</exemption>", File.ReadAllText(TestDb.ConfigPath));
					Assert.Equal("하늘공원", started.get_title());
					started.Oledb_Close();
				}
				finally { File.Delete(beside); }
			}
		}

		[Fact]
		public void DatabaseMissingOrRefused_TheFileDialogComesUp_TheChosenFileIsOpenedAndKept()
		{
			using (var db = new TestDb())
			{
				db.Exec("update admin set a_place='하늘공원'");
				// The config names a file that does not exist, so startup must ask for another.
				db.WriteConfig(Path.Combine(db.Dir, "gone.mdb"));
				DBCONN started = null;
				bool asked = false;
				string chosen = db.DbPath;
				Func<Form, bool> pick = f =>
				{
					// Message boxes are closed; any other form counts only if its owner field
					// holds an OpenFileDialog.
					if (f.GetType().Name == "MessageBoxForm") { f.Close(); return true; }
					var owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
					// Mono's file dialog: its window holds the dialog, whose file box and Open button are filled and pressed.
					var dialog = owner == null ? null : owner.GetValue(f) as OpenFileDialog;
					if (dialog == null) return false;
					asked = true;
					var flags = BindingFlags.Instance | BindingFlags.NonPublic;
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = chosen;
					((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
					return true;
				};
				TestDb.Modal(() => started = new DBCONN(), pick);
				Assert.True(asked);
				Assert.Equal("하늘공원", started.get_title());
				// The chosen file replaces the missing path in the config.
				Assert.Contains("<DB경로>" + db.DbPath + "</DB경로>", File.ReadAllText(TestDb.ConfigPath));
				started.Oledb_Close();

				// A database whose admin row has an empty aaa is refused: the file chosen instead is the one opened.
				chosen = Path.Combine(db.Dir, "other.mdb");
				// Copied before aaa is cleared, so other.mdb keeps a valid admin row and the 하늘공원
				// title.
				File.Copy(db.DbPath, chosen);
				db.Exec("update admin set aaa='', a_place='다른공원'");
				db.WriteConfig(db.DbPath);
				asked = false;
				// Same picker, now raised by the refused database instead of a missing one.
				string msgs = TestDb.Modal(() => started = new DBCONN(), pick);
				Assert.True(asked);
				Assert.Contains("올바른 자료파일이 아닙니다.", msgs);
				Assert.Equal("하늘공원", started.get_title());
				started.Oledb_Close();
			}
		}

		[Fact]
		public void MainWindow_ShowsTitleAndCounts_ADayEndsAt235959()
		{
			using (var db = new TestDb())
			{
				string today = DateTime.Now.ToString("yyyy-MM-dd"), tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
				db.Exec("update admin set a_place='하늘공원'");
				// Three visits: today at midnight, today at 23:59 and tomorrow at midnight.
				foreach (string at in new[] { today + " 00:00:00", today + " 23:59:00", tomorrow + " 00:00:00" })
				{
					db.Exec("insert into inputs(i_date,fire_choice,fire_inout) values('" + at + "',1,0)");
					// Each deceased row attaches to the newest inputs row through max(i_num).
					db.Exec("insert into deceased(i_num,d_type) values((select max(i_num) from inputs),'대인')");
				}
				var main = new Form1(db.Dbconn);
				TestDb.Call(main, "Form1_Load", main, EventArgs.Empty);
				Assert.Equal("하늘공원", main.Text);
				// Both counts are 2, so the 23:59 visit counts as today and tomorrow's midnight
				// visit is left out of both.
				Assert.Equal("2", main.lbl_day.Text);
				Assert.Equal("2", main.lbl_all.Text);
			}
		}

		[Fact]
		public void Settings_FacilityAndStamp_AreSavedAndShownAtTheNextOpening_TitleFollows()
		{
			using (var db = new TestDb())
			{
				string stamp = Path.Combine(db.Dir, "stamp.bmp");
				using (var b = new Bitmap(8, 8)) b.Save(stamp);
				var config = new CONFIG(db.Dbconn);
				Get<TextBox>(config, "Textbox_place").Text = "하늘공원";
				Get<TextBox>(config, "Textbox_state").Text = "한국시";
				Get<TextBox>(config, "Textbox_grave").Text = "유택동산";
				Get<TextBox>(config, "Textbox_stamp").Text = stamp;
				// The confirmation message shows the save went through before the values are read
				// back.
				Assert.Contains("저장되었습니다.", TestDb.Answer(() => TestDb.Click(config, "btn_ok_Click")));

				Assert.Equal("한국시", db.Scalar("select a_state from admin"));
				Assert.Equal("유택동산", db.Scalar("select grave_name from admin"));
				// A new window reloads the saved values, which shows they were stored and not only
				// kept in memory.
				var again = new CONFIG(db.Dbconn);
				Assert.Equal("하늘공원", Get<TextBox>(again, "Textbox_place").Text);
				Assert.NotNull(Get<PictureBox>(again, "Picture_stamp").Image);
				var main = new Form1(db.Dbconn);
				// main_refresh rereads the place, so the title follows the saved setting.
				main.main_refresh();
				Assert.Equal("하늘공원", main.Text);
			}
		}

		[Fact]
		public void OkAndCancel_OfSettingsRequestAndPermit_CloseWithoutTheDiscardQuestion()
		{
			using (var db = new TestDb())
			{
				string msgs = "";
				var presses = new (Form, string)[] { (new CONFIG(db.Dbconn), "btn_ok"), (new CONFIG(db.Dbconn), "btn_cancel"),
					(new EDIT("유택사용신청", -1, db.Dbconn), "tb_cancel"), (new FIRSTINPUT(db.Dbconn), "tb_cancel") };
				foreach (var (w, button) in presses)
				{
					// Shown posts the press so it happens once the modal loop is running;
					// ShowDialog then returns when the window closes.
					w.Shown += (s, e) => w.BeginInvoke((MethodInvoker)(() => Get<Button>(w, button).PerformClick()));
					msgs += TestDb.Answer(() => w.ShowDialog(), DialogResult.No);
				}
				// Only CONFIG's OK produced a message, so none of the four windows asked the
				// discard question.
				Assert.Equal("저장되었습니다.\n", msgs);
			}
		}

		[Fact]
		public void Settings_Lists_AddAndDelete_WithTheCodesRefusals_AndTheDatabasePath()
		{
			using (var db = new TestDb())
			{
				var config = new CONFIG(db.Dbconn);
				var causes = Get<ListBox>(config, "list_cause");
				var box = Get<TextBox>(config, "tb_cause");
				// An empty box is refused, and 병사 is refused because it is already in the list.
				Assert.Contains("값이 입력되지 않았습니다.", TestDb.Answer(() => TestDb.Click(config, "bt_cause_add_Click")));
				box.Text = "병사";
				Assert.Contains("리스트 항목에 존재합니다.", TestDb.Answer(() => TestDb.Click(config, "bt_cause_add_Click")));
				box.Text = "사고사";
				TestDb.Click(config, "bt_cause_add_Click");
				causes.SelectedItem = "기타";
				// 기타 cannot be deleted, while the next delete of 병사 succeeds.
				Assert.Contains("기타 항목은 삭제할 수 없습니다.", TestDb.Answer(() => TestDb.Click(config, "bt_cause_del_Click")));
				causes.SelectedItem = "병사";
				TestDb.Click(config, "bt_cause_del_Click");
				Get<TextBox>(config, "tb_exemption").Text = "국가유공자";
				TestDb.Click(config, "button2_Click");
				Get<TextBox>(config, "tb_db").Text = Path.Combine(db.Dir, "other.mdb");
				TestDb.Answer(() => TestDb.Click(config, "btn_ok_Click"));

				string saved = File.ReadAllText(TestDb.ConfigPath);
				Assert.Contains("<cause>사고사</cause>", saved);
				Assert.Contains("<cause>기타</cause>", saved);
				Assert.DoesNotContain("<cause>병사</cause>", saved);
				Assert.Contains("<exemption>국가유공자</exemption>", saved);
				Assert.Contains("other.mdb</DB경로>", saved);
				// A reopened window lists 외인사 and 기타 first, with the added 사고사 at the end.
				Assert.Equal(new[] { "외인사", "기타", "사고사" }, Items(Get<ListBox>(new CONFIG(db.Dbconn), "list_cause")));
			}
		}

		static string[] Items(ListBox list)
		{
			// Copies the items into an array so the whole order can be compared at once.
			var items = new string[list.Items.Count];
			list.Items.CopyTo(items, 0);
			return items;
		}

		[Fact]
		public void Settings_Backup_CopiesTheDatabaseIntoTheBackupFolder()
		{
			using (var db = new TestDb())
			{
				var config = new CONFIG(db.Dbconn);
				string day = DateTime.Now.ToString("yyyy-MM-dd");
				Assert.Contains("성공적으로 백업되었습니다.", TestDb.Answer(() => TestDb.Click(config, "button7_Click")));
				// A second backup on the same day does not overwrite the first: it gets the "_0"
				// suffix.
				TestDb.Answer(() => TestDb.Click(config, "button7_Click"));
				// The first backup is named after today's date and has the database's exact size.
				Assert.Equal(new FileInfo(db.DbPath).Length, new FileInfo(Path.Combine(db.Dir, day + ".bak")).Length);
				Assert.True(File.Exists(Path.Combine(db.Dir, day + "_0.bak")));
			}
		}

		[Fact]
		public void ZipLookup_ListsMatchesByDong_TheChoiceLandsInTheAddress_EmptySearchIsRefused()
		{
			using (var db = new TestDb())
			{
				// Two post rows whose dong names both contain "동".
				db.Exec("insert into post values('123','456','서울','중구','명동1가','1-1'),('135','080','서울','강남구','역삼동','')");
				var zip = new ZIP(db.Dbconn);
				Assert.Contains("검색할 주소를 입력해 주십시요", TestDb.Answer(() => TestDb.Click(zip, "bt_search_Click")));
				Get<TextBox>(zip, "tb_input").Text = "동";
				TestDb.Click(zip, "bt_search_Click");
				// A single "동" matches both rows, so the search matches part of the dong name.
				Assert.Equal(2, zip.cb_zip.Items.Count);

				var config = new CONFIG(db.Dbconn);
				// The address button opens ZIP modally; the callback searches and confirms inside
				// it.
				TestDb.Modal(() => TestDb.Click(config, "Button_search_address_Click"), f =>
				{
					if (!(f is ZIP)) return false;
					Get<TextBox>(f, "tb_input").Text = "명동";
					TestDb.Click(f, "bt_search_Click");
					TestDb.Click(f, "bt_ok_Click");
					return true;
				});
				// The chosen address is written as the zip halves in parentheses, two spaces, then
				// city, district, dong and lot number.
				Assert.Equal("(123-456)  서울 중구 명동1가 1-1", Get<TextBox>(config, "Textbox_address1").Text);
			}
		}
	}
}
