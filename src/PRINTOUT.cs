using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace Cremation
{
	/// <summary>
	/// Print window of every report: the report name (name.rpt in the program folder) is its title,
	/// the DataSet the caller built is the report's data, and the viewer fills the window.
	/// </summary>
	public class PRINTOUT : System.Windows.Forms.Form
	{
		//리포트 뷰어
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		//출력할 리포트
		private ReportDocument report;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PRINTOUT(string name, DataSet ds)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			this.Text = name;
			//프로그램 폴더의 리포트에 데이타 연결
			report = new ReportDocument();
			report.Load(Application.StartupPath + @"\" + name + ".rpt");
			report.SetDataSource(ds);
			crystalReportViewer1.ReportSource = report;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(report != null)
				{
					report.Dispose();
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
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.Size = new System.Drawing.Size(792, 566);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// PRINTOUT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "PRINTOUT";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "출력";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
