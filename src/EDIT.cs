/*
 * Runs a modal form for four kinds of request about a deceased person: changing the user,
 * extending the enshrinement period, grave use, and remains removal. The constructor takes the
 * request type string and uses it to pick the window icon and which group boxes and date fields
 * are shown. The caller then loads data in one of two ways: out_update_run loads an existing
 * request by its own number, and edit_first_run or the deceased search loads a deceased record by
 * number. The update flag, this_num, i_num, issue and count hold what was loaded. change_input_run
 * uses them to decide whether Dbconn updates an existing request or creates a new one, then offers
 * to print the certificate and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Cremation
{
	public class EDIT : System.Windows.Forms.Form
	{
		private PRINTOUT print;
		/// <summary>
		/// Number of the request being edited; -1 means no existing request is loaded. The search
		/// button resets it to -1, and after a successful save it is replaced with
		/// Dbconn.first_num.
		/// </summary>
		public int this_num = -1;
        DBCONN Dbconn;
		SEARCH search2;
		/// <summary>
		/// Request type string; nearly every method branches on its exact value.
		/// </summary>
		string type ;
		/// <summary>
		/// Number of the deceased record the request belongs to; -1 means none has been chosen yet.
		/// </summary>
		public int i_num ;
		int class_type;

		/// <summary>
		/// True when a save should update the request in this_num rather than insert a new one.
		/// Only out_update_run, edit_first_run and a repeated search for the same deceased set it
		/// to true.
		/// </summary>
		private bool update = false;
		/// <summary>
		/// When true, EDIT_Closing closes the form without asking for confirmation.
		/// </summary>
		private bool form_exit;

		private System.Windows.Forms.Button btn_apply;
		private System.Windows.Forms.Button tb_cancel;
		private System.Windows.Forms.Button Button_d_search;
		private System.Windows.Forms.DateTimePicker Datetime_inputs;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label79;
        private System.Windows.Forms.TextBox txt_u_address;
        private System.Windows.Forms.TextBox txt_u_name;
        private System.Windows.Forms.TextBox txt_u_number;
        private System.Windows.Forms.TextBox txt_u_phone;
        private System.Windows.Forms.TextBox txt_u_cell;
        private System.Windows.Forms.TextBox txt_u_relation;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
        private System.Windows.Forms.TextBox txt_au_relation;
        private System.Windows.Forms.TextBox txt_au_cell;
        private System.Windows.Forms.TextBox txt_au_phone;
        private System.Windows.Forms.Button Btn_add_search;
        private System.Windows.Forms.TextBox txt_d_memo;
        private System.Windows.Forms.TextBox txt_d_address;
        private System.Windows.Forms.TextBox txt_d_name;
        private System.Windows.Forms.TextBox txt_d_number;
        private System.Windows.Forms.TextBox txt_d_date;
        private System.Windows.Forms.TextBox txt_d_place;
        private System.Windows.Forms.TextBox txt_d_cause;
        private System.Windows.Forms.TextBox txt_d_input;
        private System.Windows.Forms.GroupBox Gb_period;
        private System.Windows.Forms.TextBox txt_period_reason;
        private System.Windows.Forms.TextBox txt_period_price;
        private System.Windows.Forms.DateTimePicker Datetime_period_end;
        private System.Windows.Forms.GroupBox Gb_change_user;
        private System.Windows.Forms.TextBox txt_au_number2;
        private System.Windows.Forms.TextBox txt_au_number1;
        private System.Windows.Forms.TextBox txt_au_name1;
        private System.Windows.Forms.TextBox txt_au_address2;
        private System.Windows.Forms.TextBox txt_au_address1;
        private System.Windows.Forms.Button btn_out_print;
        private System.Windows.Forms.Button btn_grave_print;
        private System.Windows.Forms.Button btn_eperiod_print;
        private System.Windows.Forms.Button btn_u_print;
		/// <summary>
		/// Values read from a loaded request and written back unchanged on save. They are cleared
		/// when a different deceased is picked.
		/// </summary>
		private string issue="";
		private string count="";
		/// <summary>
		/// File name stem for the window icon, chosen in the constructor.
		/// </summary>
		private string icon="";
        private DataSet ds_data;
		private System.ComponentModel.Container components = null;
        

		/// <summary>
		/// Every step runs inside a catch-all, so a failure while styling, loading the icon or
		/// laying out the form leaves it partly set up, with no error shown. The apply button
		/// starts hidden, and only park_series_setting makes it visible, for the four known types.
		/// </summary>
		public EDIT(string type,int i_num,DBCONN Dbconn)
		{
			InitializeComponent();
			try
			{

			
				style(this);
				this.type=type;
				this.i_num=i_num;
				this.Dbconn = Dbconn;
				update=false;
				btn_apply.Visible=false;
				form_exit = false;
	
				this.Text = type;
				if(type=="사용자변경신청")
				{
					icon="02";
				}
				else if(type=="봉안기간연장신청")
				{
					icon="03";
				}
				else if(type=="유택사용신청")
				{
					icon="04";
				}
				else
				{
					icon="05";
				}
		
						
				set_icon();
	
	
				park_series_setting();
			}
			catch
			{}
		}


		/// <summary>
		/// Disposes the designer component container along with the form.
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btn_apply = new System.Windows.Forms.Button();
			this.tb_cancel = new System.Windows.Forms.Button();
			this.Button_d_search = new System.Windows.Forms.Button();
			this.Datetime_inputs = new System.Windows.Forms.DateTimePicker();
			this.Gb_period = new System.Windows.Forms.GroupBox();
			this.txt_period_reason = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.txt_period_price = new System.Windows.Forms.TextBox();
			this.Datetime_period_end = new System.Windows.Forms.DateTimePicker();
			this.Gb_change_user = new System.Windows.Forms.GroupBox();
			this.txt_au_relation = new System.Windows.Forms.TextBox();
			this.txt_au_cell = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.txt_au_number2 = new System.Windows.Forms.TextBox();
			this.txt_au_phone = new System.Windows.Forms.TextBox();
			this.txt_au_number1 = new System.Windows.Forms.TextBox();
			this.txt_au_name1 = new System.Windows.Forms.TextBox();
			this.txt_au_address2 = new System.Windows.Forms.TextBox();
			this.Btn_add_search = new System.Windows.Forms.Button();
			this.txt_au_address1 = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label70 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.label74 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label79 = new System.Windows.Forms.Label();
			this.txt_u_address = new System.Windows.Forms.TextBox();
			this.txt_u_name = new System.Windows.Forms.TextBox();
			this.txt_u_number = new System.Windows.Forms.TextBox();
			this.txt_u_phone = new System.Windows.Forms.TextBox();
			this.txt_u_cell = new System.Windows.Forms.TextBox();
			this.txt_u_relation = new System.Windows.Forms.TextBox();
			this.label75 = new System.Windows.Forms.Label();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.txt_d_memo = new System.Windows.Forms.TextBox();
			this.label81 = new System.Windows.Forms.Label();
			this.label82 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.txt_d_address = new System.Windows.Forms.TextBox();
			this.txt_d_name = new System.Windows.Forms.TextBox();
			this.txt_d_number = new System.Windows.Forms.TextBox();
			this.txt_d_date = new System.Windows.Forms.TextBox();
			this.txt_d_place = new System.Windows.Forms.TextBox();
			this.txt_d_cause = new System.Windows.Forms.TextBox();
			this.txt_d_input = new System.Windows.Forms.TextBox();
			this.btn_out_print = new System.Windows.Forms.Button();
			this.btn_grave_print = new System.Windows.Forms.Button();
			this.btn_eperiod_print = new System.Windows.Forms.Button();
			this.btn_u_print = new System.Windows.Forms.Button();
			this.Gb_period.SuspendLayout();
			this.Gb_change_user.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_apply
			// 
            this.btn_apply.Location = new System.Drawing.Point(592, 48);
			this.btn_apply.Name = "btn_apply";
			this.btn_apply.Size = new System.Drawing.Size(112, 23);
			this.btn_apply.TabIndex = 25;
			this.btn_apply.Text = "확 인";
			this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
			// 
			// tb_cancel
			// 
            this.tb_cancel.Location = new System.Drawing.Point(592, 80);
			this.tb_cancel.Name = "tb_cancel";
			this.tb_cancel.Size = new System.Drawing.Size(112, 23);
			this.tb_cancel.TabIndex = 26;
			this.tb_cancel.Text = "취 소";
			this.tb_cancel.Click += new System.EventHandler(this.tb_cancel_Click);
			// 
			// Button_d_search
			// 
			this.Button_d_search.ForeColor = System.Drawing.Color.Black;
			this.Button_d_search.Location = new System.Drawing.Point(172, 20);
			this.Button_d_search.Name = "Button_d_search";
			this.Button_d_search.Size = new System.Drawing.Size(40, 23);
			this.Button_d_search.TabIndex = 2;
			this.Button_d_search.Text = "검색";
			this.Button_d_search.Click += new System.EventHandler(this.Button_d_search_Click);
			// 
			// Datetime_inputs
			// 
			this.Datetime_inputs.Location = new System.Drawing.Point(24, 8);
			this.Datetime_inputs.Name = "Datetime_inputs";
			this.Datetime_inputs.Size = new System.Drawing.Size(116, 21);
			this.Datetime_inputs.TabIndex = 0;
			// 
			// Gb_period
			// 
			this.Gb_period.Controls.Add(this.txt_period_reason);
			this.Gb_period.Controls.Add(this.label36);
			this.Gb_period.Controls.Add(this.label37);
			this.Gb_period.Controls.Add(this.label38);
			this.Gb_period.Controls.Add(this.label39);
			this.Gb_period.Controls.Add(this.txt_period_price);
			this.Gb_period.Controls.Add(this.Datetime_period_end);
			this.Gb_period.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
            this.Gb_period.Location = new System.Drawing.Point(16, 376);
			this.Gb_period.Name = "Gb_period";
			this.Gb_period.Size = new System.Drawing.Size(568, 116);
			this.Gb_period.TabIndex = 3;
			this.Gb_period.TabStop = false;
			this.Gb_period.Text = "변경 정보";
			// 
			// txt_period_reason
			// 
			this.txt_period_reason.Location = new System.Drawing.Point(96, 48);
			this.txt_period_reason.Name = "txt_period_reason";
			this.txt_period_reason.Size = new System.Drawing.Size(212, 21);
			this.txt_period_reason.TabIndex = 17;
			this.txt_period_reason.Text = "";
			// 
			// label36
			// 
			this.label36.ForeColor = System.Drawing.Color.Black;
			this.label36.Location = new System.Drawing.Point(12, 52);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(80, 16);
			this.label36.TabIndex = 5;
			this.label36.Text = "연 장 사 유:";
			this.label36.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label37
			// 
			this.label37.ForeColor = System.Drawing.Color.Black;
			this.label37.Location = new System.Drawing.Point(548, 52);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(16, 23);
			this.label37.TabIndex = 4;
			this.label37.Text = "원";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label38
			// 
			this.label38.ForeColor = System.Drawing.Color.Black;
			this.label38.Location = new System.Drawing.Point(384, 52);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(64, 16);
			this.label38.TabIndex = 3;
			this.label38.Text = "추가 요금:";
			this.label38.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label39
			// 
			this.label39.ForeColor = System.Drawing.Color.Black;
			this.label39.Location = new System.Drawing.Point(4, 24);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(88, 16);
			this.label39.TabIndex = 2;
			this.label39.Text = "연장종료 기간:";
			this.label39.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_period_price
			// 
			this.txt_period_price.Location = new System.Drawing.Point(452, 48);
			this.txt_period_price.MaxLength = 10;
			this.txt_period_price.Name = "txt_period_price";
			this.txt_period_price.Size = new System.Drawing.Size(96, 21);
			this.txt_period_price.TabIndex = 18;
			this.txt_period_price.Text = "0";
			this.txt_period_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Datetime_period_end
			// 
			this.Datetime_period_end.Location = new System.Drawing.Point(96, 20);
			this.Datetime_period_end.Name = "Datetime_period_end";
			this.Datetime_period_end.Size = new System.Drawing.Size(120, 21);
			this.Datetime_period_end.TabIndex = 16;
			// 
			// Gb_change_user
			// 
			this.Gb_change_user.Controls.Add(this.txt_au_relation);
			this.Gb_change_user.Controls.Add(this.txt_au_cell);
			this.Gb_change_user.Controls.Add(this.label40);
			this.Gb_change_user.Controls.Add(this.label41);
			this.Gb_change_user.Controls.Add(this.txt_au_number2);
			this.Gb_change_user.Controls.Add(this.txt_au_phone);
			this.Gb_change_user.Controls.Add(this.txt_au_number1);
			this.Gb_change_user.Controls.Add(this.txt_au_name1);
			this.Gb_change_user.Controls.Add(this.txt_au_address2);
			this.Gb_change_user.Controls.Add(this.Btn_add_search);
			this.Gb_change_user.Controls.Add(this.txt_au_address1);
			this.Gb_change_user.Controls.Add(this.label43);
			this.Gb_change_user.Controls.Add(this.label63);
			this.Gb_change_user.Controls.Add(this.label66);
			this.Gb_change_user.Controls.Add(this.label70);
			this.Gb_change_user.Controls.Add(this.label72);
			this.Gb_change_user.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
            this.Gb_change_user.Location = new System.Drawing.Point(16, 376);
			this.Gb_change_user.Name = "Gb_change_user";
			this.Gb_change_user.Size = new System.Drawing.Size(568, 116);
			this.Gb_change_user.TabIndex = 34;
			this.Gb_change_user.TabStop = false;
			this.Gb_change_user.Text = "변경후 사용자";
			// 
			// txt_au_relation
			// 
			this.txt_au_relation.Location = new System.Drawing.Point(452, 76);
			this.txt_au_relation.MaxLength = 10;
			this.txt_au_relation.Name = "txt_au_relation";
			this.txt_au_relation.Size = new System.Drawing.Size(96, 21);
			this.txt_au_relation.TabIndex = 24;
			this.txt_au_relation.Text = "";
			// 
			// txt_au_cell
			// 
			this.txt_au_cell.Location = new System.Drawing.Point(260, 76);
			this.txt_au_cell.MaxLength = 15;
			this.txt_au_cell.Name = "txt_au_cell";
			this.txt_au_cell.Size = new System.Drawing.Size(96, 21);
			this.txt_au_cell.TabIndex = 23;
			this.txt_au_cell.Text = "";
			// 
			// label40
			// 
			this.label40.ForeColor = System.Drawing.Color.Black;
			this.label40.Location = new System.Drawing.Point(352, 80);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(96, 16);
			this.label40.TabIndex = 16;
			this.label40.Text = "사망자와의관계:";
			this.label40.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label41
			// 
			this.label41.ForeColor = System.Drawing.Color.Black;
			this.label41.Location = new System.Drawing.Point(192, 80);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(64, 16);
			this.label41.TabIndex = 15;
			this.label41.Text = "핸드폰:";
			this.label41.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_au_number2
			// 
			this.txt_au_number2.Location = new System.Drawing.Point(504, 20);
			this.txt_au_number2.MaxLength = 7;
			this.txt_au_number2.Name = "txt_au_number2";
			this.txt_au_number2.Size = new System.Drawing.Size(44, 21);
			this.txt_au_number2.TabIndex = 18;
			this.txt_au_number2.Text = "";
			this.txt_au_number2.TextChanged += new System.EventHandler(this.txt_au_number2_TextChanged);
			// 
			// txt_au_phone
			// 
			this.txt_au_phone.Location = new System.Drawing.Point(72, 76);
			this.txt_au_phone.MaxLength = 15;
			this.txt_au_phone.Name = "txt_au_phone";
			this.txt_au_phone.Size = new System.Drawing.Size(96, 21);
			this.txt_au_phone.TabIndex = 22;
			this.txt_au_phone.Text = "";
			// 
			// txt_au_number1
			// 
			this.txt_au_number1.Location = new System.Drawing.Point(452, 20);
			this.txt_au_number1.MaxLength = 6;
			this.txt_au_number1.Name = "txt_au_number1";
			this.txt_au_number1.Size = new System.Drawing.Size(40, 21);
			this.txt_au_number1.TabIndex = 17;
			this.txt_au_number1.Text = "";
			this.txt_au_number1.TextChanged += new System.EventHandler(this.txt_au_number1_TextChanged);
			// 
			// txt_au_name1
			// 
			this.txt_au_name1.Location = new System.Drawing.Point(72, 20);
			this.txt_au_name1.MaxLength = 6;
			this.txt_au_name1.Name = "txt_au_name1";
			this.txt_au_name1.Size = new System.Drawing.Size(96, 21);
			this.txt_au_name1.TabIndex = 16;
			this.txt_au_name1.Text = "";
			// 
			// txt_au_address2
			// 
			this.txt_au_address2.Location = new System.Drawing.Point(332, 48);
			this.txt_au_address2.MaxLength = 40;
			this.txt_au_address2.Name = "txt_au_address2";
			this.txt_au_address2.Size = new System.Drawing.Size(216, 21);
			this.txt_au_address2.TabIndex = 21;
			this.txt_au_address2.Text = "";
			// 
			// Btn_add_search
			// 
			this.Btn_add_search.BackColor = System.Drawing.SystemColors.Control;
			this.Btn_add_search.ForeColor = System.Drawing.Color.Black;
			this.Btn_add_search.Location = new System.Drawing.Point(268, 48);
			this.Btn_add_search.Name = "Btn_add_search";
			this.Btn_add_search.Size = new System.Drawing.Size(64, 23);
			this.Btn_add_search.TabIndex = 20;
			this.Btn_add_search.Text = "주소검색";
			this.Btn_add_search.Click += new System.EventHandler(this.Btn_add_search_Click);
			// 
			// txt_au_address1
			// 
			this.txt_au_address1.Location = new System.Drawing.Point(72, 48);
			this.txt_au_address1.Name = "txt_au_address1";
			this.txt_au_address1.ReadOnly = true;
			this.txt_au_address1.Size = new System.Drawing.Size(196, 21);
			this.txt_au_address1.TabIndex = 19;
			this.txt_au_address1.Text = "";
			// 
			// label43
			// 
			this.label43.ForeColor = System.Drawing.Color.Black;
			this.label43.Location = new System.Drawing.Point(4, 52);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(64, 16);
			this.label43.TabIndex = 4;
			this.label43.Text = "주  소:";
			this.label43.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(494, 24);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(12, 16);
			this.label63.TabIndex = 3;
			this.label63.Text = "-";
			// 
			// label66
			// 
			this.label66.ForeColor = System.Drawing.Color.Black;
			this.label66.Location = new System.Drawing.Point(4, 80);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(64, 16);
			this.label66.TabIndex = 2;
			this.label66.Text = "전화번호:";
			this.label66.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label70
			// 
			this.label70.ForeColor = System.Drawing.Color.Black;
			this.label70.Location = new System.Drawing.Point(352, 24);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(96, 16);
			this.label70.TabIndex = 1;
			this.label70.Text = "주민등록번호:";
			this.label70.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label72
			// 
			this.label72.ForeColor = System.Drawing.Color.Black;
			this.label72.Location = new System.Drawing.Point(4, 24);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(64, 16);
			this.label72.TabIndex = 0;
			this.label72.Text = "성  명:";
			this.label72.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.label74);
			this.groupBox12.Controls.Add(this.label76);
			this.groupBox12.Controls.Add(this.label77);
			this.groupBox12.Controls.Add(this.label78);
			this.groupBox12.Controls.Add(this.label79);
			this.groupBox12.Controls.Add(this.txt_u_address);
			this.groupBox12.Controls.Add(this.txt_u_name);
			this.groupBox12.Controls.Add(this.txt_u_number);
			this.groupBox12.Controls.Add(this.txt_u_phone);
			this.groupBox12.Controls.Add(this.txt_u_cell);
			this.groupBox12.Controls.Add(this.txt_u_relation);
			this.groupBox12.Controls.Add(this.label75);
			this.groupBox12.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
            this.groupBox12.Location = new System.Drawing.Point(16, 252);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(568, 116);
			this.groupBox12.TabIndex = 2;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "사용자 정보";
			// 
			// label74
			// 
			this.label74.ForeColor = System.Drawing.Color.Black;
			this.label74.Location = new System.Drawing.Point(192, 80);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(64, 16);
			this.label74.TabIndex = 5;
			this.label74.Text = "핸드폰:";
			this.label74.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label76
			// 
			this.label76.ForeColor = System.Drawing.Color.Black;
			this.label76.Location = new System.Drawing.Point(364, 24);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(84, 16);
			this.label76.TabIndex = 3;
			this.label76.Text = "주민등록번호:";
			this.label76.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label77
			// 
			this.label77.ForeColor = System.Drawing.Color.Black;
			this.label77.Location = new System.Drawing.Point(4, 80);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(64, 16);
			this.label77.TabIndex = 2;
			this.label77.Text = "전  화:";
			this.label77.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label78
			// 
			this.label78.ForeColor = System.Drawing.Color.Black;
			this.label78.Location = new System.Drawing.Point(4, 24);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(64, 16);
			this.label78.TabIndex = 1;
			this.label78.Text = "성  명:";
			this.label78.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label79
			// 
			this.label79.ForeColor = System.Drawing.Color.Black;
			this.label79.Location = new System.Drawing.Point(4, 52);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(64, 16);
			this.label79.TabIndex = 0;
			this.label79.Text = "주  소:";
			this.label79.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_address
			// 
			this.txt_u_address.BackColor = System.Drawing.Color.White;
			this.txt_u_address.Enabled = false;
			this.txt_u_address.Location = new System.Drawing.Point(72, 48);
			this.txt_u_address.Name = "txt_u_address";
			this.txt_u_address.Size = new System.Drawing.Size(476, 21);
			this.txt_u_address.TabIndex = 12;
			this.txt_u_address.Text = "";
			// 
			// txt_u_name
			// 
			this.txt_u_name.BackColor = System.Drawing.Color.White;
			this.txt_u_name.Enabled = false;
			this.txt_u_name.Location = new System.Drawing.Point(72, 20);
			this.txt_u_name.Name = "txt_u_name";
			this.txt_u_name.Size = new System.Drawing.Size(96, 21);
			this.txt_u_name.TabIndex = 10;
			this.txt_u_name.Text = "";
			// 
			// txt_u_number
			// 
			this.txt_u_number.BackColor = System.Drawing.Color.White;
			this.txt_u_number.Enabled = false;
			this.txt_u_number.Location = new System.Drawing.Point(452, 20);
			this.txt_u_number.Name = "txt_u_number";
			this.txt_u_number.Size = new System.Drawing.Size(96, 21);
			this.txt_u_number.TabIndex = 11;
			this.txt_u_number.Text = "";
			// 
			// txt_u_phone
			// 
			this.txt_u_phone.BackColor = System.Drawing.Color.White;
			this.txt_u_phone.Enabled = false;
			this.txt_u_phone.Location = new System.Drawing.Point(72, 76);
			this.txt_u_phone.Name = "txt_u_phone";
			this.txt_u_phone.Size = new System.Drawing.Size(96, 21);
			this.txt_u_phone.TabIndex = 13;
			this.txt_u_phone.Text = "";
			// 
			// txt_u_cell
			// 
			this.txt_u_cell.BackColor = System.Drawing.Color.White;
			this.txt_u_cell.Enabled = false;
			this.txt_u_cell.Location = new System.Drawing.Point(260, 76);
			this.txt_u_cell.Name = "txt_u_cell";
			this.txt_u_cell.Size = new System.Drawing.Size(96, 21);
			this.txt_u_cell.TabIndex = 14;
			this.txt_u_cell.Text = "";
			// 
			// txt_u_relation
			// 
			this.txt_u_relation.BackColor = System.Drawing.Color.White;
			this.txt_u_relation.Enabled = false;
			this.txt_u_relation.Location = new System.Drawing.Point(452, 76);
			this.txt_u_relation.Name = "txt_u_relation";
			this.txt_u_relation.Size = new System.Drawing.Size(96, 21);
			this.txt_u_relation.TabIndex = 15;
			this.txt_u_relation.Text = "";
			// 
			// label75
			// 
			this.label75.ForeColor = System.Drawing.Color.Black;
			this.label75.Location = new System.Drawing.Point(352, 80);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(96, 16);
			this.label75.TabIndex = 4;
			this.label75.Text = "사망자와의관계:";
			this.label75.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox13
			// 
			this.groupBox13.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox13.Controls.Add(this.txt_d_memo);
			this.groupBox13.Controls.Add(this.label81);
			this.groupBox13.Controls.Add(this.label82);
			this.groupBox13.Controls.Add(this.label84);
			this.groupBox13.Controls.Add(this.label85);
			this.groupBox13.Controls.Add(this.label86);
			this.groupBox13.Controls.Add(this.label87);
			this.groupBox13.Controls.Add(this.label88);
			this.groupBox13.Controls.Add(this.label89);
			this.groupBox13.Controls.Add(this.txt_d_address);
			this.groupBox13.Controls.Add(this.txt_d_name);
			this.groupBox13.Controls.Add(this.txt_d_number);
			this.groupBox13.Controls.Add(this.txt_d_date);
			this.groupBox13.Controls.Add(this.txt_d_place);
			this.groupBox13.Controls.Add(this.txt_d_cause);
			this.groupBox13.Controls.Add(this.txt_d_input);
			this.groupBox13.Controls.Add(this.Button_d_search);
			this.groupBox13.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
            this.groupBox13.Location = new System.Drawing.Point(16, 40);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(568, 204);
			this.groupBox13.TabIndex = 1;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "사망자 정보";
			// 
			// txt_d_memo
			// 
			this.txt_d_memo.BackColor = System.Drawing.Color.White;
			this.txt_d_memo.Enabled = false;
			this.txt_d_memo.Location = new System.Drawing.Point(72, 132);
			this.txt_d_memo.Multiline = true;
			this.txt_d_memo.Name = "txt_d_memo";
			this.txt_d_memo.Size = new System.Drawing.Size(476, 56);
			this.txt_d_memo.TabIndex = 9;
			this.txt_d_memo.Text = "";
			// 
			// label81
			// 
			this.label81.ForeColor = System.Drawing.Color.Black;
			this.label81.Location = new System.Drawing.Point(4, 108);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(64, 16);
			this.label81.TabIndex = 14;
			this.label81.Text = "입력일:";
			this.label81.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label82
			// 
			this.label82.ForeColor = System.Drawing.Color.Black;
			this.label82.Location = new System.Drawing.Point(8, 136);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(60, 16);
			this.label82.TabIndex = 12;
			this.label82.Text = "비 고:";
			this.label82.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label84
			// 
			this.label84.ForeColor = System.Drawing.Color.Black;
			this.label84.Location = new System.Drawing.Point(184, 80);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(72, 16);
			this.label84.TabIndex = 10;
			this.label84.Text = "사 망 장 소:";
			this.label84.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label85
			// 
			this.label85.ForeColor = System.Drawing.Color.Black;
			this.label85.Location = new System.Drawing.Point(364, 24);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(84, 16);
			this.label85.TabIndex = 8;
			this.label85.Text = "주민등록번호:";
			this.label85.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label86
			// 
			this.label86.ForeColor = System.Drawing.Color.Black;
			this.label86.Location = new System.Drawing.Point(376, 80);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(72, 16);
			this.label86.TabIndex = 5;
			this.label86.Text = "사망원인:";
			this.label86.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label87
			// 
			this.label87.ForeColor = System.Drawing.Color.Black;
			this.label87.Location = new System.Drawing.Point(8, 80);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(60, 16);
			this.label87.TabIndex = 4;
			this.label87.Text = "사망일자:";
			this.label87.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label88
			// 
			this.label88.ForeColor = System.Drawing.Color.Black;
			this.label88.Location = new System.Drawing.Point(8, 24);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(60, 16);
			this.label88.TabIndex = 1;
			this.label88.Text = "이 름:";
			this.label88.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label89
			// 
			this.label89.ForeColor = System.Drawing.Color.Black;
			this.label89.Location = new System.Drawing.Point(8, 52);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(60, 16);
			this.label89.TabIndex = 0;
			this.label89.Text = "주 소:";
			this.label89.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_address
			// 
			this.txt_d_address.BackColor = System.Drawing.Color.White;
			this.txt_d_address.Enabled = false;
			this.txt_d_address.Location = new System.Drawing.Point(72, 48);
			this.txt_d_address.Name = "txt_d_address";
			this.txt_d_address.Size = new System.Drawing.Size(476, 21);
			this.txt_d_address.TabIndex = 4;
			this.txt_d_address.Text = "";
			// 
			// txt_d_name
			// 
			this.txt_d_name.BackColor = System.Drawing.Color.White;
			this.txt_d_name.Enabled = false;
			this.txt_d_name.Location = new System.Drawing.Point(72, 20);
			this.txt_d_name.Name = "txt_d_name";
			this.txt_d_name.Size = new System.Drawing.Size(96, 21);
			this.txt_d_name.TabIndex = 1;
			this.txt_d_name.Text = "";
			// 
			// txt_d_number
			// 
			this.txt_d_number.BackColor = System.Drawing.Color.White;
			this.txt_d_number.Enabled = false;
			this.txt_d_number.Location = new System.Drawing.Point(452, 20);
			this.txt_d_number.Name = "txt_d_number";
			this.txt_d_number.Size = new System.Drawing.Size(96, 21);
			this.txt_d_number.TabIndex = 3;
			this.txt_d_number.Text = "";
			// 
			// txt_d_date
			// 
			this.txt_d_date.BackColor = System.Drawing.Color.White;
			this.txt_d_date.Enabled = false;
			this.txt_d_date.Location = new System.Drawing.Point(72, 76);
			this.txt_d_date.Name = "txt_d_date";
			this.txt_d_date.Size = new System.Drawing.Size(96, 21);
			this.txt_d_date.TabIndex = 5;
			this.txt_d_date.Text = "";
			// 
			// txt_d_place
			// 
			this.txt_d_place.BackColor = System.Drawing.Color.White;
			this.txt_d_place.Enabled = false;
			this.txt_d_place.Location = new System.Drawing.Point(260, 76);
			this.txt_d_place.Name = "txt_d_place";
			this.txt_d_place.Size = new System.Drawing.Size(96, 21);
			this.txt_d_place.TabIndex = 6;
			this.txt_d_place.Text = "";
			// 
			// txt_d_cause
			// 
			this.txt_d_cause.BackColor = System.Drawing.Color.White;
			this.txt_d_cause.Enabled = false;
			this.txt_d_cause.Location = new System.Drawing.Point(452, 76);
			this.txt_d_cause.Name = "txt_d_cause";
			this.txt_d_cause.Size = new System.Drawing.Size(96, 21);
			this.txt_d_cause.TabIndex = 7;
			this.txt_d_cause.Text = "";
			// 
			// txt_d_input
			// 
			this.txt_d_input.BackColor = System.Drawing.Color.White;
			this.txt_d_input.Enabled = false;
			this.txt_d_input.Location = new System.Drawing.Point(72, 104);
			this.txt_d_input.Name = "txt_d_input";
			this.txt_d_input.Size = new System.Drawing.Size(192, 21);
			this.txt_d_input.TabIndex = 8;
			this.txt_d_input.Text = "";
			// 
			// btn_out_print
			// 
            this.btn_out_print.Location = new System.Drawing.Point(592, 436);
			this.btn_out_print.Name = "btn_out_print";
			this.btn_out_print.Size = new System.Drawing.Size(112, 23);
			this.btn_out_print.TabIndex = 29;
			this.btn_out_print.Text = "유골반출증명서";
			this.btn_out_print.Visible = false;
			this.btn_out_print.Click += new System.EventHandler(this.btn_out_print_Click);
			// 
			// btn_grave_print
			// 
            this.btn_grave_print.Location = new System.Drawing.Point(592, 468);
			this.btn_grave_print.Name = "btn_grave_print";
			this.btn_grave_print.Size = new System.Drawing.Size(112, 23);
			this.btn_grave_print.TabIndex = 30;
			this.btn_grave_print.Text = "유택동산증명서";
			this.btn_grave_print.Visible = false;
			this.btn_grave_print.Click += new System.EventHandler(this.btn_grave_print_Click);
			// 
			// btn_eperiod_print
			// 
            this.btn_eperiod_print.Location = new System.Drawing.Point(592, 404);
			this.btn_eperiod_print.Name = "btn_eperiod_print";
			this.btn_eperiod_print.Size = new System.Drawing.Size(112, 23);
			this.btn_eperiod_print.TabIndex = 28;
			this.btn_eperiod_print.Text = "기간연장증명서";
			this.btn_eperiod_print.Visible = false;
			this.btn_eperiod_print.Click += new System.EventHandler(this.btn_eperiod_print_Click);
			// 
			// btn_u_print
			// 
            this.btn_u_print.Location = new System.Drawing.Point(592, 372);
			this.btn_u_print.Name = "btn_u_print";
			this.btn_u_print.Size = new System.Drawing.Size(112, 23);
			this.btn_u_print.TabIndex = 27;
			this.btn_u_print.Text = "사용자변경증명서";
			this.btn_u_print.Visible = false;
			this.btn_u_print.Click += new System.EventHandler(this.btn_u_print_Click);
			// 
			// EDIT
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(712, 506);
			this.Controls.Add(this.btn_u_print);
			this.Controls.Add(this.btn_eperiod_print);
			this.Controls.Add(this.btn_grave_print);
			this.Controls.Add(this.btn_out_print);
			this.Controls.Add(this.Gb_period);
			this.Controls.Add(this.Gb_change_user);
			this.Controls.Add(this.groupBox12);
			this.Controls.Add(this.groupBox13);
			this.Controls.Add(this.Datetime_inputs);
			this.Controls.Add(this.btn_apply);
			this.Controls.Add(this.tb_cancel);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EDIT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EDIT_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EDIT_Closing);
			this.Gb_period.ResumeLayout(false);
			this.Gb_change_user.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Walks the control tree recursively. Buttons and labels get the system flat style. Every
		/// control except a group box is painted black, so group box captions keep the blue set in
		/// the designer while the labels inside them turn black.
		/// </summary>
		private void style(Control parent)
		{
			try
			{
				foreach (Control c in parent.Controls )
				{			
					Button Btn = c as Button;
					GroupBox Ggb = c as GroupBox;
					Label lb = c as Label;

				
					if(Btn != null)
					{
                        Btn.FlatStyle = FlatStyle.System;	
					}
					else if( lb != null)
					{
						lb.FlatStyle = FlatStyle.System;
					}

				
					if( Ggb == null)
					{
						c.ForeColor = Color.Black;

					}
					style(c);
				}
			}
			catch 
			{ }
	}
		/// <summary>
		/// Configures the layout for the current type. For a type outside the four listed, both
		/// lower group boxes stay visible on top of each other and the apply button stays hidden.
		/// </summary>
		private void park_series_setting()
		{
		
				try
				{
					if(type =="사용자변경신청")
					{

						// Gb_period and Gb_change_user share the same location, so each type hides
						// the one it does not use.
						Gb_period.Visible = false;
						btn_apply.Visible = true;
					}
					else if(type=="봉안기간연장신청")
					{

						Gb_change_user.Visible = false;
						btn_apply.Visible = true;
					}
					else if(type=="유택사용신청")
					{

						// The grave-use and removal types reuse the period group box as a single
						// date picker. Its label is relabelled and the reason, price and currency
						// controls are hidden.
						Gb_period.Visible = true;
						label39.Text="사용일자:";
						txt_period_reason.Visible=false;
						txt_period_price.Visible=false;
						label36.Visible=false;
						label38.Visible=false;
						label37.Visible=false;
						Gb_change_user.Visible = false;
						btn_apply.Visible = true;
					}
					else if(type=="유골반출신청")
					{
						Gb_period.Visible = true;
						label39.Text="반출일자::";
						txt_period_reason.Visible=false;
						txt_period_price.Visible=false;
						label36.Visible=false;
						label38.Visible=false;
						label37.Visible=false;
						Gb_change_user.Visible = false;
						btn_apply.Visible = true;
					}
				}
				catch
				{ }
	
		}
		/// <summary>
		/// Loads an existing request by its number and switches the form to update mode. Fields are
		/// filled from string arrays returned by Dbconn, and the indexes used here must match that
		/// layout. If any step throws, for example an index out of range or a date that cannot be
		/// parsed, the rest is skipped silently. Fields set before that point stay filled, and
		/// update stays true.
		/// </summary>
		public void out_update_run(int num)
		{
			try
			{
				this_num= num;
				string [] d_single = new string[]{"","","","","","","","","","",""} ;
				string [] user_info = new string[]{"","","","","","","","","","",""} ;
				string [] extension_info = new string[]{"","","","","",""};
				if(type=="유택사용신청" || type=="유골반출신청")
				{
					// For grave and removal requests, issue is taken from a separate query here.
					// The other two types read it later from their own arrays.
					issue = Dbconn.get_other_issue(type,num).ToString();
				}
				update=true;

				d_single = Dbconn.user_change_deader(type,this_num);
				// The deceased number comes from the loaded request, so later saves and prints
				// refer to the right deceased.
				this.i_num =  Convert.ToInt32(d_single[8]);
		

				if(type=="사용자변경신청")
				{
					// Mode 2 returns the new user, which fills the editable fields. Mode 1 returns
					// the previous user, which fills the read-only user box. Every other type uses
					// mode 3, which fills the read-only box.
					extension_info = Dbconn.user_change_after_user(type,this_num,2);
									
					user_info = Dbconn.user_change_after_user(type,this_num,1);
				}
				else
				{
					 extension_info =Dbconn.user_change_after_user(type,this_num,3);
				}

				// The request date comes from index 8 of whichever array mode returned. The grave
				// and removal branch below overwrites it again.
				Datetime_inputs.Value = Convert.ToDateTime(extension_info[8]);
			
				txt_d_name.Text = d_single[0];
				txt_d_number.Text = d_single[1];
				txt_d_address.Text= d_single[2];
				txt_d_date.Text= d_single[3];
				txt_d_place.Text= d_single[4];
				txt_d_cause.Text= d_single[5];
				txt_d_memo.Text= d_single[7];
				txt_d_input.Text= d_single[9];
				if(type=="사용자변경신청")
				{
					this.btn_u_print.Visible=true;
					txt_u_name.Text  = user_info[0];
					txt_u_address.Text  = user_info[2] + " " + user_info[3];
					txt_u_number.Text  = user_info[1];
					txt_u_phone.Text  = user_info[5];
					txt_u_cell.Text  = user_info[6];
					txt_u_relation.Text  = user_info[4];
					txt_au_name1.Text  = extension_info[0];
					txt_au_address1.Text  = extension_info[3];
					txt_au_address2.Text  = extension_info[4];
					// The resident number is split only when it contains a dash. "A-B" puts A in
					// the first box and B in the second; a value without a dash leaves both boxes
					// as they were.
					if(extension_info[2] !="")
					{
						if(extension_info[2].Split('-').Length>1)
						{
							txt_au_number1.Text  = extension_info[2].Split('-')[0];
							txt_au_number2.Text  = extension_info[2].Split('-')[1];
						}
					}

					txt_au_phone.Text  = extension_info[6];
					txt_au_cell.Text  = extension_info[7];
					txt_au_relation.Text  = extension_info[5];
					count = extension_info[12];
					issue = extension_info[13];
				}
				else if(type=="봉안기간연장신청")
				{
					this.btn_eperiod_print.Visible=true;
					string [] period = new string[]{"","","",""} ;
					// Index 0 of the period data is the extension end date. Indexes 1 to 4 fill
					// the reason, the price, issue and count.
					period = Dbconn.period_update_get_data(num);
					//변경전
					txt_u_name.Text  = extension_info[0];
					txt_u_address.Text  = extension_info[2] + " " + extension_info[3];
					txt_u_number.Text  = extension_info[1];
					txt_u_phone.Text  = extension_info[5];
					txt_u_cell.Text  = extension_info[6];
					txt_u_relation.Text  = extension_info[4];

					Datetime_period_end.Value= Convert.ToDateTime(period[0]);
					txt_period_reason.Text= period[1];
					txt_period_price.Text= period[2];
					issue = period[3];
					count = period[4];
				
				}
				
				else if(type=="유택사용신청" || type=="유골반출신청")
				{
					if(type=="유택사용신청")
					{
						this.btn_grave_print.Visible=true;
					}
					else
					{
						this.btn_out_print.Visible=true;
					}
					// Index 0 fills the end-date picker and index 1 the request-date picker.
					string [] date = Dbconn.grave_out_date(type,this_num,"");
					//변경전
					txt_u_name.Text  = extension_info[0];
					txt_u_address.Text  = extension_info[2] + " " + extension_info[3];
					txt_u_number.Text  = extension_info[1];
					txt_u_phone.Text  = extension_info[5];
					txt_u_cell.Text  = extension_info[6];
					txt_u_relation.Text  = extension_info[4];
	
					Datetime_period_end.Value = Convert.ToDateTime(date[0]);
					Datetime_inputs.Value= Convert.ToDateTime(date[1]);
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Sets form_exit first so that EDIT_Closing does not ask again.
		/// </summary>
		private void tb_cancel_Click(object sender, System.EventArgs e)
		{
			form_exit = true;
			this.Close();
		}

		private void btn_apply_Click(object sender, System.EventArgs e)
		{
			change_input_run();
		}
		/// <summary>
		/// Validates the form, builds the string arrays for the current type and sends them to the
		/// insert or update call on Dbconn. On success it sets form_exit, shows only that type's
		/// print button, disables apply so the same data cannot be saved twice, and offers to
		/// print. Before printing it switches this_num to Dbconn.first_num. Then it closes the
		/// form. Any exception is caught and shown as a generic retry message.
		/// </summary>
		private void change_input_run()
		{
			try
			{
				// Update mode needs a loaded request number. Insert mode needs a chosen deceased.
				if(update ==true && this_num==-1)
				{
					MessageBox.Show("사망자를 검색하세요.");
				}
				else if(update ==false && i_num==-1)
				{
					MessageBox.Show("사망자를 검색하세요.");
				}
				else
				{
				string [] work_data = new string[]{"","","","","",""} ;
				string [] user_data = new string[]{"","","","","","","","","","",""} ;
				string [] period_data = new string[]{"","","","",""} ;
				string [] workother = new string[]{"","","","","","","",} ;
				
				if(type=="사용자변경신청")
				{
					user_data = new string[]{"","","","","","","","","","",""} ;
					// Index 4 starts as "-1" but is always overwritten with this_num before the
					// call.
					work_data = new string[]{"","","","","-1",""} ;
					if(txt_au_name1.Text.Trim()=="")
					{
						MessageBox.Show("사용자 성명을 입력하세요.");
					}
					else if(txt_au_address1.Text ==""  || txt_au_address2.Text =="")
					{
						MessageBox.Show("주소를 확인하세요.");
					}
					else
					{
						user_data[0] = txt_au_name1.Text ;
						user_data[2] = txt_au_address1.Text ;
						user_data[3] = txt_au_address2.Text;
						// The two halves are joined with a dash only when both are filled;
						// otherwise an empty string is stored.
						if(txt_au_number1.Text !="" && txt_au_number2.Text !="")
						{
							user_data[4] = txt_au_number1.Text + "-" +txt_au_number2.Text;
						}
						else
						{
							user_data[4] = "";
						}
						user_data[5] =	txt_au_relation.Text;
						user_data[6] =	txt_au_phone.Text;
						user_data[7] =	txt_au_cell.Text;
			
						// Dates are sent as short date strings, so their format follows the
						// current culture.
						user_data[8] = Datetime_inputs.Value.ToShortDateString();
						user_data[9] = this_num.ToString();
						// count and issue are carried through from the loaded request; for a new
						// request they are empty strings.
						user_data[10] = count;
						work_data[0]=  Datetime_inputs.Value.ToShortDateString();
						work_data[1]=  "1";
						work_data[2]=  this.i_num.ToString();
						work_data[3]=  "2";
						work_data[4]=this_num.ToString();
						work_data[5]=issue;

						if(update==true)
						{
							if(Dbconn.user_change_update(work_data,user_data)==true)
							{
								form_exit = true;
								btn_u_print.Visible=true;
								btn_eperiod_print.Visible=false;
								btn_out_print.Visible=false;
								btn_grave_print.Visible=false;
								btn_apply.Enabled=false;
								if(MessageBox.Show("변경되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
								{
									// this_num becomes the number Dbconn reports after the save,
									// so print_dataset_set looks up the record just written.
									this_num = Dbconn.first_num ;
									print_dataset_set();
								}

								this.Close();
							}
							else
							{
								MessageBox.Show("다시 확인하세요.");
							}
						}
						else
						{
							if(Dbconn.user_data_change(work_data,user_data)==true)
							{
								form_exit = true;
								btn_u_print.Visible=true;
								btn_eperiod_print.Visible=false;
								btn_out_print.Visible=false;
								btn_grave_print.Visible=false;
								btn_apply.Enabled=false;
								if(MessageBox.Show("변경되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
								{
									this_num = Dbconn.first_num ;
									print_dataset_set();
								}

								this.Close();
							}
							else
							{
								MessageBox.Show("다시 확인하세요.");
							}
						}
					}
				}
				else if(type=="봉안기간연장신청")
				{
					// Six slots: request date, two fixed codes, the deceased number, the request
					// number and issue.
					workother = new string[]{"","","","","","",} ;
					workother[0] = Datetime_inputs.Value.ToShortDateString();
					workother[1] = "2";
					workother[2] = i_num.ToString();
					workother[3] = "1";
					workother[4] = this_num.ToString();
					workother[5] = issue;

					period_data = new string[]{"","","","",""} ;
					// The extension end date, reason, price, request date and count go to the
					// period call alongside workother.
					period_data[0] =  Datetime_period_end.Value.ToShortDateString() ;
					period_data[1] =  this.txt_period_reason.Text;
					period_data[2] =  this.txt_period_price.Text;
					period_data[3] =  Datetime_inputs.Value.ToShortDateString();
					period_data[4] = count;
					if(update==true)
					{
						if(Dbconn.period_extension_update(period_data,workother)==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=true;
							btn_out_print.Visible=false;
							btn_grave_print.Visible=false;
							btn_apply.Enabled=false;
							if(MessageBox.Show("연장 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();

						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
					else
					{
						if(Dbconn.park_period_extension( period_data,workother )==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=true;
							btn_out_print.Visible=false;
							btn_grave_print.Visible=false;
							btn_apply.Enabled=false;
							if(MessageBox.Show("연장 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				else if(type=="유택사용신청")
				{
					// Grave use adds a seventh slot holding the date from the shared date picker.
					workother = new string[]{"","","","","","","",} ;
					workother[0] = Datetime_inputs.Value.ToShortDateString();
					workother[1] = "2";
					workother[2] = i_num.ToString();
					workother[3] = "3";
					workother[4] = this_num.ToString();
					workother[5] = issue;
					workother[6] = Datetime_period_end.Value.ToShortDateString();
			
					if(update==true)
					{
						if(Dbconn.other_work_update(type,workother)==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=false;
							btn_out_print.Visible=false;
							btn_grave_print.Visible=true;
							btn_apply.Enabled=false;
							if(MessageBox.Show("신청 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
					else
					{
						if(Dbconn.grave_out_application_work(type, workother)==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=false;
							btn_out_print.Visible=false;
							btn_grave_print.Visible=true;
							btn_apply.Enabled=false;
							if(MessageBox.Show("신청 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				else if(type=="유골반출신청")
				{
					// Removal uses the same seven-slot layout as grave use, with different fixed
					// codes in slots 1 and 3.
					workother = new string[]{"","","","","","","",} ;
					workother[0] = Datetime_inputs.Value.ToShortDateString();
					workother[1] = "3";
					workother[2] = i_num.ToString();
					workother[3] = "4";
					workother[4] = this_num.ToString();
					workother[5] = issue;
					workother[6] = Datetime_period_end.Value.ToShortDateString();
					if(update==true)
					{
						if(Dbconn.other_work_update(type,workother)==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=false;
							btn_out_print.Visible=true;
							btn_grave_print.Visible=false;
							btn_apply.Enabled=false;
							if(MessageBox.Show("신청 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								//출력부
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
					else
					{
						if(Dbconn.grave_out_application_work(type,workother)==true)
						{
							form_exit = true;
							btn_u_print.Visible=false;
							btn_eperiod_print.Visible=false;
							btn_out_print.Visible=true;
							btn_grave_print.Visible=false;
							btn_apply.Enabled=false;
							if(MessageBox.Show("신청 되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
							{
								//출력부
								this_num = Dbconn.first_num ;
								print_dataset_set();
							}
							this.Close();
						}
						else
						{
							MessageBox.Show("다시확인하세요.");
						}
					}
				}
				}
			}
			catch
			{
				MessageBox.Show("다시확인하세요.");
			}
		}
		
		/// <summary>
		/// KeyPress runs before the typed character is inserted, so the length checked here is the
		/// length before this key.
		/// </summary>
		private void txt_au_number1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(txt_au_number1.TextLength==6)
			{
				txt_au_number2.Focus();
			}

		
		}

		private void txt_au_number2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(txt_au_number2.TextLength==7)
			{
				txt_au_phone.Focus();
			}
		}

		/// <summary>
		/// Opens a second EDIT modally for another request type with the same deceased, then closes
		/// this form. form_exit is not set, so the closing prompt still appears.
		/// </summary>
		private void btn_printterm_Click(object sender, System.EventArgs e)
		{
			if(type=="봉안기간완료검색")
			{
				EDIT change = new EDIT("사용기간연장신청",i_num,this.Dbconn);			
				change.ShowDialog();
				this.Close();
			}
		}

		/// <summary>
		/// Any answer other than Yes cancels the close, so unsaved input is not lost by accident.
		/// </summary>
		private void EDIT_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.form_exit==false)
			{
				if(MessageBox.Show("입력/수정하신 정보는 저장되지 않습니다.\n\n 그래도 닫으시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.Yes)
				{
					e.Cancel = true;				
				}
			}
		}

		private void Button_d_search_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new search dialog is created on every click. Only an OK result with a selected
				// number changes anything.
				search2 = new SEARCH(type,Dbconn);
				search2.ShowDialog();
		
				if(search2.DialogResult==DialogResult.OK)
				{
					if(search2.choice_num!=-1)
					{
						// Picking the same deceased again keeps editing a loaded request. Picking a
						// different one, or the same one again for a new request, clears this_num,
						// issue and count, so a save cannot carry the previous request's
						// identifiers onto the new deceased. With no deceased chosen yet, update
						// is left as it was.
						if(i_num!=-1)
						{
							if(i_num==search2.choice_num && this_num!=-1)
							{
								update=true;
							}
							else
							{
								i_num = search2.choice_num;
								this_num = -1;
								issue="";
								count = "";
								update=false;
							}
						}
						else
						{
							i_num= search2.choice_num;
						}
						// edit_data_fill reloads both read-only sections for the chosen deceased.
						edit_data_fill(i_num);
					}	
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Loads a deceased record by number. In update mode it also looks up the existing request
		/// linked to it. The type parameter hides the field of the same name. The lookup here uses
		/// the parameter, while edit_data_fill uses the field set in the constructor. Passing false
		/// leaves the update field unchanged rather than resetting it.
		/// </summary>
		public void edit_first_run(string type ,int num,bool update)
		{
			try
			{
				if(update==true)
				{
					string[] data = new string[]{"-1" ,"-1"} ;
					this.update= true;
					data = Dbconn.get_data_bymain(type,num);
					// "-1" in the first slot means no linked request was found, so issue and
					// this_num keep their current values.
					if(data[0]!="-1")
					{
						issue = data[0];
						this_num = Convert.ToInt32(data[1]);
					}
					if(type=="유골반출신청")
					{
						this.btn_out_print.Visible=true;
					}
					else if(type=="유택사용신청")
					{
						this.btn_grave_print.Visible=true;
					}
				}
				edit_data_fill(num);
			}
			catch
			{}
		}
		/// <summary>
		/// Fills the deceased and current-user sections from two Dbconn queries, then sets i_num to
		/// num. Because i_num is assigned last, a failure in any earlier step leaves i_num
		/// unchanged.
		/// </summary>
		private void edit_data_fill(int num)
		{
			try
			{
				//화량자 정보
				string [] single = Dbconn.update_deceased_data(num.ToString());
				//사용자 정보
				string [] user = Dbconn.update_user_data(type,num.ToString()) ;


				txt_d_name.Text = single[0];
				// The resident number is joined with a dash only when both parts exist.
				if(single[1]!="" && single[2] !="")
				{
					txt_d_number.Text = single[1] + "-" + single[2];
				}
				else
				{
					txt_d_number.Text = "";
				}
				txt_d_address.Text = single[3] + " " +  single[4];
				// Only the text before the first comma is shown, so "A,B" displays as "A".
				txt_d_date.Text = single[7].Split(',')[0];
				txt_d_place.Text = single[6];
				txt_d_cause.Text = single[8];
				txt_d_memo.Text = single[11];
				txt_d_input.Text = single[14];
			
				txt_u_name.Text = user[0];
				txt_u_address.Text = user[3] + " " + user[4];
				if(user[1]!="" && user[2]!="")
				{
					txt_u_number.Text = user[1] + "-" + user[2];
				}
				else
				{
					txt_u_number.Text = "";
				}
				txt_u_phone.Text=user[6];
				txt_u_cell.Text =user [7];
				txt_u_relation.Text=user[5];
			
				if(type=="봉안기간연장신청")
				{
					// The extension end date starts at the current end of the period for this
					// deceased.
					this.Datetime_period_end.Value = Convert.ToDateTime(Dbconn.get_end_period(num));

				}
				else if(type=="유택사용신청" || type=="유골반출신청")
				{
					// This inner try means a missing or unparsable date leaves the picker
					// unchanged, and i_num is still assigned afterwards.
					try
					{
						string [] date = new string[]{"",""} ;
						date =  Dbconn.grave_out_date(type,num,"main");
						if(date[0]!="")
						{
							this.Datetime_period_end.Value =  Convert.ToDateTime(date[0]);
						}
					}
					catch
					{
					}
				}
				
		
				this.i_num= num;
			}
			catch
			{}
		}

		/// <summary>
		/// The first address box is read-only, so it can only be filled from this postcode dialog.
		/// A pick counts only when the dialog closes with Cancel and an item is selected. Focus
		/// then moves to the detail address box.
		/// </summary>
		private void Btn_add_search_Click(object sender, System.EventArgs e)
		{
			try
			{
				ZIP myzip = new ZIP(Dbconn);
				if (myzip.ShowDialog(this) == DialogResult.Cancel  && myzip.cb_zip.SelectedIndex !=-1 ) 
				{
		
					if(sender.ToString()=="2")
					{
						this.txt_au_address1.Text = myzip.cb_zip.SelectedItem.ToString();
						this.txt_au_address2.Focus();
					}
					else
					{
						this.txt_au_address1.Text = myzip.cb_zip.SelectedItem.ToString();
						this.txt_au_address1.Text = myzip.cb_zip.SelectedItem.ToString();
						this.txt_au_address2.Focus();
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Focus moves on automatically once each box reaches its MaxLength, which is 6 for the
		/// first half and 7 for the second.
		/// </summary>
		private void txt_au_number1_TextChanged(object sender, System.EventArgs e)
		{
			if(this.txt_au_number1.TextLength==6)
			{
				this.txt_au_number2.Focus();
			}
		}

		private void txt_au_number2_TextChanged(object sender, System.EventArgs e)
		{
			if(this.txt_au_number2.TextLength==7)
			{
				this.txt_au_phone.Focus();
			}
		}
		/// <summary>
		/// Loads the icon from the icon folder under the application start-up path. If the file is
		/// missing or invalid, the default icon is kept.
		/// </summary>
		private void set_icon()
		{
			try
			{
				System.Drawing.Icon ico = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath+"\\icon\\" + icon  +".ico");
				this.Icon =ico;
			}
			catch
			{}
		}
		#region 출력부
		/// <summary>
		/// All four print buttons call the same method, which picks the report by type rather than
		/// by which button was clicked.
		/// </summary>
		private void btn_u_print_Click(object sender, System.EventArgs e)
		{
			print_dataset_set();
		}

		private void btn_eperiod_print_Click(object sender, System.EventArgs e)
		{	
			print_dataset_set();
		}

		private void btn_out_print_Click(object sender, System.EventArgs e)
		{
			print_dataset_set();
		}

		private void btn_grave_print_Click(object sender, System.EventArgs e)
		{
			print_dataset_set();
		}
		/// <summary>
		/// Builds the report data from type, this_num and i_num, then shows it in a modal PRINTOUT
		/// window that is disposed when closed. The grave and removal types use fixed report names;
		/// every other type uses the type string itself. Failures in either the query or the report
		/// window are swallowed.
		/// </summary>
		private void print_dataset_set()
		{
			try
			{
				ds_data =  Dbconn.make_dataset(type,this_num,i_num);
				string printFileName = "";
				if(type=="유택사용신청")
				{
					printFileName="화장유택증명서";
				}
				else if(type=="유골반출신청")
				{
					printFileName="화장반출증명서";
				}
				else 
				{
					printFileName=type;
				}

				try
				{
					// This local variable hides the field of the same name, so the field is never
					// assigned here.
					PRINTOUT print = new PRINTOUT(printFileName,ds_data);
					print.ShowDialog();
					print.Dispose();
				}
				catch
				{}
			}
			catch
			{}
		}
		#endregion
		/// <summary>
		/// KeyPreview is on, so F1 reaches the form from any control. It opens Help.chm next to the
		/// executable, at the topic named after the type.
		/// </summary>
		private void EDIT_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.F1)
			{
				System.Windows.Forms.Help.ShowHelp(this,System.Windows.Forms.Application.StartupPath+"\\Help.chm",System.Windows.Forms.HelpNavigator.Topic,
					type + ".htm");
			}  
			

			if(type=="사용자변경신청")
			{
				return;
			}

			if(type=="봉안기간연장신청")
			{
				return;
			}
			if(type=="유택사용신청")
			{
				return;
			}
		}
	}
}
