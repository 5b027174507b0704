/*
 * Searches deceased records through Dbconn and lets the user pick one. The combo index drives the
 * search: it chooses whether the text box or the date picker is shown, which key from groups is
 * sent, and whether the form's type or the fixed user type is searched. Results fill dt_search and
 * the list in the same row order, so the selected list index is used directly as a dt_search row
 * index when OK or a double-click closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Cremation
{
	/// <summary>
	/// 사망자 검색: 봉안번호, 사망자 성명/주민번호, 사망일자 또는 현 사용자 성명/주민번호로 찾은
	/// 사망자 가운데 하나를 골라 그 i_num을 choice_num에 남기고 OK로 닫는다.
	/// </summary>
	public class SEARCH : System.Windows.Forms.Form
	{
		DBCONN Dbconn;
		string type;
		/// <summary>
		/// 고른 사망자의 i_num; 고르기 전에는 -1.
		/// </summary>
		public int choice_num = -1;
		//검색 결과, 리스트와 같은 순서
		private DataTable dt_search;
		//검색 조건별 search_deader_data의 group, 뒤의 둘은 사용자 검색
		private string [] groups = new string[]{"p_number","name","d_number","day","name","d_number"};
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cb_group;
		private System.Windows.Forms.TextBox tb_search;
		private System.Windows.Forms.DateTimePicker date_search;
		private System.Windows.Forms.Button btn_search;
		private System.Windows.Forms.ListView Listview_data;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.Button btn_cancel;
		private System.ComponentModel.Container components = null;

		public SEARCH(string type, DBCONN Dbconn)
		{
			InitializeComponent();
			CONFIG.style(this);
			this.type = type;
			this.Dbconn = Dbconn;
			// Setting the index raises SelectedIndexChanged, so the text box is shown and the date
			// picker hidden from the start.
			cb_group.SelectedIndex = 0;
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cb_group = new System.Windows.Forms.ComboBox();
			this.tb_search = new System.Windows.Forms.TextBox();
			this.date_search = new System.Windows.Forms.DateTimePicker();
			this.btn_search = new System.Windows.Forms.Button();
			this.Listview_data = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.btn_ok = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cb_group);
			this.groupBox1.Controls.Add(this.tb_search);
			this.groupBox1.Controls.Add(this.date_search);
			this.groupBox1.Controls.Add(this.btn_search);
			this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(67)), ((System.Byte)(209)));
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 52);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "검색 조건";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "구 분:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cb_group
			// 
			this.cb_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_group.Items.AddRange(new object[] {
														  "봉안번호",
														  "사망자 성명",
														  "사망자 주민번호",
														  "사망일자",
														  "사용자 성명",
														  "사용자 주민번호"});
			this.cb_group.Location = new System.Drawing.Point(52, 20);
			this.cb_group.Name = "cb_group";
			this.cb_group.Size = new System.Drawing.Size(116, 20);
			this.cb_group.TabIndex = 1;
			this.cb_group.SelectedIndexChanged += new System.EventHandler(this.cb_group_SelectedIndexChanged);
			// 
			// tb_search
			// 
			this.tb_search.Location = new System.Drawing.Point(176, 20);
			this.tb_search.MaxLength = 20;
			this.tb_search.Name = "tb_search";
			this.tb_search.Size = new System.Drawing.Size(132, 21);
			this.tb_search.TabIndex = 2;
			this.tb_search.Text = "";
			this.tb_search.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_search_KeyPress);
			// 
			// date_search
			// 
			this.date_search.Location = new System.Drawing.Point(176, 20);
			this.date_search.Name = "date_search";
			this.date_search.Size = new System.Drawing.Size(132, 21);
			this.date_search.TabIndex = 3;
			this.date_search.Visible = false;
			// 
			// btn_search
			// 
			this.btn_search.Location = new System.Drawing.Point(316, 19);
			this.btn_search.Name = "btn_search";
			this.btn_search.Size = new System.Drawing.Size(84, 23);
			this.btn_search.TabIndex = 4;
			this.btn_search.Text = "검  색";
			this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
			// 
			// Listview_data
			// 
			this.Listview_data.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3});
			this.Listview_data.FullRowSelect = true;
			this.Listview_data.GridLines = true;
			this.Listview_data.HideSelection = false;
			this.Listview_data.Location = new System.Drawing.Point(8, 68);
			this.Listview_data.MultiSelect = false;
			this.Listview_data.Name = "Listview_data";
			this.Listview_data.Size = new System.Drawing.Size(408, 200);
			this.Listview_data.TabIndex = 5;
			this.Listview_data.View = System.Windows.Forms.View.Details;
			this.Listview_data.DoubleClick += new System.EventHandler(this.btn_ok_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "사망자";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "주민등록번호";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 140;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "사망일자";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader3.Width = 120;
			// 
			// btn_ok
			// 
			this.btn_ok.Location = new System.Drawing.Point(236, 276);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(88, 23);
			this.btn_ok.TabIndex = 6;
			this.btn_ok.Text = "선 택";
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_cancel.Location = new System.Drawing.Point(328, 276);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_cancel.TabIndex = 7;
			this.btn_cancel.Text = "취 소";
			// 
			// SEARCH
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btn_cancel;
			this.ClientSize = new System.Drawing.Size(424, 308);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Listview_data);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.btn_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SEARCH";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "사망자 검색";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cb_group_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 사망일자는 날짜로, 나머지는 글자로 찾는다.
			date_search.Visible = cb_group.SelectedIndex == 3;
			tb_search.Visible = !date_search.Visible;
		}

		private void tb_search_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)13)
			{
				btn_search_Click(sender, new EventArgs());
			}
		}

		private void btn_search_Click(object sender, System.EventArgs e)
		{
			try
			{
				string str = tb_search.Text.Trim();
				if(cb_group.SelectedIndex == 3)
				{
					str = date_search.Value.ToShortDateString();
				}
				// Indexes 4 and 5 search with the fixed user type instead of the form's type, but
				// reuse the name and ID-number groups of indexes 1 and 2.
				dt_search = Dbconn.search_deader_data(cb_group.SelectedIndex > 3 ? "사용자" : type, str, groups[cb_group.SelectedIndex]);
				//봉안번호는 봉안 기간마다 한 줄씩 나오므로 같은 사망자는 한 번만
				dt_search = dt_search.DefaultView.ToTable(true, "i_num", "d_name", "d_number", "d_date");
				Listview_data.Items.Clear();
				foreach(DataRow r in dt_search.Rows)
				{
					ListViewItem item = new ListViewItem(r["d_name"].ToString());
					item.SubItems.Add(r["d_number"].ToString());
					string date = r["d_date"].ToString();
					// A longer value keeps only its first ten characters, which drops whatever
					// follows them, such as a time part.
					item.SubItems.Add(date.Length > 10 ? date.Substring(0, 10) : date);
					Listview_data.Items.Add(item);
				}
				if(Listview_data.Items.Count == 0)
				{
					MessageBox.Show("검색된 결과가 없습니다.");
				}
			}
			catch
			{}
		}

		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			if(Listview_data.SelectedItems.Count != 0)
			{
				// This lookup works only because dt_search rows and list items share one order;
				// with nothing selected, choice_num stays -1 and the dialog stays open.
				choice_num = Convert.ToInt32(dt_search.Rows[Listview_data.SelectedItems[0].Index]["i_num"]);
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
