/*
 * Drives the FIRSTINPUT form, which enters a use permit, against a TestDb. New fills the deceased
 * and reporter fields and picks the class radio button; Period and Cremation tick and fill the
 * optional parts; Press clicks a handler by name while a callback answers message boxes and
 * captures the print. The tests read the stored inputs, deceased, users, park, grave and outputs
 * rows through one group_concat query each. They reopen permits by key through update_setting or
 * update_setting2, and check that edits, deletions and requests filed by EDIT's data methods leave
 * the right rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>FIRSTINPUT: use permits of each class entered, reopened from the list, saved again and printed.</summary>
	public class FirstInputTests
	{
		static T F<T>(object o, string name) { return TestDb.Field<T>(o, name); }
		/// <summary>
		/// Sets Text on any control, so combo boxes get a typed value too.
		/// </summary>
		static void Set(FIRSTINPUT f, string name, string text) { F<Control>(f, name).Text = text; }
		static void Day(FIRSTINPUT f, string name, string date) { F<DateTimePicker>(f, name).Value = DateTime.Parse(date); }
		static void Tick(FIRSTINPUT f, string name, bool on = true)
		{
			var c = F<Control>(f, name);
			// Class choices are radio buttons, the optional parts check boxes; anything else makes
			// the cast throw.
			if (c is CheckBox) ((CheckBox)c).Checked = on; else ((RadioButton)c).Checked = on;
		}

		/// <summary>A new permit of class cls (rb_park, rb_grave, rb_out) registered on date, deceased and reporter filled in.</summary>
		static FIRSTINPUT New(TestDb db, string cls, string date = "2026-03-02")
		{
			var f = new FIRSTINPUT(db.Dbconn);
			Set(f, "txt_d_name", "홍길동");
			Set(f, "txt_d_years", "80");
			Set(f, "txt_d_number1", "400101");
			Set(f, "txt_d_number2", "1234567");
			Set(f, "txt_d_address1", "(110-030)  서울 종로구 청운동 1");
			// Death day, with hour and minute in separate boxes; they are stored together as 10,30
			// in d_time.
			Day(f, "Datetime_d_date", "2026-03-01");
			Set(f, "txt_d_hour", "10");
			Set(f, "txt_d_minute", "30");
			Set(f, "cb_d_place", "의료기관");
			Set(f, "cb_d_cause", "병사");
			Set(f, "txt_u_name", "김철수");
			Set(f, "txt_u_relation", "아들");
			// The registration date; issue numbers count up within its year.
			Day(f, "Datetime_inputs", date);
			Tick(f, cls);
			return f;
		}

		static void Period(FIRSTINPUT f, int n, string start, string end, string reason)
		{
			Tick(f, "chk_period" + n);
			Day(f, "Datetime_start" + n, start);
			Day(f, "Datetime_end" + n, end);
			Set(f, "txt_reason" + n, reason);
			// The set date of period n is given the period's start.
			Day(f, "Datetime_set" + n, start);
		}

		static void Cremation(FIRSTINPUT f, string price)
		{
			Tick(f, "chk_fire");
			// Cremation on 2026-03-02 at 13:05, stored as fire_time 13,05, with the price typed as
			// text.
			Day(f, "Datetime_fire", "2026-03-02");
			Set(f, "txt_fire_hour", "13");
			Set(f, "txt_fire_minute", "05");
			Set(f, "txt_fire_price", price);
		}

		/// <summary>Runs handler, answering message boxes with answer and closing a print window; returns the messages and the print's name.</summary>
		static string Press(FIRSTINPUT f, string handler, DialogResult answer, DataSet[] printed = null)
		{
			string name = "";
			string msgs = TestDb.Modal(() => TestDb.Click(f, handler), w =>
			{
				if (w is PRINTOUT)
				{
					name = w.Text;
					// printed[0] takes the DataSet handed to the print window's report, read from
					// its DataSource.
					if (printed != null) printed[0] = F<DataSet>(F<object>(w, "report"), "DataSource");
				}
				else w.DialogResult = answer;
				w.Close();
				return true;
			});
			return msgs + name;
		}

		/// <summary>
		/// No to the print question stores without printing.
		/// </summary>
		static string Save(FIRSTINPUT f) { return Press(f, "btn_apply_Click", DialogResult.No); }

		/// <summary>The list's key of permit i ("i_num,p_num,sub_type,regi_u_class"), as the permit list builds it.</summary>
		static string Key(TestDb db, int i)
		{
			// Runs the permit list query for 2026 and rebuilds the key of the row for i_num i; an
			// empty string means the permit is not listed.
			foreach (DataRow r in db.Dbconn.get_using_list("2026-01-01", "2026-12-31", "").Rows)
				if (r["i_num"].ToString() == i.ToString()) return r["i_num"] + "," + r["p_num"] + "," + r["sub_type"] + "," + r["regi_u_class"];
			return "";
		}

		/// <summary>A permit on A-101 for 2026-03-02 to 2041-03-01, extended to 2056-03-01 as EDIT files it; returns its i_num.</summary>
		static int Extended(TestDb db)
		{
			var f = New(db, "rb_park");
			Set(f, "txt_p_number", "A-101");
			Period(f, 1, "2026-03-02", "2041-03-01", "최초");
			Save(f);
			int i = db.Dbconn.first_num;
			// Files the extension to 2056-03-01 through the data method EDIT uses, with -1 as the
			// request key as for a new request.
			Assert.True(db.Dbconn.park_period_extension(new[] { "2056-03-01", "연장", "50000", "2026-03-10", "" }, new[] { "2026-03-10", "2", i.ToString(), "1", "-1", "" }));
			return i;
		}

		/// <summary>
		/// sql must name its column x; all its rows come back as one string joined by semicolons.
		/// </summary>
		static string Rows(TestDb db, string sql) { return db.Scalar("select group_concat(x, ';') from (" + sql + ")").ToString(); }

		[Fact]
		public void NewEnshrinement_OnePeriod_Cremated_Exempt_IsStoredAndPrinted()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_park");
				// The place and exemption lists are filled with exactly these entries when the
				// form is made.
				Assert.Equal(new[] { "주택내", "의료기관" }, F<ComboBox>(f, "cb_d_place").Items.Cast<string>());
				Assert.Equal(new[] { "장애인", "유공자" }, F<ComboBox>(f, "cb_exemption").Items.Cast<string>());
				Set(f, "txt_p_number", "A-101");
				Set(f, "txt_p_price", "300000");
				Period(f, 1, "2026-03-02", "2041-03-01", "최초");
				Cremation(f, "100000");
				Set(f, "cb_exemption", "유공자");
				var printed = new DataSet[1];

				Assert.Equal("저장되었습니다.\n출력하시겠습니까?\n사용허가증", Press(f, "btn_apply_Click", DialogResult.Yes, printed));
				int i = db.Dbconn.first_num;
				// Inputs hold enshrinement (i_class 1), cremation chosen with issue 1 and time
				// 13,05, the exemption, the registration date in stored form and fire_inout 0, as
				// outside cremation was not ticked.
				Assert.Equal("1|1|1|13,05|100000|1|유공자|1|0", Rows(db, "select i_class||'|'||fire_choice||'|'||fire_issue||'|'||fire_time||'|'||fire_price||'|'||" +
					"issue||'|'||exemption||'|'||(i_date='2026-03-02 00:00:00')||'|'||fire_inout as x from inputs"));
				// Dates are stored as yyyy-MM-dd HH:mm:ss and the resident number joins its two
				// boxes with a hyphen.
				Assert.Equal("홍길동|400101-1234567|80|2026-03-01 00:00:00|10,30|의료기관|병사|1", Rows(db, "select d_name||'|'||d_number||'|'||d_years||'|'||" +
					"d_date||'|'||d_time||'|'||d_place||'|'||d_cause||'|'||d_class as x from deceased where i_num=" + i));
				Assert.Equal("김철수|아들|0|0|0", Rows(db, "select u_name||'|'||u_relation||'|'||u_count||'|'||u_type||'|'||u_issue as x from users where i_num=" + i));
				Assert.Equal("A-101|300000|1|0|0|2026-03-02 00:00:00|2041-03-01 00:00:00|최초", Rows(db, "select p_number||'|'||p_price||'|'||p_issue||'|'||" +
					"p_type||'|'||p_count||'|'||period||'|'||period2||'|'||p_reason as x from park where i_num=" + i));
				DataRow d = printed[0].Tables["detail"].Rows[0];
				// The printed detail shows the issue as year-number (2026-1), the cremation date
				// with its time, and the two prices added with a thousands separator: 300,000 +
				// 100,000 = 400,000.
				Assert.Equal("2026-1|봉안|2026-03-02  (13시 05분)|400,000|유공자", d["detail_issue"] + "|" + d["detail_title"] + "|" + d["fire_date"] + "|" +
					d["dfianl_price"] + "|" + d["input_exemption"]);
				Assert.Equal("김철수", printed[0].Tables["user"].Rows[0]["u_name"]);
			}
		}

		[Fact]
		public void NewEnshrinement_ThreePeriods_NotCremated_OneRowEach()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_park");
				Period(f, 1, "2026-03-02", "2041-03-01", "최초");
				Period(f, 2, "2041-03-02", "2046-03-01", "연장1");
				Period(f, 3, "2046-03-02", "2051-03-01", "연장2");
				Save(f);
				// Without cremation, fire_choice and fire_issue are 0 and fire_time is empty.
				Assert.Equal("0|0|", Rows(db, "select fire_choice||'|'||fire_issue||'|'||fire_time as x from inputs"));
				// Each ticked period is its own park row: the first p_type 0 and p_count 0, the
				// later ones p_type 1 with counts 2 and 3.
				Assert.Equal("0|0|최초;1|2|연장1;1|3|연장2", Rows(db, "select p_type||'|'||p_count||'|'||p_reason as x from park order by p_num"));
			}
		}

		[Fact]
		public void NewGraveAndRemoval_NumbersCountUpWithinTheYear()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_grave");
				Day(f, "Datetime_g_date", "2026-03-05");
				Save(f);
				f = New(db, "rb_out", "2026-03-06");
				Day(f, "Datetime_g_date", "2026-03-07");
				Cremation(f, "100000");
				// Outside cremation stores fire_inout 1, and this removal gets the first cremation
				// issue.
				Tick(f, "rb_outside");
				Save(f);
				f = New(db, "rb_out", "2027-01-04");
				Day(f, "Datetime_g_date", "2027-01-05");
				Save(f);
				// Grave and removal permits share the yearly issue count, 1 then 2 in 2026, which
				// starts again at 1 in 2027.
				Assert.Equal("2|1|0|0;3|2|1|1;3|1|0|0", Rows(db, "select i_class||'|'||issue||'|'||fire_issue||'|'||fire_inout as x from inputs order by i_num"));
				Assert.Equal("1|2026-03-05 00:00:00|0", Rows(db, "select g_issue||'|'||g_date||'|'||g_type as x from grave"));
				Assert.Equal("2|2026-03-07 00:00:00|0;1|2027-01-05 00:00:00|0", Rows(db, "select o_issue||'|'||o_date||'|'||o_type as x from outputs order by o_num"));
				// d_class follows the permit class: 2 for grave, 3 for removal.
				Assert.Equal("2;3", Rows(db, "select d_class as x from deceased where d_class>1 group by d_class"));
			}
		}

		[Fact]
		public void StoredPermit_ReopenedFromList_PrintedChangedAndSaved_NothingLostOrDoubled()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_park");
				Set(f, "txt_p_number", "A-101");
				Period(f, 1, "2026-03-02", "2041-03-01", "최초");
				Period(f, 2, "2041-03-02", "2046-03-01", "연장1");
				Period(f, 3, "2046-03-02", "2051-03-01", "연장2");
				Save(f);
				int i = db.Dbconn.first_num;
				// A permit with several terms is listed with an empty p_num, sub_type 0 and the
				// word 봉안.
				Assert.Equal(i + ",,0,봉안", Key(db, i));

				var e = new FIRSTINPUT(db.Dbconn);
				// Reopening by i_num raises no message box and splits the resident number and
				// death time back into their boxes.
				Assert.Equal("", TestDb.Answer(() => e.update_setting(i.ToString())));
				Assert.Equal("홍길동|400101|1234567|A-101|10|30", F<TextBox>(e, "txt_d_name").Text + "|" + F<TextBox>(e, "txt_d_number1").Text + "|" +
					F<TextBox>(e, "txt_d_number2").Text + "|" + F<TextBox>(e, "txt_p_number").Text + "|" + F<TextBox>(e, "txt_d_hour").Text + "|" + F<TextBox>(e, "txt_d_minute").Text);
				Assert.True(F<CheckBox>(e, "chk_period3").Checked);
				Assert.Equal(new DateTime(2051, 3, 1), F<DateTimePicker>(e, "Datetime_end3").Value);
				Assert.Equal("사용허가증", Press(e, "btn_print_Click", DialogResult.OK));

				Set(e, "txt_d_name", "홍길순");
				Set(e, "txt_p_number", "B-202");
				Tick(e, "chk_period3", false);
				// The save updates the one inputs, deceased and users rows in place; the new plot
				// reaches each remaining term, and the unticked third term's row is gone.
				Save(e);
				Assert.Equal("1|1|1", Rows(db, "select issue||'|'||(select count(*) from deceased where i_num=" + i + ")||'|'||(select count(*) from users where i_num=" + i +
					") as x from inputs where i_num=" + i));
				Assert.Equal("홍길순", db.Scalar("select d_name from deceased where i_num=" + i));
				Assert.Equal("B-202|0|최초;B-202|2|연장1", Rows(db, "select p_number||'|'||p_count||'|'||p_reason as x from park where i_num=" + i + " order by p_num"));
			}
		}

		[Fact]
		public void ExtendedPermit_ReopenedAsRequestRow_EditsItsOwnTermOnly_CremationCleared()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_park");
				Set(f, "txt_p_number", "A-101");
				Set(f, "txt_p_price", "300000");
				Period(f, 1, "2026-03-02", "2041-03-01", "최초");
				Cremation(f, "100000");
				Save(f);
				int i = db.Dbconn.first_num;
				// The extension request as EDIT files it: it starts where the current term ends, on the same plot.
				Assert.True(db.Dbconn.park_period_extension(new[] { "2056-03-01", "연장", "50000", "2026-03-10", "" }, new[] { "2026-03-10", "2", i.ToString(), "1", "-1", "" }));
				// The extension row is p_type 1, starts at the first term's end 2041-03-01 and
				// takes p_count 0.
				Assert.Equal("A-101|2041-03-01 00:00:00|0", Rows(db, "select p_number||'|'||period||'|'||p_count as x from park where p_type=1"));

				var e = new FIRSTINPUT(db.Dbconn);
				// update_setting2 takes the list key and loads only the permit's own first term,
				// with its price and registration date.
				Assert.Equal("", TestDb.Answer(() => e.update_setting2(Key(db, i))));
				Assert.True(F<CheckBox>(e, "chk_period1").Checked);
				Assert.False(F<CheckBox>(e, "chk_period2").Checked);
				Assert.Equal(new DateTime(2041, 3, 1), F<DateTimePicker>(e, "Datetime_end1").Value);
				Assert.Equal("300000|2026-03-02", F<TextBox>(e, "txt_p_price").Text + "|" + F<DateTimePicker>(e, "Datetime_inputs").Value.ToString("yyyy-MM-dd"));

				Set(e, "txt_p_number", "C-303");
				Tick(e, "chk_fire", false);
				Save(e);
				// Only the first term changes: it moves to C-303 with p_count 1, while the
				// extension row keeps A-101, its price, issue and reason.
				Assert.Equal("0|1|C-303|300000|1|최초;1|0|A-101|50000|" + db.Scalar("select p_issue from park where p_type=1") + "|연장", Rows(db,
					"select p_type||'|'||p_count||'|'||p_number||'|'||p_price||'|'||p_issue||'|'||p_reason as x from park order by p_type"));
				// The inputs row keeps sub_type 1 and issue 1, with cremation cleared to
				// fire_choice 0.
				Assert.Equal("0|1|1", Rows(db, "select fire_choice||'|'||sub_type||'|'||issue as x from inputs"));
			}
		}

		[Fact]
		public void RemovalPermit_WithGraveRequest_ReopenedAs반출_KeepsItsRemovalDate()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_out");
				Day(f, "Datetime_g_date", "2026-03-10");
				Save(f);
				int i = db.Dbconn.first_num;
				// Files a grave use request on the removal permit, with 2026-03-12 as the grave
				// date.
				Assert.True(db.Dbconn.grave_out_application_work("유택사용신청", new[] { "2026-03-11", "2", i.ToString(), "3", "-1", "", "2026-03-12" }));
				string key = Key(db, i);
				Assert.EndsWith(",3,반출", key);

				var e = new FIRSTINPUT(db.Dbconn);
				Assert.Equal("", TestDb.Answer(() => e.update_setting2(key)));
				// Reopening shows the removal date from the outputs row, not the later grave date.
				Assert.Equal(new DateTime(2026, 3, 10), F<DateTimePicker>(e, "Datetime_g_date").Value);
				Set(e, "txt_u_name", "박영희");
				Save(e);
				Assert.Equal("1|2026-03-10 00:00:00|0", Rows(db, "select o_issue||'|'||o_date||'|'||o_type as x from outputs"));
				// Saving a holder change leaves the outputs row and the request's grave row
				// (g_type 1) unchanged.
				Assert.Equal("2026-03-12 00:00:00|1", Rows(db, "select g_date||'|'||g_type as x from grave"));
				Assert.Equal("박영희", db.Scalar("select u_name from users where i_num=" + i));
			}
		}

		[Fact]
		public void EnshrinedPermit_WithRemovalRequest_ReopenedAsRequestRow_StaysRemoved()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_park");
				Set(f, "txt_p_number", "A-101");
				Period(f, 1, "2026-03-02", "2041-03-01", "최초");
				Save(f);
				int i = db.Dbconn.first_num;
				Assert.True(db.Dbconn.grave_out_application_work("유골반출신청", new[] { "2026-03-11", "3", i.ToString(), "4", "-1", "", "2026-03-12" }));

				var e = new FIRSTINPUT(db.Dbconn);
				Assert.Equal("", TestDb.Answer(() => e.update_setting2(Key(db, i))));
				// Reopened from the list, the permit still shows enshrinement.
				Assert.True(F<RadioButton>(e, "rb_park").Checked);
				Set(e, "txt_u_phone", "031-555-6666");
				Save(e);
				// Saving a phone change keeps d_class 3, so the deceased stays removed.
				Assert.Equal("3|031-555-6666", db.Scalar("select d_class||'|'||u_phone from deceased d join users u on u.i_num=d.i_num where d.i_num=" + i));
			}
		}

		[Fact]
		public void ExtendedPermit_Deleted_FirstTermCurrentAgain()
		{
			using (var db = new TestDb())
			{
				int i = Extended(db);
				Assert.True(db.Dbconn.first_input_delete(i));
				// One park row is left: the first term, current again at p_count 0, with sub_type
				// 0 and class_num pointing at it.
				Assert.Equal("0|최초|0|" + db.Scalar("select p_num from park"), Rows(db, "select p_count||'|'||p_reason||'|'||sub_type||'|'||class_num as x from park join inputs using(i_num)"));
			}
		}

		[Fact]
		public void GravePermit_WithRemovalRequest_ListRowKeepsItsGraveRow()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_grave");
				Day(f, "Datetime_g_date", "2026-03-05");
				Save(f);
				int i = db.Dbconn.first_num;
				Assert.True(db.Dbconn.grave_out_application_work("유골반출신청", new[] { "2026-03-11", "3", i.ToString(), "4", "-1", "", "2026-03-12" }));
				// With a removal request on it, the grave permit's list key still carries the
				// g_num, sub_type 4 and 유택.
				Assert.Equal(i + "," + db.Scalar("select g_num from grave") + ",4,유택", Key(db, i));
			}
		}

		[Fact]
		public void PermitList_TermWithoutDate_Reported_LaterQueriesStillRun()
		{
			using (var db = new TestDb())
			{
				int i = Extended(db);
				db.Exec("update park set p_date=null");
				// With p_date cleared on every term, the permit list raises a message box,
				// answered OK.
				Assert.NotEqual("", TestDb.Answer(() => Key(db, i), DialogResult.OK));
				string[] d = null;
				// The next query still returns the deceased with no message box.
				Assert.Equal("", TestDb.Answer(() => d = db.Dbconn.update_deceased_data(i.ToString())));
				Assert.Equal("홍길동", d[0]);
			}
		}

		[Fact]
		public void ZipLookup_FillsTheAddressOfTheButtonsBox()
		{
			using (var db = new TestDb())
			{
				db.Exec("insert into post(Zip1,Zip2,Sido,Gugun,Dong,Bunji) values('110','030','서울','종로구','청운동','1')");
				var f = new FIRSTINPUT(db.Dbconn);
				// The sender decides which box gets the address: the deceased's for btn_d_zip, the
				// user's for btn_u_zip.
				foreach (string box in new[] { "d", "u" })
					TestDb.Modal(() => TestDb.Call(f, "btn_zip_Click", F<Button>(f, "btn_" + box + "_zip"), EventArgs.Empty), w =>
					{
						F<TextBox>(w, "tb_input").Text = "청운";
						TestDb.Click(w, "bt_search_Click");
						w.Close();
						return true;
					});
				Assert.Equal("(110-030)  서울 종로구 청운동 1", F<TextBox>(f, "txt_d_address1").Text);
				Assert.Equal("(110-030)  서울 종로구 청운동 1", F<TextBox>(f, "txt_u_address1").Text);
			}
		}

		[Fact]
		public void Mistakes_NoName_Refused_WordAge_Zero_HalfNumber_Empty_UnsavedClose_Asks()
		{
			using (var db = new TestDb())
			{
				var f = New(db, "rb_grave");
				Set(f, "txt_d_name", " ");
				// A name of only a space is refused and nothing is stored.
				Assert.Equal("사망자 성명을 입력하세요.\n", Save(f));
				Assert.Equal(0L, db.Scalar("select count(*) from inputs"));

				Set(f, "txt_d_name", "홍길동");
				Set(f, "txt_d_years", "여든");
				Set(f, "txt_u_number1", "600101");
				Save(f);
				// A word as age is stored as 0, a resident number given only its first half is
				// stored empty, and so is an unset exemption.
				Assert.Equal("0||", Rows(db, "select d_years||'|'||(select u_number from users)||'|'||exemption as x from deceased, inputs"));

				var args = new System.ComponentModel.CancelEventArgs();
				// The closing handler gets f, which has unsaved input, as sender; answering No to
				// its warning sets Cancel.
				Assert.Contains("저장되지 않습니다", TestDb.Answer(() => TestDb.Call(new FIRSTINPUT(db.Dbconn), "FIRSTINPUT_Closing", f, args), DialogResult.No));
				Assert.True(args.Cancel);
			}
		}
	}
}
