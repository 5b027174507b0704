/*
 * Shows a permit application form that either enters a new permit or edits a stored one. The
 * constructor groups the three enshrinement period rows into parallel arrays, loads the place,
 * cause and exemption lists from config.xml, and runs control_setting once so the enabled boxes
 * match the default choices. To edit, a caller runs update_setting or update_setting2 after
 * construction. Both set this_num and go through data_fill, which also keeps issue, fire_issue,
 * d_class and user_data for the save. btn_apply_Click packs the boxes into three positional arrays
 * and picks first_input_data, other_input_data or update_input by this_num and other, then may
 * print through PRINTOUT.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace Cremation
{
	/// <summary>
	/// 사용허가신청: 고인, 신고인, 봉안/유택/반출, 화장, 면제사유를 입력하고 수정합니다.
	/// </summary>
	public class FIRSTINPUT : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection object passed in by the caller; every load, save and print query in this form
		/// goes through it.
		/// </summary>
		DBCONN Dbconn;
		/// <summary>
		/// i_num of the permit being edited; -1 while a new permit is entered.
		/// </summary>
		private int this_num = -1;
		/// <summary>
		/// True when the permit was opened from a request row (update_setting2), which saves with
		/// other_input_data.
		/// </summary>
		private bool other = false;
		/// <summary>
		/// Set to true by a successful save or by cancel, so FIRSTINPUT_Closing closes without
		/// asking; while false, closing the window asks before discarding.
		/// </summary>
		private bool form_exit;
		/// <summary>
		/// Taken from the loaded permit and passed back on save: the class-row issue, the
		/// cremation permit number, the deceased's stored class and the reporter's count, date,
		/// type and issue.
		/// </summary>
		private string issue = "";
		private string d_class = "";
		private string fire_issue = "";
		/// <summary>
		/// Stays null for a new permit, so btn_apply_Click then sends the defaults "0", the
		/// registration date, "0" and "" in reporter slots 8 to 11.
		/// </summary>
		private string[] user_data = null;
		/// <summary>
		/// Index 0 to 2 is the first to third period row in p_check, p_start, p_end, p_reason and
		/// p_set alike; control_setting, data_fill and btn_apply_Click index all five together, so
		/// a row must be added to each.
		/// </summary>
		private CheckBox[] p_check;
		private DateTimePicker[] p_start;
		private DateTimePicker[] p_end;
		private TextBox[] p_reason;
		private DateTimePicker[] p_set;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker Datetime_inputs;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rb_park;
		private System.Windows.Forms.RadioButton rb_grave;
		private System.Windows.Forms.RadioButton rb_out;
		private System.Windows.Forms.Label lbl_g_date;
		private System.Windows.Forms.DateTimePicker Datetime_g_date;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt_d_name;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt_d_years;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txt_d_number1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txt_d_number2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt_d_address1;
		private System.Windows.Forms.Button btn_d_zip;
		private System.Windows.Forms.TextBox txt_d_address2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker Datetime_d_date;
		private System.Windows.Forms.TextBox txt_d_hour;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txt_d_minute;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cb_d_type;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cb_d_place;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cb_d_cause;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txt_d_kind;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txt_open_place;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txt_d_memo;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txt_u_name;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txt_u_number1;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txt_u_number2;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txt_u_address1;
		private System.Windows.Forms.Button btn_u_zip;
		private System.Windows.Forms.TextBox txt_u_address2;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txt_u_phone;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txt_u_cell;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txt_u_relation;
		private System.Windows.Forms.CheckBox chk_fire;
		private System.Windows.Forms.DateTimePicker Datetime_fire;
		private System.Windows.Forms.TextBox txt_fire_hour;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txt_fire_minute;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txt_fire_price;
		private System.Windows.Forms.RadioButton rb_in;
		private System.Windows.Forms.RadioButton rb_outside;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox cb_exemption;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txt_p_number;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txt_p_price;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.CheckBox chk_period1;
		private System.Windows.Forms.DateTimePicker Datetime_start1;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.DateTimePicker Datetime_end1;
		private System.Windows.Forms.TextBox txt_reason1;
		private System.Windows.Forms.DateTimePicker Datetime_set1;
		private System.Windows.Forms.CheckBox chk_period2;
		private System.Windows.Forms.DateTimePicker Datetime_start2;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.DateTimePicker Datetime_end2;
		private System.Windows.Forms.TextBox txt_reason2;
		private System.Windows.Forms.DateTimePicker Datetime_set2;
		private System.Windows.Forms.CheckBox chk_period3;
		private System.Windows.Forms.DateTimePicker Datetime_start3;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.DateTimePicker Datetime_end3;
		private System.Windows.Forms.TextBox txt_reason3;
		private System.Windows.Forms.DateTimePicker Datetime_set3;
		private System.Windows.Forms.Button btn_apply;
		private System.Windows.Forms.Button tb_cancel;
		private System.Windows.Forms.Button btn_print;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox Gb_park;
		private System.ComponentModel.Container components = null;

		public FIRSTINPUT(DBCONN Dbconn)
		{
			// Must run first: the arrays below hold the controls it creates. It sets Checked on
			// rb_park and chk_period1 before subscribing control_setting, so no handler runs while
			// p_check is still null.
			InitializeComponent();
			// A failure during setup is caught without a message and the form still opens.
			try
			{
				CONFIG.style(this);
				this.Dbconn = Dbconn;
				form_exit = false;
				p_check = new CheckBox[]{chk_period1, chk_period2, chk_period3};
				p_start = new DateTimePicker[]{Datetime_start1, Datetime_start2, Datetime_start3};
				p_end = new DateTimePicker[]{Datetime_end1, Datetime_end2, Datetime_end3};
				p_reason = new TextBox[]{txt_reason1, txt_reason2, txt_reason3};
				p_set = new DateTimePicker[]{Datetime_set1, Datetime_set2, Datetime_set3};
				// Selects the first entry so a new permit never saves an empty deceased type.
				cb_d_type.SelectedIndex = 0;
				config_list_set();
				// Called once by hand so the form starts in step with the designer defaults:
				// rb_park and chk_period1 checked and chk_fire not. That leaves the cremation
				// boxes, periods 2 and 3 and Datetime_g_date disabled.
				control_setting(this, EventArgs.Empty);
			}
			catch
			{}
		}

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
			this.label1 = new System.Windows.Forms.Label();
			this.Datetime_inputs = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.rb_park = new System.Windows.Forms.RadioButton();
			this.rb_grave = new System.Windows.Forms.RadioButton();
			this.rb_out = new System.Windows.Forms.RadioButton();
			this.lbl_g_date = new System.Windows.Forms.Label();
			this.Datetime_g_date = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_d_name = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt_d_years = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txt_d_number1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txt_d_number2 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_d_address1 = new System.Windows.Forms.TextBox();
			this.btn_d_zip = new System.Windows.Forms.Button();
			this.txt_d_address2 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.Datetime_d_date = new System.Windows.Forms.DateTimePicker();
			this.txt_d_hour = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txt_d_minute = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cb_d_type = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cb_d_place = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cb_d_cause = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txt_d_kind = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txt_open_place = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txt_d_memo = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txt_u_name = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txt_u_number1 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txt_u_number2 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txt_u_address1 = new System.Windows.Forms.TextBox();
			this.btn_u_zip = new System.Windows.Forms.Button();
			this.txt_u_address2 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txt_u_phone = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txt_u_cell = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txt_u_relation = new System.Windows.Forms.TextBox();
			this.chk_fire = new System.Windows.Forms.CheckBox();
			this.Datetime_fire = new System.Windows.Forms.DateTimePicker();
			this.txt_fire_hour = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txt_fire_minute = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.txt_fire_price = new System.Windows.Forms.TextBox();
			this.rb_in = new System.Windows.Forms.RadioButton();
			this.rb_outside = new System.Windows.Forms.RadioButton();
			this.label27 = new System.Windows.Forms.Label();
			this.cb_exemption = new System.Windows.Forms.ComboBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txt_p_number = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txt_p_price = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.chk_period1 = new System.Windows.Forms.CheckBox();
			this.Datetime_start1 = new System.Windows.Forms.DateTimePicker();
			this.label33 = new System.Windows.Forms.Label();
			this.Datetime_end1 = new System.Windows.Forms.DateTimePicker();
			this.txt_reason1 = new System.Windows.Forms.TextBox();
			this.Datetime_set1 = new System.Windows.Forms.DateTimePicker();
			this.chk_period2 = new System.Windows.Forms.CheckBox();
			this.Datetime_start2 = new System.Windows.Forms.DateTimePicker();
			this.label34 = new System.Windows.Forms.Label();
			this.Datetime_end2 = new System.Windows.Forms.DateTimePicker();
			this.txt_reason2 = new System.Windows.Forms.TextBox();
			this.Datetime_set2 = new System.Windows.Forms.DateTimePicker();
			this.chk_period3 = new System.Windows.Forms.CheckBox();
			this.Datetime_start3 = new System.Windows.Forms.DateTimePicker();
			this.label35 = new System.Windows.Forms.Label();
			this.Datetime_end3 = new System.Windows.Forms.DateTimePicker();
			this.txt_reason3 = new System.Windows.Forms.TextBox();
			this.Datetime_set3 = new System.Windows.Forms.DateTimePicker();
			this.btn_apply = new System.Windows.Forms.Button();
			this.tb_cancel = new System.Windows.Forms.Button();
			this.btn_print = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.Gb_park = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.Gb_park.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txt_d_name);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txt_d_years);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txt_d_number1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txt_d_number2);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txt_d_address1);
			this.groupBox1.Controls.Add(this.btn_d_zip);
			this.groupBox1.Controls.Add(this.txt_d_address2);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.Datetime_d_date);
			this.groupBox1.Controls.Add(this.txt_d_hour);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txt_d_minute);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.cb_d_type);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.cb_d_place);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.cb_d_cause);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txt_d_kind);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.txt_open_place);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.txt_d_memo);
			this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox1.Location = new System.Drawing.Point(16, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(568, 192);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "사망자 정보";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.txt_u_name);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.txt_u_number1);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.txt_u_number2);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.txt_u_address1);
			this.groupBox2.Controls.Add(this.btn_u_zip);
			this.groupBox2.Controls.Add(this.txt_u_address2);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.txt_u_phone);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.txt_u_cell);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.txt_u_relation);
			this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox2.Location = new System.Drawing.Point(16, 240);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(568, 108);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "신고인 정보";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chk_fire);
			this.groupBox3.Controls.Add(this.Datetime_fire);
			this.groupBox3.Controls.Add(this.txt_fire_hour);
			this.groupBox3.Controls.Add(this.label24);
			this.groupBox3.Controls.Add(this.txt_fire_minute);
			this.groupBox3.Controls.Add(this.label25);
			this.groupBox3.Controls.Add(this.label26);
			this.groupBox3.Controls.Add(this.txt_fire_price);
			this.groupBox3.Controls.Add(this.rb_in);
			this.groupBox3.Controls.Add(this.rb_outside);
			this.groupBox3.Controls.Add(this.label27);
			this.groupBox3.Controls.Add(this.cb_exemption);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox3.Location = new System.Drawing.Point(16, 356);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(568, 80);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "화장 정보";
			// 
			// Gb_park
			// 
			this.Gb_park.Controls.Add(this.label28);
			this.Gb_park.Controls.Add(this.txt_p_number);
			this.Gb_park.Controls.Add(this.label29);
			this.Gb_park.Controls.Add(this.txt_p_price);
			this.Gb_park.Controls.Add(this.label30);
			this.Gb_park.Controls.Add(this.label31);
			this.Gb_park.Controls.Add(this.label32);
			this.Gb_park.Controls.Add(this.chk_period1);
			this.Gb_park.Controls.Add(this.Datetime_start1);
			this.Gb_park.Controls.Add(this.label33);
			this.Gb_park.Controls.Add(this.Datetime_end1);
			this.Gb_park.Controls.Add(this.txt_reason1);
			this.Gb_park.Controls.Add(this.Datetime_set1);
			this.Gb_park.Controls.Add(this.chk_period2);
			this.Gb_park.Controls.Add(this.Datetime_start2);
			this.Gb_park.Controls.Add(this.label34);
			this.Gb_park.Controls.Add(this.Datetime_end2);
			this.Gb_park.Controls.Add(this.txt_reason2);
			this.Gb_park.Controls.Add(this.Datetime_set2);
			this.Gb_park.Controls.Add(this.chk_period3);
			this.Gb_park.Controls.Add(this.Datetime_start3);
			this.Gb_park.Controls.Add(this.label35);
			this.Gb_park.Controls.Add(this.Datetime_end3);
			this.Gb_park.Controls.Add(this.txt_reason3);
			this.Gb_park.Controls.Add(this.Datetime_set3);
			this.Gb_park.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.Gb_park.Location = new System.Drawing.Point(16, 444);
			this.Gb_park.Name = "Gb_park";
			this.Gb_park.Size = new System.Drawing.Size(568, 152);
			this.Gb_park.TabIndex = 11;
			this.Gb_park.TabStop = false;
			this.Gb_park.Text = "봉안 정보";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 16);
			this.label1.Text = "등록일:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Datetime_inputs
			// 
			this.Datetime_inputs.Location = new System.Drawing.Point(72, 8);
			this.Datetime_inputs.Name = "Datetime_inputs";
			this.Datetime_inputs.Size = new System.Drawing.Size(100, 21);
			this.Datetime_inputs.TabIndex = 0;
			this.Datetime_inputs.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.Text = "구 분:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rb_park
			// 
			this.rb_park.Location = new System.Drawing.Point(236, 8);
			this.rb_park.Name = "rb_park";
			this.rb_park.Size = new System.Drawing.Size(52, 24);
			this.rb_park.TabIndex = 1;
			this.rb_park.Text = "봉 안";
			this.rb_park.Checked = true;
			this.rb_park.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// rb_grave
			// 
			this.rb_grave.Location = new System.Drawing.Point(292, 8);
			this.rb_grave.Name = "rb_grave";
			this.rb_grave.Size = new System.Drawing.Size(52, 24);
			this.rb_grave.TabIndex = 2;
			this.rb_grave.Text = "유 택";
			this.rb_grave.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// rb_out
			// 
			this.rb_out.Location = new System.Drawing.Point(348, 8);
			this.rb_out.Name = "rb_out";
			this.rb_out.Size = new System.Drawing.Size(52, 24);
			this.rb_out.TabIndex = 3;
			this.rb_out.Text = "반 출";
			this.rb_out.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// lbl_g_date
			// 
			this.lbl_g_date.Location = new System.Drawing.Point(404, 12);
			this.lbl_g_date.Name = "lbl_g_date";
			this.lbl_g_date.Size = new System.Drawing.Size(72, 16);
			this.lbl_g_date.Text = "사용일자:";
			this.lbl_g_date.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Datetime_g_date
			// 
			this.Datetime_g_date.Location = new System.Drawing.Point(480, 8);
			this.Datetime_g_date.Name = "Datetime_g_date";
			this.Datetime_g_date.Size = new System.Drawing.Size(100, 21);
			this.Datetime_g_date.TabIndex = 4;
			this.Datetime_g_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 16);
			this.label3.Text = "이 름:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_name
			// 
			this.txt_d_name.Location = new System.Drawing.Point(72, 20);
			this.txt_d_name.Name = "txt_d_name";
			this.txt_d_name.Size = new System.Drawing.Size(96, 21);
			this.txt_d_name.TabIndex = 0;
			this.txt_d_name.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(172, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 16);
			this.label4.Text = "나 이:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_years
			// 
			this.txt_d_years.Location = new System.Drawing.Point(228, 20);
			this.txt_d_years.Name = "txt_d_years";
			this.txt_d_years.Size = new System.Drawing.Size(40, 21);
			this.txt_d_years.TabIndex = 1;
			this.txt_d_years.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(332, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 16);
			this.label5.Text = "주민등록번호:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_number1
			// 
			this.txt_d_number1.Location = new System.Drawing.Point(420, 20);
			this.txt_d_number1.Name = "txt_d_number1";
			this.txt_d_number1.Size = new System.Drawing.Size(56, 21);
			this.txt_d_number1.TabIndex = 2;
			this.txt_d_number1.Text = "";
			this.txt_d_number1.MaxLength = 6;
			this.txt_d_number1.TextChanged += new System.EventHandler(this.number_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(478, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(10, 16);
			this.label6.Text = "-";
			// 
			// txt_d_number2
			// 
			this.txt_d_number2.Location = new System.Drawing.Point(490, 20);
			this.txt_d_number2.Name = "txt_d_number2";
			this.txt_d_number2.Size = new System.Drawing.Size(58, 21);
			this.txt_d_number2.TabIndex = 3;
			this.txt_d_number2.Text = "";
			this.txt_d_number2.MaxLength = 7;
			this.txt_d_number2.TextChanged += new System.EventHandler(this.number_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 52);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 16);
			this.label7.Text = "주 소:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_address1
			// 
			this.txt_d_address1.Location = new System.Drawing.Point(72, 48);
			this.txt_d_address1.Name = "txt_d_address1";
			this.txt_d_address1.Size = new System.Drawing.Size(196, 21);
			this.txt_d_address1.TabIndex = 4;
			this.txt_d_address1.Text = "";
			this.txt_d_address1.ReadOnly = true;
			// 
			// btn_d_zip
			// 
			this.btn_d_zip.Location = new System.Drawing.Point(268, 48);
			this.btn_d_zip.Name = "btn_d_zip";
			this.btn_d_zip.Size = new System.Drawing.Size(64, 23);
			this.btn_d_zip.TabIndex = 5;
			this.btn_d_zip.Text = "주소검색";
			this.btn_d_zip.Click += new System.EventHandler(this.btn_zip_Click);
			// 
			// txt_d_address2
			// 
			this.txt_d_address2.Location = new System.Drawing.Point(332, 48);
			this.txt_d_address2.Name = "txt_d_address2";
			this.txt_d_address2.Size = new System.Drawing.Size(216, 21);
			this.txt_d_address2.TabIndex = 6;
			this.txt_d_address2.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 16);
			this.label8.Text = "사망일시:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Datetime_d_date
			// 
			this.Datetime_d_date.Location = new System.Drawing.Point(72, 76);
			this.Datetime_d_date.Name = "Datetime_d_date";
			this.Datetime_d_date.Size = new System.Drawing.Size(100, 21);
			this.Datetime_d_date.TabIndex = 7;
			this.Datetime_d_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// txt_d_hour
			// 
			this.txt_d_hour.Location = new System.Drawing.Point(176, 76);
			this.txt_d_hour.Name = "txt_d_hour";
			this.txt_d_hour.Size = new System.Drawing.Size(24, 21);
			this.txt_d_hour.TabIndex = 8;
			this.txt_d_hour.Text = "";
			this.txt_d_hour.MaxLength = 2;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(200, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(16, 16);
			this.label9.Text = "시";
			// 
			// txt_d_minute
			// 
			this.txt_d_minute.Location = new System.Drawing.Point(216, 76);
			this.txt_d_minute.Name = "txt_d_minute";
			this.txt_d_minute.Size = new System.Drawing.Size(24, 21);
			this.txt_d_minute.TabIndex = 9;
			this.txt_d_minute.Text = "";
			this.txt_d_minute.MaxLength = 2;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(240, 80);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(16, 16);
			this.label10.Text = "분";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(364, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(84, 16);
			this.label11.Text = "사망자구분:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cb_d_type
			// 
			this.cb_d_type.Location = new System.Drawing.Point(452, 76);
			this.cb_d_type.Name = "cb_d_type";
			this.cb_d_type.Size = new System.Drawing.Size(96, 20);
			this.cb_d_type.TabIndex = 10;
			this.cb_d_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_d_type.Items.AddRange(new object[] {
				"대인",
				"소인",
				"사산아",
				"개장유골"});
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 108);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(60, 16);
			this.label12.Text = "사망장소:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cb_d_place
			// 
			this.cb_d_place.Location = new System.Drawing.Point(72, 104);
			this.cb_d_place.Name = "cb_d_place";
			this.cb_d_place.Size = new System.Drawing.Size(196, 20);
			this.cb_d_place.TabIndex = 11;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(364, 108);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(84, 16);
			this.label13.Text = "사망원인:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cb_d_cause
			// 
			this.cb_d_cause.Location = new System.Drawing.Point(452, 104);
			this.cb_d_cause.Name = "cb_d_cause";
			this.cb_d_cause.Size = new System.Drawing.Size(96, 20);
			this.cb_d_cause.TabIndex = 12;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 136);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(60, 16);
			this.label14.Text = "장 법:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_kind
			// 
			this.txt_d_kind.Location = new System.Drawing.Point(72, 132);
			this.txt_d_kind.Name = "txt_d_kind";
			this.txt_d_kind.Size = new System.Drawing.Size(196, 21);
			this.txt_d_kind.TabIndex = 13;
			this.txt_d_kind.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(364, 136);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(84, 16);
			this.label15.Text = "안치장소:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_open_place
			// 
			this.txt_open_place.Location = new System.Drawing.Point(452, 132);
			this.txt_open_place.Name = "txt_open_place";
			this.txt_open_place.Size = new System.Drawing.Size(96, 21);
			this.txt_open_place.TabIndex = 14;
			this.txt_open_place.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 164);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(60, 16);
			this.label16.Text = "비 고:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_d_memo
			// 
			this.txt_d_memo.Location = new System.Drawing.Point(72, 160);
			this.txt_d_memo.Name = "txt_d_memo";
			this.txt_d_memo.Size = new System.Drawing.Size(476, 21);
			this.txt_d_memo.TabIndex = 15;
			this.txt_d_memo.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(4, 24);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(64, 16);
			this.label17.Text = "성 명:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_name
			// 
			this.txt_u_name.Location = new System.Drawing.Point(72, 20);
			this.txt_u_name.Name = "txt_u_name";
			this.txt_u_name.Size = new System.Drawing.Size(96, 21);
			this.txt_u_name.TabIndex = 0;
			this.txt_u_name.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(320, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 16);
			this.label18.Text = "주민등록번호:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_number1
			// 
			this.txt_u_number1.Location = new System.Drawing.Point(420, 20);
			this.txt_u_number1.Name = "txt_u_number1";
			this.txt_u_number1.Size = new System.Drawing.Size(56, 21);
			this.txt_u_number1.TabIndex = 1;
			this.txt_u_number1.Text = "";
			this.txt_u_number1.MaxLength = 6;
			this.txt_u_number1.TextChanged += new System.EventHandler(this.number_TextChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(478, 24);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(10, 16);
			this.label19.Text = "-";
			// 
			// txt_u_number2
			// 
			this.txt_u_number2.Location = new System.Drawing.Point(490, 20);
			this.txt_u_number2.Name = "txt_u_number2";
			this.txt_u_number2.Size = new System.Drawing.Size(58, 21);
			this.txt_u_number2.TabIndex = 2;
			this.txt_u_number2.Text = "";
			this.txt_u_number2.MaxLength = 7;
			this.txt_u_number2.TextChanged += new System.EventHandler(this.number_TextChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(4, 52);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(64, 16);
			this.label20.Text = "주 소:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_address1
			// 
			this.txt_u_address1.Location = new System.Drawing.Point(72, 48);
			this.txt_u_address1.Name = "txt_u_address1";
			this.txt_u_address1.Size = new System.Drawing.Size(196, 21);
			this.txt_u_address1.TabIndex = 3;
			this.txt_u_address1.Text = "";
			this.txt_u_address1.ReadOnly = true;
			// 
			// btn_u_zip
			// 
			this.btn_u_zip.Location = new System.Drawing.Point(268, 48);
			this.btn_u_zip.Name = "btn_u_zip";
			this.btn_u_zip.Size = new System.Drawing.Size(64, 23);
			this.btn_u_zip.TabIndex = 4;
			this.btn_u_zip.Text = "주소검색";
			this.btn_u_zip.Click += new System.EventHandler(this.btn_zip_Click);
			// 
			// txt_u_address2
			// 
			this.txt_u_address2.Location = new System.Drawing.Point(332, 48);
			this.txt_u_address2.Name = "txt_u_address2";
			this.txt_u_address2.Size = new System.Drawing.Size(216, 21);
			this.txt_u_address2.TabIndex = 5;
			this.txt_u_address2.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(4, 80);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(64, 16);
			this.label21.Text = "전 화:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_phone
			// 
			this.txt_u_phone.Location = new System.Drawing.Point(72, 76);
			this.txt_u_phone.Name = "txt_u_phone";
			this.txt_u_phone.Size = new System.Drawing.Size(96, 21);
			this.txt_u_phone.TabIndex = 6;
			this.txt_u_phone.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(192, 80);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(64, 16);
			this.label22.Text = "핸드폰:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_cell
			// 
			this.txt_u_cell.Location = new System.Drawing.Point(260, 76);
			this.txt_u_cell.Name = "txt_u_cell";
			this.txt_u_cell.Size = new System.Drawing.Size(96, 21);
			this.txt_u_cell.TabIndex = 7;
			this.txt_u_cell.Text = "";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(352, 80);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(96, 16);
			this.label23.Text = "사망자와의관계:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_u_relation
			// 
			this.txt_u_relation.Location = new System.Drawing.Point(452, 76);
			this.txt_u_relation.Name = "txt_u_relation";
			this.txt_u_relation.Size = new System.Drawing.Size(96, 21);
			this.txt_u_relation.TabIndex = 8;
			this.txt_u_relation.Text = "";
			// 
			// chk_fire
			// 
			this.chk_fire.Location = new System.Drawing.Point(12, 20);
			this.chk_fire.Name = "chk_fire";
			this.chk_fire.Size = new System.Drawing.Size(56, 20);
			this.chk_fire.TabIndex = 0;
			this.chk_fire.Text = "화 장";
			this.chk_fire.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// Datetime_fire
			// 
			this.Datetime_fire.Location = new System.Drawing.Point(72, 20);
			this.Datetime_fire.Name = "Datetime_fire";
			this.Datetime_fire.Size = new System.Drawing.Size(100, 21);
			this.Datetime_fire.TabIndex = 1;
			this.Datetime_fire.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// txt_fire_hour
			// 
			this.txt_fire_hour.Location = new System.Drawing.Point(176, 20);
			this.txt_fire_hour.Name = "txt_fire_hour";
			this.txt_fire_hour.Size = new System.Drawing.Size(24, 21);
			this.txt_fire_hour.TabIndex = 2;
			this.txt_fire_hour.Text = "";
			this.txt_fire_hour.MaxLength = 2;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(200, 24);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(16, 16);
			this.label24.Text = "시";
			// 
			// txt_fire_minute
			// 
			this.txt_fire_minute.Location = new System.Drawing.Point(216, 20);
			this.txt_fire_minute.Name = "txt_fire_minute";
			this.txt_fire_minute.Size = new System.Drawing.Size(24, 21);
			this.txt_fire_minute.TabIndex = 3;
			this.txt_fire_minute.Text = "";
			this.txt_fire_minute.MaxLength = 2;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(240, 24);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(16, 16);
			this.label25.Text = "분";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(364, 24);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(84, 16);
			this.label26.Text = "화장료:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_fire_price
			// 
			this.txt_fire_price.Location = new System.Drawing.Point(452, 20);
			this.txt_fire_price.Name = "txt_fire_price";
			this.txt_fire_price.Size = new System.Drawing.Size(96, 21);
			this.txt_fire_price.TabIndex = 4;
			this.txt_fire_price.Text = "0";
			this.txt_fire_price.MaxLength = 10;
			this.txt_fire_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// rb_in
			// 
			this.rb_in.Location = new System.Drawing.Point(72, 48);
			this.rb_in.Name = "rb_in";
			this.rb_in.Size = new System.Drawing.Size(56, 20);
			this.rb_in.TabIndex = 5;
			this.rb_in.Text = "관 내";
			this.rb_in.Checked = true;
			// 
			// rb_outside
			// 
			this.rb_outside.Location = new System.Drawing.Point(132, 48);
			this.rb_outside.Name = "rb_outside";
			this.rb_outside.Size = new System.Drawing.Size(56, 20);
			this.rb_outside.TabIndex = 6;
			this.rb_outside.Text = "관 외";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(364, 52);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(84, 16);
			this.label27.Text = "면제사유:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cb_exemption
			// 
			this.cb_exemption.Location = new System.Drawing.Point(452, 48);
			this.cb_exemption.Name = "cb_exemption";
			this.cb_exemption.Size = new System.Drawing.Size(96, 20);
			this.cb_exemption.TabIndex = 7;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(4, 24);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(64, 16);
			this.label28.Text = "봉안번호:";
			this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_p_number
			// 
			this.txt_p_number.Location = new System.Drawing.Point(72, 20);
			this.txt_p_number.Name = "txt_p_number";
			this.txt_p_number.Size = new System.Drawing.Size(96, 21);
			this.txt_p_number.TabIndex = 0;
			this.txt_p_number.Text = "";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(364, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(84, 16);
			this.label29.Text = "봉안료:";
			this.label29.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_p_price
			// 
			this.txt_p_price.Location = new System.Drawing.Point(452, 20);
			this.txt_p_price.Name = "txt_p_price";
			this.txt_p_price.Size = new System.Drawing.Size(96, 21);
			this.txt_p_price.TabIndex = 1;
			this.txt_p_price.Text = "0";
			this.txt_p_price.MaxLength = 10;
			this.txt_p_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(72, 48);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(232, 16);
			this.label30.Text = "봉 안 기 간";
			this.label30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(308, 48);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(132, 16);
			this.label31.Text = "사 유";
			this.label31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(444, 48);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(104, 16);
			this.label32.Text = "안 치 일";
			this.label32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// chk_period1
			// 
			this.chk_period1.Location = new System.Drawing.Point(12, 64);
			this.chk_period1.Name = "chk_period1";
			this.chk_period1.Size = new System.Drawing.Size(56, 20);
			this.chk_period1.TabIndex = 2;
			this.chk_period1.Text = "1차";
			this.chk_period1.Checked = true;
			this.chk_period1.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// Datetime_start1
			// 
			this.Datetime_start1.Location = new System.Drawing.Point(72, 64);
			this.Datetime_start1.Name = "Datetime_start1";
			this.Datetime_start1.Size = new System.Drawing.Size(100, 21);
			this.Datetime_start1.TabIndex = 3;
			this.Datetime_start1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(176, 68);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(24, 16);
			this.label33.Text = "~";
			// 
			// Datetime_end1
			// 
			this.Datetime_end1.Location = new System.Drawing.Point(204, 64);
			this.Datetime_end1.Name = "Datetime_end1";
			this.Datetime_end1.Size = new System.Drawing.Size(100, 21);
			this.Datetime_end1.TabIndex = 4;
			this.Datetime_end1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// txt_reason1
			// 
			this.txt_reason1.Location = new System.Drawing.Point(308, 64);
			this.txt_reason1.Name = "txt_reason1";
			this.txt_reason1.Size = new System.Drawing.Size(132, 21);
			this.txt_reason1.TabIndex = 5;
			this.txt_reason1.Text = "";
			// 
			// Datetime_set1
			// 
			this.Datetime_set1.Location = new System.Drawing.Point(444, 64);
			this.Datetime_set1.Name = "Datetime_set1";
			this.Datetime_set1.Size = new System.Drawing.Size(104, 21);
			this.Datetime_set1.TabIndex = 6;
			this.Datetime_set1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// chk_period2
			// 
			this.chk_period2.Location = new System.Drawing.Point(12, 92);
			this.chk_period2.Name = "chk_period2";
			this.chk_period2.Size = new System.Drawing.Size(56, 20);
			this.chk_period2.TabIndex = 7;
			this.chk_period2.Text = "2차";
			this.chk_period2.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// Datetime_start2
			// 
			this.Datetime_start2.Location = new System.Drawing.Point(72, 92);
			this.Datetime_start2.Name = "Datetime_start2";
			this.Datetime_start2.Size = new System.Drawing.Size(100, 21);
			this.Datetime_start2.TabIndex = 8;
			this.Datetime_start2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(176, 96);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(24, 16);
			this.label34.Text = "~";
			// 
			// Datetime_end2
			// 
			this.Datetime_end2.Location = new System.Drawing.Point(204, 92);
			this.Datetime_end2.Name = "Datetime_end2";
			this.Datetime_end2.Size = new System.Drawing.Size(100, 21);
			this.Datetime_end2.TabIndex = 9;
			this.Datetime_end2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// txt_reason2
			// 
			this.txt_reason2.Location = new System.Drawing.Point(308, 92);
			this.txt_reason2.Name = "txt_reason2";
			this.txt_reason2.Size = new System.Drawing.Size(132, 21);
			this.txt_reason2.TabIndex = 10;
			this.txt_reason2.Text = "";
			// 
			// Datetime_set2
			// 
			this.Datetime_set2.Location = new System.Drawing.Point(444, 92);
			this.Datetime_set2.Name = "Datetime_set2";
			this.Datetime_set2.Size = new System.Drawing.Size(104, 21);
			this.Datetime_set2.TabIndex = 11;
			this.Datetime_set2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// chk_period3
			// 
			this.chk_period3.Location = new System.Drawing.Point(12, 120);
			this.chk_period3.Name = "chk_period3";
			this.chk_period3.Size = new System.Drawing.Size(56, 20);
			this.chk_period3.TabIndex = 12;
			this.chk_period3.Text = "3차";
			this.chk_period3.CheckedChanged += new System.EventHandler(this.control_setting);
			// 
			// Datetime_start3
			// 
			this.Datetime_start3.Location = new System.Drawing.Point(72, 120);
			this.Datetime_start3.Name = "Datetime_start3";
			this.Datetime_start3.Size = new System.Drawing.Size(100, 21);
			this.Datetime_start3.TabIndex = 13;
			this.Datetime_start3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(176, 124);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(24, 16);
			this.label35.Text = "~";
			// 
			// Datetime_end3
			// 
			this.Datetime_end3.Location = new System.Drawing.Point(204, 120);
			this.Datetime_end3.Name = "Datetime_end3";
			this.Datetime_end3.Size = new System.Drawing.Size(100, 21);
			this.Datetime_end3.TabIndex = 14;
			this.Datetime_end3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// txt_reason3
			// 
			this.txt_reason3.Location = new System.Drawing.Point(308, 120);
			this.txt_reason3.Name = "txt_reason3";
			this.txt_reason3.Size = new System.Drawing.Size(132, 21);
			this.txt_reason3.TabIndex = 15;
			this.txt_reason3.Text = "";
			// 
			// Datetime_set3
			// 
			this.Datetime_set3.Location = new System.Drawing.Point(444, 120);
			this.Datetime_set3.Name = "Datetime_set3";
			this.Datetime_set3.Size = new System.Drawing.Size(104, 21);
			this.Datetime_set3.TabIndex = 16;
			this.Datetime_set3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			// 
			// btn_apply
			// 
			this.btn_apply.Location = new System.Drawing.Point(592, 48);
			this.btn_apply.Name = "btn_apply";
			this.btn_apply.Size = new System.Drawing.Size(112, 23);
			this.btn_apply.TabIndex = 5;
			this.btn_apply.Text = "확 인";
			this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
			// 
			// tb_cancel
			// 
			this.tb_cancel.Location = new System.Drawing.Point(592, 80);
			this.tb_cancel.Name = "tb_cancel";
			this.tb_cancel.Size = new System.Drawing.Size(112, 23);
			this.tb_cancel.TabIndex = 6;
			this.tb_cancel.Text = "취 소";
			this.tb_cancel.Click += new System.EventHandler(this.tb_cancel_Click);
			// 
			// btn_print
			// 
			this.btn_print.Location = new System.Drawing.Point(592, 112);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(112, 23);
			this.btn_print.TabIndex = 7;
			this.btn_print.Text = "출 력";
			this.btn_print.Visible = false;
			this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
			// 
			// FIRSTINPUT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(712, 604);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.Gb_park);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Datetime_inputs);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.rb_park);
			this.Controls.Add(this.rb_grave);
			this.Controls.Add(this.rb_out);
			this.Controls.Add(this.lbl_g_date);
			this.Controls.Add(this.Datetime_g_date);
			this.Controls.Add(this.btn_apply);
			this.Controls.Add(this.tb_cancel);
			this.Controls.Add(this.btn_print);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FIRSTINPUT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "사용허가신청";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FIRSTINPUT_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.Gb_park.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The death place, cause and exemption choices, from the lists config.xml keeps (사망장소,
		/// 사망원인, 면제사유), read by element name as CONFIG reads them.
		/// </summary>
		private void config_list_set()
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(Application.StartupPath + @"\config.xml");
				// With no resolver, no external DTD or entity is fetched while reading.
				reader.XmlResolver=null;
				while(reader.Read())
				{
					if(reader.NodeType==XmlNodeType.Element)
					{
						switch(reader.Name)
						{
							case "place":
								// Moves to the text inside the element, whose Value becomes the
								// item; for <place>X</place> the place list gains "X".
								reader.Read();
								cb_d_place.Items.Add(reader.Value);
								break;
							case "cause":
								reader.Read();
								cb_d_cause.Items.Add(reader.Value);
								break;
							case "exemption":
								reader.Read();
								cb_exemption.Items.Add(reader.Value);
								break;
						}
					}
				}
				reader.Close();
			}
			catch
			{}
		}
		/// <summary>
		/// Enables the boxes that the chosen class, cremation and periods use.
		/// </summary>
		private void control_setting(object sender, System.EventArgs e)
		{
			// The enshrinement group and the date picker swap: with rb_park the group is enabled
			// and the picker is not. With rb_out the picker is enabled and its label reads as an
			// export date.
			Gb_park.Enabled = rb_park.Checked;
			Datetime_g_date.Enabled = !rb_park.Checked;
			lbl_g_date.Text = rb_out.Checked ? "반출일자:" : "사용일자:";
			// The chained assignment gives all four cremation boxes chk_fire.Checked.
			Datetime_fire.Enabled = txt_fire_hour.Enabled = txt_fire_minute.Enabled = txt_fire_price.Enabled = chk_fire.Checked;
			for(int i=0;i<3;i++)
			{
				// Each period row follows only its own checkbox, so row 2 can be enabled while row
				// 1 is not.
				p_start[i].Enabled = p_end[i].Enabled = p_reason[i].Enabled = p_set[i].Enabled = p_check[i].Checked;
			}
		}
		/// <summary>
		/// Loads a permit whose list row has sub_type 0; it is saved with update_input.
		/// </summary>
		public void update_setting(string i_num)
		{
			// A non-numeric i_num throws here, and nothing in this method catches it.
			this_num = Convert.ToInt32(i_num);
			data_fill(Dbconn.update_input_data(i_num));
		}
		/// <summary>
		/// Loads a permit from a row changed by a request; key is "i_num,p_num,sub_type,regi_u_class".
		/// It is saved with other_input_data, which keeps the class and rewrites only the first
		/// enshrinement period, so those stay fixed here.
		/// </summary>
		public void update_setting2(string key)
		{
			// For example, "12,3,0,2" gives this_num 12 and calls other_update_data("12", "3",
			// "2").
			string[] keys = key.Split(',');
			this_num = Convert.ToInt32(keys[0]);
			other = true;
			data_fill(Dbconn.other_update_data(keys[0], keys[1], keys[3]));
			// Locked after data_fill has set them from the loaded row, so the user cannot change
			// class or period count.
			rb_park.Enabled = rb_grave.Enabled = rb_out.Enabled = false;
			for(int i=0;i<3;i++)
			{
				p_check[i].Enabled = false;
			}
		}
		/// <summary>
		/// Fills the boxes from the deceased, reporter and permit (update_input_data or
		/// other_update_data layout) of this_num.
		/// </summary>
		private void data_fill(string[] datas)
		{
			// single holds the deceased by index; [14] is the registration date and [10] the
			// stored class.
			string [] single = Dbconn.update_deceased_data(this_num.ToString());
			user_data = Dbconn.update_user_data("사용허가신청", this_num.ToString());

			// Convert.ToDateTime throws if the stored registration date is empty or malformed.
			Datetime_inputs.Value = Convert.ToDateTime(single[14]);
			txt_d_name.Text = single[0];
			txt_d_number1.Text = single[1];
			txt_d_number2.Text = single[2];
			txt_d_address1.Text = single[3];
			txt_d_address2.Text = single[4];
			txt_d_years.Text = single[5];
			cb_d_place.Text = single[6];
			// "yyyy-MM-dd,HH,mm"; a death time stored in another shape leaves the boxes as they are.
			string [] time = single[7].Split(',');
			if(time.Length==3 && time[0]!="")
			{
				Datetime_d_date.Value = Convert.ToDateTime(time[0]);
				txt_d_hour.Text = time[1];
				txt_d_minute.Text = time[2];
			}
			cb_d_cause.Text = single[8];
			txt_d_kind.Text = single[9];
			txt_d_memo.Text = single[11];
			cb_d_type.Text = single[12];
			txt_open_place.Text = single[13];
			d_class = single[10];

			txt_u_name.Text = user_data[0];
			txt_u_number1.Text = user_data[1];
			txt_u_number2.Text = user_data[2];
			txt_u_address1.Text = user_data[3];
			txt_u_address2.Text = user_data[4];
			txt_u_relation.Text = user_data[5];
			txt_u_phone.Text = user_data[6];
			txt_u_cell.Text = user_data[7];

			// datas[1] holds the class as "1", "2" or "3". Setting Checked raises CheckedChanged,
			// so control_setting reruns and the enabled boxes follow the loaded values.
			rb_park.Checked = datas[1]=="1";
			rb_grave.Checked = datas[1]=="2";
			rb_out.Checked = datas[1]=="3";
			// The cremation slots are filled only for a cremated permit. Its permit number is kept;
			// a permit that turns to cremation draws a new one.
			chk_fire.Checked = datas[2]=="1";
			if(chk_fire.Checked)
			{
				// Expects the "date,HH,mm" shape that btn_apply_Click writes for a cremated
				// permit.
				time = datas[3].Split(',');
				Datetime_fire.Value = Convert.ToDateTime(time[0]);
				txt_fire_hour.Text = time[1];
				txt_fire_minute.Text = time[2];
				txt_fire_price.Text = datas[4];
				fire_issue = datas[14];
			}
			// "1" marks an outside-area cremation and selects rb_outside; any other value leaves
			// rb_in as it is.
			rb_outside.Checked = datas[15]=="1";
			cb_exemption.Text = datas[8];
			issue = datas[10];
			if(rb_park.Checked)
			{
				txt_p_number.Text = datas[5];
				txt_p_price.Text = datas[7];
				// "start,end|reason,set_date" for each period, joined by "|".
				string [] period = datas[6].Split('|');
				for(int i=0;i<3;i++)
				{
					// A row is ticked when its two parts exist: two parts tick row 1, four parts
					// rows 1 and 2, six parts all three. For example, "s1,e1|r1,d1" fills only the
					// first row.
					p_check[i].Checked = period.Length >= i*2+2;
					if(p_check[i].Checked)
					{
						p_start[i].Value = Convert.ToDateTime(period[i*2].Split(',')[0]);
						p_end[i].Value = Convert.ToDateTime(period[i*2].Split(',')[1]);
						p_reason[i].Text = period[i*2+1].Split(',')[0];
						p_set[i].Value = Convert.ToDateTime(period[i*2+1].Split(',')[1]);
					}
				}
			}
			else if(datas[11]!="")
			{
				Datetime_g_date.Value = Convert.ToDateTime(datas[11]);
			}
			// Shown only once a stored permit is loaded, because printing looks it up by this_num.
			btn_print.Visible = true;
		}
		private void btn_apply_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The deceased's name is the only field checked before saving.
				if(txt_d_name.Text.Trim()=="")
				{
					MessageBox.Show("사망자 성명을 입력하세요.");
					return;
				}
				string date = Datetime_inputs.Value.ToString("yyyy-MM-dd");
				// Maps the radio buttons back to the class codes data_fill reads: enshrinement
				// "1", grave "2", export "3".
				string i_class = rb_park.Checked ? "1" : (rb_grave.Checked ? "2" : "3");
				// Positional arrays read by DBCONN (deceased_input, user_input, input_data); the
				// slots must stay where DBCONN expects them.
				string [] deceased_datas = new string[14];
				deceased_datas[0] = txt_d_name.Text;
				// Saved as "front-back" only when both halves are filled: "900101" with an empty
				// back half saves "".
				deceased_datas[1] = (txt_d_number1.Text!="" && txt_d_number2.Text!="") ? txt_d_number1.Text + "-" + txt_d_number2.Text : "";
				deceased_datas[2] = txt_d_address1.Text;
				deceased_datas[3] = txt_d_address2.Text;
				deceased_datas[4] = txt_d_years.Text;
				deceased_datas[5] = cb_d_place.Text;
				// Always three comma parts, even with empty hour and minute ("date,,"), so
				// data_fill's length check still passes.
				deceased_datas[6] = Datetime_d_date.Value.ToString("yyyy-MM-dd") + "," + txt_d_hour.Text + "," + txt_d_minute.Text;
				deceased_datas[7] = cb_d_cause.Text;
				deceased_datas[8] = txt_d_kind.Text;
				deceased_datas[9] = txt_d_memo.Text;
				deceased_datas[10] = cb_d_type.Text;
				// A request row shows the list's class; the deceased keeps the class it has.
				deceased_datas[11] = other ? d_class : i_class;
				deceased_datas[12] = date;
				deceased_datas[13] = txt_open_place.Text;

				// [4] is not read; [8]-[11] (count, date, type, issue) come back as loaded.
				string [] user_datas = new string[]{"","","","","","","","","0",date,"0",""};
				if(user_data != null)
				{
					// Copies slots 8 to 11 of the loaded reporter over the defaults.
					Array.Copy(user_data, 8, user_datas, 8, 4);
				}
				user_datas[0] = txt_u_name.Text;
				user_datas[1] = (txt_u_number1.Text!="" && txt_u_number2.Text!="") ? txt_u_number1.Text + "-" + txt_u_number2.Text : "";
				user_datas[2] = txt_u_address1.Text;
				user_datas[3] = txt_u_address2.Text;
				user_datas[5] = txt_u_relation.Text;
				user_datas[6] = txt_u_phone.Text;
				user_datas[7] = txt_u_cell.Text;

				// Sixteen slots; [9] and [13] are never assigned and go out as "".
				string [] datas = new string[]{"","","","","","","","","","","","","","","",""};
				datas[0] = date;
				datas[1] = i_class;
				datas[2] = chk_fire.Checked ? "1" : "0";
				// Always a date, as fire_date is read back unguarded; "date,HH,mm" when cremated.
				datas[3] = Datetime_fire.Value.ToString("yyyy-MM-dd");
				if(chk_fire.Checked)
				{
					datas[3] += "," + txt_fire_hour.Text + "," + txt_fire_minute.Text;
				}
				datas[4] = chk_fire.Checked ? txt_fire_price.Text : "0";
				// For a new permit fire_issue is still "", so a newly cremated permit sends "". A
				// permit that is not cremated sends "0".
				datas[5] = chk_fire.Checked ? fire_issue : "0";
				datas[6] = txt_p_number.Text;
				datas[7] = txt_p_price.Text;
				// Builds the "start,end|reason,set" pairs that data_fill parses, only for ticked
				// rows. Ticking rows 1 and 3 gives "s1,e1|r1,d1|s3,e3|r3,d3".
				for(int i=0;i<3;i++)
				{
					if(p_check[i].Checked)
					{
						if(datas[8]!="")
						{
							datas[8] += "|";
						}
						datas[8] += p_start[i].Value.ToString("yyyy-MM-dd") + "," + p_end[i].Value.ToString("yyyy-MM-dd") + "|" + p_reason[i].Text + "," + p_set[i].Value.ToString("yyyy-MM-dd");
					}
				}
				datas[10] = cb_exemption.Text;
				// other_input_data keeps the stored permit number itself when [11] is empty.
				datas[11] = other ? "" : issue;
				// Taken even while the picker is disabled for enshrinement.
				datas[12] = Datetime_g_date.Value.ToString("yyyy-MM-dd");
				datas[14] = "0";
				datas[15] = rb_outside.Checked ? "1" : "0";

				bool check;
				// this_num -1 means a new permit; otherwise other, set only by update_setting2,
				// chooses the request-row save.
				if(this_num==-1)
				{
					check = Dbconn.first_input_data(deceased_datas, user_datas, datas);
				}
				else if(other)
				{
					check = Dbconn.other_input_data(deceased_datas, user_datas, datas, this_num);
				}
				else
				{
					check = Dbconn.update_input(deceased_datas, user_datas, datas, this_num);
				}

				if(check==true)
				{
					// Set before Close so FIRSTINPUT_Closing skips the discard confirmation.
					form_exit = true;
					btn_apply.Enabled = false;
					if(this_num==-1)
					{
						// After a first save, the print that follows needs the stored number,
						// taken here from Dbconn.first_num.
						this_num = Dbconn.first_num;
					}
					// With Yes and No as the only buttons, Yes prints before the form closes.
					if(MessageBox.Show("저장되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
					{
						print_dataset_set();
					}
					this.Close();
				}
				else
				{
					MessageBox.Show("다시 확인하세요.");
				}
			}
			catch
			{}
		}
		private void tb_cancel_Click(object sender, System.EventArgs e)
		{
			// Cancel closes without the discard confirmation.
			form_exit = true;
			this.Close();
		}

		private void FIRSTINPUT_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.form_exit==false)
			{
				// Any answer but Yes keeps the form open.
				if(MessageBox.Show("입력/수정하신 정보는 저장되지 않습니다.\n\n 그래도 닫으시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}

		private void btn_zip_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The deceased's and the reporter's search buttons share this handler.
				TextBox address1 = sender==btn_d_zip ? txt_d_address1 : txt_u_address1;
				TextBox address2 = sender==btn_d_zip ? txt_d_address2 : txt_u_address2;
				ZIP myzip = new ZIP(Dbconn);
				// The address is taken only when the ZIP dialog returns Cancel with an entry
				// selected in cb_zip. The first address box is read-only, so this is how it gets
				// filled.
				if (myzip.ShowDialog(this) == DialogResult.Cancel && myzip.cb_zip.SelectedIndex !=-1 )
				{
					address1.Text = myzip.cb_zip.SelectedItem.ToString();
					address2.Focus();
				}
			}
			catch
			{}
		}

		private void number_TextChanged(object sender, System.EventArgs e)
		{
			TextBox number = (TextBox)sender;
			// When a resident number half reaches its MaxLength (6 or 7), focus moves to the next
			// control in tab order.
			if(number.TextLength==number.MaxLength)
			{
				this.SelectNextControl(number, true, true, true, false);
			}
		}
		#region 출력부
		private void btn_print_Click(object sender, System.EventArgs e)
		{
			print_dataset_set();
		}
		private void print_dataset_set()
		{
			try
			{
				// Runs after a save or from btn_print, which data_fill shows, so this_num names a
				// stored permit; it is passed for both arguments.
				PRINTOUT print = new PRINTOUT("사용허가증", Dbconn.using_permit_print("사용허가신청", this_num, this_num));
				print.ShowDialog();
			}
			catch
			{}
		}
		#endregion
	}
}
