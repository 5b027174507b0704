/*
 * Lists, searches, edits, deletes, exports and prints one kind of record, chosen by the type
 * string given to the constructor. The constructor loads per-type column settings from
 * register.xml into ds_regi, trims the toolbar and search controls for that type, then runs one
 * loader that puts a query result in dt_datas1 and calls Fill_listview, which builds columns and
 * the Context_view menu from ds_regi and rows through Fill_data. Edit and delete handlers take a
 * key from dt_datas1 at the selected item's index, open a dialog or call Dbconn, then reload
 * through refresh_form and call Main.main_refresh. Printing packs dt_datas1 into fixed-name tables
 * for PRINTOUT, and the DM type uses its own fixed columns and print layout. Closing writes column
 * widths, visibility and window geometry back to register.xml.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Cremation
{
	public class PRINTSEARCH : System.Windows.Forms.Form
	{
		//부모폼
		private Form1 Main;
		//조문객 정보 수정폼
		private EDIT edit;
		//아이콘 파일 이름
		private string icon="";
		//받은 타입
		private string type;
		//데이타 베이스 연결
		private DBCONN Dbconn;
		//뽑아낸 데이타 저장
		private System.Data.DataTable dt_datas;
		/// <summary>
		/// Raw query result for the current type. Fill_data adds one list item per row in row
		/// order, so the edit and delete handlers read keys from the row at the selected item's
		/// Index.
		/// </summary>
		private System.Data.DataTable dt_datas1;
		//배열에 넣을 임시 변수
		private System.Windows.Forms.ListViewItem item;
		//리스트 뷰 처음 접속시
		private bool first_check;
		//프린트 출력할 데이타
		private System.Data.DataSet ds;
		//리스트 뷰 컬럼을 저장할 변수들
		private System.Data.DataSet ds_regi;

		private System.Windows.Forms.TextBox tb_search;
		private System.Windows.Forms.Button btn_search;
		private System.Windows.Forms.ListView Listview_data;
		private System.Windows.Forms.ContextMenu ContextWork;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.DateTimePicker Date_start;
		/// <summary>
		/// Start of the search date range. Every loader passes it as ToShortDateString text, so its
		/// format follows the current culture.
		/// </summary>
		private System.Windows.Forms.DateTimePicker date_search;
		/// <summary>
		/// End of the search date range. earning_etc also takes the printed year, month and day
		/// from it.
		/// </summary>
		private System.Windows.Forms.DateTimePicker date_search2;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ToolBarButton bt_print;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds one item per register.xml row of the current type, with item i matching row i.
		/// Checked marks a visible column, and Fill_data uses it to decide which query columns to
		/// show.
		/// </summary>
		private System.Windows.Forms.ContextMenu Context_view;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		/// <summary>
		/// Read only by dm_print_run, which copies its state into every print row's phone_check
		/// field.
		/// </summary>
		private System.Windows.Forms.CheckBox chck_phone;
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Passed as a bool to get_dm_data on each DM search.
		/// </summary>
		private System.Windows.Forms.CheckBox Check_park;
		private System.ComponentModel.IContainer components;

		public PRINTSEARCH(Form1 mainform, string type, DBCONN Dbconn)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			//button의 flat style 적용
			style(this);

			Main = mainform;
			// Both ends of the range start at today, so the first load covers a single day.
			date_search.Value = System.DateTime.Now;
			date_search2.Value = System.DateTime.Now;
			this.Dbconn = Dbconn;
			this.type = type;
			this.Text = type;
			ds_regi = new DataSet("register");
			try
			{
				// register.xml keeps, for each type, the column items with their visible, width
				// and align values, plus a "form" table of window sizes. If reading it fails,
				// ds_regi is dropped: Fill_listview throws later, that throw is caught, the list
				// stays empty, and save_form writes nothing over the file.
				ds_regi.ReadXml(Application.StartupPath + "\\register.xml");
			}
			catch
			{
				ds_regi = null;
				MessageBox.Show("환경설정 파일을 읽을수 없습니다.");
			}
			// The two DM checkboxes are shown only on the DM screen.
			if(type == "DM발송")
			{
				Check_park.Visible = true;
				this.chck_phone.Visible = true;
			}
			else
			{
				Check_park.Visible = false;
				this.chck_phone.Visible = false;
			}
			//화면의 타입 확인후 화면 호출
			if(type == "사용자변경신청")
			{
				icon = "02";
				set_icon();
				button1.Visible = false;
				tb_search.Visible = true;
				btn_search.Visible = true;
				label2.Visible = true;
				user_data_change();
				Fill_listview();
			}
			else if(type == "봉안기간연장신청")
			{
				icon = "03";
				set_icon();
				button1.Visible = false;
				tb_search.Visible = true;
				btn_search.Visible = true;
				label2.Visible = true;
				park_period_expansion();
				Fill_listview();
			}
			else if(type=="유택사용신청")
			{
				icon = "04";
				set_icon();
				button1.Visible = false;
				tb_search.Visible = true;
				btn_search.Visible = true;
				label2.Visible = true;
				grave_use_change();
				Fill_listview();
			}
			else if(type=="유골반출신청")
			{
				icon = "05";
				set_icon();
				button1.Visible = false;
				tb_search.Visible = true;
				btn_search.Visible = true;
				label2.Visible = true;
				out_changes();
				Fill_listview();
			}
			else if(type=="일일업무현황")
			{
				// Toolbar indexes start as 0 sep, 1 add, 2 sep, 3 edit, 4 sep, 5 delete, 6 sep, 7
				// excel, 8 sep, 9 print, 10 sep, 11 columns, 12 sep. Removing 10 before 9 drops
				// the separator and then the print button. In the other order the separator would
				// shift to 9 first.
				toolBar1.Buttons.RemoveAt(10);
				toolBar1.Buttons.RemoveAt(9);
				icon = "06";
				set_icon();
				button1.Visible = true;
				tb_search.Visible = false;
				btn_search.Visible = false;
				label2.Visible = false;
				// The search text row is hidden on this screen, so the list moves up into its
				// space.
				listview_size();
				day_work_status();
				Fill_listview();
			}
			else if(type=="일일판매현황")
			{
				toolBar1.Buttons.RemoveAt(10);
				toolBar1.Buttons.RemoveAt(9);
				icon = "06";
				set_icon();
				button1.Visible = true;
				tb_search.Visible = false;
				btn_search.Visible = false;
				label2.Visible = false;
				listview_size();
				day_work_store();
				Fill_listview();
			}
			else if(type=="사용허가신청")
			{
				// Removes the delete button (index 5) and then the separator before it (index 4).
				// Together with the cleared context menu, this screen offers no delete.
				toolBar1.Buttons.RemoveAt(5);
				toolBar1.Buttons.RemoveAt(4);
				icon = "01";
				set_icon();
				button1.Visible = false;
				tb_search.Visible = true;
				btn_search.Visible = true;
				label2.Visible = true;
				Listview_data.ContextMenu = null;
				using_permit_list();
				Fill_listview();
			}
			else if(type=="수익내역현황")
			{
				// Six removals at index 0 drop everything up to and including delete. That leaves
				// the separator, excel, separator, print, separator, columns and the last
				// separator. The count check keeps this from running on a toolbar that is already
				// short.
				if(toolBar1.Buttons.Count > 5)
				{
					for(int i = 0;i<6;i++)
					{
						toolBar1.Buttons.RemoveAt(0);
					}
				}
				icon = "01";
				set_icon();
				button1.Visible = true;
				tb_search.Visible = false;
				btn_search.Visible = false;
				label2.Visible = false;
				Listview_data.ContextMenu = null;
				listview_size();
				merit_price();
				Fill_listview();
			}
			else if(type=="DM발송")
			{
				// Any failure during DM setup is swallowed, so the form can open partly configured
				// with no message.
				try
				{
					// After six removals at 0 the toolbar is sep, excel, sep, print, sep, columns,
					// sep. RemoveAt(6) then drops the last separator, and RemoveAt(5) drops the
					// columns button, leaving excel and print.
					for(int i = 0;i<6;i++)
					{
						toolBar1.Buttons.RemoveAt(0);
					}
					toolBar1.Buttons.RemoveAt(6);
					toolBar1.Buttons.RemoveAt(5);
					icon = "01";
					set_icon();
					button1.Visible = false;
					tb_search.Visible = true;
					btn_search.Visible = true;
					label2.Visible = true;
					Listview_data.ContextMenu = null;
					dm_send_run();
					// DM uses fixed columns from set_listview instead of register.xml.
					set_listview();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Moves the list from top 88 to top 61 and grows it by the same 27 pixels, so its bottom
		/// edge stays where it was.
		/// </summary>
		private void listview_size()
		{
			Listview_data.Top = 61;
			Listview_data.Height += 27;
		}
		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary>
		/// 사용된 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다. 
		/// 이 메소드의 내용을 코드 편집기로  수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PRINTSEARCH));
			this.Listview_data = new System.Windows.Forms.ListView();
			this.ContextWork = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.date_search = new System.Windows.Forms.DateTimePicker();
			this.tb_search = new System.Windows.Forms.TextBox();
			this.btn_search = new System.Windows.Forms.Button();
			this.Date_start = new System.Windows.Forms.DateTimePicker();
			this.date_search2 = new System.Windows.Forms.DateTimePicker();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.bt_print = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Context_view = new System.Windows.Forms.ContextMenu();
			this.chck_phone = new System.Windows.Forms.CheckBox();
			this.Check_park = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Listview_data
			// 
			this.Listview_data.ContextMenu = this.ContextWork;
			this.Listview_data.FullRowSelect = true;
			this.Listview_data.GridLines = true;
			this.Listview_data.Location = new System.Drawing.Point(0, 88);
			this.Listview_data.MultiSelect = false;
			this.Listview_data.Name = "Listview_data";
			this.Listview_data.Size = new System.Drawing.Size(620, 416);
			this.Listview_data.SmallImageList = this.imageList2;
			this.Listview_data.TabIndex = 5;
			this.Listview_data.View = System.Windows.Forms.View.SmallIcon;
			this.Listview_data.DoubleClick += new System.EventHandler(this.Listview_data_DoubleClick);
			// 
			// ContextWork
			// 
			this.ContextWork.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItem3,
																						this.menuItem1,
																						this.menuItem2});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "추   가";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "수   정";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "삭   제";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(1, 16);
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// date_search
			// 
			this.date_search.Location = new System.Drawing.Point(108, 32);
			this.date_search.Name = "date_search";
			this.date_search.Size = new System.Drawing.Size(120, 21);
			this.date_search.TabIndex = 1;
			this.date_search.Value = new System.DateTime(2006, 2, 10, 0, 0, 0, 0);
			// 
			// tb_search
			// 
			this.tb_search.Location = new System.Drawing.Point(108, 60);
			this.tb_search.Name = "tb_search";
			this.tb_search.Size = new System.Drawing.Size(248, 21);
			this.tb_search.TabIndex = 3;
			this.tb_search.Text = "";
			this.tb_search.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_search_KeyPress);
			// 
			// btn_search
			// 
			this.btn_search.BackColor = System.Drawing.SystemColors.Control;
			this.btn_search.Location = new System.Drawing.Point(388, 60);
			this.btn_search.Name = "btn_search";
			this.btn_search.Size = new System.Drawing.Size(88, 23);
			this.btn_search.TabIndex = 4;
			this.btn_search.Text = "검  색";
			this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
			// 
			// Date_start
			// 
			this.Date_start.Location = new System.Drawing.Point(48, 104);
			this.Date_start.Name = "Date_start";
			this.Date_start.Size = new System.Drawing.Size(160, 21);
			this.Date_start.TabIndex = 10;
			// 
			// date_search2
			// 
			this.date_search2.Location = new System.Drawing.Point(236, 32);
			this.date_search2.Name = "date_search2";
			this.date_search2.Size = new System.Drawing.Size(120, 21);
			this.date_search2.TabIndex = 2;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.AutoSize = false;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton4,
																						this.toolBarButton5,
																						this.toolBarButton6,
																						this.toolBarButton9,
																						this.toolBarButton7,
																						this.toolBarButton8,
																						this.bt_print,
																						this.toolBarButton10,
																						this.toolBarButton11,
																						this.toolBarButton12});
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(620, 24);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 3;
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Text = "추 가";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 0;
			this.toolBarButton4.Text = "수 정";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.ImageIndex = 2;
			this.toolBarButton6.Text = "삭 제";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.ImageIndex = 3;
			this.toolBarButton7.Text = "엑셀로저장";
			this.toolBarButton7.ToolTipText = "엑셀로저장";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// bt_print
			// 
			this.bt_print.ImageIndex = 4;
			this.bt_print.Text = "출 력";
			this.bt_print.ToolTipText = "출 력";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.ImageIndex = 5;
			this.toolBarButton11.Text = "표시항목";
			this.toolBarButton11.ToolTipText = "표시항목";
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, -8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(624, 34);
			this.groupBox1.TabIndex = 106;
			this.groupBox1.TabStop = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(388, 32);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 23);
			this.button1.TabIndex = 107;
			this.button1.Text = "검 색";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.TabIndex = 108;
			this.label1.Text = "입력날짜:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(52, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 16);
			this.label2.TabIndex = 109;
			this.label2.Text = "사망자:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chck_phone
			// 
			this.chck_phone.Location = new System.Drawing.Point(488, 60);
			this.chck_phone.Name = "chck_phone";
			this.chck_phone.Size = new System.Drawing.Size(140, 24);
			this.chck_phone.TabIndex = 110;
			this.chck_phone.Text = "출력시휴대전화표시";
			this.chck_phone.Visible = false;
			// 
			// Check_park
			// 
			this.Check_park.Checked = true;
			this.Check_park.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Check_park.Location = new System.Drawing.Point(488, 36);
			this.Check_park.Name = "Check_park";
			this.Check_park.TabIndex = 111;
			this.Check_park.Text = "봉안만검색";
			this.Check_park.Visible = false;
			// 
			// PRINTSEARCH
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(620, 502);
			this.Controls.Add(this.Check_park);
			this.Controls.Add(this.tb_search);
			this.Controls.Add(this.chck_phone);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.date_search2);
			this.Controls.Add(this.Listview_data);
			this.Controls.Add(this.date_search);
			this.Controls.Add(this.btn_search);
			this.Controls.Add(this.groupBox1);
			this.KeyPreview = true;
			this.Name = "PRINTSEARCH";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PRINTSEARCH";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PRINTSEARCH_KeyDown);
			this.Resize += new System.EventHandler(this.PRINTSEARCH_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PRINTSEARCH_Closing);
			this.ResumeLayout(false);

		}
		#endregion
		// button ,groupbox, 라벨의 flat form설정
		private void style(Control parent) 
		{
			// Walks the control tree recursively and sets FlatStyle.System on buttons, group boxes
			// and labels. Buttons named b1 to b3 and labels named l1 to l3 are left unchanged. An
			// exception stops the walk silently.
			try
			{
				foreach(Control c in parent.Controls) 
				{
					System.Windows.Forms.Button b = c as System.Windows.Forms.Button;
					System.Windows.Forms.GroupBox g = c as System.Windows.Forms.GroupBox;
					System.Windows.Forms.Label l = c as System.Windows.Forms.Label;
				
					if (b != null)
					{
						if(b.Name=="b1"||b.Name=="b2"||b.Name=="b3")
						{}
						else
						{
							b.FlatStyle = FlatStyle.System;
						}
					}
					else if (g != null)
					{
						g.FlatStyle = FlatStyle.System;
					}
					else if (l != null)
					{
						if(l.Name=="l1"||l.Name=="l2"||l.Name=="l3")
						{}
						else
						{
							l.FlatStyle = FlatStyle.System;
						}
					}
					// Recurses into every child, so controls inside containers such as groupBox1
					// are also styled.
					style(c);
				}
			}
			catch
			{}
		}
		//사용자변경 화면 호출
		private void user_data_change()
		{
			dt_datas1 = new System.Data.DataTable("datas");
			// The search text is trimmed, and the dates go as culture-formatted short date
			// strings.
			dt_datas1 = Dbconn.change_user_list(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim());
		}
		//봉안기간 연장 화면 호출
		private void park_period_expansion()
		{
			try
			{
				// In the loaders wrapped in try, this empty table stays in dt_datas1 when the
				// query throws, so the list is rebuilt with no rows.
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.park_period_list(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim());
			}
			catch
			{}
		}
		//유택사용 화면호출
		private void grave_use_change()
		{
			dt_datas1 = new System.Data.DataTable("datas");
			// The same query serves two screens, and the type argument tells them apart.
			dt_datas1 = Dbconn.grave_change_list(type,date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim());
		}
		//유골반출 화면호출
		private void out_changes()
		{
			dt_datas1 = new System.Data.DataTable("datas");
			// Uses the same call as grave_use_change. Only the current type differs.
			dt_datas1 = Dbconn.grave_change_list(type,date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim());
		}
		//일일업무현황 화면호출
		private void day_work_status()
		{
			try
			{
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.work_data_list(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString());
			}
			catch
			{}
		}
		//일일판매현황 화면호출
		private void day_work_store()
		{
			try
			{
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.store_input_list(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString());
			}
			catch
			{}
		}
		//사용허가신청 화면호출
		private void using_permit_list()
		{
			try
			{
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.get_using_list(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim());
			}
			catch
			{}
		}
		//수익내역현황 화면호출
		private void merit_price()
		{
			try
			{
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.get_merit_paper(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString());
			}
			catch
			{}
		}
		//dm화면 호출
		private void dm_send_run()
		{
			try
			{
				bool check = false;
				// check simply mirrors Check_park.Checked.
				if(Check_park.Checked)
				{
					check = true;
				}
				else
				{
					check = false;
				}
				dt_datas1 = new System.Data.DataTable("datas");
				dt_datas1 = Dbconn.get_dm_data(date_search.Value.ToShortDateString(),date_search2.Value.ToShortDateString(),tb_search.Text.Trim(),check);
			}
			catch
			{}
		}
		//프린트 출력할 데이타 채움
		private void fill_ds()
		{
			// Tables are added in order: the daejang rows, then Dbconn's admin table, then
			// earning_etc for the six listed types, then other_column for the two types below. A
			// new DataSet is built on each print.
			ds = new DataSet("ds_daejang");
			//뽑아낸 데이타 정렬
			ds.Tables.Add(fill_daejang());
			ds.Tables.Add(Dbconn.get_dt_admin());
			if(type == "수익내역현황" || type == "유택사용신청" || type == "유골반출신청" || type == "사용허가신청" || type == "사용자변경신청" || type == "봉안기간연장신청")
			{
				ds.Tables.Add(earning_etc());
			}
			if(type == "사용자변경신청" || type == "봉안기간연장신청")
			{
				ds.Tables.Add(other_etc());
			}
		}
		//리스트뷰 컬럼 제목 채우기
		private System.Data.DataTable other_etc()
		{
			// One row with columns c1 to c9 holding the current list header texts in display
			// order. With more than nine visible columns, dr[9] throws before Rows.Add, so the
			// table is returned with no row.
			System.Data.DataTable dt = new System.Data.DataTable("other_column");
			try
			{
				dt.Columns.Add("c1");
				dt.Columns.Add("c2");
				dt.Columns.Add("c3");
				dt.Columns.Add("c4");
				dt.Columns.Add("c5");
				dt.Columns.Add("c6");
				dt.Columns.Add("c7");
				dt.Columns.Add("c8");
				dt.Columns.Add("c9");
				DataRow dr = dt.NewRow();
				for(int i = 0; i < Listview_data.Columns.Count; i++)
				{
					dr[i] = this.Listview_data.Columns[i].Text;
				}
				dt.Rows.Add(dr);
			}
			catch
			{}
			return dt;
		}
		//수익 제목에 들어갈 데이타 채우기
		private System.Data.DataTable earning_etc()
		{
			System.Data.DataTable dt = new System.Data.DataTable("earning_etc");
			dt.Columns.Add("earning_year");
			dt.Columns.Add("earning_month");
			dt.Columns.Add("earning_day");
			dt.Columns.Add("earning_title");
			dt.Columns.Add("ea_result_mart");
			dt.Columns.Add("ea_result_machine");
			dt.Columns.Add("ea_result_inter");
			dt.Columns.Add("ea_result_etc");
			dt.Columns.Add("ea_result_final");
			dt.Columns.Add("ea_title");
			try
			{
				DataRow dr = dt.NewRow();
				// The date printed in the title is the end of the search range.
				dr["earning_year"] = date_search2.Value.Year.ToString();
				dr["earning_month"] = date_search2.Value.Month.ToString();
				dr["earning_day"] = date_search2.Value.Day.ToString();
				if(type == "수익내역현황")
				{
					dr["earning_title"] = "합 계";
					// For the revenue screen, the last row of dt_datas1 is taken as the totals
					// row. fill_daejang leaves that row's cells blank. With no rows, index -1
					// throws and the catch returns the table without a row.
					dr["ea_result_mart"] = dt_datas1.Rows[dt_datas1.Rows.Count - 1]["mp_mart_price"];
					dr["ea_result_machine"] = dt_datas1.Rows[dt_datas1.Rows.Count - 1]["mp_machine_price"];
					dr["ea_result_inter"] = dt_datas1.Rows[dt_datas1.Rows.Count - 1]["mp_interest_price"];
					dr["ea_result_etc"] = dt_datas1.Rows[dt_datas1.Rows.Count - 1]["mp_etc_price"];
					dr["ea_result_final"] = dt_datas1.Rows[dt_datas1.Rows.Count - 1]["mp_result_price2"];
				}
				dr["ea_title"] = type;
				dt.Rows.Add(dr);
			}
			catch
			{}
			return dt;
		}
		//datatable 에 바인딩후 프린트 출력할 ds에 바인딩
		private System.Data.DataTable fill_daejang()
		{
			// g0 is reserved for the page number, and query column j is copied into g(j+1). The
			// last query column is never copied, so a query can have at most 24 columns (23 copied
			// plus 1 skipped), as the 사용허가신청 list has.
			dt_datas = new System.Data.DataTable("daejang");
			dt_datas.Columns.Add("g0");
			dt_datas.Columns.Add("g1");
			dt_datas.Columns.Add("g2");
			dt_datas.Columns.Add("g3");
			dt_datas.Columns.Add("g4");
			dt_datas.Columns.Add("g5");
			dt_datas.Columns.Add("g6");
			dt_datas.Columns.Add("g7");
			dt_datas.Columns.Add("g8");
			dt_datas.Columns.Add("g9");
			dt_datas.Columns.Add("g10");
			dt_datas.Columns.Add("g11");
			dt_datas.Columns.Add("g12");
			dt_datas.Columns.Add("g13");
			dt_datas.Columns.Add("g14");
			dt_datas.Columns.Add("g15");
			dt_datas.Columns.Add("g16");
			dt_datas.Columns.Add("g17");
			dt_datas.Columns.Add("g18");
			dt_datas.Columns.Add("g19");
			dt_datas.Columns.Add("g20");
			dt_datas.Columns.Add("g21");
			dt_datas.Columns.Add("g22");
			dt_datas.Columns.Add("g23");
			try
			{
				for(int k = 0; k < dt_datas1.Rows.Count;k++)
				{
					DataRow dr = dt_datas.NewRow();
					for(int j = 0; j < dt_datas1.Columns.Count - 1 ; j++)
					{
						// The revenue totals row is not copied, so its daejang row stays blank but
						// is still added. Its totals reach the report through earning_etc.
						if(type == "수익내역현황" && k == dt_datas1.Rows.Count-1)
						{}
						else
						{
							dr[j + 1] = dt_datas1.Rows[k][j].ToString();
						}
					}
					dt_datas.Rows.Add(dr);
				}
				if(type == "유택사용신청" || type == "유골반출신청" || type == "사용허가신청" || type == "사용자변경신청" || type == "봉안기간연장신청")
				{
					for(int k = 0;k < dt_datas.Rows.Count;k++)
					{
						// Page number with 13 rows per page: rows 0 to 12 get 1, and row 13 gets
						// 2. Types not listed here leave g0 empty.
						dt_datas.Rows[k]["g0"] = k / 13 + 1;
					}
				}
				else if(type == "수익내역현황")
				{
					for(int k = 0;k < dt_datas.Rows.Count;k++)
					{
						// The revenue report pages at 30 rows: row 29 gets 1, and row 30 gets 2.
						dt_datas.Rows[k]["g0"] = k / 30 + 1;
					}
				}
			}
			catch
			{}
			return dt_datas;
		}
		//검색버튼클릭시
		private void btn_search_Click(object sender, System.EventArgs e)
		{
			refresh_form();
		}
		//검색후 창 갱신
		private void refresh_form()
		{
			// Reruns the loader for the current type with the current dates and text, then
			// rebuilds the list. Search, edit, delete and new entry all come through here.
			if(type == "사용자변경신청")
			{
				user_data_change();
				Fill_listview();
			}
			else if(type == "봉안기간연장신청")
			{
				park_period_expansion();
				Fill_listview();
			}
			else if(type=="유택사용신청")
			{
				grave_use_change();
				Fill_listview();
			}
			else if(type=="유골반출신청")
			{
				out_changes();
				Fill_listview();
			}
			else if(type=="일일업무현황")
			{
				day_work_status();
				Fill_listview();
			}
			else if(type=="일일판매현황")
			{
				day_work_store();
				Fill_listview();
			}
			else if(type=="사용허가신청")
			{
				using_permit_list();
				Fill_listview();
			}
			else if(type=="수익내역현황")
			{
				merit_price();
				Fill_listview();
			}
			else if(type=="DM발송")
			{
				dm_send_run();
				set_listview();
			}
		}
		//텍스트 엔터키로 검색
		private void tb_search_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Char 13 is Enter, so pressing Enter in the text box runs the same search as the
			// button.
			if(e.KeyChar == (char)13)
			{
				btn_search_Click(sender, new EventArgs());
			}
		}
		//툴바 버튼 클릭시
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by their Text, so changing a caption in InitializeComponent
			// stops that button from working here.
			if(e.Button.Text == "추 가")
			{
				data_new_input();
			}
			else if(e.Button.Text == "수 정")
			{
				if(Listview_data.SelectedItems.Count != 0)
				{
					if(type == "유택사용신청" || type == "유골반출신청")
					{
						// The key column differs by type. 일일판매현황 uses the first visible cell
						// instead of a dt_datas1 field, and other types use column index 6 of
						// dt_datas1.
						data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["num"].ToString());
					}
					else if(type == "일일업무현황")
					{
						data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["w_num"].ToString());
					}
					else if(type == "일일판매현황")
					{
						data_fix_run(Listview_data.SelectedItems[0].SubItems[0].Text);
					}
					else if(type == "사용허가신청")
					{
						// Composite key "i_num,p_num,sub_type,regi_u_class", which data_fix_run
						// splits on ','. A comma inside any of these values shifts the fields.
						data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["i_num"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["p_num"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["sub_type"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["regi_u_class"].ToString());
					}
					else
					{
						data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index][6].ToString());
					}
				}
			}
			else if(e.Button.Text == "삭 제")
			{
				if(Listview_data.SelectedItems.Count != 0)
				{
					if(type == "유택사용신청" || type == "유골반출신청")
					{
						data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["num"].ToString());
					}
					else if(type == "일일업무현황")
					{
						data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["w_num"].ToString());
					}
					else if(type == "일일판매현황")
					{
						data_delete(Listview_data.SelectedItems[0].SubItems[0].Text);
					}
					else
					{
						data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index][6].ToString());
					}
				}
			}
			else if(e.Button.Text == "엑셀로저장")
			{
				if(Listview_data.Items.Count != 0)
				{
					excel_out();
				}
			}
			else if(e.Button.Text == "출 력")
			{
				if(Listview_data.Items.Count != 0)
				{
					if(type== "DM발송")
					{
						dm_print_run();
					}
					else
					{
						print_out();
					}
				}
			}
			else if(e.Button.Text == "표시항목")
			{
				if(type=="사용허가신청"||type == "일일업무현황")
				{
					// The popup's x position under the toolbar is 296 for these two types, 165 for
					// revenue and 360 otherwise.
					Context_view.Show(toolBar1,new Point(296,24));
				}
				else if(type=="수익내역현황")
				{
					Context_view.Show(toolBar1,new Point(165,24));
				}
				else
				{
					Context_view.Show(toolBar1,new Point(360,24));
				}
			}
		}
		//엑셀로 저장
		private void excel_out()
		{
			try
			{
				string filename="";
				SaveFileDialog save_file = new SaveFileDialog();
				save_file.OverwritePrompt = true;
				save_file.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*" ;
				if(save_file.ShowDialog(this) == DialogResult.OK)
				{
					filename = save_file.FileName;
					DBCONN_EXCEL dbconn_excel = new DBCONN_EXCEL();
					// Nothing is written unless Connect succeeds. Header texts are queued one by
					// one, Make_column creates them, and then each list item is added as a row.
					// Errors are swallowed with no message.
					if(dbconn_excel.Connect(filename))
					{
						for(int k = 0;k < Listview_data.Columns.Count;k++)
						{
							dbconn_excel.Add_column(Listview_data.Columns[k].Text);
						}
						dbconn_excel.Make_column();
						for(int k = 0; k < Listview_data.Items.Count;k++)
						{
							dbconn_excel.Add_data(Listview_data.Items[k]);
						}
						dbconn_excel.columns_count = this.Listview_data.Columns.Count;
						for(int k = 0;k < this.Listview_data.Columns.Count;k++)
						{
						}
						dbconn_excel.Close();
					}
				}
			}
			catch
			{}
		}
		//html 표 형식으로 엑셀 저장
		private void excel_out_html()
		{
			try
			{
				string strTemp="";
				SaveFileDialog save_file = new SaveFileDialog();
				save_file.OverwritePrompt = true;
				save_file.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*" ;
				if(save_file.ShowDialog(this) == DialogResult.OK)
				{
					string str = "";
					strTemp = save_file.FileName;
					System.IO.Stream stream=null;
					System.IO.StreamWriter sw=null;
					try
					{
						stream = System.IO.File.Create(strTemp);
						// Writes an HTML table into the chosen .xls file in the system default
						// encoding. Header cells carry the list column widths.
						sw = new System.IO.StreamWriter(stream, System.Text.Encoding.Default);
						sw.WriteLine("<html><body>");
						sw.WriteLine("<table border=1>");
						sw.WriteLine("<tr>");
						for (int i=0; i < Listview_data.Columns.Count; i ++ )
						{
							str = str + "<td width="+ Listview_data.Columns[i].Width + ">" +  Listview_data.Columns[i].Text + "</td>";
						}
						sw.WriteLine(str);
						sw.WriteLine("</tr>");
						for(int i = 0;i < Listview_data.Items.Count;i++)
						{
							sw.WriteLine("<tr>");
							// str still holds the header cells at this point, so it is reset
							// before each data row.
							str = "";
							for(int j = 0;j < Listview_data.Columns.Count;j++)
							{
								str = str + "<td>" + Listview_data.Items[i].SubItems[j].Text + "</td>";
							}
							sw.WriteLine(str);
							sw.WriteLine("</tr>");
						}
						sw.WriteLine("</table></body></html>");
						sw.Close();
						MessageBox.Show("저장되었습니다.\n위치:" + strTemp);
					}
					catch (Exception)
					{
					}
					finally
					{
						if(sw != null) sw.Close();
						if(stream != null) stream.Close();
					}
				}
			}
			catch
			{
			}
		}
		//리스트 뷰에서 더블 클릭시
		private void Listview_data_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if(Listview_data.SelectedItems.Count != 0)
				{
					// Uses the same key rules as the toolbar edit button. The 사용허가신청 key is the
					// same comma-joined string.
					if(type == "사용허가신청")
					{
						data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["i_num"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["p_num"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["sub_type"].ToString() + ","
							+ dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["regi_u_class"].ToString());
					}
					else
					{
						if(type == "유택사용신청" || type == "유골반출신청")
						{
							data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["num"].ToString());
						}
						else if(type == "일일업무현황")
						{
							data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["w_num"].ToString());
						}
						else if(type == "일일판매현황")
						{
							data_fix_run(Listview_data.SelectedItems[0].SubItems[0].Text);
						}
						else if(type == "수익내역현황")
						{
							// For the revenue screen data_fix_run opens no dialog and only reloads
							// the list.
							data_fix_run(Listview_data.SelectedItems[0].SubItems[0].Text);
						}
						else
						{
							data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index][6].ToString());
						}
					}
				}
			}
			catch
			{}
		}
		//새로 입력시
		private void data_new_input()
		{
			// Opens the entry dialog that matches the type modally. The revenue screen has no
			// entry dialog. For the remaining types EDIT is given -1 in place of a record number.
			if(type == "일일업무현황")
			{
				WORKDAY work = new WORKDAY(Dbconn);
				work.ShowDialog();
			}
			else if(type == "일일판매현황")
			{
				IPUTINOUTSTORE iis = new IPUTINOUTSTORE(Main, Dbconn);
				iis.ShowDialog();
			}
			else if(type == "사용허가신청")
			{
				FIRSTINPUT first = new FIRSTINPUT(Dbconn);
				first.ShowDialog();
			}
			else if(type == "수익내역현황")
			{}
			else
			{
				edit = new EDIT( type , -1, Dbconn);
				edit.ShowDialog();
			}
			// Once the dialog closes, the list reloads and the main form refreshes, whether or not
			// anything was saved.
			btn_search_Click(new object(), new EventArgs());
			Main.main_refresh();
		}
		//수정할때 수정창 열기
		private void data_fix_run(string num)
		{
			try
			{
				if(type == "일일업무현황")
				{
					WORKDAY work = new WORKDAY(Dbconn);
					// The key is parsed with Convert.ToInt32, so a non-numeric key throws, and the
					// catch skips the refresh below.
					work.update_setting(Convert.ToInt32(num));
					work.ShowDialog();
				}
				else if(type == "일일판매현황")
				{
					// The num argument is not used here. The record key is read again from the
					// selected item's first cell.
					if(Listview_data.SelectedItems.Count != 0)
					{
						IPUTINOUTSTORE iis = new IPUTINOUTSTORE(Main, Dbconn);
						iis.update_run(Listview_data.SelectedItems[0].SubItems[0].Text);
						iis.ShowDialog();
					}
				}
				else if(type == "사용허가신청")
				{
					FIRSTINPUT first = new FIRSTINPUT(Dbconn);
					// Field 2 of the composite key is sub_type. For "12,5,0,X", update_setting
					// gets only "12". Any other sub_type passes the whole string to
					// update_setting2.
					if(num.Split(',')[2]=="0")
					{
						first.update_setting(num.Split(',')[0]);
					}
					else
					{
						first.update_setting2(num);
					}
					first.ShowDialog();
				}
				else if(type == "수익내역현황")
				{}
				else
				{
					edit = new EDIT(type,Convert.ToInt32(num), Dbconn);
					edit.out_update_run(Convert.ToInt32(num));
					edit.ShowDialog();
				}
				// Reload after the modal dialog closes, so edits made in it show up.
				refresh_form();
				Main.main_refresh();
			}
			catch
			{}
		}
		//삭제하기
		private void data_delete(string num)
		{
			try
			{
				if(type == "일일업무현황")
				{
					// Every delete branch asks for Yes/No confirmation before calling Dbconn.
					if(MessageBox.Show("정말 삭제하시겠습니까?","정보",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						if(Dbconn.work_data_delete(Convert.ToInt32(num)))
						{
							MessageBox.Show("삭제되었습니다.");
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				else if(type == "일일판매현황")
				{
					if(MessageBox.Show("정말 삭제하시겠습니까?","정보",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// For 일일판매현황, the delete goes through store_data_update with the
						// first-cell key.
						if(Dbconn.store_data_update(num))
						{
							MessageBox.Show("삭제되었습니다.");
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				else if(type == "사용허가신청")
				{
					if(MessageBox.Show("정말 삭제하시겠습니까?","정보",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						if(Dbconn.first_input_delete(Convert.ToInt32(num)))
						{
							// On success this branch reloads without a message, and refresh_form
							// below reloads again.
							using_permit_list();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				else if(type == "수익내역현황")
				{}
				else
				{
					if(MessageBox.Show("정말 삭제하시겠습니까?","정보",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						if(Dbconn.change_data_delete(type,Convert.ToInt32(num)))
						{
							MessageBox.Show("삭제되었습니다.");
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				// The list and main form reload even when the user answers No.
				refresh_form();
				Main.main_refresh();
			}
			catch
			{}
		}
		//content menu 수정
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// The context menu is set to null for 사용허가신청, 수익내역현황 and DM, so only the other types
			// reach this handler.
			if(Listview_data.SelectedItems.Count != 0)
			{
				if(type == "유택사용신청" || type == "유골반출신청")
				{
					data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["num"].ToString());
				}
				else if(type == "일일업무현황")
				{
					data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["w_num"].ToString());
				}
				else if(type == "일일판매현황")
				{
					data_fix_run(Listview_data.SelectedItems[0].SubItems[0].Text);
				}
				else
				{
					data_fix_run(dt_datas1.Rows[Listview_data.SelectedItems[0].Index][6].ToString());
				}
			}
		}
		//삭제
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			if(Listview_data.SelectedItems.Count != 0)
			{
				if(type == "유택사용신청" || type == "유골반출신청")
				{
					data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["num"].ToString());
				}
				else if(type == "일일업무현황")
				{
					data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index]["w_num"].ToString());
				}
				else if(type == "일일판매현황")
				{
					data_delete(Listview_data.SelectedItems[0].SubItems[0].Text);
				}
				else
				{
					data_delete(dt_datas1.Rows[Listview_data.SelectedItems[0].Index][6].ToString());
				}
			}
		}
		//content menu 추가
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			data_new_input();
		}
		//icon 설정
		private void set_icon()
		{
			try
			{
				// Loads icon\<code>.ico under the startup folder. A missing or unreadable file
				// leaves the default icon.
				this.Icon = new System.Drawing.Icon(Application.StartupPath + "\\icon\\" + icon + ".ico");
			}
			catch
			{}
		}
		//폼 리사이즈 확인
		private void PRINTSEARCH_Resize(object sender, System.EventArgs e)
		{
			// The daily and revenue screens have no search text row, so their list starts at 61
			// and is 20 pixels taller than the others. For an 800x600 form: width 792, and height
			// 510 here or 490 below.
			if(this.type == "일일업무현황"
				||this.type == "수익내역현황"
				||this.type == "일일판매현황")
			{
				// Below 600 pixels wide the controls keep fixed widths instead of shrinking with
				// the form.
				if(this.Size.Width < 600)
				{
					groupBox1.Width = 594;
					toolBar1.Width = 584;
					Listview_data.Width = 592;
				}
				else
				{
					groupBox1.Width = this.Size.Width - 6;
					toolBar1.Width = this.Size.Width - 20;
					Listview_data.Width = this.Size.Width - 8;
				}
				// At 110 or less in height, the list is held at 50 pixels.
				if(this.Size.Height > 110)
				{
					Listview_data.Height = this.Size.Height - 90;
				}
				else
				{
					Listview_data.Height = 50;
				}
				Listview_data.Top = 61;
				
			}
			else
			{
				if(this.Size.Width < 600)
				{
					groupBox1.Width = 594;
					toolBar1.Width = 584;
					Listview_data.Width = 592;
				}
				else
				{
					groupBox1.Width = this.Size.Width - 6;
					toolBar1.Width = this.Size.Width - 20;
					Listview_data.Width = this.Size.Width - 8;
				}
				if(this.Size.Height > 110)
				{
					Listview_data.Height = this.Size.Height - 110;
				}
				else
				{
					Listview_data.Height = 50;
				}
				Listview_data.Top = 88;
			}
		}
		//리포트 폼 출력
		private void print_out()
		{
			// fill_ds rebuilds the print DataSet from the current dt_datas1 each time.
			fill_ds();
			PRINTOUT printout = null;
			if(type=="사용자변경신청")
			{
				// These two types print under a report name with 대장 appended. Every other type
				// uses the type string unchanged.
				printout = new PRINTOUT("사용자변경신청대장",ds);
			}
			else if(type=="봉안기간연장신청")
			{
				printout = new PRINTOUT("봉안기간연장신청대장",ds);
			}
			else
			{
				printout = new PRINTOUT(type,ds);
			}
			printout.ShowDialog();
		}
		//검색버튼 클릭시
		private void button1_Click(object sender, System.EventArgs e)
		{
			btn_search_Click(sender,e);
		}
		//listview에 정렬
		private void Fill_listview()
		{
			int j = 0;
			try
			{
				Listview_data.View = System.Windows.Forms.View.Details;
				Listview_data.Columns.Clear();
				Listview_data.Items.Clear();
				// A type containing a comma reads its column settings from the register table
				// named by the part before the first comma.
				if(type.Split(',').Length == 1)
				{
					for(int i = 0; i < ds_regi.Tables[type].Rows.Count;i++)
					{
						// Menu items are added only while their count differs from the row count.
						// The first build adds all of them. Later rebuilds find the counts equal
						// and add no items or Click handlers.
						if(ds_regi.Tables[type].Rows.Count != Context_view.MenuItems.Count)
						{
							Context_view.MenuItems.Add(ds_regi.Tables[type].Rows[i]["item"].ToString());
							Context_view.MenuItems[i].Click += new EventHandler(this.showitem_Click);
						}
						// Only rows with visible "1" become columns. j counts the columns added so
						// far, so the alignment goes to the column just added. With rows visible
						// 1,0,1, rows 0 and 2 become columns 0 and 1.
						if(ds_regi.Tables[type].Rows[i]["visible"].ToString() == "1")
						{
							// The width is parsed from text. A bad value throws, and the catch
							// leaves the columns built so far with no rows.
							Listview_data.Columns.Add(ds_regi.Tables[type].Rows[i]["item"].ToString(),Convert.ToInt32(ds_regi.Tables[type].Rows[i]["width"].ToString()),HorizontalAlignment.Left);
							// Checked is only ever set true here. On the first build, items of
							// hidden rows keep their default unchecked state.
							Context_view.MenuItems[i].Checked = true;
							if(ds_regi.Tables[type].Rows[i]["align"].ToString() == "right")
							{
								Listview_data.Columns[j].TextAlign = HorizontalAlignment.Right;
							}
							else if(ds_regi.Tables[type].Rows[i]["align"].ToString() == "center")
							{
								Listview_data.Columns[j].TextAlign = HorizontalAlignment.Center;
							}
							j++;
						}
					}
				}
				else
				{
					for(int i = 0;i < ds_regi.Tables[type.Split(',')[0]].Rows.Count;i++)
					{
						if(ds_regi.Tables[type.Split(',')[0]].Rows.Count != Context_view.MenuItems.Count)
						{
							Context_view.MenuItems.Add(ds_regi.Tables[type.Split(',')[0]].Rows[i]["item"].ToString());
							Context_view.MenuItems[i].Click += new EventHandler(this.showitem_Click);
						}
						if(ds_regi.Tables[type.Split(',')[0]].Rows[i]["visible"].ToString() == "1")
						{
							Listview_data.Columns.Add(ds_regi.Tables[type.Split(',')[0]].Rows[i]["item"].ToString(),Convert.ToInt32(ds_regi.Tables[type.Split(',')[0]].Rows[i]["width"].ToString()),HorizontalAlignment.Left);
							Context_view.MenuItems[i].Checked = true;
							if(ds_regi.Tables[type.Split(',')[0]].Rows[i]["align"].ToString() == "right")
							{
								Listview_data.Columns[j].TextAlign = HorizontalAlignment.Right;
							}
							else if(ds_regi.Tables[type.Split(',')[0]].Rows[i]["align"].ToString() == "center")
							{
								Listview_data.Columns[j].TextAlign = HorizontalAlignment.Center;
							}
							j++;
						}
					}
				}
				Fill_data();
			}
			catch
			{}
		}
		//표시항목 메뉴 클릭시 컬럼 표시 여부 변경
		private void showitem_Click(object sender, EventArgs e)
		{
			try
			{
				// The menu item is matched to its register row by text, and the first row with
				// that text is flipped. Both branches look up the table by the full type string.
				System.Windows.Forms.MenuItem menuitem = (System.Windows.Forms.MenuItem)sender;
				if(menuitem.Checked)
				{
					for(int i = 0; i < ds_regi.Tables[type].Rows.Count; i++)
					{
						if(ds_regi.Tables[type].Rows[i]["item"].ToString() == menuitem.Text)
						{
							menuitem.Checked = false;
							ds_regi.Tables[type].Rows[i]["visible"] = "0";
							break;
						}
					}
				}
				else
				{
					for(int i = 0; i < ds_regi.Tables[type].Rows.Count; i++)
					{
						if(ds_regi.Tables[type].Rows[i]["item"].ToString() == menuitem.Text)
						{
							menuitem.Checked = true;
							ds_regi.Tables[type].Rows[i]["visible"] = "1";
							break;
						}
					}
				}
				// The rebuild applies the new visibility right away.
				Fill_listview();
			}
			catch
			{}
		}
		//리스트뷰에 정렬
		private void Fill_data()
		{
			Color gray1 = Color.FromArgb(132,130,132);
			Color gray2 = Color.FromArgb(247,247,247);
			int k = 0;
			bool checked1 = false;
			try
			{

				Listview_data.BeginUpdate();
				if(dt_datas1 != null)
				{	
					// Sales rows copy every query column in order, regardless of the menu state.
					if(type == "일일판매현황")
					{
						for(int i = 0;i < dt_datas1.Rows.Count;i++)
						{
							System.Windows.Forms.ListViewItem item = new ListViewItem(dt_datas1.Rows[i][0].ToString());
							for(int j = 1;j < dt_datas1.Columns.Count ;j++)
							{
								item.SubItems.Add(dt_datas1.Rows[i][j].ToString());
							}
							Listview_data.Items.Add(item);
						}
					}
					else
					{
						for(int i = 0; i < dt_datas1.Rows.Count; i++)
						{
							System.Windows.Forms.ListViewItem item = new ListViewItem();
							// A row whose RowError is "1" is drawn in gray.
							if(dt_datas1.Rows[i].RowError=="1")
							{
								checked1=true;
							}
							// The last three query columns are never shown. Query column j is
							// shown only when menu item j is checked, so the query's column order
							// must match the register rows. With 10 query columns, j runs from 0
							// to 6.
							for(int j = 0;j < dt_datas1.Columns.Count-3 ;j++)
							{
								if(this.Context_view.MenuItems[j].Checked)
								{
									// The first shown value becomes the item text, and each later
									// one becomes a subitem.
									if(k == 0)
									{
										item.Text = dt_datas1.Rows[i][j].ToString();
										if(checked1)
										{
											// Needed so the gray colors given to each subitem are
											// actually drawn.
											item.UseItemStyleForSubItems = false;
											item.ForeColor = gray1;
											item.BackColor = gray2;
										}
									}
									else
									{
										if(checked1)
										{
											item.SubItems.Add(dt_datas1.Rows[i][j].ToString(),gray1,gray2,Font);
										}
										else
										{
											item.SubItems.Add(dt_datas1.Rows[i][j].ToString());
										}
									}
									k++;
								}
							}
							Listview_data.Items.Add(item);
							// k and checked1 are reset for each row, so the text slot and the gray
							// flag do not carry over.
							k = 0;
							checked1=false;
						}
					}
				}
				Listview_data.EndUpdate();
			}
			catch
			{}
		}
		//폼 종료시 폼사이즈 저장
		private void save_form()
		{
			try
			{
				// Stores the window size and position in the first form row whose name equals the
				// type, as text.
				for(int i = 0;i < ds_regi.Tables["form"].Rows.Count;i++)
				{
					if(ds_regi.Tables["form"].Rows[i]["name"].ToString() == this.type)
					{
						ds_regi.Tables["form"].Rows[i]["width"] = this.Width.ToString();
						ds_regi.Tables["form"].Rows[i]["height"] = this.Height.ToString();
						ds_regi.Tables["form"].Rows[i]["x"] = this.Left.ToString();
						ds_regi.Tables["form"].Rows[i]["y"] = this.Top.ToString();
						break;
					}
				}
			}
			catch
			{}
			try
			{
				//preview의 표시항목 변경후 저장
				for(int i = 0; i < Listview_data.Columns.Count; i++)
				{
					// Pairs list column i with register row i. The width is stored only when the
					// header text matches, which holds only if no earlier row is hidden.
					// Visibility is taken from menu item i.
					if(type.Split(',').Length == 1)
					{
						if(Listview_data.Columns[i].Text == ds_regi.Tables[type].Rows[i]["item"].ToString())
						{
							ds_regi.Tables[type].Rows[i]["width"] = Listview_data.Columns[i].Width.ToString();
						}
						if(Context_view.MenuItems[i].Checked)
						{
							ds_regi.Tables[type].Rows[i]["visible"] = "1";
						}
						else
						{
							ds_regi.Tables[type].Rows[i]["visible"] = "0";
						}
					}
					else
					{
						if(Listview_data.Columns[i].Text == ds_regi.Tables[type.Split(',')[0]].Rows[i]["item"].ToString())
						{
							ds_regi.Tables[type.Split(',')[0]].Rows[i]["width"] = Listview_data.Columns[i].Width.ToString();
						}
						if(Context_view.MenuItems[i].Checked)
						{
							ds_regi.Tables[type.Split(',')[0]].Rows[i]["visible"] = "1";
						}
						else
						{
							ds_regi.Tables[type.Split(',')[0]].Rows[i]["visible"] = "0";
						}
					}
				}
				// The whole dataset is written back, including the edits made in showitem_Click.
				ds_regi.WriteXml(Application.StartupPath + "\\register.xml");
			}
			catch
			{}
		}
		//보낼 리스트 만듦
		private void set_listview()
		{
			try
			{
				Listview_data.View = System.Windows.Forms.View.Details;
				Listview_data.Columns.Clear();
				Listview_data.Items.Clear();
				// The count column has zero width, so it is hidden. dm_print_run reads subitems 2
				// to 5 by position: user name, two address lines and phone.
				Listview_data.Columns.Add("count",0,HorizontalAlignment.Center);			
				Listview_data.Columns.Add("사망자이름",80,HorizontalAlignment.Center);
				Listview_data.Columns.Add("사용자이름",80,HorizontalAlignment.Center);
				Listview_data.Columns.Add("주소1",150,HorizontalAlignment.Center);
				Listview_data.Columns.Add("주소2",150,HorizontalAlignment.Center);
				Listview_data.Columns.Add("휴대전화",100,HorizontalAlignment.Center);
				dm_data_fill();
			}
			catch
			{}
		}
		//리스트뷰에 정렬
		private void dm_data_fill()
		{
			try
			{
				for(int i = 0; i < dt_datas1.Rows.Count; i++)
				{
					// Every query column becomes a cell in order, and the first becomes the item
					// text.
					System.Windows.Forms.ListViewItem item = new ListViewItem(dt_datas1.Rows[i][0].ToString());
					for(int j = 1;j < dt_datas1.Columns.Count ;j++)
					{
						item.SubItems.Add(dt_datas1.Rows[i][j].ToString());
					}
					Listview_data.Items.Add(item);
				}
			}
			catch
			{}
		}
		//DM출력
		private void dm_print_run()
		{
			int count = 0;
			int count2 = 1;
			try
			{
				DataSet ds = new DataSet();
				DataTable dt = new DataTable("dm_datas");
				dt.Columns.Add("dm_count");
				dt.Columns.Add("dm_address1");
				dt.Columns.Add("dm_address2");
				dt.Columns.Add("dm_name");
				dt.Columns.Add("dm_phone");
				dt.Columns.Add("dm2_address1");
				dt.Columns.Add("dm2_address2");
				dt.Columns.Add("dm2_name");
				dt.Columns.Add("dm2_phone");
				dt.Columns.Add("phone_check");
				dt.Columns.Add("dm_post1");
				dt.Columns.Add("dm_post2");
				dt.Columns.Add("dm_post3");
				dt.Columns.Add("dm_post4");
				dt.Columns.Add("dm_post5");
				dt.Columns.Add("dm_post6");
				dt.Columns.Add("dm2_post1");
				dt.Columns.Add("dm2_post2");
				dt.Columns.Add("dm2_post3");
				dt.Columns.Add("dm2_post4");
				dt.Columns.Add("dm2_post5");
				dt.Columns.Add("dm2_post6");
				if(this.Listview_data.Items.Count != 0)
				{
					for(int i = 0;i < this.Listview_data.Items.Count ;i++)
					{
						// Two list items fill one print row. Odd count2 starts a new row with the
						// dm_ fields, and even count2 fills the dm2_ fields of row count. With 5
						// items, rows 0 to 2 are made, and row 2 has only dm_ values.
						if(count2 % 2 != 0)
						{
							DataRow dr = dt.NewRow();
							dr["dm_address1"] = this.Listview_data.Items[i].SubItems[3].Text;
							dr["dm_address2"] = this.Listview_data.Items[i].SubItems[4].Text;
							dr["dm_name"] = this.Listview_data.Items[i].SubItems[2].Text;
							dr["dm_phone"] = this.Listview_data.Items[i].SubItems[5].Text;
							dt.Rows.Add(dr);
						}
						else
						{
							dt.Rows[count]["dm2_address1"] = this.Listview_data.Items[i].SubItems[3].Text;
							dt.Rows[count]["dm2_address2"] = this.Listview_data.Items[i].SubItems[4].Text;
							dt.Rows[count]["dm2_name"] = this.Listview_data.Items[i].SubItems[2].Text;
							dt.Rows[count]["dm2_phone"] = this.Listview_data.Items[i].SubItems[5].Text;
							count++;
						}
						count2++;
					}
					if(dt.Rows.Count != 0)
					{
						for(int i = 0;i < dt.Rows.Count;i++)
						{
							// When the address contains ')', characters 1 to 3 and 5 to 7 of the
							// part before it become the six post fields, and the text after it
							// becomes the address. So "(abc-def)rest" gives a,b,c,d,e,f and
							// "rest". A shorter prefix throws in Substring, and the catch skips
							// printing.
							if(dt.Rows[i]["dm_address1"].ToString().Split(')').Length > 1)
							{
								// The group number changes every 7 print rows, which is 14 list
								// items.
								dt.Rows[i]["dm_count"] = i / 7 + 1;
								dt.Rows[i]["dm_post1"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(1,1);
								dt.Rows[i]["dm_post2"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(2,1);
								dt.Rows[i]["dm_post3"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(3,1);
								dt.Rows[i]["dm_post4"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(5,1);
								dt.Rows[i]["dm_post5"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(6,1);
								dt.Rows[i]["dm_post6"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[0].Substring(7,1);
								dt.Rows[i]["dm_address1"] = dt.Rows[i]["dm_address1"].ToString().Split(')')[1];
								// The second address in the row gets the same prefix split when it
								// is present.
								if(dt.Rows[i]["dm2_address1"].ToString() != "")
								{
									if(dt.Rows[i]["dm2_address1"].ToString().Split(')').Length > 1)
									{
										dt.Rows[i]["dm2_post1"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(1,1);
										dt.Rows[i]["dm2_post2"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(2,1);
										dt.Rows[i]["dm2_post3"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(3,1);
										dt.Rows[i]["dm2_post4"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(5,1);
										dt.Rows[i]["dm2_post5"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(6,1);
										dt.Rows[i]["dm2_post6"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(7,1);
										dt.Rows[i]["dm2_address1"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[1];
									}
									else if(dt.Rows[i]["dm2_address1"].ToString().Split(')').Length < 1)
									{
										dt.Rows[i]["dm2_address1"] = dt.Rows[i]["dm2_addrss1"];
									}
								}
							}
							else
							{
								dt.Rows[i]["dm_count"] = i / 7 + 1;
								dt.Rows[i]["dm_address1"] = dt.Rows[i]["dm_address1"];
								if(dt.Rows[i]["dm2_address1"].ToString() != "")
								{
									if(dt.Rows[i]["dm2_address1"].ToString().Split(')').Length > 1)
									{
										dt.Rows[i]["dm2_post1"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(1,1);
										dt.Rows[i]["dm2_post2"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(2,1);
										dt.Rows[i]["dm2_post3"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(3,1);
										dt.Rows[i]["dm2_post4"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(5,1);
										dt.Rows[i]["dm2_post5"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(6,1);
										dt.Rows[i]["dm2_post6"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[0].Substring(7,1);
										dt.Rows[i]["dm2_address1"] = dt.Rows[i]["dm2_address1"].ToString().Split(')')[1];
									}
									else if(dt.Rows[i]["dm2_address1"].ToString().Split(')').Length < 1)
									{
										dt.Rows[i]["dm2_address1"] = dt.Rows[i]["dm2_addrss1"];
									}
								}
							}
							// Every row gets the same phone_check value from the checkbox.
							if(this.chck_phone.Checked)
							{
								dt.Rows[i]["phone_check"] = "1";
							}
							else
							{
								dt.Rows[i]["phone_check"] = "0";
							}
						}
					}	
				}
				ds.Tables.Add(dt);
				PRINTOUT dm = new PRINTOUT("DM발송",ds);
				dm.ShowDialog();
			}
			catch
			{}
		}
		//폼 종료시
		private void PRINTSEARCH_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saving runs on every close; after register.xml failed to load it writes nothing.
			save_form();
		}
		//F1키로 도움말 보기
		private void PRINTSEARCH_KeyDown(object sender, KeyEventArgs e)
		{
			// Maps each type to a help topic name. An unknown type leaves it empty.
			string helps = "";
			if(type == "사용자변경신청")
			{
				helps = "사용자변경신청대장";
			}
			else if(type == "봉안기간연장신청")
			{
				helps = "봉안기간연장신청대장";
			}
			else if(type == "유택사용신청")
			{
				helps = "유택사용신청대장";
			}
			else if(type == "유골반출신청")
			{
				helps = "유골반출신청대장";
			}
			else if(type == "일일업무현황")
			{
				helps = "일일업무현황";
			}
			else if(type == "일일판매현황")
			{
				helps = "일일판매현황";
			}
			else if(type == "사용허가신청")
			{
				helps = "사용허가신청대장";
			}
			else if(type == "수익내역현황")
			{
				helps = "수익내역현황";
			}
			else if(type == "DM발송")
			{
				helps = "DM발송";
			}
			// KeyPreview is set, so F1 reaches this form handler even while a child control has
			// focus. It opens Help.chm beside the program at the topic name plus .htm.
			if(e.KeyCode == Keys.F1)
			{ 
				System.Windows.Forms.Help.ShowHelp(this,Application.StartupPath + "\\Help.chm",HelpNavigator.Topic,helps + ".htm");
			}
		}
	}
}
