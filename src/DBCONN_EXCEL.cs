/*
 * Writes rows to an Excel workbook through the Jet OLE DB provider. Connect opens the file and
 * creates the one command that every later call reuses. Add_column collects header names, and
 * Make_column creates Sheet1 with a text column for each name and builds the INSERT prefix in
 * comm_header. Add_data and Add_data_grid then insert one row per call, so the calls must come in
 * that order.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

namespace Cremation
{
	/// <summary>
	/// DBCONN_EXCEL에 대한 요약 설명입니다.
	/// </summary>
	public class DBCONN_EXCEL
	{
				
		OleDbConnection Econn;
		OleDbCommand Ecomm;

		string filename = "";

		ArrayList Columns;
		/// <summary>
		/// Add_data_grid reads exactly this many values from each DataRow; nothing in this class
		/// sets it, so the caller must.
		/// </summary>
		public int columns_count = 0;

		string comm_header = "";
		public DBCONN_EXCEL()
		{
			Columns = new ArrayList();
		}

		public bool Connect(string file)
		{
			try
			{
				filename = file;
				// HDR=YES treats the first sheet row as the header, so the names passed to
				// Make_column become the INSERT field names.
				string _conn_excel = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
							filename + ";Extended Properties='Excel 8.0;HDR=YES'";
				Econn = new OleDbConnection(_conn_excel);
				Econn.Open();
						
				Ecomm = new OleDbCommand();
				Ecomm.Connection = Econn;
			}
			catch
			{
				return false;
			}
			return true;
		}

		public void Close()
		{
			try
			{
				Econn.Close();
			}
			catch{}
		}

		public void Add_column(string column)
		{
			Columns.Add(column);
		}

		public bool Make_column()
		{
			try
			{
				string txt_make = "CREATE TABLE [Sheet1] (";
				comm_header = "INSERT INTO[Sheet1$](";
				for(int i = 0;i < Columns.Count;i++)
				{
					txt_make += "[" + Columns[i] +
						"] char(225),";
					comm_header += "[" + Columns[i] + "],";
				} 
				txt_make = txt_make.Substring(0,txt_make.Length-1) + ")";
				comm_header = comm_header.Substring(0,comm_header.Length-1) + ") VALUES(";
				Ecomm.CommandText = txt_make;
				Ecomm.ExecuteNonQuery();
			}
			catch
			{
				return false;
			}
			return true;
		}

		public void Add_data(ListViewItem li)
		{
			try
			{
				Ecomm.CommandText = comm_header;
				Ecomm.Parameters.Clear();
				for(int i = 0; i < li.SubItems.Count; i++)
				{
					// OLE DB binds parameters by position, not by name, so values must be added in
					// the same order as the @0, @1 placeholders appended next.
					Ecomm.Parameters.Add("@" + i.ToString(), li.SubItems[i].Text);			
					Ecomm.CommandText += "@" + i + ",";
				}				

				Ecomm.CommandText = Ecomm.CommandText.Substring(0, Ecomm.CommandText.Length -1) + ")";
				Ecomm.ExecuteNonQuery();
			}
			catch
			{}
		}

		public void Add_data_grid(DataRow li)
		{
			try
			{
				Ecomm.CommandText = comm_header;
				Ecomm.Parameters.Clear();
				for(int i = 0; i < columns_count; i++)
				{					
					Ecomm.Parameters.Add("@" + i.ToString(), li[i].ToString());			
					Ecomm.CommandText += "@" + i + ",";
				}				

				Ecomm.CommandText = Ecomm.CommandText.Substring(0, Ecomm.CommandText.Length -1) + ")";
				Ecomm.ExecuteNonQuery();
			}
			catch
			{}
		}

	}
}
