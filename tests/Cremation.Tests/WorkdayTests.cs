/*
 * Exercises the WORKDAY window against a fresh TestDb database. Seed stores a complete energy row
 * and returns its num, and Intake adds an intake with its deceased. WORKDAY is either built new
 * for today or pointed at a stored row with update_setting, after which its buttons and handlers
 * are called by name. Run closes every modal window: message boxes get the given answer, and each
 * PRINTOUT's title and report data are kept. The checks read text boxes, stored columns joined in
 * SQL, and fields of the printed tables, and the carry-over test calls DBCONN directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>WORKDAY: the daily work record (energy), its save, edit, checks and prints.</summary>
	public class WorkdayTests
	{
		static TextBox Box(WORKDAY w, string name) { return TestDb.Field<TextBox>(w, name); }

		static DateTimePicker Day(WORKDAY w) { return TestDb.Field<DateTimePicker>(w, "Datetime_work"); }

		/// <summary>A stored day as the form writes it; returns its num.</summary>
		static int Seed(TestDb db, string date)
		{
			// Every column the tests read back gets a value, e.g. e_fire 12, e_boiler 34 and
			// res_price 600000, and payment_date is the next day.
			db.Exec("insert into energy(e_date,e_fire,e_boiler,e_corn_worm,e_generator,e_electric,e_water,res_number,observe_number," +
				"using_number,super_price,res_price,weather,detail,machine_price,interest_price,etc_price,market_memo,payment_date," +
				"payment_bank,bone_price,bag_price,name_price,store_etc) values('" + date + " 00:00:00',12,34,5,6,7.5,8,120,2,3,1000," +
				"600000,'맑음','비고',45000,300,0,'메모','2024-03-06 00:00:00','농협',0,0,0,'')");
			// max(num) is taken as the id of the row just inserted.
			return Convert.ToInt32(db.Scalar("select max(num) from energy"));
		}

		/// <summary>Runs action; answers message boxes with answer, closes each print window and keeps its name and data.</summary>
		static string Run(Action action, DialogResult answer, List<string> names, List<DataSet> printed)
		{
			return TestDb.Modal(action, f =>
			{
				// Print windows are recorded and closed as they are; every other modal window gets
				// answer as its DialogResult before it is closed.
				if (f is PRINTOUT)
				{
					names.Add(f.Text);
					printed.Add(TestDb.Field<DataSet>(TestDb.Field<object>(f, "report"), "DataSource"));
				}
				else f.DialogResult = answer;
				f.Close();
				return true;
			});
		}

		[Fact]
		public void NewDay_ShowsTakingsAndLastBank_IsStored_ThenPrintsBoth()
		{
			using (var db = new TestDb())
			{
				// today comes from the clock, so the takings are seeded on that date for a new
				// form to pick up.
				string today = DateTime.Now.ToString("yyyy-MM-dd");
				// The only earlier record carries a bank that a new day is expected to offer in
				// txt_bank.
				db.Exec("insert into energy(e_date,payment_bank) values('2020-01-02 00:00:00','농협')");
				// The park fees 300000 and 50000 plus the fire fee of 100000 below make the 450000
				// expected in txt_total.
				db.Exec("insert into park(i_num,p_date,p_price,p_type) values(1,'" + today + " 10:00:00',300000,0),(2,'" + today + " 11:00:00',50000,1)");
				db.Exec("insert into inputs(i_date,i_class,fire_choice,fire_date,fire_price) values('" + today + " 09:00:00',1,1,'" + today + " 09:00:00',100000)");
				var w = new WORKDAY(db.Dbconn);
				Assert.Equal("450000", Box(w, "txt_total").Text);
				Assert.Equal("농협", Box(w, "txt_bank").Text);

				Box(w, "txt_fire").Text = "12";
				Box(w, "txt_elect").Text = "7.5";
				Box(w, "txt_machine").Text = "45000";
				Box(w, "txt_weather").Text = "맑음";
				var names = new List<string>();
				// Answering Yes to the print question after the save notice brings up both print
				// windows.
				string msgs = Run(() => TestDb.Click(w, "btn_save_Click"), DialogResult.Yes, names, new List<DataSet>());

				Assert.Equal("저장되었습니다.\n출력하시겠습니까?\n", msgs);
				Assert.Equal("12|7.5|45000|맑음|농협|" + today, db.Scalar("select e_fire||'|'||e_electric||'|'||machine_price||'|'||weather||'|'||" +
					"payment_bank||'|'||substr(payment_date,1,10) from energy where e_date like '" + today + "%'"));
				Assert.Equal("업무보고서,기타영수증", string.Join(",", names));
			}
		}

		[Fact]
		public void StoredDay_Opened_Edited_KeepsEveryChange()
		{
			using (var db = new TestDb())
			{
				int num = Seed(db, "2024-03-05");
				var w = new WORKDAY(db.Dbconn);
				w.update_setting(num);
				Assert.Equal(new DateTime(2024, 3, 5), Day(w).Value.Date);
				Assert.Equal("600000", Box(w, "txt_res_price").Text);

				Box(w, "txt_fire").Text = "15";
				Box(w, "txt_machine").Text = "50000";
				Box(w, "txt_interest").Text = "400";
				Box(w, "txt_etc").Text = "77";
				Box(w, "txt_detail").Text = "수정";
				// Answering No to the print question only stores the edit; the count of 1 shows
				// that the seeded row was updated rather than a new one added.
				TestDb.Answer(() => TestDb.Click(w, "btn_save_Click"), DialogResult.No);

				Assert.Equal("15|50000|400|77|수정|2024-03-06|1", db.Scalar("select e_fire||'|'||machine_price||'|'||interest_price||'|'||" +
					"etc_price||'|'||detail||'|'||substr(payment_date,1,10)||'|'||(select count(*) from energy) from energy where num=" + num));
			}
		}

		[Fact]
		public void StoredDay_PrintsCarryItsFigures()
		{
			using (var db = new TestDb())
			{
				var w = new WORKDAY(db.Dbconn);
				w.update_setting(Seed(db, "2024-03-05"));
				var names = new List<string>();
				var printed = new List<DataSet>();
				// OK answers any message box, but none is expected.
				string msgs = Run(() => { TestDb.Click(w, "btn_print_Click"); TestDb.Click(w, "btn_receipt_Click"); }, DialogResult.OK, names, printed);

				Assert.Equal("", msgs);
				Assert.Equal("업무보고서,기타영수증", string.Join(",", names));
				DataRow energy = printed[0].Tables["energy"].Rows[0], receipt = printed[1].Tables["other_data"].Rows[0];
				// res_price 600000 is expected on the receipt formatted as 600,000.
				Assert.Equal("12|34|600,000|농협", energy["w_day_fire"] + "|" + energy["w_day_boiler"] + "|" + receipt["restaurant_pricess"] + "|" + receipt["payment_bank"]);
			}
		}

		/// <summary>An intake on date: class 1, 2 or 3 with its deceased; its class row only when withRow.</summary>
		static void Intake(TestDb db, string date, int issue, string cls, string name, string number, string address, bool withRow)
		{
			// issue and cls go into the SQL as they stand; only a class 1 intake with withRow also
			// gets a park row numbered A-101.
			db.Exec("insert into inputs(i_date,i_class,fire_choice,fire_date,fire_price,exemption,issue) values('" + date + " 00:00:00'," + cls + ",1,'" + date + " 00:00:00',100000,''," + issue + ")");
			db.Exec("insert into deceased(i_num,d_name,d_number,d_address1,d_years,d_class) values((select max(i_num) from inputs),'" + name + "','" + number + "','" + address + "','80'," + cls + ")");
			if (withRow && cls == "1") db.Exec("insert into park(i_num,p_date,p_number,p_price,p_type) values((select max(i_num) from inputs),'" + date + " 00:00:00','A-101',300000,0)");
		}

		[Fact]
		public void StoredDay_PrintsListEveryIntakeOfTheDay()
		{
			using (var db = new TestDb())
			{
				int num = Seed(db, "2024-03-05");
				Intake(db, "2024-03-05", 1, "1", "홍길동", "400101-1234567", "(621-900)  경남 김해시 내동", true);
				Intake(db, "2024-03-05", 2, "1", "이영희", "400101-2234567", "(621-900)  경남 김해시", false);
				Intake(db, "2024-03-05", 3, "3", "박철수", "400101-2234567", "(100-100)  서울 중구 명동", false);
				var w = new WORKDAY(db.Dbconn);
				w.update_setting(num);
				var printed = new List<DataSet>();
				string msgs = Run(() => { TestDb.Click(w, "btn_print_Click"); TestDb.Click(w, "btn_receipt_Click"); }, DialogResult.OK, new List<string>(), printed);

				Assert.Equal("", msgs);
				// Skips each row's first column and joins the next eight with '|', one line per
				// row.
				Func<DataTable, string> list = t => string.Join("\n", t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Skip(1).Take(8))));
				// The rows are expected in reverse order of insertion, and only the intake with a
				// park row shows its number and date.
				string expected = "박철수|(여,|80)|서울,중구,|반출| (3) ||\n이영희|(여,|80)|경남,김해시,|봉안| (2) |, (봉안번호:)|\n홍길동|(남,|80)|김해시,내동,|봉안| (1) |, (봉안번호:A-101)|2024-03-05";
				Assert.Equal(expected, list(printed[0].Tables["work_list"]));
				Assert.Equal(expected, list(printed[1].Tables["work_list2"]));
			}
		}

		[Fact]
		public void StoredDay_MovedToAnEarlierDayWithoutRecords_BothPrintsStillCome()
		{
			using (var db = new TestDb())
			{
				var w = new WORKDAY(db.Dbconn);
				w.update_setting(Seed(db, "2024-03-05"));
				db.Exec("insert into inputs(i_date,i_class,fire_choice,fire_date,fire_price) values('2024-03-01 00:00:00',1,1,'2024-03-01 00:00:00',100000)");
				// The record moves to a day with an intake but no energy row, so the energy fields
				// print empty while the receipt shows the 100,000 fire fee and 0 for super.
				Day(w).Value = new DateTime(2024, 3, 1);
				var printed = new List<DataSet>();
				string msgs = Run(() => { TestDb.Click(w, "btn_print_Click"); TestDb.Click(w, "btn_receipt_Click"); }, DialogResult.OK, new List<string>(), printed);

				Assert.Equal("", msgs);
				DataRow energy = printed[0].Tables["energy"].Rows[0], receipt = printed[1].Tables["other_data"].Rows[0];
				Assert.Equal("|||2024년 3월 1일|100,000|0", energy["w_day_fire"] + "|" + energy["w_mon_result"] + "|" + energy["w_year_result"] + "|" +
					receipt["payment_date"] + "|" + receipt["fire_pricess"] + "|" + receipt["super_pricess"]);
			}
		}

		[Fact]
		public void StoredDayWithEmptyAmounts_ReceiptCountsThemAsZero()
		{
			using (var db = new TestDb())
			{
				// Only res_price and super_price are set, so super_result is expected as 600000 +
				// 1000 = 601000 and the missing amounts print as 0.
				db.Exec("insert into energy(e_date,res_price,super_price) values('2024-03-05 00:00:00',600000,1000)");
				var w = new WORKDAY(db.Dbconn);
				w.update_setting(Convert.ToInt32(db.Scalar("select max(num) from energy")));
				var printed = new List<DataSet>();
				string msgs = Run(() => TestDb.Click(w, "btn_receipt_Click"), DialogResult.OK, new List<string>(), printed);

				Assert.Equal("", msgs);
				DataRow receipt = printed[0].Tables["other_data"].Rows[0];
				Assert.Equal("601,000|0|0", receipt["super_result"] + "|" + receipt["machine_pricess"] + "|" + receipt["super_etc"]);
			}
		}

		/// <summary>oper_merit_price: the day, month and year takings with first_set's carry-over.</summary>
		[Fact]
		public void CarryOver_CountsForTheMonthAndYearOfTheGivenDate_AlsoWithoutTakings()
		{
			using (var db = new TestDb())
			{
				db.Exec("insert into first_set(fs_date,fs_price1,fs_price2) values('2024-03-01 00:00:00','1000,2000,0,0,0,0,0','5000,6000,0,0,0,0,0')");
				db.Exec("insert into park(i_num,p_date,p_price,p_type) values(1,'2024-01-10 00:00:00',300000,0)");
				Seed(db, "2024-03-05");
				string[] march = null, may = null;
				string msgs = TestDb.Answer(() => { march = db.Dbconn.oper_merit_price("2024-03-05"); may = db.Dbconn.oper_merit_price("2024-05-02"); });

				Assert.Equal("", msgs);
				// For March, 5000 and 1000 are the first values of fs_price2 and fs_price1, 2000
				// is fs_price1's second, and 306000 is January's 300000 park fee plus fs_price2's
				// 6000.
				Assert.Equal("5000|1000||306000|2000|", string.Join("|", march.Take(6)));
				// In May the values taken from fs_price1 (1000 and 2000) drop out, while 5000 and
				// 306000 remain.
				Assert.Equal("5000|||306000||", string.Join("|", may.Take(6)));

				// A non-number in fs_price1 is expected to show as a message naming
				// FormatException, and the month's list still returns its one stored day.
				db.Exec("update first_set set fs_price1='abc,0,0,0,0,0,0'");
				DataTable days = null;
				msgs = TestDb.Answer(() => { db.Dbconn.oper_merit_price("2024-03-05"); days = db.Dbconn.work_data_list("2024-03-01", "2024-03-31"); });
				Assert.Contains("FormatException", msgs);
				Assert.Equal(1, days.Rows.Count);
			}
		}

		[Fact]
		public void SecondRecordForAStoredDay_IsRefused()
		{
			using (var db = new TestDb())
			{
				Seed(db, "2024-03-05");
				int other = Seed(db, "2024-03-06");
				var add = new WORKDAY(db.Dbconn);
				Day(add).Value = new DateTime(2024, 3, 5);
				var edit = new WORKDAY(db.Dbconn);
				edit.update_setting(other);
				// The edit form for March 6 is moved onto March 5, which already has a record, so
				// both saves are refused and the table keeps its two rows.
				Day(edit).Value = new DateTime(2024, 3, 5);

				string msgs = TestDb.Answer(() => TestDb.Click(add, "btn_save_Click")) + TestDb.Answer(() => TestDb.Click(edit, "btn_save_Click"));

				Assert.Equal("이미 입력된 날짜입니다.\n다시확인하세요.\n이미 입력된 날짜입니다.\n다시확인하세요.\n", msgs);
				Assert.Equal("2|1", db.Scalar("select count(*)||'|'||sum(e_date like '2024-03-06%') from energy"));
			}
		}

		[Fact]
		public void NumberBox_EmptyOrLetters_BecomesZero()
		{
			using (var db = new TestDb())
			{
				var w = new WORKDAY(db.Dbconn);
				Box(w, "txt_water").Text = "";
				Box(w, "txt_super").Text = "abc";
				Box(w, "txt_elect").Text = "7.5";
				string msgs = TestDb.Answer(() =>
				{
					// num_Leave is called with each box as sender: the empty box becomes 0 without
					// a message, letters draw one message and become 0, and 7.5 stays.
					foreach (string n in new[] { "txt_water", "txt_super", "txt_elect" }) TestDb.Call(w, "num_Leave", Box(w, n), EventArgs.Empty);
				});

				Assert.Equal("확인하세요.\n", msgs);
				Assert.Equal("0|0|7.5", Box(w, "txt_water").Text + "|" + Box(w, "txt_super").Text + "|" + Box(w, "txt_elect").Text);
			}
		}
	}
}
