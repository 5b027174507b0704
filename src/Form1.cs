/*
 * Main window of a Windows Forms program: Main builds a DBCONN and opens the form only if it holds
 * a connection. On load, and after the settings dialog closes, main_refresh reads the window title
 * and today's cremation counts into four labels. Menu items that have a click handler open
 * settings, exit, or open a non-modal PRINTSEARCH window owned by this form. Closing the form
 * closes its owned windows first and then the database connection.
 */
namespace Cremation
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 주 화면: 메뉴와 오늘의 화장 현황
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// One connection shared by this form, the settings dialog and every list window;
		/// Form1_Closing closes it.
		/// </summary>
		private DBCONN Dbconn;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menu_file;
		private System.Windows.Forms.MenuItem menu_config;
		private System.Windows.Forms.MenuItem menu_exit;
		private System.Windows.Forms.MenuItem menu_list;
		private System.Windows.Forms.MenuItem menu_using;
		private System.Windows.Forms.MenuItem menu_change;
		private System.Windows.Forms.MenuItem menu_period;
		private System.Windows.Forms.MenuItem menu_grave;
		private System.Windows.Forms.MenuItem menu_out;
		private System.Windows.Forms.MenuItem menu_bar;
		private System.Windows.Forms.MenuItem menu_work;
		private System.Windows.Forms.MenuItem menu_store;
		private System.Windows.Forms.MenuItem menu_merit;
		private System.Windows.Forms.MenuItem menu_dm;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label lbl_day;
		public System.Windows.Forms.Label lbl_month;
		public System.Windows.Forms.Label lbl_year;
		public System.Windows.Forms.Label lbl_all;
		private System.ComponentModel.Container components = null;

		public Form1(DBCONN Dbconn)
		{
			InitializeComponent();
			CONFIG.style(this);
			this.Dbconn = Dbconn;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menu_file = new System.Windows.Forms.MenuItem();
			this.menu_config = new System.Windows.Forms.MenuItem();
			this.menu_exit = new System.Windows.Forms.MenuItem();
			this.menu_list = new System.Windows.Forms.MenuItem();
			this.menu_using = new System.Windows.Forms.MenuItem();
			this.menu_change = new System.Windows.Forms.MenuItem();
			this.menu_period = new System.Windows.Forms.MenuItem();
			this.menu_grave = new System.Windows.Forms.MenuItem();
			this.menu_out = new System.Windows.Forms.MenuItem();
			this.menu_bar = new System.Windows.Forms.MenuItem();
			this.menu_work = new System.Windows.Forms.MenuItem();
			this.menu_store = new System.Windows.Forms.MenuItem();
			this.menu_merit = new System.Windows.Forms.MenuItem();
			this.menu_dm = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbl_day = new System.Windows.Forms.Label();
			this.lbl_month = new System.Windows.Forms.Label();
			this.lbl_year = new System.Windows.Forms.Label();
			this.lbl_all = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menu_file,
																					  this.menu_list});
			// 
			// menu_file
			// 
			this.menu_file.Index = 0;
			this.menu_file.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menu_config,
																					  this.menu_exit});
			this.menu_file.Text = "파일";
			// 
			// menu_config
			// 
			this.menu_config.Index = 0;
			this.menu_config.Text = "환경설정";
			this.menu_config.Click += new System.EventHandler(this.menu_config_Click);
			// 
			// menu_exit
			// 
			this.menu_exit.Index = 1;
			this.menu_exit.Text = "종료";
			this.menu_exit.Click += new System.EventHandler(this.menu_exit_Click);
			// 
			// menu_list
			// 
			this.menu_list.Index = 1;
			this.menu_list.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menu_using,
																					  this.menu_change,
																					  this.menu_period,
																					  this.menu_grave,
																					  this.menu_out,
																					  this.menu_bar,
																					  this.menu_work,
																					  this.menu_store,
																					  this.menu_merit,
																					  this.menu_dm});
			this.menu_list.Text = "업무";
			// 
			// menu_using
			// 
			this.menu_using.Index = 0;
			this.menu_using.Text = "사용허가신청";
			this.menu_using.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_change
			// 
			this.menu_change.Index = 1;
			this.menu_change.Text = "사용자변경신청";
			this.menu_change.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_period
			// 
			this.menu_period.Index = 2;
			this.menu_period.Text = "봉안기간연장신청";
			this.menu_period.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_grave
			// 
			this.menu_grave.Index = 3;
			this.menu_grave.Text = "유택사용신청";
			this.menu_grave.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_out
			// 
			this.menu_out.Index = 4;
			this.menu_out.Text = "유골반출신청";
			this.menu_out.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_bar
			// 
			this.menu_bar.Index = 5;
			this.menu_bar.Text = "-";
			// 
			// menu_work
			// 
			this.menu_work.Index = 6;
			this.menu_work.Text = "일일업무현황";
			this.menu_work.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_store
			// 
			this.menu_store.Index = 7;
			this.menu_store.Text = "일일판매현황";
			this.menu_store.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_merit
			// 
			this.menu_merit.Index = 8;
			this.menu_merit.Text = "수익내역현황";
			this.menu_merit.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// menu_dm
			// 
			this.menu_dm.Index = 9;
			this.menu_dm.Text = "DM발송";
			this.menu_dm.Click += new System.EventHandler(this.menu_list_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lbl_day);
			this.groupBox1.Controls.Add(this.lbl_month);
			this.groupBox1.Controls.Add(this.lbl_year);
			this.groupBox1.Controls.Add(this.lbl_all);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 136);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "화장 현황";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.Text = "오늘";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.Text = "이번 달";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 23);
			this.label3.Text = "올해";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 108);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.Text = "전체";
			// 
			// lbl_day
			// 
			this.lbl_day.Location = new System.Drawing.Point(144, 24);
			this.lbl_day.Name = "lbl_day";
			this.lbl_day.Size = new System.Drawing.Size(120, 23);
			this.lbl_day.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_month
			// 
			this.lbl_month.Location = new System.Drawing.Point(144, 52);
			this.lbl_month.Name = "lbl_month";
			this.lbl_month.Size = new System.Drawing.Size(120, 23);
			this.lbl_month.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_year
			// 
			this.lbl_year.Location = new System.Drawing.Point(144, 80);
			this.lbl_year.Name = "lbl_year";
			this.lbl_year.Size = new System.Drawing.Size(120, 23);
			this.lbl_year.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_all
			// 
			this.lbl_all.Location = new System.Drawing.Point(144, 108);
			this.lbl_all.Name = "lbl_all";
			this.lbl_all.Size = new System.Drawing.Size(120, 23);
			this.lbl_all.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(312, 168);
			this.Controls.Add(this.groupBox1);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 프로그램 시작
		/// </summary>
		[STAThread]
		static void Main()
		{
			DBCONN Dbconn = new DBCONN();
			// DBCONN's own "데이터베이스를 찾을수 없습니다." path leaves no connection: end there.
			if(Dbconn.Dbconn != null) Application.Run(new Form1(Dbconn));
		}

		/// <summary>
		/// 제목과 오늘의 화장 건수를 다시 읽습니다
		/// </summary>
		public void main_refresh()
		{
			this.Text = Dbconn.get_title();
			// The date is passed as a current-culture short date string, and only the first
			// returned row is read.
			DataTable dt = Dbconn.get_fire_status(DateTime.Now.ToShortDateString());
			// With no row for today the title is already updated, but the four labels keep their
			// previous text.
			if(dt.Rows.Count == 0) return;
			lbl_day.Text = dt.Rows[0]["fs_total_day"].ToString();
			lbl_month.Text = dt.Rows[0]["fs_total_month"].ToString();
			lbl_year.Text = dt.Rows[0]["fs_total_year"].ToString();
			lbl_all.Text = dt.Rows[0]["fs_total_all"].ToString();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			main_refresh();
		}

		private void menu_config_Click(object sender, System.EventArgs e)
		{
			CONFIG config = new CONFIG(Dbconn);
			config.ShowDialog();
			// ShowDialog blocks until the dialog closes, so this refresh sees any settings just
			// saved.
			main_refresh();
		}

		//목록 창: 메뉴 글자가 창의 종류, 여러 개를 함께 열 수 있음
		private void menu_list_Click(object sender, System.EventArgs e)
		{
			// Nine menu items share this handler, and the clicked item's text, such as "일일업무현황",
			// tells PRINTSEARCH which list to show.
			PRINTSEARCH search = new PRINTSEARCH(this, ((MenuItem)sender).Text, Dbconn);
			// Setting Owner puts the window in OwnedForms, which Form1_Closing relies on.
			search.Owner = this;
			search.Show();
		}

		private void menu_exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 열린 목록 창을 먼저 닫아 표시항목이 register.xml에 남도록 함
			foreach(Form f in this.OwnedForms) f.Close();
			// Runs only after every owned window has been closed.
			Dbconn.Oledb_Close();
		}
	}
}
