/*
 * Drives the nine list windows of the main window's second menu by calling their private handlers,
 * then reads the ListView back as pipe-joined text or catches the DataSet a print window was
 * given. Each test builds a TestDb, opens Form1 on its connection and opens a list with Open.
 * Toolbar buttons are pressed by caption through Tool, and child dialogs are filled inside Run
 * while they are modal. Entry saves permits straight through first_input_data for lists that need
 * existing records. register.xml is copied beside the executable before each test and deleted
 * after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>PRINTSEARCH, the nine list windows opened from Form1's menu: lists, add/edit/delete, prints, Excel, display items.</summary>
	public class ListTests : IDisposable
	{
		/// <summary>
		/// Formatted the way the lists print dates, so it can be compared with cells directly.
		/// </summary>
		static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");
		/// <summary>
		/// Shared by the constructor, Dispose and the display-items test, which edits and then
		/// inspects this copy.
		/// </summary>
		static readonly string Register = Path.Combine(Application.StartupPath, "register.xml");

		/// <summary>The shipped register.xml where the program reads it, as the build puts it beside the exe.</summary>
		public ListTests() { File.Copy(Path.Combine(TestDb.Root, "src", "register.xml"), Register, true); }

		/// <summary>
		/// xUnit builds a new instance for each Fact, so this runs after every test and column
		/// changes saved by one test never reach the next.
		/// </summary>
		public void Dispose() { File.Delete(Register); }

		static T F<T>(object o, string name) { return TestDb.Field<T>(o, name); }

		/// <summary>The list window of type, opened from the main window's 업무 menu.</summary>
		static PRINTSEARCH Open(Form1 main, string type)
		{
			// Picks the menu item whose caption equals type exactly, so each key passed in must
			// match a caption; First throws when none does.
			main.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().First(m => m.Text == type).PerformClick();
			// Takes the newest owned form as the window just opened, which depends on the click
			// adding it to main's owned forms last.
			return (PRINTSEARCH)main.OwnedForms.Last();
		}

		static void Tool(PRINTSEARCH p, string button)
		{
			var bar = F<ToolBar>(p, "toolBar1");
			// Calls the handler with hand-built event args instead of clicking; captions such as
			// "추 가" contain a space and must match exactly.
			TestDb.Call(p, "toolBar1_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().First(b => b.Text == button)));
		}

		static ListView List(PRINTSEARCH p) { return F<ListView>(p, "Listview_data"); }

		static string Rows(PRINTSEARCH p)
		{
			// One line per item, with sub-items joined by "|"; an empty list yields "", which the
			// delete checks rely on.
			return string.Join("\n", List(p).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
		}

		static string Cells(PRINTSEARCH p, int row, int n)
		{
			// Only the first n sub-items are used, so checks can ignore trailing columns.
			return string.Join("|", List(p).Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(n).Select(s => s.Text));
		}

		/// <summary>
		/// Only columns currently in the ListView appear, so a hidden column drops out of this
		/// string.
		/// </summary>
		static string Headers(PRINTSEARCH p) { return string.Join("|", List(p).Columns.Cast<ColumnHeader>().Select(c => c.Text)); }

		/// <summary>
		/// Sets both dates and the name box, then runs the search; the empty default name lists the
		/// whole range, as the two-row checks show.
		/// </summary>
		static void Search(PRINTSEARCH p, string from, string to, string name = "")
		{
			F<DateTimePicker>(p, "date_search").Value = DateTime.Parse(from);
			F<DateTimePicker>(p, "date_search2").Value = DateTime.Parse(to);
			F<TextBox>(p, "tb_search").Text = name;
			TestDb.Click(p, "btn_search_Click");
		}

		/// <summary>
		/// Edit and delete act on the selected row, so tests select before pressing 수 정 or 삭 제.
		/// </summary>
		static void Pick(PRINTSEARCH p, int row) { List(p).Items[row].Selected = true; }

		/// <summary>Runs action; each dialog it opens goes once to fill (run outside the timer, so it may open more), message boxes get answer, a print window is closed and its data kept.</summary>
		static string Run(Action action, Action<Form> fill, DialogResult answer = DialogResult.No, List<DataSet> printed = null)
		{
			// Remembers every form already handed to fill, so a dialog that stays open is filled
			// only once.
			var seen = new List<Form>();
			return TestDb.Modal(action, f =>
			{
				// Message boxes are recognised by type name and print windows by type; both are
				// answered and closed at once.
				if (f.GetType().Name == "MessageBoxForm" || f is PRINTOUT)
				{
					// The report's DataSource is kept before the window closes; printed must be
					// non-null whenever the action can raise a print window.
					if (f is PRINTOUT) printed.Add(F<DataSet>(F<object>(f, "report"), "DataSource"));
					// The default No declines any question asked; print calls pass OK.
					f.DialogResult = answer;
					f.Close();
					return true;
				}
				if (seen.Contains(f)) return false;
				seen.Add(f);
				// Posted to the dialog's message loop so fill runs after this callback returns;
				// that lets fill open further modals, such as SEARCH from EDIT, which come back
				// through this same callback.
				f.BeginInvoke((MethodInvoker)(() => fill(f)));
				return true;
			});
		}

		/// <summary>An entry saved as the use permit saves one: class 1 봉안, 2 유택 or 3 반출, cremation 100000 and plot fee 300000 on day.</summary>
		static int Entry(TestDb db, string name, string holder, string day, string cls = "1", string plot = "A-101")
		{
			// Deceased fields in the order first_input_data takes them; cls sits at index 11.
			string[] d = { name, "400101-1234567", "(100-100)  서울 중구 명동", "1번지", "80", "의료기관", "2024-03-01,10,30", "병사", "화장", "", "대인", cls, day, "" };
			string[] u = { holder, "600101-1234567", "(100-200)  서울 중구 명동", "2번지", "", "아들", "02-123-4567", "010-1234-5678", "0", day, "0", "" };
			// Index 4 is the cremation fee and index 7 the plot fee, so two entries on one day
			// give 200,000 and 600,000 in the revenue test; the period string supplies the
			// 2039-03-01 end date the ledger print shows.
			string[] x = { day, cls, "1", day + ",10,00", "100000", "", plot, "300000", day + ",2039-03-01|최초," + day, "", "", "", day, "", "0", "0" };
			Assert.True(db.Dbconn.first_input_data(d, u, x));
			// first_num, read after the insert, is the new record's i_num, which the grave-use
			// test uses to query deceased.
			return db.Dbconn.first_num;
		}

		[Fact]
		public void MainMenu_OpensEachTypeAsItsOwnWindow_WithTheColumnsOfRegisterXml()
		{
			using (var db = new TestDb())
			{
				var main = new Form1(db.Dbconn);
				// Expected column counts come from the shipped register.xml, one entry per list
				// type, in menu-opening order.
				var columns = new Dictionary<string, int> { { "사용허가신청", 21 }, { "사용자변경신청", 6 }, { "봉안기간연장신청", 6 }, { "유택사용신청", 9 },
					{ "유골반출신청", 9 }, { "일일업무현황", 8 }, { "일일판매현황", 3 }, { "수익내역현황", 8 }, { "DM발송", 6 } };
				foreach (var c in columns) Assert.Equal(c.Value, List(Open(main, c.Key)).Columns.Count);
				// A second open of the same type makes a tenth window instead of reusing the
				// first, which the title order below checks.
				Open(main, "사용허가신청");
				Assert.Equal(string.Join(",", columns.Keys) + ",사용허가신청", string.Join(",", main.OwnedForms.Select(f => f.Text)));
				// OwnedForms[1] is the 사용자변경신청 window, opened second.
				Assert.Equal("신청일자|사망자|사용자|주민등록번호|전화번호|관계", Headers((PRINTSEARCH)main.OwnedForms[1]));
			}
		}

		[Fact]
		public void PermitList_AddedThroughFirstInput_MainCountFollows_ListedByRangeAndName_Edited()
		{
			using (var db = new TestDb())
			{
				var main = new Form1(db.Dbconn);
				var p = Open(main, "사용허가신청");
				// Nothing outside the add dialog changes the count, so the main window's today
				// count moving to 1 shows it was refreshed after the save.
				Run(() => Tool(p, "추 가"), f =>
				{
					F<TextBox>(f, "txt_d_name").Text = "홍길동";
					F<TextBox>(f, "txt_u_name").Text = "김철수";
					F<CheckBox>(f, "chk_fire").Checked = true;
					F<TextBox>(f, "txt_fire_price").Text = "100000";
					F<TextBox>(f, "txt_p_number").Text = "A-101";
					TestDb.Click(f, "btn_apply_Click");
				});
				Assert.Equal("1", main.lbl_day.Text);
				Assert.Equal(Today + "|1|홍길동", Cells(p, 0, 3));
				// Dated 2024-03-02 and saved straight to the database, so only the wider range
				// search finds it.
				Entry(db, "이영희", "박영수", "2024-03-02");

				Search(p, Today, Today);
				Assert.Equal(Today + "|1|홍길동", Cells(p, 0, 3));
				Search(p, "2024-03-01", Today);
				Assert.Equal(2, List(p).Items.Count);
				Search(p, "2024-03-01", Today, "이영희");
				Assert.Equal("2024-03-02|1|이영희", Cells(p, 0, 3));

				Pick(p, 0);
				Run(() => Tool(p, "수 정"), f =>
				{
					// The edit dialog opens on the selected row, so the holder shown is the one
					// saved by Entry.
					Assert.Equal("박영수", F<TextBox>(f, "txt_u_name").Text);
					F<TextBox>(f, "txt_u_phone").Text = "031-555-6666";
					TestDb.Click(f, "btn_apply_Click");
				});
				// Sub-item 12 is the column that shows the holder's phone in this list.
				Assert.Equal("031-555-6666", List(p).Items[0].SubItems[12].Text);
			}
		}

		/// <summary>Files the request on the deceased at plot A-101 in EDIT, finding it through SEARCH.</summary>
		static void FileRequest(Form f, string holder)
		{
			// Called for each dialog Run hands over: SEARCH finds the permit by plot A-101 and
			// confirms the first hit. Otherwise the form is EDIT, where the deceased search opens
			// SEARCH modally; that SEARCH comes back into this method before the holder is set and
			// the form applied.
			if (f is SEARCH)
			{
				F<ComboBox>(f, "cb_group").SelectedIndex = 0;
				F<TextBox>(f, "tb_search").Text = "A-101";
				TestDb.Click(f, "btn_search_Click");
				F<ListView>(f, "Listview_data").Items[0].Selected = true;
				TestDb.Click(f, "btn_ok_Click");
				return;
			}
			TestDb.Click(f, "Button_d_search_Click");
			F<TextBox>(f, "txt_au_name1").Text = holder;
			TestDb.Click(f, "btn_apply_Click");
		}

		[Fact]
		public void GraveUseList_AddedEditedDeletedThroughEdit_ListFollows_LedgerPrinted()
		{
			using (var db = new TestDb())
			{
				// Saved before the window opens so SEARCH can find the A-101 permit.
				int i = Entry(db, "홍길동", "김철수", Today);
				var main = new Form1(db.Dbconn);
				var p = Open(main, "유택사용신청");
				Run(() => Tool(p, "추 가"), f => FileRequest(f, "박영희"));
				// The fifth column shows the permit holder 김철수, not the name typed into the
				// request.
				Assert.Equal(Today + "|1|홍길동|A-101|김철수", Cells(p, 0, 5));

				Pick(p, 0);
				Run(() => Tool(p, "수 정"), f =>
				{
					F<DateTimePicker>(f, "Datetime_period_end").Value = new DateTime(2025, 5, 5);
					TestDb.Click(f, "btn_apply_Click");
				});
				// The date column now shows the new period end, 2025-05-05.
				Assert.Equal("2025-05-05|1|홍길동", Cells(p, 0, 3));

				var printed = new List<DataSet>();
				// No dialog needs filling; only the print window appears, and OK lets it through.
				Run(() => Tool(p, "출 력"), null, DialogResult.OK, printed);
				Assert.Equal("1|2025-05-05|1|홍길동|A-101|김철수", string.Join("|", printed[0].Tables["daejang"].Rows[0].ItemArray.Take(6)));

				Pick(p, 0);
				// Answer returns every message shown, each ending in "\n": the confirmation, then
				// the result.
				Assert.Equal("정말 삭제하시겠습니까?\n삭제되었습니다.\n", TestDb.Answer(() => Tool(p, "삭 제")));
				Assert.Empty(List(p).Items);
				// Deleting the request leaves the deceased's d_class at 1.
				Assert.Equal(1L, db.Scalar("select d_class from deceased where i_num=" + i));
			}
		}

		[Fact]
		public void DailyWorkList_AddedEditedThroughWorkday_Deleted()
		{
			using (var db = new TestDb())
			{
				var p = Open(new Form1(db.Dbconn), "일일업무현황");
				Run(() => Tool(p, "추 가"), f =>
				{
					F<TextBox>(f, "txt_fire").Text = "12";
					F<TextBox>(f, "txt_weather").Text = "맑음";
					TestDb.Click(f, "btn_save_Click");
				});
				// Columns are the date, fire count 12, five zero counts and the weather.
				Assert.Equal(Today + "|12|0|0|0|0|0|맑음", Rows(p));

				Pick(p, 0);
				Run(() => Tool(p, "수 정"), f =>
				{
					F<TextBox>(f, "txt_weather").Text = "비";
					TestDb.Click(f, "btn_save_Click");
				});
				// The edit replaces the one row instead of adding a second.
				Assert.Equal(Today + "|12|0|0|0|0|0|비", Rows(p));

				Pick(p, 0);
				TestDb.Answer(() => Tool(p, "삭 제"));
				Assert.Equal("", Rows(p));
			}
		}

		[Fact]
		public void DailySalesList_ListedByDay_DayOpenedForEdit_DayDeleted()
		{
			using (var db = new TestDb())
			{
				db.Exec("insert into store_inout(si_num,si_gname,input_date,in_price,out_unit,total_price) values(1,'유골함','" + Today + " 00:00:00',50000,2,160000)," +
					"(2,'자판기','" + Today + " 00:00:00',200,10,5000)");
				var p = Open(new Form1(db.Dbconn), "일일판매현황");
				// 165,000 is 160000 + 5000 of total_price, and 63,000 is each total less in_price
				// × out_unit: (160000 − 100000) + (5000 − 2000).
				Assert.Equal(Today + "|165,000|63,000", Rows(p));

				Pick(p, 0);
				DateTime opened = DateTime.MinValue;
				// The value is read before cancelling, so the dialog saves nothing.
				Run(() => Tool(p, "수 정"), f => { opened = F<DateTimePicker>(f, "input_date").Value; TestDb.Click(f, "btn_cancel_Click"); });
				Assert.Equal(DateTime.Today, opened.Date);

				Pick(p, 0);
				TestDb.Answer(() => Tool(p, "삭 제"));
				Assert.Equal("", Rows(p));
				// Deleting the day's row removes both store_inout records for that day.
				Assert.Equal(0L, db.Scalar("select count(*) from store_inout"));
			}
		}

		[Fact]
		public void Revenue_DayRowsAndTotals_OverARange_EachTakingCountedOnce_Printed()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "김철수", "2024-03-02");
				Entry(db, "이영희", "박영수", "2024-03-02", "1", "A-102");
				db.Exec("insert into energy(e_date,super_price,machine_price,interest_price,etc_price) values('2024-03-02 00:00:00',1000,2000,30,0),('2024-03-03 00:00:00',500,0,0,7)");
				var p = Open(new Form1(db.Dbconn), "수익내역현황");
				F<DateTimePicker>(p, "date_search").Value = new DateTime(2024, 3, 1);
				F<DateTimePicker>(p, "date_search2").Value = new DateTime(2024, 3, 31);
				TestDb.Click(p, "button1_Click");
				// Day one is 200,000 + 600,000 + 1,000 + 2,000 + 30 + 0 = 803,030. 03-03 has no
				// permits, so its fees are 0 and only 500 + 7 = 507 remains. The total row adds
				// the columns, giving 803,537.
				Assert.Equal("2024-03-02|200,000|600,000|1,000|2,000|30|0|803,030\n2024-03-03|0|0|500|0|0|7|507\n(합계)|200,000|600,000|1,500|2,000|30|7|803,537", Rows(p));

				var printed = new List<DataSet>();
				Run(() => Tool(p, "출 력"), null, DialogResult.OK, printed);
				// One daejang row for each list line, the total row included.
				Assert.Equal(3, printed[0].Tables["daejang"].Rows.Count);
				// Columns 3, 4 and 8 of the summary row: the label, the super_price total 1,500,
				// and 1,500 + 2,000 + 30 + 7 = 3,537.
				Assert.Equal("합 계|1,500|3,537", string.Join("|", printed[0].Tables["earning_etc"].Rows[0].ItemArray.Where((v, k) => k == 3 || k == 4 || k == 8)));
			}
		}

		[Fact]
		public void Revenue_DayWithEmptyTakings_CountsThemAsZero()
		{
			using (var db = new TestDb())
			{
				// Only super_price is set, so every other takings column is null for both days.
				db.Exec("insert into energy(e_date,super_price) values('2024-03-02 00:00:00',1000),('2024-03-03 00:00:00',500)");
				var p = Open(new Form1(db.Dbconn), "수익내역현황");
				F<DateTimePicker>(p, "date_search").Value = new DateTime(2024, 3, 1);
				F<DateTimePicker>(p, "date_search2").Value = new DateTime(2024, 3, 31);

				// An empty result means no message box came up for the null columns.
				Assert.Equal("", TestDb.Answer(() => TestDb.Click(p, "button1_Click")));
				Assert.Equal("2024-03-02|0|0|1,000|0|0|0|1,000\n2024-03-03|0|0|500|0|0|0|500\n(합계)|0|0|1,500|0|0|0|1,500", Rows(p));
			}
		}

		[Fact]
		public void Dm_ListedByRangeParkOnlyAndName_LabelsPrintedWithAndWithoutMobile()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "김철수", Today);
				// Class 3 with no plot, so only the first entry passes while Check_park is ticked.
				Entry(db, "이영희", "박영수", Today, "3", "");
				var p = Open(new Form1(db.Dbconn), "DM발송");
				// Columns are an empty first column, deceased, holder, address, address detail and
				// mobile.
				Assert.Equal("|홍길동|김철수|(100-200)  서울 중구 명동|2번지|010-1234-5678", Rows(p));
				F<CheckBox>(p, "Check_park").Checked = false;
				Search(p, Today, Today);
				Assert.Equal(2, List(p).Items.Count);
				Search(p, Today, Today, "이영희");
				Assert.Equal("|이영희|박영수", Cells(p, 0, 3));

				Search(p, Today, Today);
				var printed = new List<DataSet>();
				Run(() => Tool(p, "출 력"), null, DialogResult.OK, printed);
				F<CheckBox>(p, "chck_phone").Checked = true;
				Run(() => Tool(p, "출 력"), null, DialogResult.OK, printed);
				var label = printed[0].Tables["dm_datas"].Rows[0];
				// dm_address1 is the address with its "(100-200)" prefix removed, and dm_post1 to
				// dm_post6 hold one zip digit each. The second entry's holder sits in dm2_name of
				// the same row.
				Assert.Equal("김철수|  서울 중구 명동|100200|박영수|0", label["dm_name"] + "|" + label["dm_address1"] + "|" + string.Concat(Enumerable.Range(1, 6).Select(k => label["dm_post" + k])) +
					"|" + label["dm2_name"] + "|" + label["phone_check"]);
				// With chck_phone ticked, the second print marks phone_check "1".
				Assert.Equal("1", printed[1].Tables["dm_datas"].Rows[0]["phone_check"]);
			}
		}

		[Fact]
		public void PermitLedgerPrint_TheListsColumnsAllReachTheReport()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "김철수", Today);
				Entry(db, "이영희", "박영수", Today, "1", "A-102");
				var p = Open(new Form1(db.Dbconn), "사용허가신청");
				var printed = new List<DataSet>();
				Run(() => Tool(p, "출 력"), null, DialogResult.OK, printed);
				var rows = printed[0].Tables["daejang"].Rows;
				Assert.Equal(2, rows.Count);
				// Fields 0–3 are number, date, class and deceased; 19–21 are the plot and the
				// period start and end taken from Entry's period string.
				Assert.Equal("1|" + Today + "|1|홍길동|A-101|" + Today + "|2039-03-01", string.Join("|", new[] { 0, 1, 2, 3, 19, 20, 21 }.Select(k => rows[0][k])));
			}
		}

		[Fact]
		public void ExcelExport_TheXlsHoldsTheListsHeadersAndRows()
		{
			using (var db = new TestDb())
			{
				db.Exec("insert into energy(e_date,e_fire,e_boiler,e_corn_worm,e_generator,res_number,res_price,weather) values('" + Today + " 00:00:00',12,34,5,6,120,600000,'맑음')");
				var p = Open(new Form1(db.Dbconn), "일일업무현황");
				string xls = Path.Combine(db.Dir, "work.xls");
				TestDb.Modal(() => Tool(p, "엑셀로저장"), f =>
				{
					// The dialog window's private owner field holds the FileDialog, whose file box
					// and save button are set and pressed to write xls without a user.
					var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
					Func<string, object> part = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
					((ComboBox)part("fileNameComboBox")).Text = xls;
					((Button)part("openSaveButton")).PerformClick();
					return true;
				});
				using (var s = File.OpenRead(xls))
				{
					var sheet = new HSSFWorkbook(s).GetSheet("Sheet1");
					// Every cell is read as a string, so numbers written to the sheet must be text
					// cells.
					Func<int, string> row = r => string.Join("|", sheet.GetRow(r).Cells.Select(c => c.StringCellValue));
					Assert.Equal(Headers(p), row(0));
					Assert.Equal(Today + "|12|34|5|6|120|600000|맑음", row(1));
					// Row index 1 is the last, so the sheet holds the header row and exactly one
					// data row.
					Assert.Equal(1, sheet.LastRowNum);
				}
			}
		}

		[Fact]
		public void DisplayItems_HiddenColumnStaysHiddenWhenReopened_AndWhenTheMainWindowCloses_WithTheLastColumnsWidth_AnUnreadableRegisterIsKept()
		{
			using (var db = new TestDb())
			{
				var main = new Form1(db.Dbconn);
				var p = Open(main, "사용자변경신청");
				// The fourth menu item toggles the fourth column, 주민등록번호, out of the list.
				F<ContextMenu>(p, "Context_view").MenuItems[3].PerformClick();
				Assert.Equal("신청일자|사망자|사용자|전화번호|관계", Headers(p));
				p.Close();
				p = Open(main, "사용자변경신청");
				Assert.Equal("신청일자|사망자|사용자|전화번호|관계", Headers(p));

				// Pressing the same item again toggles the column again before the layout is
				// saved.
				F<ContextMenu>(p, "Context_view").MenuItems[3].PerformClick();
				// Column 5, 관계, is the last column; its width must reach the file as "123".
				List(p).Columns[5].Width = 123;
				// The main window's closing handler writes each open list's layout to
				// register.xml.
				TestDb.Call(main, "Form1_Closing", main, new CancelEventArgs());
				var saved = new DataSet();
				saved.ReadXml(Register);
				Assert.Equal("1", saved.Tables["사용자변경신청"].Rows[3]["visible"]);
				Assert.Equal("123", saved.Tables["사용자변경신청"].Rows[5]["width"]);

				// Reopens the database connection before the list window is opened again.
				db.Dbconn.Oledb_Open();
				File.WriteAllText(Register, "<register><form>");
				Assert.Contains("환경설정 파일을 읽을수 없습니다.", TestDb.Answer(() => p = Open(main, "사용자변경신청")));
				p.Close();
				// The unreadable file is left byte for byte as it was.
				Assert.Equal("<register><form>", File.ReadAllText(Register));
			}
		}
	}
}
