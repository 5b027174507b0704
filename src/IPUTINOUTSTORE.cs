/*
 * Lets a user enter and print one day's store stock and sales. The date picker picks the day, and
 * Datagrid_data_fill loads that day's rows from DBCONN into dt_data. It binds them to a DataGrid
 * whose column styles are built in code, while three text boxes hold the ticket start, end and
 * return numbers. Each time the grid's current cell moves, Datagrid_CurrentCellChanged cleans up
 * and recomputes the row last left, tracked by the shared index point; the delete flag makes it
 * skip one pass after a removal. Save writes dt_data and the ticket fields through DBCONN,
 * choosing its path by the update flag set at load. The print buttons flatten dt_data into report
 * tables in the shared DataSet ds_store for PRINTOUT, and get_data_sale adds its totals table to
 * ds_store itself, so print_go must create ds_store first.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Data;
using System.Windows.Forms;


using System;

namespace Cremation
{
	public class IPUTINOUTSTORE:System.Windows.Forms.Form
	{


		
		private System.Windows.Forms.LinkLabel Link_add;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label51;

		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_cancel;
		private System.Windows.Forms.Button btn_print;
		/// <summary>
		/// Passed on to STORESEARCH when an item is to be added.
		/// </summary>
		Form1 Main;
		/// <summary>
		/// Every database read and write on this form goes through this object, so it must be set
		/// before Datagrid_data_fill runs.
		/// </summary>
		DBCONN Dbconn;
		private System.Windows.Forms.TextBox txt_start_ticket;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt_end_ticket;
		/// <summary>
		/// The table style and column objects below are created in Datagrid_column_set and attached
		/// in Datagrid_column_run, not in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn1;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn2;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn3;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
		private MyDataGridTextBoxColumn MydataGridTextBoxColumn6;
	
		INPUTINOUTSUB sub;
		STORESEARCH search1;
		/// <summary>
		/// Its value, cut to the first 10 characters of its short date string, is the key for every
		/// load, save and report query on this form.
		/// </summary>
		private System.Windows.Forms.DateTimePicker input_date;
		/// <summary>
		/// The table bound to the grid. Datagrid_CurrentCellChanged reads it by column index, so it
		/// relies on the columns coming in the same order as the grid styles: 0 pnum, 1 품목, 2 물품명,
		/// 3 납품가격, 4 판매가격, 5 전일재고, 6 금일입고, 7 to 9 the three 금일출고- outlets, 10 금일출고, 11 금일재고, 12
		/// 판매금액, 13 이익금.
		/// </summary>
		System.Data.DataTable dt_data;
		private System.Windows.Forms.DataGrid Datagrid;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btn_inout;
		
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txt_return_ticket;
		/// <summary>
		/// Recreated on each print by print_go; get_data_sale adds its sale_other table straight
		/// into it.
		/// </summary>
		private System.Data.DataSet ds_store;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by the delete link so that the next CurrentCellChanged skips validation once and
		/// clears point.
		/// </summary>
		bool delete = false;
		/// <summary>
		/// True when the selected date already has stored data; it enables the print buttons and
		/// makes save call store_data_update before store_data_save.
		/// </summary>
		bool update = false;
		/// <summary>
		/// Index into dt_data of the row to validate on the next cell change; -1 means there is
		/// none.
		/// </summary>
		int point = -1;
		/// <summary>
		/// Main and Dbconn must be stored before the three grid steps, because Datagrid_data_fill
		/// queries Dbconn. The steps run in order: column objects are created, then attached to the
		/// grid, then data is bound. An exception in any step ends the setup with the later steps
		/// undone, and the form still opens.
		/// </summary>
		public IPUTINOUTSTORE(Form1 main ,DBCONN Dbconn)
		{
		try{
			
		
			InitializeComponent();
			// Set after InitializeComponent, which would otherwise overwrite it with the
			// designer's title.
			this.Text = "일일판매입력";
			style(this);
			this.Main=main;
			this.Dbconn = Dbconn;
			Datagrid_column_set();
			Datagrid_column_run();
			Datagrid_data_fill();
		
		}
		catch{}
		}

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// Form release the controls.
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
		/// Designer layout. It wires the ValueChanged, Leave, Click and CurrentCellChanged
		/// handlers, starts both print buttons disabled and puts "0" in each ticket box. The grid
		/// gets no column styles here; those are added later by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IPUTINOUTSTORE));
			this.input_date = new System.Windows.Forms.DateTimePicker();
			this.Link_add = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txt_return_ticket = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txt_end_ticket = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_start_ticket = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.btn_print = new System.Windows.Forms.Button();
			this.Datagrid = new System.Windows.Forms.DataGrid();
			this.btn_inout = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Datagrid)).BeginInit();
			this.SuspendLayout();
			// 
			// input_date
			// 
			this.input_date.Location = new System.Drawing.Point(72, 8);
			this.input_date.Name = "input_date";
			this.input_date.Size = new System.Drawing.Size(160, 21);
			this.input_date.TabIndex = 0;
			this.input_date.ValueChanged += new System.EventHandler(this.input_date_ValueChanged);
			// 
			// Link_add
			// 
			this.Link_add.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.Link_add.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.Link_add.LinkColor = System.Drawing.Color.Black;
			this.Link_add.Location = new System.Drawing.Point(700, 84);
			this.Link_add.Name = "Link_add";
			this.Link_add.Size = new System.Drawing.Size(54, 16);
			this.Link_add.TabIndex = 4;
			this.Link_add.TabStop = true;
			this.Link_add.Text = "물품추가";
			this.Link_add.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Link_add.Click += new System.EventHandler(this.Link_add_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabel1.LinkColor = System.Drawing.Color.Black;
			this.linkLabel1.Location = new System.Drawing.Point(760, 84);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(54, 16);
			this.linkLabel1.TabIndex = 5;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "물품삭제";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("굴림", 5F);
			this.label1.Location = new System.Drawing.Point(16, 86);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 10);
			this.label1.TabIndex = 164;
			this.label1.Text = "■";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(28, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 165;
			this.label2.Text = "물품목록";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("굴림", 5F);
			this.label3.Location = new System.Drawing.Point(16, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 10);
			this.label3.TabIndex = 166;
			this.label3.Text = "■";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(28, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 167;
			this.label4.Text = "입력날짜 및 식권";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Location = new System.Drawing.Point(8, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(824, 41);
			this.panel2.TabIndex = 168;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txt_return_ticket,
																				 this.label9,
																				 this.label6,
																				 this.txt_end_ticket,
																				 this.label8,
																				 this.label7,
																				 this.txt_start_ticket,
																				 this.input_date});
			this.panel3.Location = new System.Drawing.Point(1, 1);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(822, 39);
			this.panel3.TabIndex = 170;
			// 
			// txt_return_ticket
			// 
			this.txt_return_ticket.Location = new System.Drawing.Point(720, 8);
			this.txt_return_ticket.Name = "txt_return_ticket";
			this.txt_return_ticket.Size = new System.Drawing.Size(88, 21);
			this.txt_return_ticket.TabIndex = 3;
			this.txt_return_ticket.Text = "0";
			this.txt_return_ticket.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_return_ticket.Leave += new System.EventHandler(this.txt_return_ticket_Leave);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(644, 12);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 172;
			this.label9.Text = "식권반납수:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(4, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 171;
			this.label6.Text = "입력날짜 :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_end_ticket
			// 
			this.txt_end_ticket.Location = new System.Drawing.Point(544, 8);
			this.txt_end_ticket.Name = "txt_end_ticket";
			this.txt_end_ticket.Size = new System.Drawing.Size(88, 21);
			this.txt_end_ticket.TabIndex = 2;
			this.txt_end_ticket.Text = "0";
			this.txt_end_ticket.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_end_ticket.Leave += new System.EventHandler(this.txt_end_ticket_Leave);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(440, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 169;
			this.label8.Text = "식권마지막번호:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(252, 12);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(84, 16);
			this.label7.TabIndex = 168;
			this.label7.Text = "식권시작번호:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt_start_ticket
			// 
			this.txt_start_ticket.Location = new System.Drawing.Point(340, 8);
			this.txt_start_ticket.Name = "txt_start_ticket";
			this.txt_start_ticket.Size = new System.Drawing.Size(88, 21);
			this.txt_start_ticket.TabIndex = 1;
			this.txt_start_ticket.Text = "0";
			this.txt_start_ticket.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_start_ticket.Leave += new System.EventHandler(this.txt_start_ticket_Leave);
			// 
			// label51
			// 
			this.label51.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label51.Location = new System.Drawing.Point(816, 84);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(10, 12);
			this.label51.TabIndex = 169;
			this.label51.Text = "ll";
			this.label51.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label5.Location = new System.Drawing.Point(688, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(10, 12);
			this.label5.TabIndex = 170;
			this.label5.Text = "ll";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label49
			// 
			this.label49.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label49.Location = new System.Drawing.Point(756, 84);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(2, 12);
			this.label49.TabIndex = 171;
			this.label49.Text = "|";
			this.label49.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btn_save
			// 
			this.btn_save.Location = new System.Drawing.Point(448, 572);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(88, 23);
			this.btn_save.TabIndex = 7;
			this.btn_save.Text = "저 장";
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(540, 572);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_cancel.TabIndex = 8;
			this.btn_cancel.Text = "취 소";
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// btn_print
			// 
			this.btn_print.Enabled = false;
			this.btn_print.Location = new System.Drawing.Point(724, 572);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(88, 23);
			this.btn_print.TabIndex = 10;
			this.btn_print.Text = "일일판매출력";
			this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
			// 
			// Datagrid
			// 
			this.Datagrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.Datagrid.CaptionVisible = false;
			this.Datagrid.CausesValidation = false;
			this.Datagrid.DataMember = "";
			this.Datagrid.GridLineColor = System.Drawing.Color.Gray;
			this.Datagrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.Datagrid.Location = new System.Drawing.Point(8, 100);
			this.Datagrid.Name = "Datagrid";
			this.Datagrid.ParentRowsBackColor = System.Drawing.Color.White;
			this.Datagrid.Size = new System.Drawing.Size(824, 464);
			this.Datagrid.TabIndex = 6;
			this.Datagrid.CurrentCellChanged += new System.EventHandler(this.Datagrid_CurrentCellChanged);
			// 
			// btn_inout
			// 
			this.btn_inout.Enabled = false;
			this.btn_inout.Location = new System.Drawing.Point(632, 572);
			this.btn_inout.Name = "btn_inout";
			this.btn_inout.Size = new System.Drawing.Size(88, 23);
			this.btn_inout.TabIndex = 9;
			this.btn_inout.Text = "입출고출력";
			this.btn_inout.Click += new System.EventHandler(this.btn_inout_Click);
			// 
			// IPUTINOUTSTORE
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(842, 604);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btn_inout,
																		  this.btn_print,
																		  this.btn_cancel,
																		  this.btn_save,
																		  this.label49,
																		  this.label5,
																		  this.label51,
																		  this.panel2,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.linkLabel1,
																		  this.Link_add,
																		  this.Datagrid});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "IPUTINOUTSTORE";
			this.Text = "IPUTINOUTSTORE";
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Datagrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


/// <summary>
/// Walks the whole control tree depth-first and gives every Button, GroupBox and Label the system
/// flat style. LinkLabel derives from Label, so both link labels are styled too.
/// </summary>
private void style(System.Windows.Forms.Control  parent)
{
try{
   System.Windows.Forms.Control child=null;
   System.Windows.Forms.Button btn=null;
   System.Windows.Forms.GroupBox grp=null;
   System.Windows.Forms.Label label=null;
   foreach (System.Windows.Forms.Control child_loopVariable in parent.Controls){
      child = child_loopVariable;
      btn=child as System.Windows.Forms.Button;
      grp=child as System.Windows.Forms.GroupBox;
      label=child as System.Windows.Forms.Label;
      if(btn!=null)
      {
        btn.FlatStyle=System.Windows.Forms.FlatStyle.System;
          
      }else if(grp!=null){
      
          grp.FlatStyle=System.Windows.Forms.FlatStyle.System;
      }else if(label!=null){
      
          label.FlatStyle=System.Windows.Forms.FlatStyle.System;
      }
      // Recursion happens for every child, matched or not, which is how the boxes and labels
      // inside panel2 and panel3 are reached.
      style(child);
   }
}
catch{}
 }
	
/// <summary>
/// Only creates the style objects. Datagrid_column_run must run after it, as that method reads
/// every one of these fields.
/// </summary>
private void Datagrid_column_set()
{
try{


this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
this.MydataGridTextBoxColumn1 = new MyDataGridTextBoxColumn();
this.MydataGridTextBoxColumn2 = new MyDataGridTextBoxColumn();
this.MydataGridTextBoxColumn3 = new MyDataGridTextBoxColumn();
this.MydataGridTextBoxColumn4 = new MyDataGridTextBoxColumn();
this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
this.MydataGridTextBoxColumn5 = new MyDataGridTextBoxColumn();
this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
this.MydataGridTextBoxColumn6 = new MyDataGridTextBoxColumn();


}
catch{}
 }

/// <summary>
/// The table style is applied only when the bound table's name equals its MappingName
/// "store_items". Each column MappingName must equal a dt_data column name, and those names are
/// also the keys used in Datagrid_add_item and the report builders.
/// </summary>
private void Datagrid_column_run()
{
try{

this.Datagrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																												   this.dataGridTableStyle1});
this.dataGridTableStyle1.DataGrid = this.Datagrid;
this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																																	  this.dataGridTextBoxColumn1,
																																	  this.MydataGridTextBoxColumn1,
																																	  this.MydataGridTextBoxColumn2,
																																	  this.MydataGridTextBoxColumn3,
																																	  this.MydataGridTextBoxColumn4,
																																	  this.dataGridTextBoxColumn6,
																																	  this.dataGridTextBoxColumn7,
																																	  this.dataGridTextBoxColumn8,
																																	  this.dataGridTextBoxColumn9,
																																	  this.dataGridTextBoxColumn10,
																																	  this.dataGridTextBoxColumn11,
																																	  this.MydataGridTextBoxColumn5,
																																	  this.dataGridTextBoxColumn13,
																																	  this.MydataGridTextBoxColumn6});
this.dataGridTableStyle1.MappingName = "store_items";
this.dataGridTableStyle1.RowHeadersVisible = false;

this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gray;


// Width 0 hides the product number from view while keeping it in each row for saving and lookups.
this.dataGridTextBoxColumn1.HeaderText = "pnum";
this.dataGridTextBoxColumn1.MappingName = "pnum";
this.dataGridTextBoxColumn1.NullText = "";
this.dataGridTextBoxColumn1.Width = 0;
this.dataGridTextBoxColumn1.ReadOnly = true;


// The four item columns are read-only, as their values come from the item chosen when the row was
// added.
this.MydataGridTextBoxColumn1.HeaderText = "품목";
this.MydataGridTextBoxColumn1.MappingName = "품목";
this.MydataGridTextBoxColumn1.NullText = "";
this.MydataGridTextBoxColumn1.Width = 50;
this.MydataGridTextBoxColumn1.ReadOnly = true;

this.MydataGridTextBoxColumn2.HeaderText = "물품명";
this.MydataGridTextBoxColumn2.MappingName = "물품명";
this.MydataGridTextBoxColumn2.NullText = "";
this.MydataGridTextBoxColumn2.Width = 100;
this.MydataGridTextBoxColumn2.ReadOnly = true;

this.MydataGridTextBoxColumn3.HeaderText = "납품가격";
this.MydataGridTextBoxColumn3.MappingName = "납품가격";
this.MydataGridTextBoxColumn3.NullText = "";
this.MydataGridTextBoxColumn3.Width = 60;
this.MydataGridTextBoxColumn3.ReadOnly = true;
this.MydataGridTextBoxColumn3.Alignment = HorizontalAlignment.Right;

this.MydataGridTextBoxColumn4.HeaderText = "판매가격";
this.MydataGridTextBoxColumn4.MappingName = "판매가격";
this.MydataGridTextBoxColumn4.NullText = "";
this.MydataGridTextBoxColumn4.Width = 60;
this.MydataGridTextBoxColumn4.ReadOnly = true;
this.MydataGridTextBoxColumn4.Alignment = HorizontalAlignment.Right;



// From here on, NullText "0" shows a DBNull value as 0. The count and amount columns without
// ReadOnly stay editable by the user.
this.dataGridTextBoxColumn6.HeaderText = "전일재고";
this.dataGridTextBoxColumn6.MappingName = "전일재고";
this.dataGridTextBoxColumn6.NullText = "0";
this.dataGridTextBoxColumn6.Width = 60;
this.dataGridTextBoxColumn6.Alignment = HorizontalAlignment.Right;


this.dataGridTextBoxColumn7.HeaderText = "금일입고";
this.dataGridTextBoxColumn7.MappingName = "금일입고";
this.dataGridTextBoxColumn7.NullText = "0";
this.dataGridTextBoxColumn7.Width = 60;
this.dataGridTextBoxColumn7.Alignment = HorizontalAlignment.Right;

this.dataGridTextBoxColumn8.HeaderText = "금일출고-유족대기실";
this.dataGridTextBoxColumn8.MappingName = "금일출고-유족대기실";
this.dataGridTextBoxColumn8.NullText = "0";
this.dataGridTextBoxColumn8.Width = 110;
this.dataGridTextBoxColumn8.Alignment = HorizontalAlignment.Right;

this.dataGridTextBoxColumn9.HeaderText = "금일출고-식당입구";
this.dataGridTextBoxColumn9.MappingName = "금일출고-식당입구";
this.dataGridTextBoxColumn9.NullText = "0";
this.dataGridTextBoxColumn9.Width = 110;
this.dataGridTextBoxColumn9.Alignment = HorizontalAlignment.Right;


this.dataGridTextBoxColumn10.HeaderText = "금일출고-추모의집";
this.dataGridTextBoxColumn10.MappingName = "금일출고-추모의집";
this.dataGridTextBoxColumn10.NullText = "0";
this.dataGridTextBoxColumn10.Width = 110;
this.dataGridTextBoxColumn10.Alignment = HorizontalAlignment.Right;


this.dataGridTextBoxColumn11.HeaderText = "금일출고";
this.dataGridTextBoxColumn11.MappingName = "금일출고";
this.dataGridTextBoxColumn11.NullText = "0";
this.dataGridTextBoxColumn11.Width = 60;
this.dataGridTextBoxColumn11.Alignment = HorizontalAlignment.Right;


// 금일재고 and 이익금 are read-only because Datagrid_CurrentCellChanged overwrites them on every pass.
this.MydataGridTextBoxColumn5.HeaderText = "금일재고";
this.MydataGridTextBoxColumn5.MappingName = "금일재고";
this.MydataGridTextBoxColumn5.NullText = "0";
this.MydataGridTextBoxColumn5.Width = 60;
this.MydataGridTextBoxColumn5.ReadOnly = true;
this.MydataGridTextBoxColumn5.Alignment = HorizontalAlignment.Right;


this.dataGridTextBoxColumn13.HeaderText = "판매금액";
this.dataGridTextBoxColumn13.MappingName = "판매금액";
this.dataGridTextBoxColumn13.NullText = "0";
this.dataGridTextBoxColumn13.Width = 60;
this.dataGridTextBoxColumn13.Alignment = HorizontalAlignment.Right;

this.MydataGridTextBoxColumn6.HeaderText = "이익금";
this.MydataGridTextBoxColumn6.MappingName = "이익금";
this.MydataGridTextBoxColumn6.NullText = "0";
this.MydataGridTextBoxColumn6.Width = 60;
this.MydataGridTextBoxColumn6.ReadOnly = true;
this.MydataGridTextBoxColumn6.Alignment = HorizontalAlignment.Right;
}
catch{}
 }
/// <summary>
/// Enables printing, then parses date with the current culture and moves the picker. A different
/// date raises ValueChanged, which reloads the grid; that reload sets both print buttons again from
/// the update flag.
/// </summary>
public void update_run(string date)
{
	btn_print.Enabled = true;
	input_date.Value = Convert.ToDateTime(date);
}
 /// <summary>
 /// Asks Dbconn whether the date has data, sets update and both print buttons from the answer, then
 /// loads and binds that day's table. The date key relies on the short date pattern giving at least
 /// 10 characters; a shorter string makes Substring throw and the catch ends the load.
 /// </summary>
 private void Datagrid_data_fill()
{
try{

	update = Dbconn.store_data_list_update(input_date.Value.ToShortDateString().Substring(0,10));//디비에 해당날짜에 데이타가 있는지 검색
	if(update){
		this.btn_print.Enabled=true;
		this.btn_inout.Enabled=true;
	}else{
		this.btn_print.Enabled=false;
		this.btn_inout.Enabled=false;
	}
	dt_data=Dbconn.store_data_list(input_date.Value.ToShortDateString().Substring(0,10));
	// The boxes are reset first, so a day with no rows, or only empty or zero ticket values, shows
	// 0.
	this.txt_start_ticket.Text="0";
	this.txt_end_ticket.Text="0";
	this.txt_return_ticket.Text="0";
	{
		// Ticket numbers are stored per row. Each row with a nonempty, nonzero value overwrites
		// the box, so the last such row wins.
		for(int i=0;i<dt_data.Rows.Count;i++)
		{
			if(dt_data.Rows[i]["start_ticket"].ToString()!="" && dt_data.Rows[i]["start_ticket"].ToString()!="0")
			{
				this.txt_start_ticket.Text=dt_data.Rows[i]["start_ticket"].ToString();
			}


			if(dt_data.Rows[i]["end_ticket"].ToString()!="" && dt_data.Rows[i]["end_ticket"].ToString()!="0")
			{
				this.txt_end_ticket.Text=dt_data.Rows[i]["end_ticket"].ToString();
			}
			if(dt_data.Rows[i]["return_ticket"].ToString()!="" && dt_data.Rows[i]["return_ticket"].ToString()!="0")
			{
				this.txt_return_ticket.Text=dt_data.Rows[i]["return_ticket"].ToString();
			}
		}
	}
	// Binding replaces the previous table, so unsaved edits from an earlier date are dropped.
	this.Datagrid.DataSource=dt_data;
	
	// Turning off AllowNew on the grid's view stops the grid from showing a blank row for
	// appending; rows enter only through Datagrid_add_item.
	CurrencyManager cm = (CurrencyManager)this.BindingContext[Datagrid.DataSource, Datagrid.DataMember];
	((DataView)(cm.List)).AllowNew=false;
}
catch{}



}

/// <summary>
/// Opens the item search dialog modally, giving it the main form, this form and the database
/// object.
/// </summary>
private void Link_add_Click(object sender, System.EventArgs e)
 {
 	 search1 = new STORESEARCH(Main ,this,Dbconn);
	 search1.ShowDialog();
 }

private void linkLabel1_Click(object sender, System.EventArgs e)
{
	// The flag is set before the removal, and even when the table is empty. The next
	// CurrentCellChanged will then skip validating point, which may now name another row or lie
	// past the end, and will reset it to -1.
	this.delete=true;
	
		if(dt_data.Rows.Count!=0)	
		{
			// The row under the grid's current cell is removed from dt_data itself, so a later
			// save no longer includes it. The grid shows dt_data's DefaultView, which a click on a
			// column header sorts, so the grid's row number is an index into that view.
			dt_data.Rows.Remove(dt_data.DefaultView[Datagrid.CurrentCell.RowNumber].Row);
		}
	

}

/// <summary>
/// Closes without saving; edits held only in dt_data are not written.
/// </summary>
private void btn_cancel_Click(object sender, System.EventArgs e)
 {
 	this.Close();
 }
/// <summary>
/// Expects datas as [0] pnum, [1] 품목, [2] 물품명, [3] 납품가격, [4] 판매가격. The pnum must parse as Int64 or
/// the catch drops the row. No check is made for a pnum already present, so adding the same item
/// twice gives two rows.
/// </summary>
public void Datagrid_add_item(string[] datas)
{
try{

			System.Data.DataRow my_row;
			my_row = dt_data.NewRow();
			
			my_row["pnum"]=datas[0];
			my_row["품목"]=datas[1];
			my_row["물품명"]=datas[2];
			my_row["납품가격"]=datas[3];
			my_row["판매가격"]=datas[4];
			// The opening stock comes from the database for this date and product; every other
			// count and amount starts at "0".
			my_row["전일재고"]=Dbconn.store_before_unit(input_date.Value.ToShortDateString().Substring(0,10),Convert.ToInt64(datas[0]));
			my_row["금일입고"]="0";
			my_row["금일출고-유족대기실"]="0";
			my_row["금일출고-식당입구"]="0";
			my_row["금일출고-추모의집"]="0";
			my_row["금일출고"]="0";
			my_row["금일재고"]="0";
			my_row["판매금액"]="0";
			my_row["이익금"]="0";
			// Mono's DataGrid sticks when a row is added to an empty bound table, so the first
			// row goes in unbound and the grid is bound again as Datagrid_data_fill binds it.
			bool empty=dt_data.Rows.Count==0;
			if(empty){this.Datagrid.DataSource=null;}
			dt_data.Rows.Add(my_row);
			if(empty)
			{
				this.Datagrid.DataSource=dt_data;
				CurrencyManager cm = (CurrencyManager)this.BindingContext[Datagrid.DataSource, Datagrid.DataMember];
				((DataView)(cm.List)).AllowNew=false;
			}

				// Points at the new row and runs the cell-change logic directly, so its derived
				// columns are filled at once. If a deletion has left delete set, this call only
				// clears the flag and point instead.
				point=dt_data.Rows.Count-1;
				Datagrid_CurrentCellChanged(new object(),new System.EventArgs());

}
catch{}
}

/// <summary>
/// Validates and recomputes the row at point, the row just left, then records the row now current.
/// A DBNull cell reads as "" and becomes "0". If a conversion throws, for example on a 판매가격 that is
/// not a whole number, the catch skips the rest, including the update of point.
/// </summary>
private void Datagrid_CurrentCellChanged(object sender, System.EventArgs e)
{

try{

// The delete branch skips one pass after a removal, then resets both delete and point.
if(delete!=true){
	// Nothing to validate on the first cell change after load or after a deletion.
	if(point!=-1)
	{
		// 전일재고 and 금일입고 are forced to 0 for 기타 rows; for other rows, a value that is empty or not
		// a whole number becomes 0.
		if(dt_data.Rows[point][1].ToString()=="기타"){ dt_data.Rows[point][5]="0";}
		else if(dt_data.Rows[point][5].ToString()!=""){if(!num_check(dt_data.Rows[point][5].ToString())){dt_data.Rows[point][5]="0";}}else{dt_data.Rows[point][5]="0";}
		if(dt_data.Rows[point][1].ToString()=="기타"){ dt_data.Rows[point][6]="0";}
		else if(dt_data.Rows[point][6].ToString()!=""){if(!num_check(dt_data.Rows[point][6].ToString())){dt_data.Rows[point][6]="0";}}else{dt_data.Rows[point][6]="0";}
		// The three outlet counts apply only to 자판기 rows and are zeroed for every other 품목.
		if(dt_data.Rows[point][1].ToString()!="자판기"){dt_data.Rows[point][7]="0";}
		else if(dt_data.Rows[point][7].ToString()!=""){if(!num_check(dt_data.Rows[point][7].ToString())){dt_data.Rows[point][7]="0";}}else{dt_data.Rows[point][7]="0";}
		if(dt_data.Rows[point][1].ToString()!="자판기"){ dt_data.Rows[point][8]="0";}
		else if(dt_data.Rows[point][8].ToString()!=""){if(!num_check(dt_data.Rows[point][8].ToString())){dt_data.Rows[point][8]="0";}}else{dt_data.Rows[point][8]="0";}
		if(dt_data.Rows[point][1].ToString()!="자판기"){ dt_data.Rows[point][9]="0";}
		else if(dt_data.Rows[point][9].ToString()!=""){if(!num_check(dt_data.Rows[point][9].ToString())){dt_data.Rows[point][9]="0";}}else{dt_data.Rows[point][9]="0";}
		// For 자판기, 금일출고 is the sum of the three outlet counts. For example, 3 + 4 + 5 gives 12.
		// Other rows keep a typed 금일출고 if it is a whole number.
		if(dt_data.Rows[point][1].ToString()=="자판기"){dt_data.Rows[point][10]=(Convert.ToInt64(dt_data.Rows[point][7].ToString())+Convert.ToInt64(dt_data.Rows[point][8].ToString())+Convert.ToInt64(dt_data.Rows[point][9].ToString())).ToString();  }
		else if(dt_data.Rows[point][10].ToString()!=""){if(!num_check(dt_data.Rows[point][10].ToString())){dt_data.Rows[point][10]="0";}}else{dt_data.Rows[point][10]="0";}
		// 판매금액 is cleaned in its own try, so a failure there does not stop the stock and profit
		// steps.
		try{if(dt_data.Rows[point][12].ToString()!=""){if(!num_check(dt_data.Rows[point][12].ToString())){dt_data.Rows[point][12]="0";}}else{dt_data.Rows[point][12]="0";}}catch{}
		// Closing stock equals opening stock minus issued plus received. For example, 20 - 12 + 10
		// = 18. A 기타 row, with both stock columns forced to 0, gets minus its issued count.
		dt_data.Rows[point][11]=(Convert.ToInt64(dt_data.Rows[point][5].ToString())-Convert.ToInt64(dt_data.Rows[point][10].ToString())+Convert.ToInt64(dt_data.Rows[point][6].ToString())).ToString();
		// For every 품목 but 기타, 판매금액 becomes 판매가격 times 금일출고; for example, 500 × 12 = 6000. 기타 rows
		// keep the amount typed in.
		if(dt_data.Rows[point][1].ToString()!="기타"){	dt_data.Rows[point][12]=(Convert.ToInt64(dt_data.Rows[point][4].ToString())*Convert.ToInt64(dt_data.Rows[point][10].ToString())).ToString();}

		// Profit equals (판매가격 - 납품가격) × 금일출고, computed as two products. For example, 6000 - 300 ×
		// 12 = 2400. For 기타 this uses the issued count, not the typed 판매금액.
		dt_data.Rows[point][13]=(Convert.ToInt64(dt_data.Rows[point][4].ToString())*Convert.ToInt64(dt_data.Rows[point][10].ToString())-Convert.ToInt64(dt_data.Rows[point][3].ToString())*Convert.ToInt64(dt_data.Rows[point][10].ToString())).ToString();
	}
	// point becomes the row now current, so the next cell change validates this row. It is kept
	// as an index into dt_data, not into the grid's (possibly sorted) view.
	point=dt_data.Rows.IndexOf(dt_data.DefaultView[Datagrid.CurrentCell.RowNumber].Row);
}else{delete=false;point=-1;}



}
catch{}

}

/// <summary>
/// Only whole numbers pass: numeric characters with an optional leading '-'. A '.' or a lone '-'
/// fails, as the callers convert with Convert.ToInt64 or ToInt32. An empty string passes.
/// char.IsNumber also accepts non-ASCII numeric characters.
/// </summary>
private bool num_check(string str)
{
// Counts the '.' characters found after the first position.
int i=0;
// A null str throws at str.Length inside this try, and the catch falls through to the return,
// which gives true for null.
try{
	for(int index=0;index<str.Length;index++)
	{
		if(!char.IsNumber(str,index))
		{
			if(index==0)
			{
				// A '-' is skipped only in the first position; "1-2" fails at its second
				// character.
				if(str.Substring(0,1)=="-"){continue;}
				else{return false;}
			}else
			{
				// A '.' is counted rather than refused here. For example, "1.5" gets through the
				// loop with one dot, then fails at the return.
				if(str.Substring(index,1)==".")
				{
					if(i>1){return false;}
					else{i++;}
				}
				else{return false;}
			}
		}
		
	}
}catch{}	
	// i counts the dots; a whole number has none.
	return i==0 && str!="-";
}

/// <summary>
/// An invalid entry shows a message and is reset to "0", and an empty box becomes "0". A valid
/// entry keeps its untrimmed text; save and print trim it.
/// </summary>
private void txt_start_ticket_Leave(object sender, System.EventArgs e)
{
	if(this.txt_start_ticket.Text.Trim()!="")
	{
		if(!this.num_check(this.txt_start_ticket.Text.Trim())){MessageBox.Show("확인하세요.");this.txt_start_ticket.Text="0";return;}
	}else{this.txt_start_ticket.Text="0";}
}

/// <summary>
/// Same rule as the start ticket box, applied to the end number.
/// </summary>
private void txt_end_ticket_Leave(object sender, System.EventArgs e)
{
	if(this.txt_end_ticket.Text.Trim()!="")
	{
		if(!this.num_check(this.txt_end_ticket.Text.Trim())){MessageBox.Show("확인하세요.");this.txt_end_ticket.Text="0";return;}
	}else{this.txt_end_ticket.Text="0";}
}

/// <summary>
/// Same rule, applied to the number of returned tickets.
/// </summary>
private void txt_return_ticket_Leave(object sender, System.EventArgs e)
{
	if(this.txt_return_ticket.Text.Trim()!="")
	{
		if(!this.num_check(this.txt_return_ticket.Text.Trim())){MessageBox.Show("확인하세요.");this.txt_return_ticket.Text="0";return;}
	}else{this.txt_return_ticket.Text="0";}
}

/// <summary>
/// Formats a whole-number string with thousands separators for the reports. Empty, non-whole and
/// zero values come back as given, as do numbers of 3 characters or fewer and 4-character negatives
/// such as "-123". Examples: "1234567" gives "1,234,567", "-1234" gives "-1,234" and "500" gives
/// "500". Those guards keep the "0,000" format, which pads with zeros, from ever seeing a value
/// between -999 and 999.
/// </summary>
private string com(string str)
{
	
	
	try{
		
		try{if(str==""||!num_check(str) || Convert.ToInt64(str)==0){return str;}if (str.Length>3 && str!="" ){if(Convert.ToInt64(str)<0 && str.Length==4){return str;}if(str.Split('.')[0].Length<4){return string.Format("{0:0.0}",Convert.ToDouble(str));}return string.Format("{0:0,000}",Convert.ToInt64(str));}}catch
		{
			// Reached only when the conversion above throws. num_check passes whole numbers
			// alone, so that is one beyond Int64, which the lines below return unchanged; their
			// decimal formats ("1,234.5") are not reached, as num_check refuses a '.'.
			if(str==""||!num_check(str) || Convert.ToDouble(str)==0){return str;}if (str.Length>3 && str!="" ){if(Convert.ToDouble(str)<0 && str.Length==4){return str;}if(str.Split('.')[0].Length>0){if(string.Format("{0:0}",Convert.ToDouble(str)).Length>=4 && (Convert.ToInt64(str.Split('.')[0])>=1000 || Convert.ToInt64(str.Split('.')[0])<=-1000)){return string.Format("{0:0,000.0}",Convert.ToDouble(str));}return string.Format("{0:0.0}",Convert.ToDouble(str));}return string.Format("{0:0,000}",Convert.ToInt64(str));}return str;
		}
		
	}
	catch{}
	return str;
	
}
/// <summary>
/// Removes every comma, which undoes the grouping that com adds when the culture's group separator
/// is ','.
/// </summary>
public string decom(string str)
{
	return str.Replace(",","");
}
/// <summary>
/// Each date change reloads from the database, replacing dt_data and any unsaved edits.
/// </summary>
private void input_date_ValueChanged(object sender, System.EventArgs e)
{
 Datagrid_data_fill();
}


private void btn_save_Click(object sender, System.EventArgs e)
{
	try
	{
		// The row still being edited has not been left, so it is recomputed here as leaving it
		// would.
		Datagrid_CurrentCellChanged(new object(),new System.EventArgs());
		// The slots hold [0] start ticket, [1] end ticket, [2] the 10-character date key and [3]
		// returned tickets, which is the order store_data_save receives them in.
		string[] other_data={"0","0","","0"};
		other_data[0]=this.txt_start_ticket.Text.Trim();
		other_data[1]=this.txt_end_ticket.Text.Trim();
		other_data[2]=input_date.Value.ToShortDateString().Substring(0,10);
		other_data[3]=this.txt_return_ticket.Text.Trim();
		
		// For a date that already has data, store_data_update must return true before anything is
		// saved. When it returns false nothing is saved and the same message appears.
		if (update==true)
		{
			if(Dbconn.store_data_update(input_date.Value.ToShortDateString().Substring(0,10)))
			{
				if(Dbconn.store_data_save(dt_data,other_data))
				{this.Close();}else{MessageBox.Show("저장되지 않았습니다.\n다시확인하세요.");}
			}else{MessageBox.Show("저장되지 않았습니다.\n다시확인하세요.");}
		}else
		{ 
			if(Dbconn.store_data_save(dt_data,other_data))
			{this.Close();}else{MessageBox.Show("저장되지 않았습니다.\n다시확인하세요.");}
		}
	}
	catch{}
}

/// <summary>
/// Any title other than "입출고" makes print_go build the daily sales report.
/// </summary>
private void btn_print_Click(object sender, System.EventArgs e)
{
	print_go("일일판매");
	
}


/// <summary>
/// Builds a fresh DataSet for one report and shows it modally in PRINTOUT, which is disposed after
/// it closes. The report data table is added first, then any sale_other table from get_data_sale,
/// then store_other. An exception skips the display, with no message.
/// </summary>
private void print_go(string titles)
{


		 // Must be created before get_data_sale is called, because that method adds a table to
		 // this DataSet.
		 ds_store  = new DataSet("ds_store");
		
		System.Data.DataTable dt_other = new System.Data.DataTable("store_other");
		dt_other.Columns.Add("other_month");
		dt_other.Columns.Add("other_date");
		try{
		System.Data.DataRow my_row;
		my_row=dt_other.NewRow();
		my_row["other_month"]=input_date.Value.Month;
		// The date label is built from year, month and day with Korean unit markers between them,
		// and the month also goes in its own column.
		my_row["other_date"]=input_date.Value.Year+"년  "+input_date.Value.Month+"월  "+input_date.Value.Day+"일";
		dt_other.Rows.Add(my_row);
		
		if(titles=="입출고")
		{
			this.ds_store.Tables.Add(get_data_inout());
		}
		else
		{
			this.ds_store.Tables.Add(get_data_sale());
		}
		this.ds_store.Tables.Add(dt_other);

		PRINTOUT Printout=null;
		// The report name given to PRINTOUT follows the same title test that chose the data table.
		if(titles=="입출고"){Printout=new  PRINTOUT("일일판매입출고",ds_store);}
		else{Printout=new PRINTOUT("일일판매현황",ds_store);}
		Printout.ShowDialog();
		Printout.Dispose();
	}
	catch{}
}


/// <summary>
/// Prints the stock in/out report for the shown day.
/// </summary>
private void btn_inout_Click(object sender, System.EventArgs e)
{
	print_go("입출고");
}
/// <summary>
/// Builds the in/out report rows. It keeps up to 11 유골함, 19 자판기 and 2 종량제 rows, each with one total
/// row, and joins them in the order 유골함, 종량제, 자판기 before a grand total row. Rows of any other 품목
/// are left out. Every value but the 유골함 name goes through com. The totals cover all rows of a 품목,
/// including those beyond the listing limit.
/// </summary>
private System.Data.DataTable get_data_inout()
{
	
	
	
	System.Data.DataTable dt_sale1 = new System.Data.DataTable("bone");
	dt_sale1.Columns.Add("io_inout_name");
	dt_sale1.Columns.Add("io_inout_inprice");
	dt_sale1.Columns.Add("io_inout_outprice");
	dt_sale1.Columns.Add("io_inout_beunit");
	dt_sale1.Columns.Add("io_inout_inunit");
	dt_sale1.Columns.Add("io_inout_outunit");
	dt_sale1.Columns.Add("io_inout_remainunit");
	dt_sale1.Columns.Add("io_inout_saleprice");
	dt_sale1.Columns.Add("io_inout_meritprice");

	System.Data.DataTable dt_sale3 = new System.Data.DataTable("machine");
	dt_sale3.Columns.Add("io_inout_name");
	dt_sale3.Columns.Add("io_inout_inprice");
	dt_sale3.Columns.Add("io_inout_outprice");
	dt_sale3.Columns.Add("io_inout_beunit");
	dt_sale3.Columns.Add("io_inout_inunit");
	dt_sale3.Columns.Add("io_inout_outunit");
	dt_sale3.Columns.Add("io_inout_remainunit");
	dt_sale3.Columns.Add("io_inout_saleprice");
	dt_sale3.Columns.Add("io_inout_meritprice");
	
	
	System.Data.DataTable dt_sale2 = new System.Data.DataTable("bag");
	dt_sale2.Columns.Add("io_inout_name");
	dt_sale2.Columns.Add("io_inout_inprice");
	dt_sale2.Columns.Add("io_inout_outprice");
	dt_sale2.Columns.Add("io_inout_beunit");
	dt_sale2.Columns.Add("io_inout_inunit");
	dt_sale2.Columns.Add("io_inout_outunit");
	dt_sale2.Columns.Add("io_inout_remainunit");
	dt_sale2.Columns.Add("io_inout_saleprice");
	dt_sale2.Columns.Add("io_inout_meritprice");


	System.Data.DataTable dt_sale = new System.Data.DataTable("store_inout_data");
	dt_sale.Columns.Add("io_inout_name");
	dt_sale.Columns.Add("io_inout_inprice");
	dt_sale.Columns.Add("io_inout_outprice");
	dt_sale.Columns.Add("io_inout_beunit");
	dt_sale.Columns.Add("io_inout_inunit");
	dt_sale.Columns.Add("io_inout_outunit");
	dt_sale.Columns.Add("io_inout_remainunit");
	dt_sale.Columns.Add("io_inout_saleprice");
	dt_sale.Columns.Add("io_inout_meritprice");



	
		
	
	
	System.Data.DataRow my_row;
	
	long total_inout_price1=0;
	long total_inout_price2=0;
	long total_inout_price3=0;
	long total_inout_price4=0;
	long total_inout_price5=0;
	long total_inout_price6=0;
	
	

	int bone_count=0;
	int bag_count=0;
	int machine_count=0;
	
	
	
	// A conversion failure on any row jumps to the catch, which returns store_inout_data as built
	// so far, often empty.
	try
	{
		for(int i=0;i<dt_data.Rows.Count;i++)
		{
			
			if(dt_data.Rows[i]["품목"].ToString()=="유골함")
			{
				bone_count++;
				// Counting before the test means the first 11 유골함 rows are listed and later ones
				// are only summed.
				if(bone_count<12)
				{
				my_row=dt_sale1.NewRow();
				my_row["io_inout_name"]=dt_data.Rows[i]["물품명"];
				my_row["io_inout_inprice"]=com(dt_data.Rows[i]["납품가격"].ToString());
				my_row["io_inout_outprice"]=com(dt_data.Rows[i]["판매가격"].ToString());
				my_row["io_inout_beunit"]=com(dt_data.Rows[i]["전일재고"].ToString());
				my_row["io_inout_inunit"]=com(dt_data.Rows[i]["금일입고"].ToString());
				my_row["io_inout_outunit"]=com(dt_data.Rows[i]["금일출고"].ToString());
				my_row["io_inout_remainunit"]=com(dt_data.Rows[i]["금일재고"].ToString());
				my_row["io_inout_saleprice"]=com(dt_data.Rows[i]["판매금액"].ToString());
				my_row["io_inout_meritprice"]=com(dt_data.Rows[i]["이익금"].ToString());
				dt_sale1.Rows.Add(my_row);
				}

				total_inout_price1+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
				total_inout_price2+=Convert.ToInt64(dt_data.Rows[i]["이익금"].ToString());
				
			}else if(dt_data.Rows[i]["품목"].ToString()=="자판기")
			{
				
				machine_count++;
				// The first 19 자판기 rows are listed.
				if(machine_count<20)
				{	
				my_row=dt_sale3.NewRow();
				my_row["io_inout_name"]=com(dt_data.Rows[i]["물품명"].ToString());
				my_row["io_inout_inprice"]=com(dt_data.Rows[i]["납품가격"].ToString());
				my_row["io_inout_outprice"]=com(dt_data.Rows[i]["판매가격"].ToString());
				my_row["io_inout_beunit"]=com(dt_data.Rows[i]["전일재고"].ToString());
				my_row["io_inout_inunit"]=com(dt_data.Rows[i]["금일입고"].ToString());
				my_row["io_inout_outunit"]=com(dt_data.Rows[i]["금일출고"].ToString());
				my_row["io_inout_remainunit"]=com(dt_data.Rows[i]["금일재고"].ToString());
				my_row["io_inout_saleprice"]=com(dt_data.Rows[i]["판매금액"].ToString());
				my_row["io_inout_meritprice"]=com(dt_data.Rows[i]["이익금"].ToString());
				dt_sale3.Rows.Add(my_row);
				}
				total_inout_price3+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
				total_inout_price4+=Convert.ToInt64(dt_data.Rows[i]["이익금"].ToString());
			}else if(dt_data.Rows[i]["품목"].ToString()=="종량제")
			{
				bag_count++;
				// The first 2 종량제 rows are listed.
				if(bag_count<3)
				{	
				my_row=dt_sale2.NewRow();
				my_row["io_inout_name"]=com(dt_data.Rows[i]["물품명"].ToString());
				my_row["io_inout_inprice"]=com(dt_data.Rows[i]["납품가격"].ToString());
				my_row["io_inout_outprice"]=com(dt_data.Rows[i]["판매가격"].ToString());
				my_row["io_inout_beunit"]=com(dt_data.Rows[i]["전일재고"].ToString());
				my_row["io_inout_inunit"]=com(dt_data.Rows[i]["금일입고"].ToString());
				my_row["io_inout_outunit"]=com(dt_data.Rows[i]["금일출고"].ToString());
				my_row["io_inout_remainunit"]=com(dt_data.Rows[i]["금일재고"].ToString());
				my_row["io_inout_saleprice"]=com(dt_data.Rows[i]["판매금액"].ToString());
				my_row["io_inout_meritprice"]=com(dt_data.Rows[i]["이익금"].ToString());
				dt_sale2.Rows.Add(my_row);
				}
				total_inout_price5+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
				total_inout_price6+=Convert.ToInt64(dt_data.Rows[i]["이익금"].ToString());
			}
		}
//합계-
		my_row=dt_sale1.NewRow();
		my_row["io_inout_saleprice"]=com(total_inout_price1.ToString());
		my_row["io_inout_meritprice"]=com(total_inout_price2.ToString());
		dt_sale1.Rows.Add(my_row);
		
		// Pads the 자판기 block with blank rows up to 19 so that, with its total row, it always fills
		// 20 rows. For example, 5 listed rows get 14 blanks.
		if(dt_sale3.Rows.Count<19)
		{
			int sub_count=0;
			sub_count=19-dt_sale3.Rows.Count;
			for(int i=0;i<sub_count;i++)
			{
				my_row=dt_sale3.NewRow();
				my_row[0]="";
				dt_sale3.Rows.Add(my_row);			
			}
		}
		my_row=dt_sale3.NewRow();
		my_row["io_inout_saleprice"]=com(total_inout_price3.ToString());
		my_row["io_inout_meritprice"]=com(total_inout_price4.ToString());
		dt_sale3.Rows.Add(my_row);
		
		my_row=dt_sale2.NewRow();
		my_row["io_inout_saleprice"]=com(total_inout_price5.ToString());
		my_row["io_inout_meritprice"]=com(total_inout_price6.ToString());
		dt_sale2.Rows.Add(my_row);
		
		
	
		
		// The blocks are copied in the order 유골함, 종량제, 자판기, which differs from the order they were
		// built in.
		for(int i=0;i<dt_sale1.Rows.Count;i++)
		{
			my_row=dt_sale.NewRow();
			my_row["io_inout_name"]=dt_sale1.Rows[i]["io_inout_name"];
			my_row["io_inout_inprice"]=dt_sale1.Rows[i]["io_inout_inprice"];
			my_row["io_inout_outprice"]=dt_sale1.Rows[i]["io_inout_outprice"];
			my_row["io_inout_beunit"]=dt_sale1.Rows[i]["io_inout_beunit"];
			my_row["io_inout_inunit"]=dt_sale1.Rows[i]["io_inout_inunit"];
			my_row["io_inout_outunit"]=dt_sale1.Rows[i]["io_inout_outunit"];
			my_row["io_inout_remainunit"]=dt_sale1.Rows[i]["io_inout_remainunit"];
			my_row["io_inout_saleprice"]=dt_sale1.Rows[i]["io_inout_saleprice"];
			my_row["io_inout_meritprice"]=dt_sale1.Rows[i]["io_inout_meritprice"];
			dt_sale.Rows.Add(my_row);
		}
		for(int i=0;i<dt_sale2.Rows.Count;i++)
		{
			my_row=dt_sale.NewRow();
			my_row["io_inout_name"]=dt_sale2.Rows[i]["io_inout_name"];
			my_row["io_inout_inprice"]=dt_sale2.Rows[i]["io_inout_inprice"];
			my_row["io_inout_outprice"]=dt_sale2.Rows[i]["io_inout_outprice"];
			my_row["io_inout_beunit"]=dt_sale2.Rows[i]["io_inout_beunit"];
			my_row["io_inout_inunit"]=dt_sale2.Rows[i]["io_inout_inunit"];
			my_row["io_inout_outunit"]=dt_sale2.Rows[i]["io_inout_outunit"];
			my_row["io_inout_remainunit"]=dt_sale2.Rows[i]["io_inout_remainunit"];
			my_row["io_inout_saleprice"]=dt_sale2.Rows[i]["io_inout_saleprice"];
			my_row["io_inout_meritprice"]=dt_sale2.Rows[i]["io_inout_meritprice"];
			dt_sale.Rows.Add(my_row);
		}
		
		for(int i=0;i<dt_sale3.Rows.Count;i++)
		{
			my_row=dt_sale.NewRow();
			my_row["io_inout_name"]=dt_sale3.Rows[i]["io_inout_name"];
			my_row["io_inout_inprice"]=dt_sale3.Rows[i]["io_inout_inprice"];
			my_row["io_inout_outprice"]=dt_sale3.Rows[i]["io_inout_outprice"];
			my_row["io_inout_beunit"]=dt_sale3.Rows[i]["io_inout_beunit"];
			my_row["io_inout_inunit"]=dt_sale3.Rows[i]["io_inout_inunit"];
			my_row["io_inout_outunit"]=dt_sale3.Rows[i]["io_inout_outunit"];
			my_row["io_inout_remainunit"]=dt_sale3.Rows[i]["io_inout_remainunit"];
			my_row["io_inout_saleprice"]=dt_sale3.Rows[i]["io_inout_saleprice"];
			my_row["io_inout_meritprice"]=dt_sale3.Rows[i]["io_inout_meritprice"];
			dt_sale.Rows.Add(my_row);
		}
		// The grand total adds the sale and profit sums of the three 품목 blocks.
		my_row=dt_sale.NewRow();
			my_row["io_inout_saleprice"]=com((total_inout_price5+total_inout_price1+total_inout_price3).ToString());
			my_row["io_inout_meritprice"]=com((total_inout_price6+total_inout_price2+total_inout_price4).ToString());
			dt_sale.Rows.Add(my_row);
		}
	catch{}
	return dt_sale;

}
/// <summary>
/// Builds the daily sales report rows from dt_data, grouped by 품목. Each 자판기 item is split into
/// three per-outlet blocks, and totals go into a separate sale_other table that is added to
/// ds_store directly, not returned. Zero values print as "-". Rows whose 품목 matches none of the
/// branches are ignored. Any exception jumps to the catch and returns dt_sale as built so far;
/// dt_sale is filled only near the end, so an early failure returns it empty and leaves sale_other
/// out.
/// </summary>
private System.Data.DataTable get_data_sale()
{
	
	
	System.Data.DataTable dt_sale = new System.Data.DataTable("store_sale");
	dt_sale.Columns.Add("store_sale_name");
	dt_sale.Columns.Add("store_sale_uprice");
	dt_sale.Columns.Add("store_sale_unit");
	dt_sale.Columns.Add("store_sale_price");

	System.Data.DataTable dt_sale1 = new System.Data.DataTable("bone");
	dt_sale1.Columns.Add("bsale_name");
	dt_sale1.Columns.Add("bsale_uprice");
	dt_sale1.Columns.Add("bsale_unit");
	dt_sale1.Columns.Add("bsale_price");

	System.Data.DataTable dt_sale2 = new System.Data.DataTable("bag");
	dt_sale2.Columns.Add("basale_name");
	dt_sale2.Columns.Add("basale_uprice");
	dt_sale2.Columns.Add("basale_unit");
	dt_sale2.Columns.Add("basale_price");
	
	System.Data.DataTable dt_sale3 = new System.Data.DataTable("machine1");
	dt_sale3.Columns.Add("msale_name1");
	dt_sale3.Columns.Add("msale_uprice1");
	dt_sale3.Columns.Add("msale_unit1");
	dt_sale3.Columns.Add("msale_price1");

	System.Data.DataTable dt_sale4 = new System.Data.DataTable("machine2");
	dt_sale4.Columns.Add("msale_name2");
	dt_sale4.Columns.Add("msale_uprice2");
	dt_sale4.Columns.Add("msale_unit2");
	dt_sale4.Columns.Add("msale_price2");
		
	System.Data.DataTable dt_sale5 = new System.Data.DataTable("machine3");
	dt_sale5.Columns.Add("msale_name3");
	dt_sale5.Columns.Add("msale_uprice3");
	dt_sale5.Columns.Add("msale_unit3");
	dt_sale5.Columns.Add("msale_price3");
	
	System.Data.DataTable dt_sale6 = new System.Data.DataTable("etc1");
	dt_sale6.Columns.Add("esale_name1");
	dt_sale6.Columns.Add("esale_uprice1");
	dt_sale6.Columns.Add("esale_unit1");
	dt_sale6.Columns.Add("esale_price1");

	System.Data.DataTable dt_sale7 = new System.Data.DataTable("etc2");
	dt_sale7.Columns.Add("esale_name2");
	dt_sale7.Columns.Add("esale_uprice2");
	dt_sale7.Columns.Add("esale_unit2");
	dt_sale7.Columns.Add("esale_price2");

	System.Data.DataTable dt_sale8 = new System.Data.DataTable("etc3");
	dt_sale8.Columns.Add("esale_name3");
	dt_sale8.Columns.Add("esale_uprice3");
	dt_sale8.Columns.Add("esale_unit3");
	dt_sale8.Columns.Add("esale_price3");

	System.Data.DataTable dt_sale9 = new System.Data.DataTable("etc4");
	dt_sale9.Columns.Add("esale_name4");
	dt_sale9.Columns.Add("esale_uprice4");
	dt_sale9.Columns.Add("esale_unit4");
	dt_sale9.Columns.Add("esale_price4");
	
	System.Data.DataTable dt_sale10 = new System.Data.DataTable("sale_other");
	dt_sale10.Columns.Add("bone_total_price");
	dt_sale10.Columns.Add("bag_total_price");
	dt_sale10.Columns.Add("machine_total_price");
	dt_sale10.Columns.Add("etc_total_price");
	dt_sale10.Columns.Add("name_total_price");
	dt_sale10.Columns.Add("res_total_price");
	dt_sale10.Columns.Add("cre_total_price");
	dt_sale10.Columns.Add("total_price1");
	dt_sale10.Columns.Add("final_price");
	dt_sale10.Columns.Add("ticket_return");
	dt_sale10.Columns.Add("ticket_sale");

	
	System.Data.DataRow my_row;
	
	int bone_count=0;
	int bag_count=0;
	int machine_count=0;
	
	long total_price1=0;
	long total_price2=0;
	long total_price3=0;
	long total_price4=0;
	long total_price5=0;
	long total_price6=0;
	long total_price7=0;
	long total_price8=0;
	long total_price9=0;
	long total_price10=0;
	long total_price11=0;
	long total_price12=0;

	try
	{
		
		// Adds 11 rows, row k holding "0" in column k only. All totals below are written into row
		// 0.
		for(int index=0;index<dt_sale10.Columns.Count;index++)
		{
			my_row=dt_sale10.NewRow();
			my_row[index]="0";
			dt_sale10.Rows.Add(my_row);
		}
		
		for(int i=0;i<dt_data.Rows.Count;i++)
		{
				if(dt_data.Rows[i]["품목"].ToString()=="유골함")
			{
				bone_count++;
				// Only the first 11 유골함 rows are listed, but every one adds to total_price1.
				if(bone_count<12)
				{
					my_row=dt_sale1.NewRow();
					my_row["bsale_name"]=dt_data.Rows[i]["물품명"];
					if(dt_data.Rows[i]["판매가격"].ToString()!="0"){my_row["bsale_uprice"]=com(dt_data.Rows[i]["판매가격"].ToString());}
					else{my_row["bsale_uprice"]="-";}
					if(dt_data.Rows[i]["금일출고"].ToString()!="0"){my_row["bsale_unit"]=com(dt_data.Rows[i]["금일출고"].ToString());}
					else{my_row["bsale_unit"]="-";}
					if(dt_data.Rows[i]["판매금액"].ToString()!="0"){my_row["bsale_price"]=com(dt_data.Rows[i]["판매금액"].ToString());}
					else{my_row["bsale_price"]="-";}
					dt_sale1.Rows.Add(my_row);
				}
				total_price1+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
		
			}else if(dt_data.Rows[i]["품목"].ToString()=="종량제")
			{
				bag_count++;
				// Only the first 2 종량제 rows are listed, but every one adds to total_price2.
				if(bag_count<3)
				{
					my_row=dt_sale2.NewRow();
					my_row["basale_name"]=dt_data.Rows[i]["물품명"].ToString();
					if(dt_data.Rows[i]["판매가격"].ToString()!="0"){my_row["basale_uprice"]=com(dt_data.Rows[i]["판매가격"].ToString());}
					else{my_row["basale_uprice"]="-";}
					if(dt_data.Rows[i]["금일출고"].ToString()!="0"){my_row["basale_unit"]=com(dt_data.Rows[i]["금일출고"].ToString());}
					else{my_row["basale_unit"]="-";}
					if(dt_data.Rows[i]["판매금액"].ToString()!="0"){my_row["basale_price"]=com(dt_data.Rows[i]["판매금액"].ToString());}
					else{my_row["basale_price"]="-";}
					dt_sale2.Rows.Add(my_row);
				}
				total_price2+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
				
			}else if(dt_data.Rows[i]["품목"].ToString()=="자판기")
			{
				
				machine_count++;
				// The first 8 자판기 rows are listed item by item, and their 판매금액 goes into
				// total_price12.
				if(machine_count<9)
				{
					total_price12+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
					// A 자판기 row with an empty name adds a blank row to each outlet block, keeping
					// the three blocks the same length.
					if(dt_data.Rows[i]["물품명"].ToString()!="")
					{
						
						my_row=dt_sale3.NewRow();
						// The name is prefixed with spaces to indent it under its outlet in the
						// report.
						my_row["msale_name1"]="       "+dt_data.Rows[i]["물품명"].ToString();
						if(dt_data.Rows[i]["판매가격"].ToString()!="0"){my_row["msale_uprice1"]=com(dt_data.Rows[i]["판매가격"].ToString());}
						else{my_row["msale_uprice1"]="-";}
						if(dt_data.Rows[i]["금일출고-유족대기실"].ToString()!="0"){my_row["msale_unit1"]=com(dt_data.Rows[i]["금일출고-유족대기실"].ToString());}
						else{my_row["msale_unit1"]="-";}
						// The outlet amount is 판매가격 times that outlet's count, not the row's 판매금액.
						// For example, 500 × 3 prints as 1,500.
						if((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-유족대기실"].ToString()))!=0){my_row["msale_price1"]=com(((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-유족대기실"].ToString()))).ToString());}
						else{my_row["msale_price1"]="-";}
						dt_sale3.Rows.Add(my_row);

						my_row=dt_sale4.NewRow();
						my_row["msale_name2"]="       "+dt_data.Rows[i]["물품명"].ToString();
						if(dt_data.Rows[i]["판매가격"].ToString()!="0"){my_row["msale_uprice2"]=com(dt_data.Rows[i]["판매가격"].ToString());}
						else{my_row["msale_uprice2"]="-";}
						if(dt_data.Rows[i]["금일출고-식당입구"].ToString()!="0"){my_row["msale_unit2"]=com(dt_data.Rows[i]["금일출고-식당입구"].ToString());}
						else{my_row["msale_unit2"]="-";}			
						if((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-식당입구"].ToString()))!=0){my_row["msale_price2"]=com(((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-식당입구"].ToString()))).ToString());}
						else{my_row["msale_price2"]="-";}			
						dt_sale4.Rows.Add(my_row);

						my_row=dt_sale5.NewRow();
						my_row["msale_name3"]="       "+dt_data.Rows[i]["물품명"].ToString();
						if(dt_data.Rows[i]["판매가격"].ToString()!="0"){my_row["msale_uprice3"]=com(dt_data.Rows[i]["판매가격"].ToString());}
						else{my_row["msale_uprice3"]="-";}
						if(dt_data.Rows[i]["금일출고-추모의집"].ToString()!="0"){my_row["msale_unit3"]=com(dt_data.Rows[i]["금일출고-추모의집"].ToString());}
						else{my_row["msale_unit3"]="-";}			
						if((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-추모의집"].ToString()))!=0){my_row["msale_price3"]=com(((Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString()))*(Convert.ToInt64(dt_data.Rows[i]["금일출고-추모의집"].ToString()))).ToString());}
						else{my_row["msale_price3"]="-";}			
						dt_sale5.Rows.Add(my_row);
					}
					else
					{
						my_row=dt_sale3.NewRow();
						my_row["msale_name1"]="";
						my_row["msale_uprice1"]="";
						my_row["msale_unit1"]="";
						my_row["msale_price1"]="";
						dt_sale3.Rows.Add(my_row);

						my_row=dt_sale4.NewRow();
						my_row["msale_name2"]="";
						my_row["msale_uprice2"]="";
						my_row["msale_unit2"]="";
						my_row["msale_price2"]="";
						dt_sale4.Rows.Add(my_row);

						my_row=dt_sale5.NewRow();
						my_row["msale_name3"]="";
						my_row["msale_uprice3"]="";
						my_row["msale_unit3"]="";
						my_row["msale_price3"]="";
						dt_sale5.Rows.Add(my_row);
					}
				}else{
					// From the 9th 자판기 row on, outlet amounts and counts are only summed, into
					// total_price3 to 5 and 6 to 8, for the "그외" rows.
					total_price3+=Convert.ToInt64(dt_data.Rows[i]["금일출고-유족대기실"].ToString())*Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString());
					total_price4+=Convert.ToInt64(dt_data.Rows[i]["금일출고-식당입구"].ToString())*Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString());
					total_price5+=Convert.ToInt64(dt_data.Rows[i]["금일출고-추모의집"].ToString())*Convert.ToInt64(dt_data.Rows[i]["판매가격"].ToString());
					
					total_price6+=Convert.ToInt64(dt_data.Rows[i]["금일출고-유족대기실"].ToString());
					total_price7+=Convert.ToInt64(dt_data.Rows[i]["금일출고-식당입구"].ToString());
					total_price8+=Convert.ToInt64(dt_data.Rows[i]["금일출고-추모의집"].ToString());

				}
			}else if(dt_data.Rows[i]["품목"].ToString()=="기타")
			{
		
				// Every 기타 row is listed with only its typed 판매금액; its unit price and count print
				// as "-".
				my_row=dt_sale6.NewRow();
				my_row["esale_name1"]=dt_data.Rows[i]["물품명"].ToString();
				my_row["esale_uprice1"]="-";
				my_row["esale_unit1"]="-";
				if(dt_data.Rows[i]["판매금액"].ToString()!="0"){my_row["esale_price1"]=com(dt_data.Rows[i]["판매금액"].ToString());}
				else{my_row["esale_price1"]="-";}
				dt_sale6.Rows.Add(my_row);
				total_price11+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
			
			}else if(dt_data.Rows[i]["품목"].ToString()=="명패")
			{
			
				// Every 명패 row is listed with its price, issued count and amount.
				my_row=dt_sale7.NewRow();
				my_row["esale_name2"]=dt_data.Rows[i]["물품명"].ToString();
				my_row["esale_uprice2"]=com(dt_data.Rows[i]["판매가격"].ToString());
				if(dt_data.Rows[i]["금일출고"].ToString()!="0"){my_row["esale_unit2"]=com(dt_data.Rows[i]["금일출고"].ToString());}
				else{my_row["esale_unit2"]="-";}
				if(dt_data.Rows[i]["판매금액"].ToString()!="0"){my_row["esale_price2"]=com(dt_data.Rows[i]["판매금액"].ToString());}
				else{my_row["esale_price2"]="-";}
				dt_sale7.Rows.Add(my_row);
				total_price9+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
			
			}else if(dt_data.Rows[i]["품목"].ToString()=="식권")
			{
				
				// Every 식권 row is listed with an empty name and only its amount.
				my_row=dt_sale8.NewRow();
				my_row["esale_name3"]="";
				my_row["esale_uprice3"]="-";
				my_row["esale_unit3"]="-";
				if(dt_data.Rows[i]["판매금액"].ToString()!="0"){my_row["esale_price3"]=com(dt_data.Rows[i]["판매금액"].ToString());}
				else{my_row["esale_price3"]="-";}
				dt_sale8.Rows.Add(my_row);
				total_price10+=Convert.ToInt64(dt_data.Rows[i]["판매금액"].ToString());
			}
		}
		
		// Each outlet block ends with a "그외" row. Its unit price is taken from the first row of
		// dt_data, whatever that row's 품목. With no rows at all, that lookup throws and the catch
		// returns dt_sale empty.
		my_row=dt_sale3.NewRow();
		my_row["msale_name1"]="       그외";
		if(dt_data.Rows[0]["판매가격"].ToString()!="0"){my_row["msale_uprice1"]=com(dt_data.Rows[0]["판매가격"].ToString());}
		else{my_row["msale_uprice1"]="-";}
		if(total_price6!=0){my_row["msale_unit1"]=com(total_price6.ToString());}
		else{my_row["msale_unit1"]="-";}
		if(total_price3!=0){my_row["msale_price1"]=com(total_price3.ToString());}
		else{my_row["msale_price1"]="-";}
		dt_sale3.Rows.Add(my_row);
		
		my_row=dt_sale4.NewRow();
		my_row["msale_name2"]="       그외";
		if(dt_data.Rows[0]["판매가격"].ToString()!="0"){my_row["msale_uprice2"]=com(dt_data.Rows[0]["판매가격"].ToString());}
		else{my_row["msale_uprice2"]="-";}
		if(total_price7!=0){my_row["msale_unit2"]=com(total_price7.ToString());}
		else{my_row["msale_unit2"]="-";}
		if(total_price4!=0){my_row["msale_price2"]=com(total_price4.ToString());}
		else{my_row["msale_price2"]="-";}
		dt_sale4.Rows.Add(my_row);

		my_row=dt_sale5.NewRow();
		my_row["msale_name3"]="       그외";
		if(dt_data.Rows[0]["판매가격"].ToString()!="0"){my_row["msale_uprice3"]=com(dt_data.Rows[0]["판매가격"].ToString());}
		else{my_row["msale_uprice3"]="-";}
		if(total_price8!=0){my_row["msale_unit3"]=com(total_price8.ToString());}
		else{my_row["msale_unit3"]="-";}
		if(total_price5!=0){my_row["msale_price3"]=com(total_price5.ToString());}
		else{my_row["msale_price3"]="-";}
		dt_sale5.Rows.Add(my_row);
		
		// Gets a string array from the database for the date; its first two entries are printed as
		// amounts and added to the totals.
		string[] fire_park_price=Dbconn.fire_park_using_price(input_date.Value.ToShortDateString().Substring(0,10));
		// Adds three rows to etc4, all with empty names. Rows 0 and 1 carry the two database
		// amounts, shown as "-" when "0". Row 2 carries the start and end ticket numbers in the
		// unit price and count columns.
		for(int i=0;i<3;i++)
		{
			my_row=dt_sale9.NewRow();
			if(i==0){my_row["esale_name4"]="";}
			else if(i==1){my_row["esale_name4"]="";}
			else{my_row["esale_name4"]="";}
			
			if(i==2){my_row["esale_uprice4"]=this.txt_start_ticket.Text.Trim();my_row["esale_unit4"]=this.txt_end_ticket.Text.Trim();}
			else{ my_row["esale_uprice4"]="";my_row["esale_unit4"]="";}
			if(i==0){if(fire_park_price[0]!="0"){my_row["esale_price4"]=fire_park_price[0];}else{my_row["esale_price4"]="-";}}
			else if(i==1){if(fire_park_price[1]!="0"){my_row["esale_price4"]=fire_park_price[1];}else{my_row["esale_price4"]="-";}}
			else{my_row["esale_price4"]="";}
			dt_sale9.Rows.Add(my_row);

		}
		
		// The blocks are copied in this order: 유골함, 종량제, the three outlet blocks, 기타, 명패, 식권, then
		// etc4.
		for(int i=0;i<dt_sale1.Rows.Count;i++)//유골함
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale1.Rows[i]["bsale_name"];
			my_row["store_sale_uprice"]=dt_sale1.Rows[i]["bsale_uprice"];
			my_row["store_sale_unit"]=dt_sale1.Rows[i]["bsale_unit"];
			my_row["store_sale_price"]=dt_sale1.Rows[i]["bsale_price"];
			dt_sale.Rows.Add(my_row);
		}
		for(int i=0;i<dt_sale2.Rows.Count;i++)//잡비닐
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale2.Rows[i]["basale_name"];
			my_row["store_sale_uprice"]=dt_sale2.Rows[i]["basale_uprice"];
			my_row["store_sale_unit"]=dt_sale2.Rows[i]["basale_unit"];
			my_row["store_sale_price"]=dt_sale2.Rows[i]["basale_price"];
			dt_sale.Rows.Add(my_row);
		}

		for(int i=0;i<dt_sale3.Rows.Count;i++)//자판기1
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale3.Rows[i]["msale_name1"];
			my_row["store_sale_uprice"]=dt_sale3.Rows[i]["msale_uprice1"];
			my_row["store_sale_unit"]=dt_sale3.Rows[i]["msale_unit1"];
			my_row["store_sale_price"]=dt_sale3.Rows[i]["msale_price1"];
			dt_sale.Rows.Add(my_row);
		}
		
		for(int i=0;i<dt_sale4.Rows.Count;i++)//자판기2
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale4.Rows[i]["msale_name2"];
			my_row["store_sale_uprice"]=dt_sale4.Rows[i]["msale_uprice2"];
			my_row["store_sale_unit"]=dt_sale4.Rows[i]["msale_unit2"];
			my_row["store_sale_price"]=dt_sale4.Rows[i]["msale_price2"];
			dt_sale.Rows.Add(my_row);
		}
		
		for(int i=0;i<dt_sale5.Rows.Count;i++)//자판기3
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale5.Rows[i]["msale_name3"];
			my_row["store_sale_uprice"]=dt_sale5.Rows[i]["msale_uprice3"];
			my_row["store_sale_unit"]=dt_sale5.Rows[i]["msale_unit3"];
			my_row["store_sale_price"]=dt_sale5.Rows[i]["msale_price3"];
			dt_sale.Rows.Add(my_row);
		}
		
		for(int i=0;i<dt_sale6.Rows.Count;i++)//그외
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale6.Rows[i]["esale_name1"];
			my_row["store_sale_uprice"]=dt_sale6.Rows[i]["esale_uprice1"];
			my_row["store_sale_unit"]=dt_sale6.Rows[i]["esale_unit1"];
			my_row["store_sale_price"]=dt_sale6.Rows[i]["esale_price1"];
			dt_sale.Rows.Add(my_row);
		}
		for(int i=0;i<dt_sale7.Rows.Count;i++)//명패
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale7.Rows[i]["esale_name2"];
			my_row["store_sale_uprice"]=dt_sale7.Rows[i]["esale_uprice2"];
			my_row["store_sale_unit"]=dt_sale7.Rows[i]["esale_unit2"];
			my_row["store_sale_price"]=dt_sale7.Rows[i]["esale_price2"];
			dt_sale.Rows.Add(my_row);
		}
		for(int i=0;i<dt_sale8.Rows.Count;i++)//식권
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale8.Rows[i]["esale_name3"];
			my_row["store_sale_uprice"]=dt_sale8.Rows[i]["esale_uprice3"];
			my_row["store_sale_unit"]=dt_sale8.Rows[i]["esale_unit3"];
			my_row["store_sale_price"]=dt_sale8.Rows[i]["esale_price3"];
			dt_sale.Rows.Add(my_row);
		}
		for(int i=0;i<dt_sale9.Rows.Count;i++)
		{

			my_row=dt_sale.NewRow();
			my_row["store_sale_name"]=dt_sale9.Rows[i]["esale_name4"];
			my_row["store_sale_uprice"]=dt_sale9.Rows[i]["esale_uprice4"];
			my_row["store_sale_unit"]=dt_sale9.Rows[i]["esale_unit4"];
			my_row["store_sale_price"]=dt_sale9.Rows[i]["esale_price4"];
			dt_sale.Rows.Add(my_row);
		}


		
		if(total_price1.ToString()!="0"){dt_sale10.Rows[0]["bone_total_price"]=com(total_price1.ToString());}
		else{dt_sale10.Rows[0]["bone_total_price"]="-";}
		if(total_price2.ToString()!="0"){dt_sale10.Rows[0]["bag_total_price"] =com(total_price2.ToString());}
		else{dt_sale10.Rows[0]["bag_total_price"] ="-";}
		// The 자판기 total adds the per-outlet sums beyond the 8th item to the 판매금액 of the first 8.
		if((total_price3+total_price4+total_price5+total_price12).ToString()!="0"){dt_sale10.Rows[0]["machine_total_price"]=com((total_price3+total_price4+total_price5+total_price12).ToString());}
		else{dt_sale10.Rows[0]["machine_total_price"]="-";}
		if(total_price9.ToString()!="0"){dt_sale10.Rows[0]["name_total_price"]=com(total_price9.ToString());}
		else{dt_sale10.Rows[0]["name_total_price"]="-";}
		if(total_price10.ToString()!="0"){dt_sale10.Rows[0]["res_total_price"]=com(total_price10.ToString());}
		else{dt_sale10.Rows[0]["res_total_price"]="-";}
		if(Convert.ToInt64(fire_park_price[0])+Convert.ToInt64(fire_park_price[1])!=0){dt_sale10.Rows[0]["cre_total_price"]=com((Convert.ToInt64(fire_park_price[0])+Convert.ToInt64(fire_park_price[1])).ToString());}
		else{dt_sale10.Rows[0]["cre_total_price"]="-";}
		if(total_price11.ToString()!="0"){dt_sale10.Rows[0]["etc_total_price"]=com(total_price11.ToString());}
		else{dt_sale10.Rows[0]["etc_total_price"]="-";}
		// The final total sums every 품목 total plus both database amounts; each part enters as a
		// number before com formats the sum.
		dt_sale10.Rows[0]["final_price"]=com((total_price1+total_price2+total_price3+total_price4+total_price5+total_price10+total_price11+total_price12+Convert.ToInt64(fire_park_price[0])+Convert.ToInt64(fire_park_price[1])+total_price9).ToString());
		dt_sale10.Rows[0]["ticket_return"]=this.txt_return_ticket.Text.Trim();
		// Sold tickets equal end - start + 1 - returned. For example, start 101, end 150 and 2
		// returned give 48.
		if(Convert.ToInt32(this.txt_end_ticket.Text.Trim())>=Convert.ToInt32(this.txt_start_ticket.Text.Trim()))
		{dt_sale10.Rows[0]["ticket_sale"]=Convert.ToInt32(this.txt_end_ticket.Text.Trim())- Convert.ToInt32(this.txt_start_ticket.Text.Trim())+1- Convert.ToInt32(this.txt_return_ticket.Text.Trim());}
		else
		{
			// When the end number is below the start, the count is taken as wrapping past
			// 2000. For example, start 1990, end 10 and 0 returned give 2000 - 1990 + 1 + 10 = 21.
			dt_sale10.Rows[0]["ticket_sale"]=2000-Convert.ToInt32(this.txt_start_ticket.Text.Trim())+1+Convert.ToInt32(this.txt_end_ticket.Text.Trim())- Convert.ToInt32(this.txt_return_ticket.Text.Trim());
		}
		
		// The totals table goes straight into ds_store, which print_go created, and is not part of
		// the return value.
		this.ds_store.Tables.Add(dt_sale10);
	
	}
	catch{}
	return dt_sale;
	}


		
	}
}
