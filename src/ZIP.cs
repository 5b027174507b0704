/*
 * A dialog for looking up postal codes. The user types a dong, eup or myeon name, and Dbconn.dbzip
 * returns rows whose "zipcode" column fills the cb_zip drop-down list. Pressing Enter in the text
 * box runs the search. Enter in the list, the input button, or Esc anywhere closes the form, and
 * the chosen entry stays in the public cb_zip. A separate button opens a web page in explorer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Cremation
{
	/// <summary>
	/// ZIP에 대한 요약 설명입니다.
	/// </summary>
	public class ZIP : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection handed in by the constructor; its dbzip method supplies every search result.
		/// </summary>
		private DBCONN Dbconn;
		private System.Windows.Forms.Button bt_ok;
		public System.Windows.Forms.ComboBox cb_zip;
		private System.Windows.Forms.TextBox tb_input;
		private System.Windows.Forms.Button bt_search;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bt_new;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ZIP(DBCONN Dbconn)
		{
			this.Dbconn = Dbconn;
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			// style must run after InitializeComponent, because it walks the controls that method
			// adds; before then the form has no children.
			style(this);
		}

		/// <summary> 
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.bt_ok = new System.Windows.Forms.Button();
			this.cb_zip = new System.Windows.Forms.ComboBox();
			this.tb_input = new System.Windows.Forms.TextBox();
			this.bt_search = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bt_new = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 버튼
			this.bt_ok.Location = new System.Drawing.Point(248, 68);
			this.bt_ok.Name = "bt_ok";
			this.bt_ok.Size = new System.Drawing.Size(88, 23);
			this.bt_ok.TabIndex = 12;
			this.bt_ok.Text = "입력";
			this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
			// 동에 따른 우편번호 입력
            cb_zip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_zip.Location = new System.Drawing.Point(12, 68);
			this.cb_zip.Name = "cb_zip";
			this.cb_zip.Size = new System.Drawing.Size(232, 20);
			this.cb_zip.TabIndex = 10;
			this.cb_zip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_zip_KeyPress);
			// 검색어 입력
			this.tb_input.Location = new System.Drawing.Point(112, 12);
			this.tb_input.Name = "tb_input";
			this.tb_input.Size = new System.Drawing.Size(132, 21);
			this.tb_input.TabIndex = 8;
			this.tb_input.Text = "";
			this.tb_input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_input_KeyPress);
			// 검색 버튼
			this.bt_search.Location = new System.Drawing.Point(248, 12);
			this.bt_search.Name = "bt_search";
			this.bt_search.Size = new System.Drawing.Size(88, 23);
			this.bt_search.TabIndex = 9;
			this.bt_search.Text = "검색";
			this.bt_search.Click += new System.EventHandler(this.bt_search_Click);
			// 검색 명
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 11;
			this.label1.Text = "검색(동/읍/면)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl.Location = new System.Drawing.Point(8, 44);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(240, 16);
			this.lbl.TabIndex = 13;
			this.lbl.Text = "동/읍/면을 입력하고 검색버튼을 누르세요";
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.bt_new);
			this.panel1.Controls.Add(this.cb_zip);
			this.panel1.Controls.Add(this.bt_ok);
			this.panel1.Controls.Add(this.bt_search);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lbl);
			this.panel1.Controls.Add(this.tb_input);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(346, 104);
			this.panel1.TabIndex = 14;
			this.bt_new.Location = new System.Drawing.Point(248, 40);
			this.bt_new.Name = "bt_new";
			this.bt_new.Size = new System.Drawing.Size(88, 23);
			this.bt_new.TabIndex = 14;
			this.bt_new.Text = "신주소검색";
			this.bt_new.Click += new System.EventHandler(this.bt_new_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(346, 104);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ZIP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
            this.KeyPreview = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ZIP_KeyPress);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Recurses through every nested control, so the buttons and labels inside panel1 also get
		/// the system flat style; any exception silently ends the walk.
		/// </summary>
		private void style(System.Windows.Forms.Control parent)
		{
			try
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					System.Windows.Forms.Button ctl_b = child as System.Windows.Forms.Button;
					System.Windows.Forms.GroupBox ctl_group = child as System.Windows.Forms.GroupBox;
					System.Windows.Forms.Label ctl_lbl = child as System.Windows.Forms.Label;

					if( ctl_b != null )
					{
						ctl_b.FlatStyle = System.Windows.Forms.FlatStyle.System;
					}
					else if( ctl_group != null )
					{
						ctl_group.FlatStyle = System.Windows.Forms.FlatStyle.System;
					}
					
					else if( ctl_lbl != null )
					{
						ctl_lbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
					}

					style(child);
				}
			}
			catch
			{
			}
		}

		private void zip_Load(object sender, System.EventArgs e)
		{
			tb_input.Text = "";
			cb_zip.Items.Clear();
		}

		private void bt_search_Click(object sender, System.EventArgs e)
		{
			// Any exception from the query is swallowed here, leaving the list cleared and showing
			// no message.
			try
			{
				// Whitespace-only input counts as empty: "  " shows the prompt and runs no query.
				if(tb_input.Text.Trim() != "")
				{
					cb_zip.Items.Clear();

					DataTable dt = Dbconn.dbzip(tb_input.Text.Trim());

					// When there are results, the first zipcode is preselected, so Enter or the
					// input button closes the form with a value already chosen.
					if(dt.Rows.Count != 0)
					{
						foreach(DataRow r in dt.Rows)
						{
							cb_zip.Items.Add(r["zipcode"]);
						}
						cb_zip.Focus();
						cb_zip.SelectedIndex = 0;
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("검색된 결과가 없습니다.", "검색 결과 없음", MessageBoxButtons.OK, MessageBoxIcon.Information);
						tb_input.Focus();
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("검색할 주소를 입력해 주십시요");
					tb_input.Focus();
				}
			}
			catch
			{
			}
		}

		private void tb_input_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)13)			//감지된 키가 엔터일때
			{
				bt_search_Click(sender, e);		//서치버튼 이벤트 실행
			}
		}

		private void cb_zip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bt_ok.Focus();			
		}

		private void bt_ok_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ZIP_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Keys typed in any child control reach this handler, because KeyPreview is set to
			// true.
			if(e.KeyChar == (char)27)			// esc 입력시
			{
				this.Close();                   // 폼 닫음.
			}
		}

		private void cb_zip_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			if(e.KeyChar == (char)13)			// 엔터 입력시
			{
				this.Close();                   // 폼 닫음.
			}
		}

		private void bt_new_Click(object sender, System.EventArgs e)
		{
			// Starts explorer with a fixed web address; nothing from that page is read back into
			// the form.
			System.Diagnostics.Process.Start( "explorer.exe", "http://www.epost.go.kr/search/zipcode/search5.jsp" );
		}
	}
}
