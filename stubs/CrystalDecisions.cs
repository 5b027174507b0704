// Stands in for SAP Crystal Reports for Visual Studio (CrystalDecisions.CrystalReports.Engine,
// CrystalDecisions.ReportSource, CrystalDecisions.Shared, CrystalDecisions.Windows.Forms),
// which cannot be had here. It is not a renderer: it gives only the members the program calls
// (the typed report classes and their Cached* wrappers, PRINTOUT) and reads no .rpt layout
// (none are in the project). Its viewer shows the report's name and the tables of the DataSet
// handed to the report, so what would be printed can be seen.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>A report: the file it was loaded from and its data. Load does not open the file.</summary>
	public class ReportDocument : System.ComponentModel.Component
	{
		private ReportDefinition definition = new ReportDefinition();
		internal string FileName;
		internal DataSet DataSource;

		public void Load(string filename)
		{
			this.FileName = filename;
		}

		public void SetDataSource(DataSet dataSet)
		{
			this.DataSource = dataSet;
		}

		public ReportDefinition ReportDefinition
		{
			get { return definition; }
		}
	}

	/// <summary>Base of the typed report classes (CrystalCollect2, CrystalPayment, ...).</summary>
	public class ReportClass : ReportDocument
	{
		public virtual string ResourceName { get; set; }
	}

	public class ReportDefinition
	{
		private Sections sections = new Sections();

		public Sections Sections
		{
			get { return sections; }
		}
	}

	/// <summary>With no layout read, a section is made the first time its position is asked for.</summary>
	public class Sections
	{
		private List<Section> list = new List<Section>();

		public Section this[int index]
		{
			get
			{
				while (list.Count <= index) list.Add(new Section());
				return list[index];
			}
		}
	}

	public class Section
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	/// <summary>
	/// The Cached* wrappers implement IsCacheable, ShareDBLogonInfo, CacheTimeOut, CreateReport
	/// and GetCustomizedCacheKey themselves; nothing calls them through this interface.
	/// </summary>
	public interface ICachedReport
	{
	}

	public class CachedReportConstants
	{
		// The stand-in caches nothing; the wrappers only hand this value back.
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
	}
}

namespace CrystalDecisions.Shared
{
	/// <summary>Named only in the wrappers' ToolboxBitmap attribute.</summary>
	public class ExportOptions
	{
	}

	/// <summary>The parameter type of the wrappers' GetCustomizedCacheKey.</summary>
	public class RequestContext
	{
	}
}

namespace CrystalDecisions.Windows.Forms
{
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Shows the name of the ReportDocument given as ReportSource and, one tab each, the tables of
	/// its DataSet in a read-only DataGrid.
	/// </summary>
	public class CrystalReportViewer : Control
	{
		private object reportSource;

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				Controls.Clear();
				ReportDocument report = value as ReportDocument;
				if (report == null) return;

				TabControl tabs = new TabControl();
				tabs.Dock = DockStyle.Fill;
				if (report.DataSource != null)
				{
					foreach (DataTable table in report.DataSource.Tables)
					{
						DataGrid grid = new DataGrid();
						grid.Dock = DockStyle.Fill;
						grid.ReadOnly = true;
						grid.CaptionText = table.TableName + " (" + table.Rows.Count + ")";
						grid.SetDataBinding(report.DataSource, table.TableName);
						TabPage page = new TabPage(table.TableName);
						page.Controls.Add(grid);
						tabs.TabPages.Add(page);
					}
				}

				Label name = new Label();
				name.Dock = DockStyle.Top;
				name.Height = 28;
				name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				name.Font = new System.Drawing.Font(Font.FontFamily, 12, System.Drawing.FontStyle.Bold);
				name.Text = ReportName(report.FileName);

				// Docking goes from the last control added: the name on top, the tables below.
				Controls.Add(tabs);
				Controls.Add(name);
			}
		}

		// The file name without folder (\ or /) and without .rpt.
		private static string ReportName(string fileName)
		{
			if (fileName == null) return "";
			string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
			if (name.EndsWith(".rpt", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
			return name;
		}
	}
}
