/*
 * Lists store items from Dbconn and acts on the selected one. It can hand the item to the
 * daily-sale screen through store, open INPUTINOUTSUB to create or edit an item, or delete it.
 * dt_item holds the rows behind the list, and every action finds its row by the selected list
 * index, so the two must stay in step. After a create, edit or delete, the filter box is cleared
 * and the whole list is read again, which also realigns dt_item with the list.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Cremation
{
	/// <summary>
	/// 물품목록: 물품을 검색하여 일일판매입력에 추가하고, 물품을 등록, 수정, 삭제합니다.
	/// </summary>
	public class STORESEARCH : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt_name;
		private System.Windows.Forms.Button btn_search;
		private System.Windows.Forms.ListView list_item;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btn_add;
		private System.Windows.Forms.Button btn_new;
		private System.Windows.Forms.Button btn_update;
		private System.Windows.Forms.Button btn_delete;
		private System.Windows.Forms.Button btn_close;
		private Form1 Main;
		private IPUTINOUTSTORE store;
		private DBCONN Dbconn;
		// 목록의 행 순서와 같습니다.
		private DataTable dt_item;
		private System.ComponentModel.Container components = null;

		public STORESEARCH(Form1 main,IPUTINOUTSTORE store,DBCONN Dbconn)
		{
			InitializeComponent();
			CONFIG.style(this);
			Main=main;
			this.store=store;
			this.Dbconn=Dbconn;
			// The full list is read once when the form opens.
			list_fill("");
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

		#region Windows Form 디자이너에서 생성한 코드
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txt_name = new System.Windows.Forms.TextBox();
			this.btn_search = new System.Windows.Forms.Button();
			this.list_item = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.btn_add = new System.Windows.Forms.Button();
			this.btn_new = new System.Windows.Forms.Button();
			this.btn_update = new System.Windows.Forms.Button();
			this.btn_delete = new System.Windows.Forms.Button();
			this.btn_close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "물품명 :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txt_name
			// 
			this.txt_name.Location = new System.Drawing.Point(68, 13);
			this.txt_name.Name = "txt_name";
			this.txt_name.Size = new System.Drawing.Size(196, 21);
			this.txt_name.TabIndex = 1;
			this.txt_name.Text = "";
			this.txt_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_name_KeyDown);
			// 
			// btn_search
			// 
			this.btn_search.Location = new System.Drawing.Point(272, 12);
			this.btn_search.Name = "btn_search";
			this.btn_search.Size = new System.Drawing.Size(88, 23);
			this.btn_search.TabIndex = 2;
			this.btn_search.Text = "검  색";
			this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
			// 
			// list_item
			// 
			this.list_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.list_item.FullRowSelect = true;
			this.list_item.GridLines = true;
			this.list_item.HideSelection = false;
			this.list_item.Location = new System.Drawing.Point(8, 44);
			this.list_item.MultiSelect = false;
			this.list_item.Name = "list_item";
			this.list_item.Size = new System.Drawing.Size(352, 300);
			this.list_item.TabIndex = 3;
			this.list_item.View = System.Windows.Forms.View.Details;
			this.list_item.DoubleClick += new System.EventHandler(this.btn_add_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "품목";
			this.columnHeader1.Width = 55;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "물품명";
			this.columnHeader2.Width = 115;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "납품가격";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "판매가격";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 70;
			// 
			// btn_add
			// 
			this.btn_add.Location = new System.Drawing.Point(368, 44);
			this.btn_add.Name = "btn_add";
			this.btn_add.Size = new System.Drawing.Size(88, 23);
			this.btn_add.TabIndex = 4;
			this.btn_add.Text = "판매추가";
			this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
			// 
			// btn_new
			// 
			this.btn_new.Location = new System.Drawing.Point(368, 84);
			this.btn_new.Name = "btn_new";
			this.btn_new.Size = new System.Drawing.Size(88, 23);
			this.btn_new.TabIndex = 5;
			this.btn_new.Text = "물품등록";
			this.btn_new.Click += new System.EventHandler(this.btn_new_Click);
			// 
			// btn_update
			// 
			this.btn_update.Location = new System.Drawing.Point(368, 112);
			this.btn_update.Name = "btn_update";
			this.btn_update.Size = new System.Drawing.Size(88, 23);
			this.btn_update.TabIndex = 6;
			this.btn_update.Text = "수  정";
			this.btn_update.Click += new System.EventHandler(this.btn_update_Click);
			// 
			// btn_delete
			// 
			this.btn_delete.Location = new System.Drawing.Point(368, 140);
			this.btn_delete.Name = "btn_delete";
			this.btn_delete.Size = new System.Drawing.Size(88, 23);
			this.btn_delete.TabIndex = 7;
			this.btn_delete.Text = "삭  제";
			this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
			// 
			// btn_close
			// 
			this.btn_close.Location = new System.Drawing.Point(368, 320);
			this.btn_close.Name = "btn_close";
			this.btn_close.Size = new System.Drawing.Size(88, 23);
			this.btn_close.TabIndex = 8;
			this.btn_close.Text = "닫  기";
			this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
			// 
			// STORESEARCH
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(464, 352);
			this.Controls.Add(this.btn_close);
			this.Controls.Add(this.btn_delete);
			this.Controls.Add(this.btn_update);
			this.Controls.Add(this.btn_new);
			this.Controls.Add(this.btn_add);
			this.Controls.Add(this.list_item);
			this.Controls.Add(this.btn_search);
			this.Controls.Add(this.txt_name);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "STORESEARCH";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "물품목록";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 물품목록을 다시 읽습니다. 빈 문자열은 전체, 그 외는 물품명이 같은 물품만 보입니다.
		/// </summary>
		private void list_fill(string str)
		{
			try
			{
				// The list is cleared before reading, so if the query or a row fails, the
				// exception is swallowed and the list stays empty or partly filled.
				list_item.Items.Clear();
				dt_item=Dbconn.store_get_item(str);
				for(int i=0;i<dt_item.Rows.Count;i++)
				{
					ListViewItem item=new ListViewItem(dt_item.Rows[i]["i_gname"].ToString());
					item.SubItems.Add(dt_item.Rows[i]["name"].ToString());
					item.SubItems.Add(dt_item.Rows[i]["in_price"].ToString());
					item.SubItems.Add(dt_item.Rows[i]["out_price"].ToString());
					list_item.Items.Add(item);
				}
			}
			catch{}
		}

		private void btn_search_Click(object sender, System.EventArgs e)
		{
			list_fill(txt_name.Text.Trim());
		}

		private void txt_name_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				list_fill(txt_name.Text.Trim());
			}
		}

		/// <summary>
		/// 선택한 물품을 일일판매입력의 물품목록에 추가합니다. 가격은 쉼표 없이 넘깁니다.
		/// </summary>
		private void btn_add_Click(object sender, System.EventArgs e)
		{
			if(list_item.SelectedItems.Count!=0)
			{
				DataRow row=dt_item.Rows[list_item.SelectedItems[0].Index];
				// The array order is number, group name, item name, supply price, sale price. The
				// form stays open, so several items can be added one after another.
				store.Datagrid_add_item(new string[]{row["num"].ToString(),row["i_gname"].ToString(),row["name"].ToString(),store.decom(row["in_price"].ToString()),store.decom(row["out_price"].ToString())});
			}
		}

		private void btn_new_Click(object sender, System.EventArgs e)
		{
			INPUTINOUTSUB sub=new INPUTINOUTSUB(Main,store,Dbconn);
			sub.ShowDialog();
			txt_name.Text="";
			list_fill("");
		}

		private void btn_update_Click(object sender, System.EventArgs e)
		{
			if(list_item.SelectedItems.Count!=0)
			{
				INPUTINOUTSUB sub=new INPUTINOUTSUB(Main,store,Dbconn);
				// The item number must be passed before ShowDialog, because the sub form is shown
				// modally and this call blocks until it closes.
				sub.update_set(Convert.ToInt64(dt_item.Rows[list_item.SelectedItems[0].Index]["num"].ToString()));
				sub.ShowDialog();
				txt_name.Text="";
				list_fill("");
			}
		}

		private void btn_delete_Click(object sender, System.EventArgs e)
		{
			if(list_item.SelectedItems.Count!=0)
			{
				if(MessageBox.Show("정말 삭제하시겠습니까?","정보",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// store_delete_item reports success as a bool. Either way, the filter is
					// cleared and the list is reread below.
					if(Dbconn.store_delete_item(Convert.ToInt64(dt_item.Rows[list_item.SelectedItems[0].Index]["num"].ToString())))
					{
						MessageBox.Show("삭제되었습니다.");
					}
					else
					{
						MessageBox.Show("다시확인하세요.");
					}
					txt_name.Text="";
					list_fill("");
				}
			}
		}

		private void btn_close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
