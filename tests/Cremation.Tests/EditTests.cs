/*
 * Drives the EDIT form end to end against a TestDb. The tests store an enshrined deceased through
 * first_input_data, open EDIT for one of the four request types, find the deceased through the
 * SEARCH dialog, fill fields, and press buttons by handler name. They then check the rows written,
 * through SQL run by db.Scalar, and the DataSet handed to the print. Windows that open during a
 * click go to callbacks given to TestDb.Modal, which answer message boxes or close print windows;
 * the returned text is compared with the expected messages. File and Open give later tests a
 * stored request to reopen, reprint or delete.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>EDIT: the four requests on an enshrined deceased found through SEARCH; new, stored, deleted.</summary>
	public class EditTests
	{
		/// <summary>
		/// The request types EDIT is opened with; the same strings go to change_data_delete and
		/// feed the theories' InlineData.
		/// </summary>
		const string Holder = "사용자변경신청", Extend = "봉안기간연장신청", Grave = "유택사용신청", Removal = "유골반출신청";

		/// <summary>
		/// Reads a named member of a form or object, which is how the tests reach controls and the
		/// printed DataSet.
		/// </summary>
		static T F<T>(object o, string name) { return TestDb.Field<T>(o, name); }

		/// <summary>An enshrined deceased saved as the use permit saves one (held by 김철수, term to 2039-03-01); returns its i_num.</summary>
		static int Entry(TestDb db, string name, string plot)
		{
			// Deceased fields in first_input_data's order; the time field carries date, hour and
			// minute, and its date 2024-03-01 is what SEARCH lists and what the death-day search
			// (group 3) finds.
			string[] d = { name, "400101-1234567", "(100-100)  서울 중구 명동", "1번지", "80", "의료기관", "2024-03-01,10,30", "병사", "화장", "", "대인", "1", "2024-03-02", "" };
			// The holder; its bare resident number 6001011234567 is what the holder-number search
			// (group 5) looks for.
			string[] u = { "김철수", "600101-1234567", "(100-100)  서울 중구 명동", "2번지", "", "아들", "02-123-4567", "", "0", "2024-03-02", "0", "" };
			// Use record: plot is what the plot search (group 0) finds, 300000 the price, and the
			// term field gives start 2024-03-02, end 2039-03-01, reason and set date, so
			// 2039-03-01 is the end the extension form shows.
			string[] x = { "2024-03-02", "1", "1", "2024-03-02,10,00", "100000", "", plot, "300000", "2024-03-02,2039-03-01|최초,2024-03-02", "", "", "", "", "", "0", "0" };
			// first_num holds the key of the last row saved, here the new deceased's i_num; File
			// and the save tests read it the same way for a request just stored.
			Assert.True(db.Dbconn.first_input_data(d, u, x));
			return db.Dbconn.first_num;
		}

		/// <summary>검색 on e; in SEARCH looks for text under group g (its list index) and picks line row, or cancels with -1. Returns the lines listed.</summary>
		static string Search(EDIT e, int g, string text, int row = 0)
		{
			string listed = "";
			// Windows other than SEARCH get false from the callback, so only the search dialog is
			// driven here.
			TestDb.Modal(() => TestDb.Click(e, "Button_d_search_Click"), f =>
			{
				if (!(f is SEARCH)) return false;
				F<ComboBox>(f, "cb_group").SelectedIndex = g;
				// Group 3 searches by date, so the text goes into the date picker; every other
				// group types it into the text box.
				if (g == 3) F<DateTimePicker>(f, "date_search").Value = DateTime.Parse(text);
				else F<TextBox>(f, "tb_search").Text = text;
				TestDb.Click(f, "btn_search_Click");
				var list = F<ListView>(f, "Listview_data");
				// Each listed line becomes name|resident number|date followed by a comma, which is
				// the form the asserts compare.
				foreach (ListViewItem i in list.Items) listed += i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text + ",";
				// A negative row closes the dialog without choosing, leaving EDIT with no
				// deceased; otherwise the row is selected and OK copies it into EDIT.
				if (row < 0) f.Close();
				else { list.Items[row].Selected = true; TestDb.Click(f, "btn_ok_Click"); }
				return true;
			});
			return listed;
		}

		/// <summary>Runs a button handler of e, answering message boxes with answer and closing a print window; returns the messages and the print's name.</summary>
		static string Press(EDIT e, string handler, DialogResult answer)
		{
			string printed = "";
			string msgs = TestDb.Modal(() => TestDb.Click(e, handler), f =>
			{
				// A PRINTOUT's title is the report name, kept to append after the messages; any
				// other window is a message box given answer.
				if (f is PRINTOUT) printed = f.Text; else f.DialogResult = answer;
				f.Close();
				return true;
			});
			// Each message ends in a newline, so a save that printed reads as its messages
			// followed by the report name.
			return msgs + printed;
		}

		/// <summary>
		/// Answering No to the print question stores without printing, which is why a filed
		/// request's result ends with that question and a newline.
		/// </summary>
		static string Save(EDIT e, DialogResult answer) { return Press(e, "btn_apply_Click", answer); }

		/// <summary>A new request of type on the deceased at plot, as its form files it, not printed; returns its key.</summary>
		static int File(TestDb db, string type, string plot)
		{
			// -1 as the key opens an empty request of this type; the plot search then fills the
			// deceased and current holder.
			var e = new EDIT(type, -1, db.Dbconn);
			Search(e, 0, plot);
			F<TextBox>(e, "txt_au_name1").Text = "박영희";
			F<TextBox>(e, "txt_au_address1").Text = "(110-120)  서울 종로구 종로1가 5";
			F<TextBox>(e, "txt_au_address2").Text = "3번지";
			// Ending with the print question shows the save went through and nothing was printed.
			Assert.EndsWith("출력하시겠습니까?\n", Save(e, DialogResult.No));
			return db.Dbconn.first_num;
		}

		/// <summary>A stored request opened as the request list opens it, with no message box.</summary>
		static EDIT Open(TestDb db, string type, int num)
		{
			var e = new EDIT(type, num, db.Dbconn);
			// Answer returns the text of any message box raised, so an empty string shows
			// out_update_run loaded the request without one.
			Assert.Equal("", TestDb.Answer(() => e.out_update_run(num)));
			return e;
		}

		/// <summary>
		/// ds_data is the DataSet EDIT fills for printing; tests read its tables after a print.
		/// </summary>
		static DataSet Printed(EDIT e) { return F<DataSet>(e, "ds_data"); }

		[Fact]
		public void NewHolderChange_FoundByName_NewHolderWithZip_Saved_CertificatePrinted()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				// One post row, so the zip lookup below has a single match to copy.
				db.Exec("insert into post(Zip1,Zip2,Sido,Gugun,Dong,Bunji) values('110','120','서울','종로구','종로1가','5')");
				var e = new EDIT(Holder, -1, db.Dbconn);
				Assert.Equal("홍길동|400101-1234567|2024-03-01,", Search(e, 1, "홍길동"));
				Assert.Equal("김철수", F<TextBox>(e, "txt_u_name").Text);

				F<TextBox>(e, "txt_au_name1").Text = "박영희";
				F<TextBox>(e, "txt_au_number1").Text = "700101";
				F<TextBox>(e, "txt_au_number2").Text = "2234567";
				// The lookup dialog is closed right after its search; the next assert shows the
				// match was copied as "(zip)  sido gugun dong bunji".
				TestDb.Modal(() => TestDb.Click(e, "Btn_add_search_Click"), f =>
				{
					F<TextBox>(f, "tb_input").Text = "종로";
					TestDb.Click(f, "bt_search_Click");
					f.Close();
					return true;
				});
				Assert.Equal("(110-120)  서울 종로구 종로1가 5", F<TextBox>(e, "txt_au_address1").Text);
				F<TextBox>(e, "txt_au_address2").Text = "3번지";
				F<TextBox>(e, "txt_au_relation").Text = "딸";

				// After Yes prints the certificate, the users rows hold the previous holder with
				// u_count 1 and the new one with u_count 0 and u_type 1; only the new row carries
				// number (700101-2234567, its two boxes joined by a hyphen) and relation.
				Assert.Equal("변경되었습니다.\n출력하시겠습니까?\n사용자변경신청", Save(e, DialogResult.Yes));
				Assert.Equal("김철수|1|0,박영희|0|1|700101-2234567|딸", db.Scalar("select group_concat(u_name||'|'||u_count||'|'||u_type||" +
					"case u_type when 1 then '|'||u_number||'|'||u_relation else '' end) from users where i_num=" + i));
				// The print puts the new holder in the user table and the previous one in
				// other_user.
				Assert.Equal("박영희", Printed(e).Tables["user"].Rows[0]["u_name"]);
				Assert.Equal("김철수", Printed(e).Tables["other_user"].Rows[0]["other_u_name"]);
			}
		}

		[Fact]
		public void NewExtension_FoundByPlot_ShowsCurrentEnd_NewTermSaved_CertificatePrinted()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				var e = new EDIT(Extend, -1, db.Dbconn);
				Search(e, 0, "A-101");
				var end = F<DateTimePicker>(e, "Datetime_period_end");
				// The end shown is the current term's end stored by Entry.
				Assert.Equal(new DateTime(2039, 3, 1), end.Value.Date);

				end.Value = new DateTime(2054, 3, 1);
				F<TextBox>(e, "txt_period_reason").Text = "연장";
				F<TextBox>(e, "txt_period_price").Text = "50000";
				Assert.Equal("연장 되었습니다.\n출력하시겠습니까?\n봉안기간연장신청", Save(e, DialogResult.Yes));
				// The first term gets p_count 1 and the new row runs from the old end 2039-03-01
				// to 2054-03-01 with p_count 0 and price 50000, so p_count 0 marks the current
				// term.
				Assert.Equal("1|2024-03-02|2039-03-01|A-101|300000,0|2039-03-01|2054-03-01|A-101|50000", db.Scalar("select group_concat(p_count||'|'||" +
					"substr(period,1,10)||'|'||substr(period2,1,10)||'|'||p_number||'|'||p_price) from park where i_num=" + i));
				// The deceased's inputs row points at the request: sub_type 1 and class_num set to
				// the new park row's key.
				Assert.Equal("1|" + db.Dbconn.first_num, db.Scalar("select sub_type||'|'||class_num from inputs where i_num=" + i));
				Assert.StartsWith("2054-03-01까지", (string)Printed(e).Tables["detail"].Rows[0]["extend_period2"]);
			}
		}

		[Fact]
		public void NewGraveUse_FoundByBareNumber_Saved_EntryMovesToGrave_CertificatePrinted()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				var e = new EDIT(Grave, -1, db.Dbconn);
				// Group 2 is the deceased's resident number, typed without its hyphen.
				Search(e, 2, "4001011234567");
				F<DateTimePicker>(e, "Datetime_period_end").Value = new DateTime(2025, 5, 5);

				// The grave request prints 화장유택증명서, a report not named after the request type.
				Assert.Equal("신청 되었습니다.\n출력하시겠습니까?\n화장유택증명서", Save(e, DialogResult.Yes));
				Assert.Equal("1|1|2025-05-05", db.Scalar("select g_type||'|'||g_issue||'|'||substr(g_date,1,10) from grave where i_num=" + i));
				// The entry moves to grave: i_class 2, d_class 2, sub_type 3 and class_num
				// pointing at the new grave row.
				Assert.Equal("2|3|2|" + db.Dbconn.first_num, db.Scalar("select i_class||'|'||sub_type||'|'||d_class||'|'||class_num from inputs i join deceased d on d.i_num=i.i_num where i.i_num=" + i));
				Assert.Equal("2025-05-05", Printed(e).Tables["detail"].Rows[0]["grave_date"]);
			}
		}

		[Fact]
		public void NewRemoval_FoundByDeathDay_Saved_EntryMovesOut_CertificatePrinted()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				var e = new EDIT(Removal, -1, db.Dbconn);
				// Group 3 is the death day, set through the date picker.
				Search(e, 3, "2024-03-01");
				F<DateTimePicker>(e, "Datetime_period_end").Value = new DateTime(2025, 6, 6);

				Assert.Equal("신청 되었습니다.\n출력하시겠습니까?\n화장반출증명서", Save(e, DialogResult.Yes));
				Assert.Equal("1|1|2025-06-06", db.Scalar("select o_type||'|'||o_issue||'|'||substr(o_date,1,10) from outputs where i_num=" + i));
				// A removal sets i_class 3, sub_type 4 and d_class 3.
				Assert.Equal("3|4|3", db.Scalar("select i_class||'|'||sub_type||'|'||d_class from inputs i join deceased d on d.i_num=i.i_num where i.i_num=" + i));
				Assert.Equal("2025-06-06", Printed(e).Tables["detail"].Rows[0]["out_date"]);
			}
		}

		/// <summary>
		/// Each row gives the request type, its table and key column, the column Datetime_inputs is
		/// saved in, the issue column, the reprint handler and the report title that print shows.
		/// </summary>
		[Theory]
		[InlineData(Holder, "users", "u_num", "u_date", "u_issue", "btn_u_print_Click", "사용자변경신청")]
		[InlineData(Extend, "park", "p_num", "p_date", "p_issue", "btn_eperiod_print_Click", "봉안기간연장신청")]
		[InlineData(Grave, "grave", "g_num", "input_date", "g_issue", "btn_grave_print_Click", "화장유택증명서")]
		[InlineData(Removal, "outputs", "o_num", "input_date", "o_issue", "btn_out_print_Click", "화장반출증명서")]
		public void StoredRequest_Opened_DateChanged_Saved_Reprinted(string type, string table, string key, string date, string issue, string print, string report)
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "A-101");
				int num = File(db, type, "A-101");
				var e = Open(db, type, num);
				Assert.Equal("홍길동", F<TextBox>(e, "txt_d_name").Text);
				var day = F<DateTimePicker>(e, "Datetime_inputs");
				// A request filed through File was dated today, which the reopened picker shows.
				Assert.Equal(DateTime.Today, day.Value.Date);

				day.Value = new DateTime(2025, 1, 2);
				Assert.EndsWith("출력하시겠습니까?\n", Save(e, DialogResult.No));
				int stored = db.Dbconn.first_num;
				// The query over both keys returns one line, so the edit left a single row, dated
				// 2025-01-02 and keeping issue 1.
				Assert.Equal("2025-01-02|1", db.Scalar("select group_concat(substr(" + date + ",1,10)||'|'||" + issue + ") from " + table + " where " + key + " in (" + num + "," + stored + ")"));

				e = Open(db, type, stored);
				Assert.Equal(new DateTime(2025, 1, 2), F<DateTimePicker>(e, "Datetime_inputs").Value.Date);
				// Reprinting a stored request asks nothing, so only the report title comes back.
				Assert.Equal(report, Press(e, print, DialogResult.OK));
				Assert.Equal("홍길동", Printed(e).Tables["deceased"].Rows[0]["d_name"]);
			}
		}

		[Theory]
		[InlineData(Holder)]
		[InlineData(Extend)]
		[InlineData(Grave)]
		[InlineData(Removal)]
		public void StoredRequest_Deleted_EntryBackAsPermitted(string type)
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				Assert.True(db.Dbconn.change_data_delete(type, File(db, type, "A-101")));
				// Deleting the only request of each type leaves the entry as the permit left it:
				// i_class 1, sub_type 0, d_class 1, the holder alone with u_count 0, one park row
				// at p_count 0 and no grave or outputs rows.
				Assert.Equal("1|0|1|김철수0|0|0", db.Scalar("select i_class||'|'||sub_type||'|'||d_class||'|'||(select group_concat(u_name||u_count) from users)||'|'||" +
					"(select group_concat(p_count) from park)||'|'||((select count(*) from grave)+(select count(*) from outputs)) from inputs i join deceased d on d.i_num=i.i_num where i.i_num=" + i));
			}
		}

		[Theory]
		[InlineData(Extend, "park", "p")]
		[InlineData(Grave, "grave", "g")]
		[InlineData(Removal, "outputs", "o")]
		public void StoredRequest_WithoutIssue_Deleted(string type, string table, string k)
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "A-101");
				int num = File(db, type, "A-101");
				// Clears the issue column of the filed row, found by its key.
				db.Exec("update " + table + " set " + k + "_issue=null where " + k + "_num=" + num);
				bool deleted = false;
				Assert.Equal("", TestDb.Answer(() => deleted = db.Dbconn.change_data_delete(type, num)));
				Assert.True(deleted);
				Assert.Equal(0L, db.Scalar("select count(*) from " + table + " where " + k + "_num=" + num));
			}
		}

		[Fact]
		public void HolderChangedTwice_EarlierChangeDeleted_LaterHolderStaysCurrent()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				int first = File(db, Holder, "A-101");
				File(db, Holder, "A-101");
				Assert.True(db.Dbconn.change_data_delete(Holder, first));
				// Both filings named the same new holder; after the earlier one is deleted, the
				// original holder keeps u_count 1 and one new-holder row remains current with
				// u_count 0.
				Assert.Equal("김철수1,박영희0", db.Scalar("select group_concat(u_name||u_count) from users where i_num=" + i));
			}
		}

		[Fact]
		public void ExtensionWithoutStart_Printed_LaterQueriesStillRun()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				int num = File(db, Extend, "A-101");
				// Clears the start of the filed extension before it is reopened and printed.
				db.Exec("update park set period=null where p_num=" + num);
				var e = Open(db, Extend, num);
				Press(e, "btn_eperiod_print_Click", DialogResult.OK);
				string[] d = null;
				// The next query after that print still returns the deceased and raises no message
				// box.
				Assert.Equal("", TestDb.Answer(() => d = db.Dbconn.update_deceased_data(i.ToString())));
				Assert.Equal("홍길동", d[0]);
			}
		}

		[Fact]
		public void Mistakes_SaveWithoutDeceased_SearchCancelled_CloseUnsaved_AreCaught()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "A-101");
				var e = new EDIT(Grave, -1, db.Dbconn);
				// Saving before any search is refused with this message and stores nothing.
				Assert.Equal("사망자를 검색하세요.\n", Save(e, DialogResult.OK));
				// A cancelled search still lists the match but leaves the deceased fields empty,
				// so the save is refused again.
				Assert.Equal("홍길동|400101-1234567|2024-03-01,", Search(e, 0, "A-101", -1));
				Assert.Equal("", F<TextBox>(e, "txt_d_name").Text);
				Assert.Equal("사망자를 검색하세요.\n", Save(e, DialogResult.OK));
				Assert.Equal(0L, db.Scalar("select count(*) from grave"));

				e.Show();
				// Closing with unsaved input asks first; No keeps the form open and Yes lets it
				// close and be disposed.
				Assert.Contains("저장되지 않습니다", TestDb.Answer(() => e.Close(), DialogResult.No));
				Assert.True(e.Visible);
				TestDb.Answer(() => e.Close(), DialogResult.Yes);
				Assert.True(e.IsDisposed);
			}
		}

		[Fact]
		public void SearchAgain_SameDeceasedTwiceStillSaves_OtherDeceasedStartsNewRequest()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "A-101");
				int other = Entry(db, "이순신", "A-102");
				var e = new EDIT(Grave, -1, db.Dbconn);
				Search(e, 0, "A-101");
				// Searching the same deceased twice still leaves a request that saves.
				Search(e, 0, "A-101");
				Assert.StartsWith("신청 되었습니다.", Save(e, DialogResult.No));
				int stored = db.Dbconn.first_num;

				e = Open(db, Grave, stored);
				// Searching another deceased on a stored request starts a new one: the stored
				// grave row keeps issue 1 and its i_num, and the new row gets issue 2 for the
				// other deceased.
				Search(e, 0, "A-102");
				Assert.Equal("이순신", F<TextBox>(e, "txt_d_name").Text);
				Assert.StartsWith("신청 되었습니다.", Save(e, DialogResult.No));
				Assert.Equal("1|1,2|" + other, db.Scalar("select group_concat(g_issue||'|'||i_num) from grave where g_num in (" + stored + "," + db.Dbconn.first_num + ")"));
			}
		}

		[Fact]
		public void Search_HoldersAndPlots_ListEachEnshrinedDeceasedOnce_SkipOthersWithoutError()
		{
			using (var db = new TestDb())
			{
				Entry(db, "홍길동", "A-101");
				Entry(db, "이순신", "A-102");
				File(db, Extend, "A-101");
				var e = new EDIT(Extend, -1, db.Dbconn);
				// An extension already filed on A-101 does not make the plot search list its
				// deceased twice.
				Assert.Equal("홍길동|400101-1234567|2024-03-01,", Search(e, 0, "A-101", -1));
				// Group 4 is the holder's name; both entries share the holder and each is listed
				// once.
				Assert.Equal("홍길동|400101-1234567|2024-03-01,이순신|400101-1234567|2024-03-01,", Search(e, 4, "김철수", -1));

				File(db, Grave, "A-102");
				// After a grave request moves A-102's deceased, the holder-number search (group 5)
				// lists only the other entry.
				Assert.Equal("홍길동|400101-1234567|2024-03-01,", Search(e, 5, "6001011234567", -1));
				// search_deader_data for the moved plot returns no rows and raises no message box.
				Assert.Equal("", TestDb.Answer(() => Assert.Equal(0, db.Dbconn.search_deader_data(Extend, "A-102", "p_number").Rows.Count)));
			}
		}

		[Fact]
		public void Extension_PriceNotANumber_KeepsTerms_ThenSaves()
		{
			using (var db = new TestDb())
			{
				int i = Entry(db, "홍길동", "A-101");
				var e = new EDIT(Extend, -1, db.Dbconn);
				Search(e, 0, "A-101");
				var price = F<TextBox>(e, "txt_period_price");
				price.Text = "";
				// An empty price refuses the save and leaves the single term at p_count 0.
				Assert.Equal("다시확인하세요.\n", Save(e, DialogResult.OK));
				Assert.Equal("0", db.Scalar("select group_concat(p_count) from park where i_num=" + i));

				price.Text = "0";
				Assert.StartsWith("연장 되었습니다.", Save(e, DialogResult.No));
				int num = db.Dbconn.first_num;
				e = Open(db, Extend, num);
				F<TextBox>(e, "txt_period_price").Text = "없음";
				Assert.EndsWith("다시확인하세요.\n", Save(e, DialogResult.OK));
				// A price that is not a number refuses the edit and the terms stay as saved, both
				// ending 2039-03-01 because the end picker was left at the current end.
				Assert.Equal("1|2039-03-01,0|2039-03-01", db.Scalar("select group_concat(p_count||'|'||substr(period2,1,10)) from park where i_num=" + i));
			}
		}
	}
}
