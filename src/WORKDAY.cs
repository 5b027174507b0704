/*
 * Enters or edits one daily work record per date. slots maps each text box to a position in the
 * 24-value work_data array that Dbconn reads and writes. Positions 0 and 18 are filled from the
 * two date pickers, so loading and saving share one layout. Whenever the work date changes,
 * fire_info_set reloads that day's takings into the four read-only boxes. Saving refuses a date
 * that already belongs to another record, then inserts when w_num is -1 or updates otherwise, and
 * can print the two reports through PRINTOUT.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Cremation
{
	/// <summary>
	/// 일일업무 입력: 하루 한 건의 energy 기록. 그냥 열면 새 날짜, update_setting 뒤에는 그 기록의 수정
	/// </summary>
	public class WORKDAY : System.Windows.Forms.Form
	{
		DBCONN Dbconn;
		//수정할 기록의 num, 새로 입력시 -1
		int w_num = -1;
		private System.Windows.Forms.Label label0;
		private System.Windows.Forms.DateTimePicker Datetime_work;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt_fire;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt_boiler;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt_air;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt_gener;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txt_elect;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txt_water;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt_res_number;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt_res_price;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txt_super;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txt_machine;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txt_bone;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt_bag;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txt_name;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txt_store_etc;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txt_observe;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txt_using;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txt_interest;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txt_etc;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.DateTimePicker Datetime_payment;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txt_bank;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txt_park_extend;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txt_park;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txt_fire_price;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txt_total;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txt_weather;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txt_market;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txt_detail;
		private System.Windows.Forms.Button btn_print;
		private System.Windows.Forms.Button btn_receipt;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_cancel;
		private System.ComponentModel.Container components = null;

		public WORKDAY(DBCONN Dbconn)
		{
			InitializeComponent();
			CONFIG.style(this);
			this.Dbconn = Dbconn;
			this.Text = "일일업무입력";
			// 새 날짜의 입금은행은 마지막으로 입력된 은행
			this.txt_bank.Text = fire_info_set()[4];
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
			this.label0 = new System.Windows.Forms.Label();
			this.Datetime_work = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txt_fire = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txt_boiler = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_air = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt_gener = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txt_elect = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txt_water = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_res_number = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txt_res_price = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txt_super = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt_machine = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txt_bone = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txt_bag = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txt_name = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txt_store_etc = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txt_observe = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txt_using = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txt_interest = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txt_etc = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.Datetime_payment = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.txt_bank = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txt_park_extend = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txt_park = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txt_fire_price = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txt_total = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txt_weather = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txt_market = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txt_detail = new System.Windows.Forms.TextBox();
			this.btn_print = new System.Windows.Forms.Button();
			this.btn_receipt = new System.Windows.Forms.Button();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// label0
			// 
			this.label0.Location = new System.Drawing.Point(8, 13);
			this.label0.Name = "label0";
			this.label0.Size = new System.Drawing.Size(70, 16);
			this.label0.Text = "업무일자 :";
			this.label0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Datetime_work
			// 
			this.Datetime_work.Location = new System.Drawing.Point(86, 10);
			this.Datetime_work.Name = "Datetime_work";
			this.Datetime_work.Size = new System.Drawing.Size(160, 21);
			this.Datetime_work.TabIndex = 0;
			this.Datetime_work.ValueChanged += new System.EventHandler(this.Datetime_work_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1,
				this.txt_fire,
				this.label2,
				this.txt_boiler,
				this.label3,
				this.txt_air,
				this.label4,
				this.txt_gener,
				this.label5,
				this.txt_elect,
				this.label6,
				this.txt_water});
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 112);
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "에너지 사용량";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.Text = "화장로 :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_fire
			// 
			this.txt_fire.Location = new System.Drawing.Point(78, 20);
			this.txt_fire.Name = "txt_fire";
			this.txt_fire.Size = new System.Drawing.Size(56, 21);
			this.txt_fire.TabIndex = 1;
			this.txt_fire.Text = "0";
			this.txt_fire.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_fire.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(142, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.Text = "보일러 :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_boiler
			// 
			this.txt_boiler.Location = new System.Drawing.Point(212, 20);
			this.txt_boiler.Name = "txt_boiler";
			this.txt_boiler.Size = new System.Drawing.Size(56, 21);
			this.txt_boiler.TabIndex = 2;
			this.txt_boiler.Text = "0";
			this.txt_boiler.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_boiler.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.Text = "냉난방 :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_air
			// 
			this.txt_air.Location = new System.Drawing.Point(78, 48);
			this.txt_air.Name = "txt_air";
			this.txt_air.Size = new System.Drawing.Size(56, 21);
			this.txt_air.TabIndex = 3;
			this.txt_air.Text = "0";
			this.txt_air.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_air.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(142, 51);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 16);
			this.label4.Text = "발전기 :";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_gener
			// 
			this.txt_gener.Location = new System.Drawing.Point(212, 48);
			this.txt_gener.Name = "txt_gener";
			this.txt_gener.Size = new System.Drawing.Size(56, 21);
			this.txt_gener.TabIndex = 4;
			this.txt_gener.Text = "0";
			this.txt_gener.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_gener.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 79);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 16);
			this.label5.Text = "전 기 :";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_elect
			// 
			this.txt_elect.Location = new System.Drawing.Point(78, 76);
			this.txt_elect.Name = "txt_elect";
			this.txt_elect.Size = new System.Drawing.Size(56, 21);
			this.txt_elect.TabIndex = 5;
			this.txt_elect.Text = "0";
			this.txt_elect.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_elect.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(142, 79);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 16);
			this.label6.Text = "수 도 :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_water
			// 
			this.txt_water.Location = new System.Drawing.Point(212, 76);
			this.txt_water.Name = "txt_water";
			this.txt_water.Size = new System.Drawing.Size(56, 21);
			this.txt_water.TabIndex = 6;
			this.txt_water.Text = "0";
			this.txt_water.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_water.Leave += new System.EventHandler(this.num_Leave);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label7,
				this.txt_res_number,
				this.label8,
				this.txt_res_price,
				this.label9,
				this.txt_super,
				this.label10,
				this.txt_machine,
				this.label11,
				this.txt_bone,
				this.label12,
				this.txt_bag,
				this.label13,
				this.txt_name,
				this.label14,
				this.txt_store_etc});
			this.groupBox2.Location = new System.Drawing.Point(292, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(276, 140);
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "식당 및 매점";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 16);
			this.label7.Text = "식당이용자 :";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_res_number
			// 
			this.txt_res_number.Location = new System.Drawing.Point(78, 20);
			this.txt_res_number.Name = "txt_res_number";
			this.txt_res_number.Size = new System.Drawing.Size(56, 21);
			this.txt_res_number.TabIndex = 7;
			this.txt_res_number.Text = "0";
			this.txt_res_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_res_number.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(142, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.Text = "식당수입 :";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_res_price
			// 
			this.txt_res_price.Location = new System.Drawing.Point(212, 20);
			this.txt_res_price.Name = "txt_res_price";
			this.txt_res_price.Size = new System.Drawing.Size(56, 21);
			this.txt_res_price.TabIndex = 8;
			this.txt_res_price.Text = "0";
			this.txt_res_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_res_price.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 51);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.Text = "매점수입 :";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_super
			// 
			this.txt_super.Location = new System.Drawing.Point(78, 48);
			this.txt_super.Name = "txt_super";
			this.txt_super.Size = new System.Drawing.Size(56, 21);
			this.txt_super.TabIndex = 9;
			this.txt_super.Text = "0";
			this.txt_super.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_super.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(142, 51);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.Text = "자판기수입 :";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_machine
			// 
			this.txt_machine.Location = new System.Drawing.Point(212, 48);
			this.txt_machine.Name = "txt_machine";
			this.txt_machine.Size = new System.Drawing.Size(56, 21);
			this.txt_machine.TabIndex = 10;
			this.txt_machine.Text = "0";
			this.txt_machine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_machine.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 79);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 16);
			this.label11.Text = "유골함 :";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_bone
			// 
			this.txt_bone.Location = new System.Drawing.Point(78, 76);
			this.txt_bone.Name = "txt_bone";
			this.txt_bone.Size = new System.Drawing.Size(56, 21);
			this.txt_bone.TabIndex = 11;
			this.txt_bone.Text = "0";
			this.txt_bone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_bone.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(142, 79);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(68, 16);
			this.label12.Text = "종량제봉투 :";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_bag
			// 
			this.txt_bag.Location = new System.Drawing.Point(212, 76);
			this.txt_bag.Name = "txt_bag";
			this.txt_bag.Size = new System.Drawing.Size(56, 21);
			this.txt_bag.TabIndex = 12;
			this.txt_bag.Text = "0";
			this.txt_bag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_bag.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 107);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(68, 16);
			this.label13.Text = "명 패 :";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_name
			// 
			this.txt_name.Location = new System.Drawing.Point(78, 104);
			this.txt_name.Name = "txt_name";
			this.txt_name.Size = new System.Drawing.Size(56, 21);
			this.txt_name.TabIndex = 13;
			this.txt_name.Text = "0";
			this.txt_name.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_name.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(142, 107);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 16);
			this.label14.Text = "기타물품 :";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_store_etc
			// 
			this.txt_store_etc.Location = new System.Drawing.Point(212, 104);
			this.txt_store_etc.Name = "txt_store_etc";
			this.txt_store_etc.Size = new System.Drawing.Size(56, 21);
			this.txt_store_etc.TabIndex = 14;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label15,
				this.txt_observe,
				this.label16,
				this.txt_using,
				this.label17,
				this.txt_interest,
				this.label18,
				this.txt_etc});
			this.groupBox3.Location = new System.Drawing.Point(8, 156);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(276, 84);
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "이용 및 기타수입";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 23);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(68, 16);
			this.label15.Text = "영결식장 :";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_observe
			// 
			this.txt_observe.Location = new System.Drawing.Point(78, 20);
			this.txt_observe.Name = "txt_observe";
			this.txt_observe.Size = new System.Drawing.Size(56, 21);
			this.txt_observe.TabIndex = 15;
			this.txt_observe.Text = "0";
			this.txt_observe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_observe.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(142, 23);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(68, 16);
			this.label16.Text = "모시는 날 :";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_using
			// 
			this.txt_using.Location = new System.Drawing.Point(212, 20);
			this.txt_using.Name = "txt_using";
			this.txt_using.Size = new System.Drawing.Size(56, 21);
			this.txt_using.TabIndex = 16;
			this.txt_using.Text = "0";
			this.txt_using.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_using.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 51);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(68, 16);
			this.label17.Text = "이자수입 :";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_interest
			// 
			this.txt_interest.Location = new System.Drawing.Point(78, 48);
			this.txt_interest.Name = "txt_interest";
			this.txt_interest.Size = new System.Drawing.Size(56, 21);
			this.txt_interest.TabIndex = 17;
			this.txt_interest.Text = "0";
			this.txt_interest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_interest.Leave += new System.EventHandler(this.num_Leave);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(142, 51);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(68, 16);
			this.label18.Text = "기타수입 :";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_etc
			// 
			this.txt_etc.Location = new System.Drawing.Point(212, 48);
			this.txt_etc.Name = "txt_etc";
			this.txt_etc.Size = new System.Drawing.Size(56, 21);
			this.txt_etc.TabIndex = 18;
			this.txt_etc.Text = "0";
			this.txt_etc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_etc.Leave += new System.EventHandler(this.num_Leave);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label19,
				this.Datetime_payment,
				this.label20,
				this.txt_bank});
			this.groupBox4.Location = new System.Drawing.Point(8, 244);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(276, 84);
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "입 금";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 23);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(68, 16);
			this.label19.Text = "입금일자 :";
			this.label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Datetime_payment
			// 
			this.Datetime_payment.Location = new System.Drawing.Point(78, 20);
			this.Datetime_payment.Name = "Datetime_payment";
			this.Datetime_payment.Size = new System.Drawing.Size(160, 21);
			this.Datetime_payment.TabIndex = 19;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 51);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(68, 16);
			this.label20.Text = "입금은행 :";
			this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_bank
			// 
			this.txt_bank.Location = new System.Drawing.Point(78, 48);
			this.txt_bank.Name = "txt_bank";
			this.txt_bank.Size = new System.Drawing.Size(160, 21);
			this.txt_bank.TabIndex = 20;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label21,
				this.txt_park_extend,
				this.label22,
				this.txt_park,
				this.label23,
				this.txt_fire_price,
				this.label24,
				this.txt_total});
			this.groupBox5.Location = new System.Drawing.Point(292, 184);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(276, 144);
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "금일 수납액";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 23);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(68, 16);
			this.label21.Text = "봉안연장 :";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_park_extend
			// 
			this.txt_park_extend.Location = new System.Drawing.Point(78, 20);
			this.txt_park_extend.Name = "txt_park_extend";
			this.txt_park_extend.ReadOnly = true;
			this.txt_park_extend.Size = new System.Drawing.Size(160, 21);
			this.txt_park_extend.TabStop = false;
			this.txt_park_extend.Text = "0";
			this.txt_park_extend.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 51);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(68, 16);
			this.label22.Text = "봉 안 :";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_park
			// 
			this.txt_park.Location = new System.Drawing.Point(78, 48);
			this.txt_park.Name = "txt_park";
			this.txt_park.ReadOnly = true;
			this.txt_park.Size = new System.Drawing.Size(160, 21);
			this.txt_park.TabStop = false;
			this.txt_park.Text = "0";
			this.txt_park.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 79);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(68, 16);
			this.label23.Text = "화 장 :";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_fire_price
			// 
			this.txt_fire_price.Location = new System.Drawing.Point(78, 76);
			this.txt_fire_price.Name = "txt_fire_price";
			this.txt_fire_price.ReadOnly = true;
			this.txt_fire_price.Size = new System.Drawing.Size(160, 21);
			this.txt_fire_price.TabStop = false;
			this.txt_fire_price.Text = "0";
			this.txt_fire_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 107);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(68, 16);
			this.label24.Text = "합 계 :";
			this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_total
			// 
			this.txt_total.Location = new System.Drawing.Point(78, 104);
			this.txt_total.Name = "txt_total";
			this.txt_total.ReadOnly = true;
			this.txt_total.Size = new System.Drawing.Size(160, 21);
			this.txt_total.TabStop = false;
			this.txt_total.Text = "0";
			this.txt_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label25,
				this.txt_weather,
				this.label26,
				this.txt_market,
				this.label27,
				this.txt_detail});
			this.groupBox6.Location = new System.Drawing.Point(8, 332);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(560, 100);
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "기타사항";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(8, 23);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(68, 16);
			this.label25.Text = "날 씨 :";
			this.label25.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_weather
			// 
			this.txt_weather.Location = new System.Drawing.Point(78, 20);
			this.txt_weather.Name = "txt_weather";
			this.txt_weather.Size = new System.Drawing.Size(190, 21);
			this.txt_weather.TabIndex = 21;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(278, 23);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(68, 16);
			this.label26.Text = "매점메모 :";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_market
			// 
			this.txt_market.Location = new System.Drawing.Point(348, 20);
			this.txt_market.Name = "txt_market";
			this.txt_market.Size = new System.Drawing.Size(190, 21);
			this.txt_market.TabIndex = 22;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 51);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(68, 16);
			this.label27.Text = "비 고 :";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_detail
			// 
			this.txt_detail.Location = new System.Drawing.Point(78, 48);
			this.txt_detail.Name = "txt_detail";
			this.txt_detail.Multiline = true;
			this.txt_detail.Size = new System.Drawing.Size(460, 44);
			this.txt_detail.TabIndex = 23;
			// 
			// btn_print
			// 
			this.btn_print.Enabled = false;
			this.btn_print.Location = new System.Drawing.Point(8, 440);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(88, 23);
			this.btn_print.TabIndex = 26;
			this.btn_print.Text = "업무보고서";
			this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
			// 
			// btn_receipt
			// 
			this.btn_receipt.Enabled = false;
			this.btn_receipt.Location = new System.Drawing.Point(100, 440);
			this.btn_receipt.Name = "btn_receipt";
			this.btn_receipt.Size = new System.Drawing.Size(88, 23);
			this.btn_receipt.TabIndex = 27;
			this.btn_receipt.Text = "기타영수증";
			this.btn_receipt.Click += new System.EventHandler(this.btn_receipt_Click);
			// 
			// btn_save
			// 
			this.btn_save.Location = new System.Drawing.Point(388, 440);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(88, 23);
			this.btn_save.TabIndex = 24;
			this.btn_save.Text = "저 장";
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(480, 440);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_cancel.TabIndex = 25;
			this.btn_cancel.Text = "취 소";
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// WORKDAY
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(576, 472);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btn_cancel,
				this.btn_save,
				this.btn_receipt,
				this.btn_print,
				this.groupBox6,
				this.groupBox5,
				this.groupBox4,
				this.groupBox3,
				this.groupBox2,
				this.groupBox1,
				this.Datetime_work,
				this.label0});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "WORKDAY";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WORKDAY";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// work_data 순서의 입력칸. 0(업무일자)과 18(입금일자)은 날짜선택
		private TextBox[] slots()
		{
			// The array has 24 entries to match the 24-value work_data built in btn_save_Click.
			// Adding a field means changing both while keeping every index position.
			return new TextBox[] { null, txt_fire, txt_boiler, txt_air, txt_gener, txt_elect, txt_water, txt_res_number, txt_observe, txt_using, txt_super, txt_res_price, txt_weather, txt_detail, txt_machine, txt_interest, txt_etc, txt_market, null, txt_bank, txt_bone, txt_bag, txt_name, txt_store_etc };
		}

		/// <summary>
		/// 수정할 기록을 읽어 입력칸에 채운다
		/// </summary>
		public void update_setting(int w_num)
		{
			// w_num is set first because changing Datetime_work below raises ValueChanged, and
			// fire_info_set passes w_num to the query.
			this.w_num = w_num;
			string[] work_data = Dbconn.work_update_data_get(w_num);
			TextBox[] boxes = slots();
			for(int i = 0; i < boxes.Length; i++)
			{
				if(boxes[i] != null) { boxes[i].Text = work_data[i]; }
			}
			// An empty stored payment date leaves the picker at its current value.
			if(work_data[18] != "") { Datetime_payment.Value = Convert.ToDateTime(work_data[18]); }
			Datetime_work.Value = Convert.ToDateTime(work_data[0]);
			// Called explicitly because ValueChanged does not fire when the stored date equals the
			// picker's current date.
			fire_info_set();
			// Printing is enabled only for a record that already exists.
			btn_print.Enabled = true;
			btn_receipt.Enabled = true;
		}

		// 그날의 봉안연장, 봉안, 화장 수납액과 합계
		private string[] fire_info_set()
		{
			// The date is sent as the first ten characters of the short date string, the same form
			// that save and print use.
			string[] info = Dbconn.work_grave_fire_info(Datetime_work.Value.ToShortDateString().Substring(0,10), w_num);
			txt_park_extend.Text = info[0];
			txt_park.Text = info[1];
			txt_fire_price.Text = info[2];
			txt_total.Text = info[3];
			return info;
		}

		private void Datetime_work_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure is swallowed, leaving the takings boxes as they were.
				fire_info_set();
			}
			catch{}
		}

		private void btn_save_Click(object sender, System.EventArgs e)
		{
			try
			{
				string date = Datetime_work.Value.ToShortDateString().Substring(0,10);
				string[] work_data = new string[24];
				TextBox[] boxes = slots();
				for(int i = 0; i < boxes.Length; i++)
				{
					if(boxes[i] != null) { work_data[i] = boxes[i].Text.Trim(); }
				}
				work_data[0] = date;
				work_data[18] = Datetime_payment.Value.ToShortDateString().Substring(0,10);

				// 같은 날짜에 다른 기록이 있으면 두번 저장하지 않는다
				int num = Dbconn.work_input_check(date);
				// Example: when editing record 7, a check returning 7 means the date is its own
				// and saving goes on, while 9 means another record owns it. For a new record
				// (w_num -1), any number other than -1 stops the save.
				if(num != -1 && num != w_num)
				{
					MessageBox.Show("이미 입력된 날짜입니다.\n다시확인하세요.");
					return;
				}
				bool saved;
				if(w_num == -1) { saved = Dbconn.workday_first_input(work_data); }
				else { saved = Dbconn.workday_update(w_num, work_data); }

				if(saved)
				{
					// Any answer but No prints the work report and then the other-receipt report,
					// each in a modal window, before the form closes.
					if(MessageBox.Show("저장되었습니다.\n출력하시겠습니까?","정보",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.No)
					{
						print_go("업무보고서");
						print_go("기타영수증");
					}
					this.Close();
				}
				else
				{
					MessageBox.Show("저장되지 않았습니다.\n다시확인하세요.");
				}
			}
			catch{}
		}

		private void print_go(string title)
		{
			try
			{
				string date = Datetime_work.Value.ToShortDateString().Substring(0,10);
				DataSet ds;
				// The title picks the DataSet and is also the report file name that PRINTOUT
				// loads. Both reports are built from the work date, not from w_num.
				if(title == "업무보고서") { ds = Dbconn.report_work_dataset(date); }
				else { ds = Dbconn.print_dataset_others(date); }
				PRINTOUT Printout = new PRINTOUT(title, ds);
				Printout.ShowDialog();
			}
			catch{}
		}

		private void btn_print_Click(object sender, System.EventArgs e)
		{
			print_go("업무보고서");
		}

		private void btn_receipt_Click(object sender, System.EventArgs e)
		{
			print_go("기타영수증");
		}

		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		// 숫자칸: 비었으면 0, 숫자가 아니면 알리고 0
		private void num_Leave(object sender, System.EventArgs e)
		{
			TextBox box = (TextBox)sender;
			if(box.Text.Trim() != "")
			{
				// The trimmed text is checked, but a valid value is left untrimmed; btn_save_Click
				// trims it later. This handler is attached only to the numeric boxes, not to the
				// bank, note or other-goods boxes.
				if(!Dbconn.num_check(box.Text.Trim())){MessageBox.Show("확인하세요.");box.Text="0";return;}
			}else{box.Text="0";}
		}
	}
}
