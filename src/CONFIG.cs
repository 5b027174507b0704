/*
 * Shows a settings dialog with tabs for the database and backup paths, three editable pick lists,
 * and facility details with a logo image. The constructor fills the facility fields from the
 * DBCONN object, then reads paths, list entries and the logo path from config.xml in the
 * application's startup folder. Adding to a list rejects blank and duplicate entries, and deleting
 * refuses the "기타" entry. OK rewrites config.xml and then passes the facility fields to the DBCONN
 * object. The backup button copies the database file to a dated .bak file, and closing the form
 * any way but OK or Cancel asks the user to confirm.
 */
namespace Cremation
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Xml;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CONFIG.
	/// </summary>
	public class CONFIG : System.Windows.Forms.Form
	{
		private DBCONN Dbconn;
		private string[] config;
		private string startup_path;
		private string[] company_datas;
		private System.Xml.XmlTextWriter tw;
		private bool form_exit;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tb_backup;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox tb_db;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.Button btn_cancel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button bt_cause_del;
		private System.Windows.Forms.Button bt_cause_add;
		private System.Windows.Forms.TextBox tb_cause;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ListBox list_cause;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btn_point_del;
		private System.Windows.Forms.Button btn_point_add;
		private System.Windows.Forms.TextBox tb_point;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ListBox list_point;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox tb_exemption;
		private System.Windows.Forms.ListBox list_exemption;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox Textbox_fax;
		private System.Windows.Forms.TextBox Textbox_address2;
		private System.Windows.Forms.TextBox Textbox_owner;
		private System.Windows.Forms.TextBox Textbox_state;
		private System.Windows.Forms.TextBox Textbox_phone;
		private System.Windows.Forms.TextBox Textbox_place;
		private System.Windows.Forms.TextBox Textbox_address1;
		private System.Windows.Forms.Button Button_search_address;
		private System.Windows.Forms.Button Button_backup_search;
		private System.Windows.Forms.Button Btn_database;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox Textbox_position;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox Textbox_park;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox Textbox_grave;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox Textbox_stamp;
		private System.Windows.Forms.PictureBox Picture_stamp;
		private System.Windows.Forms.Button btn_stamp;
		private System.Windows.Forms.Label label10;

		/// <summary>
		/// Set to true only by Btn_database_Click when a database file is picked; nothing in this
		/// class resets it or reads it.
		/// </summary>
		public bool change_db=false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Dbconn must be assigned before company_setting runs, because company_setting reads
		/// through it. style runs after InitializeComponent so that the controls it walks already
		/// exist.
		/// </summary>
		public CONFIG(DBCONN Dbconn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			style(this);
			this.Dbconn=Dbconn;
			this.Text="환경설정";
			form_exit=false;
			company_setting();
			// startup_path must be set before config_other_data_set, which builds the config.xml path from
			// it.
			startup_path=Application.StartupPath;
			config_other_data_set();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CONFIG));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.Btn_database = new System.Windows.Forms.Button();
			this.tb_db = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.button7 = new System.Windows.Forms.Button();
			this.Button_backup_search = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tb_backup = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.list_cause = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tb_cause = new System.Windows.Forms.TextBox();
			this.bt_cause_add = new System.Windows.Forms.Button();
			this.bt_cause_del = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.list_point = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tb_point = new System.Windows.Forms.TextBox();
			this.btn_point_add = new System.Windows.Forms.Button();
			this.btn_point_del = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.tb_exemption = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.list_exemption = new System.Windows.Forms.ListBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.Picture_stamp = new System.Windows.Forms.PictureBox();
			this.Textbox_stamp = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.btn_stamp = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.Textbox_address2 = new System.Windows.Forms.TextBox();
			this.Button_search_address = new System.Windows.Forms.Button();
			this.Textbox_fax = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.Textbox_owner = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Textbox_state = new System.Windows.Forms.TextBox();
			this.Textbox_phone = new System.Windows.Forms.TextBox();
			this.Textbox_place = new System.Windows.Forms.TextBox();
			this.Textbox_grave = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.Textbox_address1 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.Textbox_park = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.Textbox_position = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.btn_ok = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Location = new System.Drawing.Point(8, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(488, 288);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox4);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(480, 263);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "기본설정";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.Btn_database);
			this.groupBox4.Controls.Add(this.tb_db);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox4.Location = new System.Drawing.Point(40, 144);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(388, 80);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "데이터 베이스 경로";
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(16, 28);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(40, 16);
			this.label14.TabIndex = 2;
			this.label14.Text = "경 로:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Btn_database
			// 
			this.Btn_database.ForeColor = System.Drawing.Color.Black;
			this.Btn_database.Location = new System.Drawing.Point(312, 24);
			this.Btn_database.Name = "Btn_database";
			this.Btn_database.Size = new System.Drawing.Size(56, 23);
			this.Btn_database.TabIndex = 4;
			this.Btn_database.Text = "검색";
			this.Btn_database.Click += new System.EventHandler(this.Btn_database_Click);
			// 
			// tb_db
			// 
			this.tb_db.BackColor = System.Drawing.Color.White;
			this.tb_db.Enabled = false;
			this.tb_db.Location = new System.Drawing.Point(60, 24);
			this.tb_db.Name = "tb_db";
			this.tb_db.Size = new System.Drawing.Size(244, 21);
			this.tb_db.TabIndex = 3;
			this.tb_db.Text = "";
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(16, 60);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(236, 16);
			this.label10.TabIndex = 11;
			this.label10.Text = "※ 프로그램 재시작후 적용됩니다.";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.button7);
			this.groupBox3.Controls.Add(this.Button_backup_search);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.tb_backup);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox3.Location = new System.Drawing.Point(40, 32);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(388, 76);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "데이터 백업";
			// 
			// button7
			// 
			this.button7.ForeColor = System.Drawing.Color.Black;
			this.button7.Location = new System.Drawing.Point(316, 48);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(56, 23);
			this.button7.TabIndex = 2;
			this.button7.Text = "백 업";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// Button_backup_search
			// 
			this.Button_backup_search.ForeColor = System.Drawing.Color.Black;
			this.Button_backup_search.Location = new System.Drawing.Point(252, 48);
			this.Button_backup_search.Name = "Button_backup_search";
			this.Button_backup_search.Size = new System.Drawing.Size(56, 24);
			this.Button_backup_search.TabIndex = 1;
			this.Button_backup_search.Text = "검 색";
			this.Button_backup_search.Click += new System.EventHandler(this.Button_backup_search_Click);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(12, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "경 로:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tb_backup
			// 
			this.tb_backup.BackColor = System.Drawing.Color.White;
			this.tb_backup.Enabled = false;
			this.tb_backup.Location = new System.Drawing.Point(56, 24);
			this.tb_backup.Name = "tb_backup";
			this.tb_backup.Size = new System.Drawing.Size(324, 21);
			this.tb_backup.TabIndex = 0;
			this.tb_backup.Text = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox6);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(480, 263);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "사망원인";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.list_cause);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.tb_cause);
			this.groupBox6.Controls.Add(this.bt_cause_add);
			this.groupBox6.Controls.Add(this.bt_cause_del);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox6.Location = new System.Drawing.Point(24, 24);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(428, 200);
			this.groupBox6.TabIndex = 29;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "사망 원인 목록에 나올 리스트를 편집합니다.";
			// 
			// list_cause
			// 
			this.list_cause.ItemHeight = 12;
			this.list_cause.Location = new System.Drawing.Point(24, 40);
			this.list_cause.Name = "list_cause";
			this.list_cause.Size = new System.Drawing.Size(156, 136);
			this.list_cause.TabIndex = 0;
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(32, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(52, 16);
			this.label13.TabIndex = 11;
			this.label13.Text = "리스트";
			// 
			// tb_cause
			// 
			this.tb_cause.Location = new System.Drawing.Point(280, 72);
			this.tb_cause.Name = "tb_cause";
			this.tb_cause.Size = new System.Drawing.Size(128, 21);
			this.tb_cause.TabIndex = 3;
			this.tb_cause.Text = "";
			// 
			// bt_cause_add
			// 
			this.bt_cause_add.ForeColor = System.Drawing.Color.Black;
			this.bt_cause_add.Location = new System.Drawing.Point(192, 72);
			this.bt_cause_add.Name = "bt_cause_add";
			this.bt_cause_add.Size = new System.Drawing.Size(76, 23);
			this.bt_cause_add.TabIndex = 1;
			this.bt_cause_add.Text = "<< 추가  ";
			this.bt_cause_add.Click += new System.EventHandler(this.bt_cause_add_Click);
			// 
			// bt_cause_del
			// 
			this.bt_cause_del.ForeColor = System.Drawing.Color.Black;
			this.bt_cause_del.Location = new System.Drawing.Point(192, 120);
			this.bt_cause_del.Name = "bt_cause_del";
			this.bt_cause_del.Size = new System.Drawing.Size(76, 23);
			this.bt_cause_del.TabIndex = 2;
			this.bt_cause_del.Text = "삭제 >> ";
			this.bt_cause_del.Click += new System.EventHandler(this.bt_cause_del_Click);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.Black;
			this.label18.Location = new System.Drawing.Point(288, 96);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(124, 12);
			this.label18.TabIndex = 15;
			this.label18.Text = "※10자 이내로 입력";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox8);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(480, 263);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "사망장소";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.list_point);
			this.groupBox8.Controls.Add(this.label12);
			this.groupBox8.Controls.Add(this.tb_point);
			this.groupBox8.Controls.Add(this.btn_point_add);
			this.groupBox8.Controls.Add(this.btn_point_del);
			this.groupBox8.Controls.Add(this.label17);
			this.groupBox8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox8.Location = new System.Drawing.Point(24, 24);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(428, 200);
			this.groupBox8.TabIndex = 29;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "사망 장소 목록에 나올 리스트를 편집합니다.";
			// 
			// list_point
			// 
			this.list_point.ItemHeight = 12;
			this.list_point.Location = new System.Drawing.Point(24, 40);
			this.list_point.Name = "list_point";
			this.list_point.Size = new System.Drawing.Size(156, 136);
			this.list_point.TabIndex = 0;
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(32, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(52, 16);
			this.label12.TabIndex = 9;
			this.label12.Text = "리스트";
			// 
			// tb_point
			// 
			this.tb_point.Location = new System.Drawing.Point(280, 72);
			this.tb_point.Name = "tb_point";
			this.tb_point.Size = new System.Drawing.Size(128, 21);
			this.tb_point.TabIndex = 3;
			this.tb_point.Text = "";
			// 
			// btn_point_add
			// 
			this.btn_point_add.ForeColor = System.Drawing.Color.Black;
			this.btn_point_add.Location = new System.Drawing.Point(192, 72);
			this.btn_point_add.Name = "btn_point_add";
			this.btn_point_add.Size = new System.Drawing.Size(76, 23);
			this.btn_point_add.TabIndex = 1;
			this.btn_point_add.Text = "<< 추가  ";
			this.btn_point_add.Click += new System.EventHandler(this.btn_point_add_Click);
			// 
			// btn_point_del
			// 
			this.btn_point_del.ForeColor = System.Drawing.Color.Black;
			this.btn_point_del.Location = new System.Drawing.Point(192, 120);
			this.btn_point_del.Name = "btn_point_del";
			this.btn_point_del.Size = new System.Drawing.Size(76, 23);
			this.btn_point_del.TabIndex = 2;
			this.btn_point_del.Text = "삭제 >> ";
			this.btn_point_del.Click += new System.EventHandler(this.btn_point_del_Click);
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Location = new System.Drawing.Point(288, 96);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(124, 12);
			this.label17.TabIndex = 13;
			this.label17.Text = "※10자 이내로 입력";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox9);
			this.tabPage5.Location = new System.Drawing.Point(4, 21);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(480, 263);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "면제사유";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.tb_exemption);
			this.groupBox9.Controls.Add(this.label21);
			this.groupBox9.Controls.Add(this.list_exemption);
			this.groupBox9.Controls.Add(this.button2);
			this.groupBox9.Controls.Add(this.button1);
			this.groupBox9.Controls.Add(this.label20);
			this.groupBox9.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox9.Location = new System.Drawing.Point(24, 24);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(428, 200);
			this.groupBox9.TabIndex = 29;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "면제 사유목록에 나올 리스트를 편집합니다.";
			// 
			// tb_exemption
			// 
			this.tb_exemption.Location = new System.Drawing.Point(280, 72);
			this.tb_exemption.Name = "tb_exemption";
			this.tb_exemption.Size = new System.Drawing.Size(128, 21);
			this.tb_exemption.TabIndex = 3;
			this.tb_exemption.Text = "";
			// 
			// label21
			// 
			this.label21.ForeColor = System.Drawing.Color.Black;
			this.label21.Location = new System.Drawing.Point(288, 96);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(124, 12);
			this.label21.TabIndex = 13;
			this.label21.Text = "※10자 이내로 입력";
			// 
			// list_exemption
			// 
			this.list_exemption.ItemHeight = 12;
			this.list_exemption.Location = new System.Drawing.Point(24, 40);
			this.list_exemption.Name = "list_exemption";
			this.list_exemption.Size = new System.Drawing.Size(156, 136);
			this.list_exemption.TabIndex = 0;
			// 
			// button2
			// 
			this.button2.ForeColor = System.Drawing.Color.Black;
			this.button2.Location = new System.Drawing.Point(192, 72);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(76, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "<< 추가";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.Location = new System.Drawing.Point(192, 120);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(76, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "삭제 >>";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label20
			// 
			this.label20.ForeColor = System.Drawing.Color.Black;
			this.label20.Location = new System.Drawing.Point(32, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 16);
			this.label20.TabIndex = 8;
			this.label20.Text = "리스트";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.groupBox7);
			this.tabPage7.Controls.Add(this.groupBox5);
			this.tabPage7.Location = new System.Drawing.Point(4, 21);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(480, 263);
			this.tabPage7.TabIndex = 5;
			this.tabPage7.Text = "시설정보";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.Picture_stamp);
			this.groupBox7.Controls.Add(this.Textbox_stamp);
			this.groupBox7.Controls.Add(this.label9);
			this.groupBox7.Controls.Add(this.btn_stamp);
			this.groupBox7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox7.Location = new System.Drawing.Point(20, 176);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(440, 76);
			this.groupBox7.TabIndex = 64;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "로고이미지";
			// 
			// Picture_stamp
			// 
			this.Picture_stamp.BackColor = System.Drawing.Color.White;
			this.Picture_stamp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Picture_stamp.Location = new System.Drawing.Point(284, 16);
			this.Picture_stamp.Name = "Picture_stamp";
			this.Picture_stamp.Size = new System.Drawing.Size(150, 50);
			this.Picture_stamp.TabIndex = 64;
			this.Picture_stamp.TabStop = false;
			// 
			// Textbox_stamp
			// 
			this.Textbox_stamp.BackColor = System.Drawing.Color.White;
			this.Textbox_stamp.Location = new System.Drawing.Point(52, 16);
			this.Textbox_stamp.Name = "Textbox_stamp";
			this.Textbox_stamp.ReadOnly = true;
			this.Textbox_stamp.Size = new System.Drawing.Size(220, 21);
			this.Textbox_stamp.TabIndex = 61;
			this.Textbox_stamp.Text = "";
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(12, 20);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(36, 16);
			this.label9.TabIndex = 63;
			this.label9.Text = "경로:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_stamp
			// 
			this.btn_stamp.ForeColor = System.Drawing.Color.Black;
			this.btn_stamp.Location = new System.Drawing.Point(208, 44);
			this.btn_stamp.Name = "btn_stamp";
			this.btn_stamp.Size = new System.Drawing.Size(64, 23);
			this.btn_stamp.TabIndex = 62;
			this.btn_stamp.Text = "검색";
			this.btn_stamp.Click += new System.EventHandler(this.btn_stamp_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.Textbox_address2);
			this.groupBox5.Controls.Add(this.Button_search_address);
			this.groupBox5.Controls.Add(this.Textbox_fax);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.Textbox_owner);
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Controls.Add(this.Textbox_state);
			this.groupBox5.Controls.Add(this.Textbox_phone);
			this.groupBox5.Controls.Add(this.Textbox_place);
			this.groupBox5.Controls.Add(this.Textbox_grave);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.Textbox_address1);
			this.groupBox5.Controls.Add(this.label24);
			this.groupBox5.Controls.Add(this.Textbox_park);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.label23);
			this.groupBox5.Controls.Add(this.Textbox_position);
			this.groupBox5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox5.Location = new System.Drawing.Point(20, 16);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(440, 156);
			this.groupBox5.TabIndex = 29;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "시설에 관련된 정보를 저장합니다.";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(212, 52);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 56;
			this.label6.Text = "직함:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_address2
			// 
			this.Textbox_address2.Location = new System.Drawing.Point(264, 96);
			this.Textbox_address2.Name = "Textbox_address2";
			this.Textbox_address2.Size = new System.Drawing.Size(152, 21);
			this.Textbox_address2.TabIndex = 7;
			this.Textbox_address2.Text = "";
			// 
			// Button_search_address
			// 
			this.Button_search_address.ForeColor = System.Drawing.Color.Black;
			this.Button_search_address.Location = new System.Drawing.Point(200, 96);
			this.Button_search_address.Name = "Button_search_address";
			this.Button_search_address.Size = new System.Drawing.Size(64, 23);
			this.Button_search_address.TabIndex = 6;
			this.Button_search_address.Text = "주소검색";
			this.Button_search_address.Click += new System.EventHandler(this.Button_search_address_Click);
			// 
			// Textbox_fax
			// 
			this.Textbox_fax.Location = new System.Drawing.Point(296, 124);
			this.Textbox_fax.Name = "Textbox_fax";
			this.Textbox_fax.Size = new System.Drawing.Size(120, 21);
			this.Textbox_fax.TabIndex = 9;
			this.Textbox_fax.Text = "";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(212, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 52;
			this.label5.Text = "팩스:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(4, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 46;
			this.label4.Text = "전화번호:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_owner
			// 
			this.Textbox_owner.Location = new System.Drawing.Point(80, 48);
			this.Textbox_owner.MaxLength = 6;
			this.Textbox_owner.Name = "Textbox_owner";
			this.Textbox_owner.Size = new System.Drawing.Size(120, 21);
			this.Textbox_owner.TabIndex = 2;
			this.Textbox_owner.Text = "";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(4, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 45;
			this.label3.Text = "소재지:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_state
			// 
			this.Textbox_state.Location = new System.Drawing.Point(80, 24);
			this.Textbox_state.MaxLength = 20;
			this.Textbox_state.Name = "Textbox_state";
			this.Textbox_state.Size = new System.Drawing.Size(120, 21);
			this.Textbox_state.TabIndex = 0;
			this.Textbox_state.Text = "";
			// 
			// Textbox_phone
			// 
			this.Textbox_phone.Location = new System.Drawing.Point(80, 124);
			this.Textbox_phone.MaxLength = 15;
			this.Textbox_phone.Name = "Textbox_phone";
			this.Textbox_phone.Size = new System.Drawing.Size(120, 21);
			this.Textbox_phone.TabIndex = 8;
			this.Textbox_phone.Text = "";
			// 
			// Textbox_place
			// 
			this.Textbox_place.Location = new System.Drawing.Point(296, 24);
			this.Textbox_place.MaxLength = 20;
			this.Textbox_place.Name = "Textbox_place";
			this.Textbox_place.Size = new System.Drawing.Size(120, 21);
			this.Textbox_place.TabIndex = 1;
			this.Textbox_place.Text = "";
			// 
			// Textbox_grave
			// 
			this.Textbox_grave.Location = new System.Drawing.Point(296, 72);
			this.Textbox_grave.Name = "Textbox_grave";
			this.Textbox_grave.Size = new System.Drawing.Size(120, 21);
			this.Textbox_grave.TabIndex = 5;
			this.Textbox_grave.Text = "";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(4, 52);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 49;
			this.label7.Text = "대표자:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(4, 28);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 50;
			this.label8.Text = "기간명:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_address1
			// 
			this.Textbox_address1.BackColor = System.Drawing.Color.White;
			this.Textbox_address1.Location = new System.Drawing.Point(80, 96);
			this.Textbox_address1.MaxLength = 45;
			this.Textbox_address1.Name = "Textbox_address1";
			this.Textbox_address1.Size = new System.Drawing.Size(120, 21);
			this.Textbox_address1.TabIndex = 39;
			this.Textbox_address1.Text = "";
			// 
			// label24
			// 
			this.label24.ForeColor = System.Drawing.Color.Black;
			this.label24.Location = new System.Drawing.Point(212, 76);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(80, 16);
			this.label24.TabIndex = 60;
			this.label24.Text = "유택명:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_park
			// 
			this.Textbox_park.Location = new System.Drawing.Point(80, 72);
			this.Textbox_park.Name = "Textbox_park";
			this.Textbox_park.Size = new System.Drawing.Size(120, 21);
			this.Textbox_park.TabIndex = 4;
			this.Textbox_park.Text = "";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(212, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 44;
			this.label1.Text = "사용 시설명:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label23
			// 
			this.label23.ForeColor = System.Drawing.Color.Black;
			this.label23.Location = new System.Drawing.Point(4, 76);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(72, 16);
			this.label23.TabIndex = 58;
			this.label23.Text = "봉안명:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Textbox_position
			// 
			this.Textbox_position.Location = new System.Drawing.Point(296, 48);
			this.Textbox_position.Name = "Textbox_position";
			this.Textbox_position.Size = new System.Drawing.Size(120, 21);
			this.Textbox_position.TabIndex = 3;
			this.Textbox_position.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// tabPage6
			// 
			this.tabPage6.Location = new System.Drawing.Point(0, 0);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.TabIndex = 0;
			// 
			// btn_ok
			// 
			this.btn_ok.Location = new System.Drawing.Point(288, 300);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(88, 23);
			this.btn_ok.TabIndex = 10;
			this.btn_ok.Text = "확 인";
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(388, 300);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_cancel.TabIndex = 11;
			this.btn_cancel.Text = "취 소";
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// CONFIG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(504, 338);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CONFIG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "환경설정";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CONFIG_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CONFIG_Closing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Walks the control tree depth-first. Buttons and labels get the system flat style, and
		/// every control that is not a GroupBox is set to black text, so group boxes keep the blue
		/// captions the designer gave them. An exception anywhere ends the whole walk silently and
		/// leaves the remaining controls as they were.
		/// </summary>
		internal static void style(Control parent)
		{
			try
			{
				foreach (Control c in parent.Controls)
				{
					Button b = c as Button;
					GroupBox gb = c as GroupBox;
					Label lbl = c as Label;

					if (b != null) { b.FlatStyle = FlatStyle.System; }
					else if (lbl != null) { lbl.FlatStyle = FlatStyle.System; }

					if (gb == null) { c.ForeColor = Color.Black; }
						 
					style(c);
				}
			}
			catch
			{

			}
		}
		private void config_other_data_set()
		{
			config=new string[4];
			// Nothing here catches reader errors, so a failure to open or parse the file passes to
			// the constructor's caller.
			XmlTextReader reader = new XmlTextReader(startup_path + "\\config.xml");
			reader.XmlResolver=null;
			while(reader.Read())
			{
				if(reader.NodeType==XmlNodeType.Element){
					// Only the inner item elements are matched; the wrapper elements that
					// save_other_datas writes around each list match no case and are passed over.
					// Each matched case calls Read() once to step onto the element's content node
					// and takes its value.
					switch(reader.Name)
					{
						case "cause":
							reader.Read();
							list_cause.Items.Add(reader.Value);
							break;
						case "place":
							reader.Read();
							list_point.Items.Add(reader.Value);
							break;
						case "exemption":
							reader.Read();
							list_exemption.Items.Add(reader.Value);
							break;
						case "DB경로":
							reader.Read();
							tb_db.Text=reader.Value;
							break;
						case "백업위치":
							reader.Read();
							tb_backup.Text=reader.Value;		
							break;		 
						case "stamp":
							reader.Read();
							// Only a text node is used, so a stamp element with no text leaves the
							// path box and picture unchanged.
							if(reader.NodeType==XmlNodeType.Text)
							{
								Textbox_stamp.Text = reader.Value;
								show_image(reader.Value);
							}							
							break;
					}
				}
			}
			reader.Close();
		}
		private void company_setting()
		{
			// Indexes 0 through 9 are read, so the returned array must have at least ten entries.
			string[] data=Dbconn.get_company_data();
			Textbox_phone.Text=data[5];
			Textbox_fax.Text=data[6];
			Textbox_state.Text=data[0];
			Textbox_place.Text=data[1];
			Textbox_owner.Text=data[2];
			Textbox_address1.Text=data[3];
			Textbox_address2.Text=data[4];
			Textbox_position.Text=data[7];
			Textbox_park.Text=data[8];
			Textbox_grave.Text=data[9];
		}
		private void Button_backup_search_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg=new FolderBrowserDialog();
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				tb_backup.Text=dlg.SelectedPath;
			}
		}

		private void Btn_database_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg=new OpenFileDialog();
			dlg.Multiselect=false;
			dlg.Filter="DB Files (*.mdb)|*.mdb|BACKUP Files (*.bak)|*.bak";
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				tb_db.Text=dlg.FileName;
				// Changing the path here affects only config.xml once OK is pressed; the label on
				// this tab says it takes effect after a restart.
				change_db=true;
			}
		}

		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			// Marks the close as intentional so CONFIG_Closing skips its confirmation prompt.
			form_exit=true;
			this.Close();
		}

		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			// Saving runs before closing. The form closes whether or not the save succeeded.
			save_config_datas();
			form_exit=true;
			this.Close();
		}
		private void save_config_datas()
		{
			// The && short-circuits: if writing config.xml fails, the facility data is not saved
			// and the "check again" message is shown.
			if(save_other_datas()&&save_basic_company())
			{
				MessageBox.Show("저장되었습니다.");
			}
			else
			{
				MessageBox.Show("다시확인하세요.");
			}
		}
		/// <summary>
		/// Returns false only when building the array or DBCONN.save_config_data throws; the
		/// exception itself is discarded.
		/// </summary>
		private bool save_basic_company()
		{
			bool check=false;
			try
			{
				company_datas=new string[10]{"","","","","","","","","",""};
				company_datas[0]=Textbox_state.Text;
				company_datas[1]=Textbox_place.Text;
				company_datas[2]=Textbox_address1.Text;
				company_datas[3]=Textbox_address2.Text;
				company_datas[4]=Textbox_owner.Text;
				company_datas[5]=Textbox_phone.Text;
				company_datas[6]=Textbox_fax.Text;
				company_datas[7]=Textbox_position.Text;
				company_datas[8]=Textbox_park.Text;
				company_datas[9]=Textbox_grave.Text;
				Dbconn.save_config_data(company_datas);
				check=true;
			}
			catch
			{
			}
			return check;
		}
		private bool save_other_datas()
		{
			bool check=false;
			try
			{
				// Overwrites the whole file each time, so every setting kept in config.xml must be
				// written here or it is lost on the next save.
				tw = new XmlTextWriter(startup_path + "\\config.xml",null);
				tw.Formatting=Formatting.Indented;
				tw.WriteStartDocument();
				tw.WriteStartElement("config");
				// These element names must match the cases in config_other_data_set, or the values
				// will not be read back on the next open.
				tw.WriteElementString("DB경로",tb_db.Text);
				tw.WriteElementString("백업위치",tb_backup.Text);
				tw.WriteElementString("stamp",Textbox_stamp.Text);
				tw.WriteStartElement("사망장소");
				for(int i=0;i<list_point.Items.Count;i++)
				{
					tw.WriteElementString("place",list_point.Items[i].ToString());
				}
				tw.WriteEndElement();
				tw.WriteStartElement("사망원인");
				for(int i=0;i<list_cause.Items.Count;i++)
				{
					tw.WriteElementString("cause",list_cause.Items[i].ToString());
				}
				tw.WriteEndElement();
				tw.WriteStartElement("면제사유");
				for(int i=0;i<list_exemption.Items.Count;i++)
				{
					tw.WriteElementString("exemption",list_exemption.Items[i].ToString());
				}
				tw.WriteEndElement();
				tw.WriteEndDocument();
				tw.Close();
				check=true;
			}
			catch
			{
			}
			return check;
		}

		/// <summary>
		/// Code 1 checks the cause list, 3 the place list and 4 the exemption list, each against
		/// its own text box. Any other code returns true. The match is an exact, case-sensitive
		/// string comparison, so a copy with a trailing space counts as new.
		/// </summary>
		private bool Check(int check)
		{
			if(check==1)
			{
				for(int i=0;i<list_cause.Items.Count;i++)
				{
					if(list_cause.Items[i].ToString()==tb_cause.Text)
					{					
						return false;
					}
				}
			}
			else if(check==3)
			{
				for(int i=0;i<list_point.Items.Count;i++)
				{
					if(list_point.Items[i].ToString()==tb_point.Text)
					{					
						return false;
					}
				}
			}
			else if(check==4)
			{
				for(int i=0;i<list_exemption.Items.Count;i++)
				{
					if(list_exemption.Items[i].ToString()==tb_exemption.Text)
					{					
						return false;
					}
				}
			}
			return true;
		}

		private void bt_cause_add_Click(object sender, System.EventArgs e)
		{
			// An empty box is refused, but a box holding only spaces is not.
			if(tb_cause.Text!="")
			{
				if(Check(1))
				{
					list_cause.Items.Add(tb_cause.Text);
					tb_cause.Text="";
				}
				else
				{
					MessageBox.Show("리스트 항목에 존재합니다.");
					// The box is cleared on a duplicate too, so the user has to retype the entry
					// to change it.
					tb_cause.Text="";
				}
			}
			else
			{
				MessageBox.Show("값이 입력되지 않았습니다.");
			}
			
		}

		private void btn_point_add_Click(object sender, System.EventArgs e)
		{
			if(tb_point.Text!="")
			{
				if(Check(3))
				{
					list_point.Items.Add(tb_point.Text);
					tb_point.Text="";
				}
				else
				{
					MessageBox.Show("리스트 항목에 존재합니다.");
					tb_point.Text="";
				}
			}
			else
			{
				MessageBox.Show("값이 입력되지 않았습니다.");
			}
			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if(tb_exemption.Text!="")
			{
				if(Check(4))
				{
					list_exemption.Items.Add(tb_exemption.Text);
					tb_exemption.Text="";
				}
				else
				{
					MessageBox.Show("리스트 항목에 존재합니다.");
					tb_exemption.Text="";
				}
			}
			else
			{
				MessageBox.Show("값이 입력되지 않았습니다.");
			}
			
		}

		private void bt_cause_del_Click(object sender, System.EventArgs e)
		{
			if(list_cause.SelectedIndex!=-1)
			{
				// The "기타" entry is protected, so each list always keeps it once it is loaded.
				if(list_cause.SelectedItem.ToString()=="기타")
				{
					MessageBox.Show("기타 항목은 삭제할 수 없습니다.");
					return;
				}
				// Items.Remove removes the first item equal to the selection; the add check keeps
				// entries unique.
				list_cause.Items.Remove(list_cause.SelectedItem);
			}
			else
			{
				MessageBox.Show("삭제할 항목을 선택해 주세요.");
			}
		}

		private void btn_point_del_Click(object sender, System.EventArgs e)
		{
			if(list_point.SelectedIndex!=-1)
			{
				if(list_point.SelectedItem.ToString()=="기타")
				{
					MessageBox.Show("기타 항목은 삭제할 수 없습니다.");
					return;
				}
				list_point.Items.Remove(list_point.SelectedItem);
			}
			else
			{
				MessageBox.Show("삭제할 항목을 선택해 주세요.");
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(list_exemption.SelectedIndex!=-1)
			{
				if(list_exemption.SelectedItem.ToString()=="기타")
				{
					MessageBox.Show("기타 항목은 삭제할 수 없습니다.");
					return;
				}
				list_exemption.Items.Remove(list_exemption.SelectedItem);
			}
			else
			{
				MessageBox.Show("삭제할 항목을 선택해 주세요.");
			}
		}

		private void Button_search_address_Click(object sender, System.EventArgs e)
		{
			ZIP zipform=new ZIP(Dbconn);
			DialogResult ret=zipform.ShowDialog(this);
			// The chosen address is taken when the ZIP dialog returns Cancel, and it is read from
			// that dialog's combo box. If nothing is selected there, the address box is left
			// unchanged.
			if(ret==DialogResult.Cancel)
			{
				if(zipform.cb_zip.SelectedIndex!=-1)
				{
					// Both branches fill the first address box, but only a click on this button
					// moves focus to the detail-address box.
					if(sender==Button_search_address)
					{
						Textbox_address1.Text=zipform.cb_zip.SelectedItem.ToString();
						Textbox_address2.Focus();
					}
					else
					{
						Textbox_address1.Text=zipform.cb_zip.SelectedItem.ToString();
					}
				}
			}

		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			int check=0;
			string basic="";
			string path="";
			string back_path="";
			try
			{
				back_path=tb_backup.Text;	          
				// The "u" format starts with the date as yyyy-MM-dd, and the first ten characters
				// keep just that date. For example, if "<date>.bak" exists, the loop tries
				// "<date>_0.bak", then "<date>_1.bak", and stops at the first name that is free.
				basic=back_path+"\\"+System.DateTime.Now.ToString("u").Substring(0,10);
				path=basic;
				
				while(System.IO.File.Exists(path+".bak"))
				{
					path=basic+"_"+check;
					check++;
				}
				path=path+".bak";
				// Overwrite is allowed, but the loop above has already picked a name that did not
				// exist. Any exception, including an empty or missing source path, shows the
				// failure message.
				File.Copy(tb_db.Text,path,true);
				if(System.IO.File.Exists(path))
				{
			      MessageBox.Show("성공적으로 백업되었습니다.");
				}
			}
			catch
			{
				MessageBox.Show("백업에 실패하였습니다.");
			}
		}

		private void CONFIG_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// form_exit is false when the form is closed from the title bar or the system menu. In
			// that case only a Yes answer lets the close go ahead.
			if(!form_exit)
			{
				if(MessageBox.Show("입력/수정하신 정보는 저장되지 않습니다.\n\n 그래도 닫으시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)!=DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}

		private void btn_stamp_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog dlg=new OpenFileDialog();
				dlg.Multiselect=false;
				dlg.Filter="JPEG Files (*.jpg)|*.jpg|BITMAP Files (*.bmp)|*.bmp";
				if(dlg.ShowDialog()==DialogResult.OK)
				{
					Textbox_stamp.Text = dlg.FileName;
					show_image(dlg.FileName);
				}
			}
			catch{}
		}
		/// <summary>
		/// If the file cannot be loaded as a bitmap, no.jpg from the startup folder is shown
		/// instead. If that also fails, the previous image stays in place.
		/// </summary>
		private void show_image(string path)
		{
			try
			{
				// A Bitmap built from a file keeps that file locked while the image is in use,
				// so the one shown before is disposed when another replaces it.
				Bitmap bit = new Bitmap(path,false);
				if(Picture_stamp.Image!=null)Picture_stamp.Image.Dispose();
				Picture_stamp.Image = bit;
				
			}
			catch
			{
				try
				{
					Bitmap bit = new Bitmap(Application.StartupPath+"\\no.jpg",false);
					if(Picture_stamp.Image!=null)Picture_stamp.Image.Dispose();
					Picture_stamp.Image = bit;
				}
				catch{}
			}
		}

		private void CONFIG_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so F1 reaches this handler whichever control has focus; it opens
			// the settings topic of Help.chm in the startup folder.
			if(e.KeyCode==Keys.F1)
			{
				Help.ShowHelp(this,Application.StartupPath+"\\Help.chm",HelpNavigator.Topic,"환경설정.htm");
			}		
		}
	}
}
