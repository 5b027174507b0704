/*
 * A dialog for adding or editing one stock item: a category from a fixed list, a name and two
 * prices. The constructor builds and styles the controls and leaves the form in insert mode.
 * Calling update_set afterwards loads an existing record from DBCONN and switches to update mode.
 * Both save buttons run check_input and then save_run, which copies the fields into the shared
 * save_data array and sends it to DBCONN as an insert or an update. The continues flag decides
 * whether the form closes after a successful save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace Cremation
{
	/// <summary>
	/// INPUTINOUTSUB에 대한 요약 설명입니다.
	/// </summary>
	public class INPUTINOUTSUB : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txt_price2;
		private System.Windows.Forms.TextBox txt_price1;
		private System.Windows.Forms.ComboBox combo_group;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt_name;
		private System.Windows.Forms.Label label10;
		private Form1 Main;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_cancel;
		private DBCONN Dbconn;
		/// <summary>
		/// Five-slot record exchanged with DBCONN; slot 0 is blanked for inserts, and update_set
		/// replaces the whole array with what store_item_get returns.
		/// </summary>
		private string[] save_data;
		/// <summary>
		/// True after update_set, making save_run call the update method instead of the insert
		/// method.
		/// </summary>
		private bool update;
		private long inum;
		private System.Windows.Forms.Button btn_continue;
		/// <summary>
		/// Set by the pressed button just before save_run: false for save, true for save-and-add,
		/// which keeps the form open after a successful save.
		/// </summary>
		private bool continues;
		private IPUTINOUTSTORE store;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public INPUTINOUTSUB(Form1 main,IPUTINOUTSTORE store,DBCONN Dbconn)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			this.Text="물품입력";
			Main=main;
			this.store=store;
			this.Dbconn=Dbconn;
			// style and set_basic work on the controls, so they must run after InitializeComponent
			// has created them.
			style(this);
			set_basic();
			update=false;
			save_data=new string[]{"","","","",""};
			continues=false;
		}

		/// <summary>
		/// 사용하고 있는 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(INPUTINOUTSUB));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txt_price2 = new System.Windows.Forms.TextBox();
			this.txt_price1 = new System.Windows.Forms.TextBox();
			this.combo_group = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txt_name = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.btn_continue = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txt_price2);
			this.groupBox1.Controls.Add(this.txt_price1);
			this.groupBox1.Controls.Add(this.combo_group);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txt_name);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(332, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "물품입력";
			// 
			// txt_price2
			// 
			this.txt_price2.Location = new System.Drawing.Point(84, 112);
			this.txt_price2.Name = "txt_price2";
			this.txt_price2.Size = new System.Drawing.Size(232, 21);
			this.txt_price2.TabIndex = 3;
			this.txt_price2.Text = "0";
			this.txt_price2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_price2.Leave += new System.EventHandler(this.txt_price2_Leave);
			this.txt_price2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_price2_KeyDown);
			// 
			// txt_price1
			// 
			this.txt_price1.Location = new System.Drawing.Point(84, 80);
			this.txt_price1.Name = "txt_price1";
			this.txt_price1.Size = new System.Drawing.Size(232, 21);
			this.txt_price1.TabIndex = 2;
			this.txt_price1.Text = "0";
			this.txt_price1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txt_price1.Leave += new System.EventHandler(this.txt_price1_Leave);
			this.txt_price1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_price1_KeyDown);
			// 
			// combo_group
			// 
			this.combo_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_group.Location = new System.Drawing.Point(84, 20);
			this.combo_group.Name = "combo_group";
			this.combo_group.Size = new System.Drawing.Size(232, 20);
			this.combo_group.TabIndex = 0;
			this.combo_group.KeyDown += new System.Windows.Forms.KeyEventHandler(this.combo_group_KeyDown);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(16, 52);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "물품명 :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(16, 84);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "납품가격 :";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(16, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 1;
			this.label8.Text = "품목분류 :";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txt_name
			// 
			this.txt_name.Location = new System.Drawing.Point(84, 48);
			this.txt_name.Name = "txt_name";
			this.txt_name.Size = new System.Drawing.Size(232, 21);
			this.txt_name.TabIndex = 1;
			this.txt_name.Text = "";
			this.txt_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_name_KeyDown);
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(16, 116);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 16);
			this.label10.TabIndex = 4;
			this.label10.Text = "판매가격 :";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btn_save
			// 
			this.btn_save.Location = new System.Drawing.Point(176, 172);
			this.btn_save.Name = "btn_save";
			this.btn_save.TabIndex = 5;
			this.btn_save.Text = "저 장";
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(260, 172);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.TabIndex = 6;
			this.btn_cancel.Text = "취 소";
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// btn_continue
			// 
			this.btn_continue.Location = new System.Drawing.Point(96, 172);
			this.btn_continue.Name = "btn_continue";
			this.btn_continue.TabIndex = 4;
			this.btn_continue.Text = "저장후추가";
			this.btn_continue.Click += new System.EventHandler(this.btn_continue_Click);
			// 
			// INPUTINOUTSUB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(348, 210);
			this.Controls.Add(this.btn_continue);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_save);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "INPUTINOUTSUB";
			this.Text = "INPUTINOUTSUB";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Recurses through the control tree, so labels inside groupBox1 are reached too. Buttons
		/// and labels get System flat style unless named b1–b3 or l1–l3. Any exception ends the
		/// walk silently.
		/// </summary>
		private void style(Control parent)
		{
			try
			{
				foreach(Control c in parent.Controls)
				{
					Button buttData = c as Button;
					Label labData = c as Label;
			
					if (buttData != null) 
					{
						if(buttData.Name != "b1" && buttData.Name != "b2"&&buttData.Name != "b3")
							buttData.FlatStyle = FlatStyle.System;
					}
					else if(labData != null)
					{
						if(labData.Name != "l1" && labData.Name != "l2" && labData.Name != "l3")
							labData.FlatStyle = FlatStyle.System;
					}
					style(c);
				}
			}
			catch
			{

			}
		}

		private void set_basic()
		{
			try
			{
				combo_group.Items.Add("유골함");
				combo_group.Items.Add("종량제");
				combo_group.Items.Add("자판기");
				combo_group.Items.Add("명패");
				combo_group.Items.Add("식권");
				combo_group.Items.Add("기타");
				// Starting on index 0 with a drop-down-list combo means save_run finds a selected
				// item to read.
				combo_group.SelectedIndex=0;
			}
			catch{}
		}

		/// <summary>
		/// The parameter shadows the inum field, which stays unchanged. A category text not among
		/// the six leaves the combo on its current selection. Any failure, such as a short array,
		/// is swallowed after update has already been set to true.
		/// </summary>
		public void update_set(long inum)
		{
			try
			{
				update=true;
				save_data=Dbconn.store_item_get(inum);
				txt_name.Text=save_data[2];
				
				if(save_data[1]=="유골함")
				{
					combo_group.SelectedIndex=0;
				}
				else if(save_data[1]=="종량제")
				{
					combo_group.SelectedIndex=1;
				}
				else if(save_data[1]=="자판기")
				{
					combo_group.SelectedIndex=2;
				}
				else if(save_data[1]=="명패")
				{
					combo_group.SelectedIndex=3;
				}
				else if(save_data[1]=="식권")
				{
					combo_group.SelectedIndex=4;
				}
				else if(save_data[1]=="기타")
				{
					combo_group.SelectedIndex=5;
				}
				
				txt_price1.Text=save_data[3];
				txt_price2.Text=save_data[4];
			}
			catch
			{
			}
		}

		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btn_save_Click(object sender, System.EventArgs e)
		{
			continues=false;
			if(check_input())
			{
				save_run();
			}
			else
			{
				MessageBox.Show("입력항목을 다시확인하세요.");
				return;
			}
		}

		private void save_run()
		{
			try
			{
				if(update==false)
				{
					// An insert sends an empty slot 0, so an id left there from an earlier update
					// is not reused.
					save_data[0]="";
				}
				save_data[1]=txt_name.Text.Trim();
				save_data[2]=combo_group.SelectedItem.ToString();
				save_data[3]=txt_price1.Text.Trim();
				save_data[4]=txt_price2.Text.Trim();
				if(update==true)
				{
					if(Dbconn.store_item_input_update(save_data)==true)
					{
						MessageBox.Show("저장되었습니다.");
						
						if(continues==false)
						{
							this.Close();
						}
						else
						{
							// After save-and-add of an edited record, the form drops back to
							// insert mode with cleared fields, so the next save creates a new
							// item.
							update=false;
							txt_name.Text="";
							combo_group.SelectedIndex=0;
							txt_price1.Text="0";
							txt_price2.Text="0";
						}
					}
					else
					{
						MessageBox.Show("다시확인하세요.");
					}
				}
				else
				{
					if(Dbconn.store_item_input(save_data)==true)
					{
						MessageBox.Show("저장되었습니다.");
						
						if(continues==false)
						{
							this.Close();
						}
					}
					else
					{
						MessageBox.Show("다시확인하세요.");
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only the name is required; the prices are checked separately when their boxes lose
		/// focus.
		/// </summary>
		private bool check_input()
		{
			try
			{
				if(txt_name.Text=="")
				{
					return false;
				}
				
			}
			catch{}
			return true;
		}

		private void txt_price1_Leave(object sender, System.EventArgs e)
		{
			if(check_num(txt_price1.Text)==false)
			{
				MessageBox.Show("납품가격을 확인하세요.");
				// After the warning the box is reset to "0", a value check_num accepts.
				txt_price1.Text="0";
			}
		}

		private void txt_price2_Leave(object sender, System.EventArgs e)
		{
			if(check_num(txt_price2.Text)==false)
			{
				MessageBox.Show("판매가격을 확인하세요.");
				txt_price2.Text="0";
			}
		}

		/// <summary>
		/// Accepts an optional leading '-', digits and at most one '.' after the first character;
		/// "-12.5" passes, "1.2.3" fails at the second dot. An empty string and a lone '-' fail, as
		/// they are no price; a null string returns true because the exception is swallowed.
		/// </summary>
		private bool check_num(string str)
		{
			// temp counts the dots seen. A '.' in first position fails through the i==0 branch, so
			// ".5" is rejected while "-.5" and "0.5" pass. char.IsNumber also accepts Unicode
			// digits other than 0–9.
			int temp=0;
			try
			{
				for(int i=0;i<str.Length;i++)
				{
					if(char.IsNumber(str,i)==false)
					{
						if(i==0)
						{
							if(str.Substring(0,1)=="-")
							{
							}
							else
							{
								return false;
							}
						}
						else
						{
							if(str.Substring(i,1)==".")
							{
								if(temp>0)
								{
									return false;
								}
								temp++;
							}
							else
							{
								return false;
							}
						}
					}
				}
			}
			catch
			{
			}
			return str!="" && str!="-";
		}

		/// <summary>
		/// Same path as btn_save_Click, but with continues set, so save_run keeps the form open.
		/// </summary>
		private void btn_continue_Click(object sender, System.EventArgs e)
		{
			continues=true;
			if(check_input())
			{
				save_run();
			}
			else
			{
				MessageBox.Show("입력항목을 다시확인하세요.");
				return;
			}
		}

		private void combo_group_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				txt_name.Focus();
			}
		}

		private void txt_name_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				txt_price1.Focus();
			}
		}

		private void txt_price1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				txt_price2.Focus();
			}
		}

		private void txt_price2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				// Enter moves focus through category, name and both prices and ends on the
				// save-and-add button, so a further Enter presses it.
				btn_continue.Focus();
			}
		}
	}
}
