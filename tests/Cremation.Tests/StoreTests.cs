/*
 * Drives the store windows through reflection against a fresh TestDb database per test. F reads
 * private fields, TestDb.Click calls handlers by name, and Answer, Modal and Dialog close the
 * message boxes and item dialogs that come up while an action runs. Rows are seeded with Stock or
 * plain SQL, windows are opened with Open and edited through Pick, Fill and Type. Results are
 * checked by flattening grid rows with Row and Rows, list items with Items, or stored rows with
 * Saved and Scalar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Cremation.Tests
{
	/// <summary>Daily sales: the goods catalogue (STORESEARCH, INPUTINOUTSUB), a day's sales (IPUTINOUTSTORE), its prints, the list.</summary>
	public class StoreTests
	{
		/// <summary>
		/// Shorthand for TestDb.Field, which reads a public or non-public instance field by name
		/// and casts it, so a wrong name or type throws instead of giving a default.
		/// </summary>
		static T F<T>(object o, string name) { return TestDb.Field<T>(o, name); }

		/// <summary>
		/// The table behind the day's grid, read from dt_data; Type writes into it and most
		/// assertions read from it.
		/// </summary>
		static DataTable Grid(IPUTINOUTSTORE f) { return F<DataTable>(f, "dt_data"); }

		/// <summary>
		/// Joins the named columns of one row with '|' through ToString, so a DBNull shows as an
		/// empty part; columns holding 3 and 20000 give "3|20000".
		/// </summary>
		static string Row(DataRow r, params string[] cols)
		{
			var v = new List<string>();
			foreach (string c in cols) v.Add(r[c].ToString());
			return string.Join("|", v);
		}

		/// <summary>
		/// One Row string per table row in the table's own order, not a view's sort order, which is
		/// why the sorting test flattens DefaultView with ToTable first.
		/// </summary>
		static List<string> Rows(DataTable t, params string[] cols)
		{
			var v = new List<string>();
			foreach (DataRow r in t.Rows) v.Add(Row(r, cols));
			return v;
		}

		/// <summary>The daily sales window on day, opened without an error message.</summary>
		static IPUTINOUTSTORE Open(TestDb db, string day)
		{
			// f is assigned inside the lambda so that construction and the date change both run
			// while Answer watches, and any message box they raise makes the empty-string
			// assertion fail.
			IPUTINOUTSTORE f = null;
			Assert.Equal("", TestDb.Answer(() =>
			{
				f = new IPUTINOUTSTORE(null, db.Dbconn);
				// Setting Value points the window at day; the date-change test later relies on a
				// new Value reloading the grid.
				F<DateTimePicker>(f, "input_date").Value = Convert.ToDateTime(day);
			}));
			return f;
		}

		/// <summary>A day's stock rows as store_data_save writes them: si_num, gname, prices, before, in, out1-3, out, total.</summary>
		static void Stock(TestDb db, string day, string rows)
		{
			// Every ')' in rows is replaced by the day's midnight timestamp plus ')', so each
			// tuple must list the eleven columns before input_date and hold no other ')'; for
			// 2024-03-04 a tuple ending "0,0)" becomes "0,0,'2024-03-04 00:00:00')".
			db.Exec("insert into store_inout(si_num,si_gname,in_price,out_price,brefore_unit,in_unit,out_unit1,out_unit2,out_unit3,out_unit,total_price,input_date) values" +
				rows.Replace(")", ",'" + day + " 00:00:00')"));
		}

		/// <summary>Selects catalogue line i of the goods window (Mono selects only in a list with a handle) and presses a button of it.</summary>
		static void Pick(STORESEARCH s, int i, string handler)
		{
			ListView list = F<ListView>(s, "list_item");
			// Reading Handle creates the native handle before the selection is set; the local
			// itself is unused.
			IntPtr handle = list.Handle;
			list.Items[i].Selected = true;
			// The handler acts on the item selected just above, so the click must come after it.
			TestDb.Click(s, handler);
		}

		/// <summary>Runs action; the item dialog it opens is handed once to fill, which returns the messages it met.</summary>
		static string Dialog(Action action, Func<INPUTINOUTSUB, string> fill)
		{
			// msgs stays null until the first item dialog is met, so later item dialogs are not
			// filled again, and an action that opens none returns null.
			string msgs = null;
			TestDb.Modal(action, f =>
			{
				if (f is INPUTINOUTSUB && msgs == null) msgs = fill((INPUTINOUTSUB)f);
				// Returning true only ends this timer tick; the dialog closes through the button
				// that fill presses, and other modal windows are not answered here.
				return f is INPUTINOUTSUB;
			});
			return msgs;
		}

		/// <summary>Fills the item dialog and presses a button of it; returns the messages, answered Yes.</summary>
		static string Fill(INPUTINOUTSUB d, int group, string name, string inPrice, string outPrice, string button)
		{
			F<ComboBox>(d, "combo_group").SelectedIndex = group;
			F<TextBox>(d, "txt_name").Text = name;
			F<TextBox>(d, "txt_price1").Text = inPrice;
			F<TextBox>(d, "txt_price2").Text = outPrice;
			// Answer collects the texts of the message boxes the click raises, such as one save
			// notice per item in the catalogue test.
			return TestDb.Answer(() => TestDb.Click(d, button));
		}

		static string Items(STORESEARCH s)
		{
			var v = new List<string>();
			foreach (ListViewItem i in F<ListView>(s, "list_item").Items)
				v.Add(i.Text + "," + i.SubItems[1].Text + "," + i.SubItems[2].Text + "," + i.SubItems[3].Text);
			return string.Join("|", v);
		}

		/// <summary>Types values into grid row r as the user does: the row becomes current (in a grid with a handle, for Mono), then is left for row leave.</summary>
		static void Type(IPUTINOUTSTORE f, int r, int leave, params string[] colValue)
		{
			var g = F<DataGrid>(f, "Datagrid");
			// Creates the grid's handle so that CurrentCell changes behave as on screen; the local
			// is unused.
			IntPtr handle = g.Handle;
			// Making row r current, editing, then moving to row leave is what runs the window's
			// row-leave handling; the assertions expect this to recompute row r's derived columns.
			g.CurrentCell = new DataGridCell(r, 6);
			// colValue alternates column name and value, and the values go into the DataTable as
			// strings; an odd count throws at i + 1.
			for (int i = 0; i < colValue.Length; i += 2) Grid(f).Rows[r][colValue[i]] = colValue[i + 1];
			g.CurrentCell = new DataGridCell(leave, 6);
		}

		/// <summary>Clicks the header of grid column col, as the user does to sort by it.</summary>
		static void HeaderClick(DataGrid g, int col)
		{
			// The point 5 pixels right of and 5 above the top-left of cell (0, col) lies in that
			// column's header; the protected mouse handlers are called through reflection in place
			// of a real click.
			Rectangle b = g.GetCellBounds(0, col);
			var e = new MouseEventArgs(MouseButtons.Left, 1, b.X + 5, b.Y - 5, 0);
			TestDb.Call(g, "OnMouseDown", e);
			TestDb.Call(g, "OnMouseUp", e);
		}

		/// <summary>The day's stored rows: gname,out,total in the order saved.</summary>
		static object Saved(TestDb db, string day)
		{
			// group_concat joins gname, out_unit and total_price of every row whose input_date
			// starts with day, e.g. "명패,0,0|유골함,3,150000".
			return db.Scalar("select group_concat(si_gname||','||out_unit||','||total_price,'|') from store_inout where input_date like '" + day + "%'");
		}

		[Fact]
		public void Catalogue_AddSeveralGroups_Edit_Search_Delete()
		{
			using (var db = new TestDb())
			{
				var s = new STORESEARCH(null, new IPUTINOUTSTORE(null, db.Dbconn), db.Dbconn);
				string msgs = "";
				string[] names = { "대리석함", "종량제봉투", "커피", "명패", "식권", "기타수입" };
				// Group index g also sets the prices g*100 and g*1000, so group 2 saves 200 and
				// 2000, listed as "200,2,000".
				for (int g = 0; g < 6; g++)
					msgs += Dialog(() => TestDb.Click(s, "btn_new_Click"), d => Fill(d, g, names[g], (g * 100).ToString(), (g * 1000).ToString(), "btn_save_Click"));
				Assert.Equal(string.Concat(System.Linq.Enumerable.Repeat("저장되었습니다.\n", 6)), msgs);
				Assert.Equal("유골함,대리석함,0,0|종량제,종량제봉투,100,1,000|자판기,커피,200,2,000|명패,명패,300,3,000|식권,식권,400,4,000|기타,기타수입,500,5,000", Items(s));

				Dialog(() => Pick(s, 2, "btn_update_Click"), d => Fill(d, 2, "커피", "200", "2500", "btn_save_Click"));
				F<TextBox>(s, "txt_name").Text = "커피";
				TestDb.Click(s, "btn_search_Click");
				Assert.Equal("자판기,커피,200,2,500", Items(s));

				msgs = TestDb.Answer(() => Pick(s, 0, "btn_delete_Click"));
				Assert.Equal("정말 삭제하시겠습니까?\n삭제되었습니다.\n", msgs);
				// The list is expected to be refilled with the five remaining items rather than
				// keeping the search result.
				Assert.Equal(5, F<ListView>(s, "list_item").Items.Count);
				Assert.Equal(0L, db.Scalar("select count(*) from store_item where name='커피'"));
			}
		}

		[Fact]
		public void ItemDialog_RefusesEmptyNameAndBadPrices_SaveAndAddAfterEditAddsANewItem()
		{
			using (var db = new TestDb())
			{
				var d = new INPUTINOUTSUB(null, null, db.Dbconn);
				// An empty name draws one message and stores nothing, as the row count of 0
				// confirms below.
				string msgs = Fill(d, 0, "", "1", "2", "btn_save_Click");
				F<TextBox>(d, "txt_price1").Text = "12a";
				F<TextBox>(d, "txt_price2").Text = "1.2.3";
				// The leave handlers are called directly because setting Text runs no leave; "12a"
				// and "1.2.3" each draw a message and are reset to 0.
				msgs += TestDb.Answer(() =>
				{
					TestDb.Call(d, "txt_price1_Leave", d, EventArgs.Empty);
					TestDb.Call(d, "txt_price2_Leave", d, EventArgs.Empty);
				});
				Assert.Equal("입력항목을 다시확인하세요.\n납품가격을 확인하세요.\n판매가격을 확인하세요.\n", msgs);
				Assert.Equal("0|0|0", F<TextBox>(d, "txt_price1").Text + "|" + F<TextBox>(d, "txt_price2").Text + "|" + db.Scalar("select count(*) from store_item"));

				// The row inserted directly gets num 1, which update_set then loads into the
				// dialog.
				db.Exec("insert into store_item(i_gname,name,in_price,out_price) values('유골함','대리석함',30000,50000)");
				d.update_set(1);
				// Continue after an edit is expected to update row 1 in place, keeping num 1; the
				// next save in the same dialog adds a new row with num 2.
				Fill(d, 0, "대리석함2", "30000", "55000", "btn_continue_Click");
				Fill(d, 3, "명패", "5000", "10000", "btn_save_Click");
				Assert.Equal("1,대리석함2,55000|2,명패,10000", db.Scalar("select group_concat(num||','||name||','||out_price,'|') from store_item"));
			}
		}

		[Fact]
		public void Day_AddFromCatalogue_Type_Remove_Save_ReopenAndCarryToNextDay()
		{
			using (var db = new TestDb())
			{
				var f = Open(db, "2024-03-04");
				db.Exec("insert into store_item(i_gname,name,in_price,out_price) values('유골함','대리석함',30000,50000),('자판기','커피',200,300),('명패','명패',5000,10000),('식권','식권',3000,5000)");
				var s = new STORESEARCH(null, f, db.Dbconn);
				// Each of the four catalogue lines appends a grid row; row 0 has pnum 1 and no
				// previous stock because no earlier day is stored.
				for (int i = 0; i < 4; i++) Pick(s, i, "btn_add_Click");
				Assert.Equal("1|유골함|대리석함|30000|50000|0", Row(Grid(f).Rows[0], "pnum", "품목", "물품명", "납품가격", "판매가격", "전일재고"));

				// Row 0 goes from 10 in stock, 5 in and 3 out to 12, with sales 3 × 50000 = 150000
				// and profit 3 × 20000 = 60000.
				Type(f, 0, 1, "전일재고", "10", "금일입고", "5", "금일출고", "3");
				// The three out columns 4 + 2 + 1 give out 7, so stock is 20 − 7 = 13, sales 7 ×
				// 300 = 2100 and profit 700.
				Type(f, 1, 3, "전일재고", "20", "금일출고-유족대기실", "4", "금일출고-식당입구", "2", "금일출고-추모의집", "1");
				// Row 3 goes out 10 from nothing, leaving −10 in stock, sales 50000 and profit
				// 20000; leaving to row 2 makes row 2 current.
				Type(f, 3, 2, "금일출고", "10");
				// The link removes the current row, row 2, which is why the reopened day has only
				// three items.
				TestDb.Click(f, "linkLabel1_Click");
				F<TextBox>(f, "txt_start_ticket").Text = "101";
				F<TextBox>(f, "txt_end_ticket").Text = "110";
				F<TextBox>(f, "txt_return_ticket").Text = "2";
				Assert.Equal("", TestDb.Answer(() => TestDb.Click(f, "btn_save_Click")));

				// Reopening reads the stored rows back in the order of the expected string, not
				// the order they were added.
				f = Open(db, "2024-03-04");
				Assert.Equal("식권|0|0|10|-10|50000|20000,유골함|10|5|3|12|150000|60000,자판기|20|0|7|13|2100|700",
					string.Join(",", Rows(Grid(f), "품목", "전일재고", "금일입고", "금일출고", "금일재고", "판매금액", "이익금")));
				Assert.Equal("101|110|2", F<TextBox>(f, "txt_start_ticket").Text + "|" + F<TextBox>(f, "txt_end_ticket").Text + "|" + F<TextBox>(f, "txt_return_ticket").Text);
				Assert.True(F<Button>(f, "btn_print").Enabled);

				// Moving to an unstored day is expected to carry each closing stock into 전일재고,
				// e.g. 12 and −10.
				Assert.Equal("", TestDb.Answer(() => F<DateTimePicker>(f, "input_date").Value = new DateTime(2024, 3, 5)));
				Assert.Equal("식권|-10,유골함|12,자판기|13", string.Join(",", Rows(Grid(f), "품목", "전일재고")));
				Pick(new STORESEARCH(null, f, db.Dbconn), 0, "btn_add_Click");
				Assert.Equal("12", Grid(f).Rows[3]["전일재고"]);
			}
		}

		[Fact]
		public void Day_FirstItemsAddedWhileTheWindowIsOpen_CanBeTyped()
		{
			using (var db = new TestDb())
			{
				var f = Open(db, "2024-03-04");
				db.Exec("insert into store_item(i_gname,name,in_price,out_price) values('유골함','대리석함',30000,50000),('명패','명패',5000,10000)");
				// The window is shown so the grid is on screen when the first rows appear in an
				// empty day.
				f.Show();
				var s = new STORESEARCH(null, f, db.Dbconn);
				Pick(s, 0, "btn_add_Click");
				Pick(s, 1, "btn_add_Click");
				// Row 1 goes in 5 and out 2 from nothing, so stock is 3 and sales 2 × 10000 =
				// 20000; leaving to row 0 runs the recompute.
				Type(f, 1, 0, "금일입고", "5", "금일출고", "2");
				Assert.Equal("3|20000", Row(Grid(f).Rows[1], "금일재고", "판매금액"));
				f.Close();
			}
		}

		[Fact]
		public void Day_DecimalsAndLoneMinusBecomeZero_SaveRecomputesTheRowStillBeingEdited()
		{
			using (var db = new TestDb())
			{
				// The previous day leaves 10 and 5 in stock, which the next day starts from.
				Stock(db, "2024-03-04", "(1,'유골함',30000,50000,10,0,0,0,0,0,0),(3,'명패',5000,10000,5,0,0,0,0,0,0)");
				var f = Open(db, "2024-03-05");
				// "1.5" and "2.." are expected to become 0 on row leave, so row 0 keeps its 5 in
				// stock.
				Type(f, 0, 1, "금일입고", "1.5", "금일출고", "2..");
				Assert.Equal("명패|0|0|5", Row(Grid(f).Rows[0], "품목", "금일입고", "금일출고", "금일재고"));
				F<TextBox>(f, "txt_start_ticket").Text = "-";
				// A lone minus in the ticket box draws one message and the box is reset to 0.
				Assert.Equal("확인하세요.\n", TestDb.Answer(() => TestDb.Call(f, "txt_start_ticket_Leave", f, EventArgs.Empty)));
				Assert.Equal("0", F<TextBox>(f, "txt_start_ticket").Text);

				// Row 1 stays current after typing, so no row leave runs; the save must recompute
				// it to store out 3 and 3 × 50000 = 150000.
				Type(f, 1, 1, "금일출고", "3");
				Assert.Equal("", TestDb.Answer(() => TestDb.Click(f, "btn_save_Click")));
				Assert.Equal("명패,0,0|유골함,3,150000", Saved(db, "2024-03-05"));
			}
		}

		[Fact]
		public void Day_SortedByAHeaderClick_RecomputesAndRemovesTheRowsShown()
		{
			using (var db = new TestDb())
			{
				Stock(db, "2024-03-04", "(1,'유골함',30000,50000,10,0,0,0,0,0,0),(2,'자판기',200,300,20,0,0,0,0,0,0),(3,'명패',5000,10000,5,0,0,0,0,0,0)");
				var f = Open(db, "2024-03-05");
				f.Show();
				var g = F<DataGrid>(f, "Datagrid");
				// The header of column 4 sorts only the view, so the sorted order is read through
				// DefaultView.ToTable.
				HeaderClick(g, 4);
				Assert.Equal("명패,자판기,유골함", string.Join(",", Rows(Grid(f).DefaultView.ToTable(), "품목")));
				g.CurrentCell = new DataGridCell(2, 6);
				// View row 2 is edited while it is current, then leaving to view row 1 recomputes
				// it: 10 − 2 = 8.
				Grid(f).DefaultView[2]["금일출고"] = "2";
				g.CurrentCell = new DataGridCell(1, 6);
				// The link removes the current view row, which is 자판기 in the sorted order rather
				// than table row 1.
				TestDb.Click(f, "linkLabel1_Click");
				Assert.Equal("명패|0|5,유골함|2|8", string.Join(",", Rows(Grid(f), "품목", "금일출고", "금일재고")));
				f.Close();
			}
		}

		[Fact]
		public void StoredDay_SalesTotalsCountTheRowsPastThePrintedLines()
		{
			using (var db = new TestDb())
			{
				var rows = new List<string>();
				// Twelve rows of 50000 and three of 1000 make 600000 and 3000, 603000 in all; the
				// totals must count all fifteen rows.
				for (int i = 1; i <= 12; i++) rows.Add("(" + i + ",'유골함',30000,50000,10,0,0,0,0,1,50000)");
				for (int i = 13; i <= 15; i++) rows.Add("(" + i + ",'종량제',500,1000,10,0,0,0,0,1,1000)");
				Stock(db, "2024-03-05", string.Join(",", rows));
				var f = Open(db, "2024-03-05");
				DataSet printed = null;
				// The print window's report DataSource is captured before it is closed.
				TestDb.Modal(() => TestDb.Click(f, "btn_print_Click"), w =>
				{
					printed = F<DataSet>(F<object>(w, "report"), "DataSource");
					w.Close();
					return true;
				});
				Assert.Equal("600,000|3,000|603,000", Row(printed.Tables["sale_other"].Rows[0], "bone_total_price", "bag_total_price", "final_price"));
			}
		}

		[Fact]
		public void StoredDay_PrintsSalesWithFeesAndTickets_AndInOut()
		{
			using (var db = new TestDb())
			{
				// Sales are 150000 for the first item and 2100 + 800 = 2900 for the two machine
				// rows.
				Stock(db, "2024-03-05", "(1,'유골함',30000,50000,10,5,0,0,0,3,150000),(2,'자판기',200,300,20,0,4,2,1,7,2100),(3,'자판기',500,800,9,0,1,0,0,1,800)");
				db.Exec("insert into store_inout(si_num,si_gname,in_price,out_price,brefore_unit,in_unit,out_unit1,out_unit2,out_unit3,out_unit,start_ticket,end_ticket,return_ticket,input_date,total_price) " +
					"values(4,'식권',3000,5000,0,0,0,0,0,1,101,101,0,'2024-03-05 00:00:00',5000)");
				// A cremation fee of 100000 and a park fee of 300000 on the same day make the
				// 400,000 total; with the 5000 ticket row the final is 557,900.
				db.Exec("insert into inputs(i_date,i_class,fire_choice,fire_date,fire_price) values('2024-03-05 09:00:00',1,1,'2024-03-05 09:00:00',100000)");
				db.Exec("insert into park(i_num,p_date,p_price,p_type) values(1,'2024-03-05 10:00:00',300000,0)");
				var f = Open(db, "2024-03-05");
				var names = new List<string>();
				var printed = new List<DataSet>();
				// Both buttons open a print window in turn, so names records both titles in that
				// order.
				TestDb.Modal(() => { TestDb.Click(f, "btn_print_Click"); TestDb.Click(f, "btn_inout_Click"); }, w =>
				{
					names.Add(w.Text);
					printed.Add(F<DataSet>(F<object>(w, "report"), "DataSource"));
					w.Close();
					return true;
				});

				Assert.Equal("일일판매현황,일일판매입출고", string.Join(",", names));
				Assert.Equal("150,000|2,900|400,000|557,900|1", Row(printed[0].Tables["sale_other"].Rows[0], "bone_total_price", "machine_total_price", "cre_total_price", "final_price", "ticket_sale"));
				DataTable inout = printed[1].Tables["store_inout_data"];
				// The last inout row totals sales 150000 + 2100 + 800 = 152900 and profit 60000 +
				// 700 + 300 = 61000; the ticket row's 5000 is not included.
				Assert.Equal("152,900|61,000", Row(inout.Rows[inout.Rows.Count - 1], "io_inout_saleprice", "io_inout_meritprice"));
			}
		}

		[Fact]
		public void InputList_OneRowPerStoredDay_DayFirst_OpensThatDay()
		{
			using (var db = new TestDb())
			{
				Stock(db, "2024-03-04", "(1,'유골함',30000,50000,0,0,0,0,0,1,50000),(2,'명패',5000,10000,0,0,0,0,0,2,20000)");
				Stock(db, "2024-03-06", "(1,'유골함',30000,50000,0,0,0,0,0,2,100000)");
				Stock(db, "2024-04-01", "(1,'유골함',30000,50000,0,0,0,0,0,1,50000)");

				// The end date is passed first, then the start, so the April day drops out; March
				// 4 sums 50000 + 20000 = 70000 with profit 20000 + 10000 = 30000.
				DataTable list = db.Dbconn.store_input_list("2024-03-31", "2024-03-01");
				Assert.Equal("2024-03-04|70,000|30,000,2024-03-06|100,000|40,000", string.Join(",", Rows(list, "input_date", "total_price", "merit_price")));

				var f = Open(db, "2024-03-04");
				// Row 1 is March 6, and update_run with its first column loads that day into the
				// open window.
				f.update_run(list.Rows[1][0].ToString());
				Assert.Equal("유골함|2", string.Join(",", Rows(Grid(f), "품목", "금일출고")));
			}
		}
	}
}
