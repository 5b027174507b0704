/*
 * Builds the DataTables behind printed reports from Access-style SQL, using the class's shared
 * Dbcomm and Dbreader. The reports are a day's work list with type, date, sex and address per row;
 * that day's weather and stamp image; a daily income report ending in a totals row; and a mailing
 * list chosen by name or by date range. com, com_dot and num_check format amounts for display, and
 * exception shows an error and appends it to err.log. Every query runs on the one command, so each
 * reader is closed before the next ExecuteReader. Errors are caught, and the table as filled so
 * far is returned.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Cremation
{
	/// <summary>
	/// DBCONN에 대한 요약 설명입니다.
	/// </summary>
	public partial class DBCONN
	{

		#region 사망약조서 getdata

		/// <summary>
		/// 사망약조서 : 기본
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private DataTable get_work_list(string date)
		{
			
			// The parse uses the current culture and sits outside the try, so an unparsable date
			// throws to the caller instead of reaching exception.
			DateTime time = Convert.ToDateTime(date);
			DataRow dr;

			DataTable dt = new DataTable("work_list");


			// Columns added without a type are string columns, so every value assigned below is
			// stored as text.
			dt.Columns.Add("i_num");
			dt.Columns.Add("work_d_name");
			dt.Columns.Add("work_d_sex");
			dt.Columns.Add("work_d_year");
			dt.Columns.Add("work_d_add");
			dt.Columns.Add("work_d_type");
			dt.Columns.Add("work_d_issue");
			dt.Columns.Add("work_d_memo");
			dt.Columns.Add("work_d_date");
			dt.Columns.Add("list_number");

			
			try
			{
				// The LEFT JOINs keep every inputs row of the day even without a deceased, park,
				// grave or outputs match. Only type-0 park, grave and outputs rows join.
				// GetDateTime(13), (14) and (15) below read p_date, g_date and o_date by position,
				// so adding a column earlier in this select list shifts them.
				Dbcomm.CommandText = "select ins.i_date,ins.i_num,ins.i_class,ins.issue,ins.sub_type," + 
					"ins.exemption,dc.d_name,dc.d_number,dc.d_years,dc.d_address1,dc.d_memo," + 
					"pa.p_number,pa.p_price,pa.p_date,gr.g_date,op.o_date " +
					"from ((((inputs as ins LEFT JOIN deceased as dc " + 
					"ON ins.i_num=dc.i_num) LEFT JOIN park as pa " + 
					"ON (ins.i_num=pa.i_num and pa.p_type=0)) LEFT JOIN grave as gr " + 
					"ON (ins.i_num=gr.i_num and gr.g_type=0)) LEFT JOIN outputs as op " + 
					"ON (ins.i_num=op.i_num and op.o_type=0)) " +
					"where ins.i_date between cdate('" + this.make_start(time, "day") + 
					"') and cdate('" + this.make_end(time, "day") + "') order by ins.issue desc";
				
				Dbreader = Dbcomm.ExecuteReader();
				
				while(Dbreader.Read())
				{
					dr = dt.NewRow();

					dr["i_num"] = Dbreader["i_num"];
					dr["work_d_issue"] = " (" + Dbreader["issue"] + ") ";

					// For sub_type "0", i_class alone picks the type: 1 gives 봉안 with the park
					// date and number, 2 gives 유택 with the grave date, and any other value gives
					// 반출 with the outputs date.
					if(Dbreader["sub_type"].ToString() == "0")
					{
						if(Dbreader["i_class"].ToString() == "1")
						{
							// A null p_date leaves the date empty. ToString("u") gives
							// "yyyy-MM-dd HH:mm:ssZ", and the first 10 characters are the date.
							if(Dbreader["p_date"].ToString() != "")
								dr["work_d_date"]   = Dbreader.GetDateTime(13).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "봉안";
							dr["work_d_memo"]   = ", (봉안번호:" + Dbreader["p_number"] + ")";
						}
						else if(Dbreader["i_class"].ToString() == "2")
						{	
							if(Dbreader["g_date"].ToString() != "")
								dr["work_d_date"]   = Dbreader.GetDateTime(14).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "유택";
						}
						else
						{						
							if(Dbreader["o_date"].ToString() != "")
								dr["work_d_date"]   = Dbreader.GetDateTime(15).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "반출";
						}
					}
					else
					{						
						// For other sub_types each joined record is checked in turn, and a later
						// match overwrites date and type. With park and outputs rows both present,
						// the row ends as 반출 with the outputs date, but the 봉안 number memo set
						// here remains.
						if(Dbreader["p_number"].ToString() != "")
						{
							dr["work_d_date"]   = Dbreader.GetDateTime(13).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "봉안";
							dr["work_d_memo"]   = ", (봉안번호:" + Dbreader["p_number"] + ")";
						}
						
						if(Dbreader["g_date"].ToString() != "")
						{
							dr["work_d_date"]   = Dbreader.GetDateTime(14).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "유택";
						}
						
						if(Dbreader["o_date"].ToString() != "")
						{		
							dr["work_d_date"]   = Dbreader.GetDateTime(15).ToString("u").Substring(0,10);
							dr["work_d_type"]   = "반출";
						}	
					}
					
					// An exemption is appended after the park number only when the final type is
					// 봉안; for any other type it replaces the memo. For example, exemption "A" on a
					// 반출 row gives "-A", dropping a park number set above.
					if(dr["work_d_type"].ToString() == "봉안" && Dbreader["exemption"].ToString() != "")
					{
						dr["work_d_memo"] = dr["work_d_memo"].ToString() + "-" + Dbreader["exemption"].ToString();
					}
					else if(Dbreader["exemption"].ToString() != "")
					{
						dr["work_d_memo"] = "-" + Dbreader["exemption"].ToString();
					}
					dr["work_d_name"] = Dbreader["d_name"];					
					// Uses the first digit after the hyphen of d_number: "1" gives 남, any other
					// digit gives 여. A number without a hyphen, or with nothing after it, shows no sex.
					if(Dbreader["d_number"].ToString().Split('-').Length > 1 && Dbreader["d_number"].ToString().Split('-')[1] != "")
					{
						if(Dbreader["d_number"].ToString().Split('-')[1].Substring(0,1) == "1")
						{
							dr["work_d_sex"]  = "(남,";
						}
						else
						{
							dr["work_d_sex"]  = "(여,";
						}
					}
					else
					{
						dr["work_d_sex"]  = "(";
					}
					// Closes the parenthesis opened in work_d_sex, so the two read "(남,45)" or,
					// with no sex, "(45)".
					dr["work_d_year"] = Dbreader["d_years"] + ")";
					// With more than three space-separated parts, keeps two parts: parts 3 and 4
					// when there are five or more and part 3 is 김해시, otherwise parts 2 and 3.
					if(Dbreader["d_address1"].ToString().Split(' ').Length > 3)
					{
						// Split indices are zero-based: "A B C 김해시 D" gives "김해시,D,", while "A B C
						// D" gives "C,D,".
						if(Dbreader["d_address1"].ToString().Split(' ').Length > 4 && Dbreader["d_address1"].ToString().Split(' ')[3] == "김해시")
						{
							dr["work_d_add"]  = Dbreader["d_address1"].ToString().Split(' ')[3] + "," + 
								Dbreader["d_address1"].ToString().Split(' ')[4] + ",";
						}
						else
						{
							dr["work_d_add"]  = Dbreader["d_address1"].ToString().Split(' ')[2] + "," + 
								Dbreader["d_address1"].ToString().Split(' ')[3] + ",";
						}
					}
					else
					{
						dr["work_d_add"]  = Dbreader["d_address1"].ToString() + ",";
					}

					dt.Rows.Add(dr);

					// Lets the window process its messages after each row while a long day is
					// read.
					Application.DoEvents();
				}
				
				Dbreader.Close();

				// Integer division numbers rows in groups of 30: rows with index 0 to 29 get 1,
				// and rows 30 to 59 get 2.
				for(int i = 0;i < dt.Rows.Count;i++)
				{
					dt.Rows[i]["list_number"] = i/30+1;
				}
			}
			catch(Exception e)
			{
				// Closes the shared reader so later queries can open one; the rows already added
				// are still returned.
				if(Dbreader != null) Dbreader.Close();
				this.exception(e.ToString());
			}
			
			return dt;
		}

		/// <summary>
		/// 사망약조서 : 기타
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private DataTable get_work_etc(string date)
		{
			DateTime time = Convert.ToDateTime(date);
			DataRow dr;

			DataTable dt = new DataTable("work_etc");

			dt.Columns.Add("we_run_year");
			dt.Columns.Add("we_run_month");
			dt.Columns.Add("we_run_day");
			dt.Columns.Add("we_run_weather");
			dt.Columns.Add("stamp",System.Type.GetType("System.Byte[]"));
						
			try
			{
				// This report always has exactly one row, added even when no energy record
				// matches.
				dr = dt.NewRow();

				dr["we_run_year"] = time.Year;
				dr["we_run_month"] = time.Month;
				dr["we_run_day"] = time.Day;
				
				Dbcomm.CommandText = "select weather from energy where e_date between cdate('" + 
					this.make_start(time, "day") + "') and cdate('" + this.make_end(time, "day") + "')";
				Dbreader = Dbcomm.ExecuteReader();
				// If several energy rows fall on the day, the last one read supplies the weather;
				// with none, the column stays null.
				while(Dbreader.Read())
				{
					dr["we_run_weather"] = Dbreader["weather"];
								
				}
				Dbreader.Close();

				dt.Rows.Add(dr);

				// stamp is read after load_stamp; when it is empty or names a file that does not
				// exist, the stamp column stays null.
				load_stamp();

				if(stamp != "")
				{
					FileInfo file = new FileInfo(stamp);
					if(file.Exists)
					{
						// A single Read may return fewer bytes than the length.
						FileStream fs = new FileStream(stamp, FileMode.Open, FileAccess.Read, FileShare.Read, 8912);
						byte[] pic = new byte[Convert.ToInt32(fs.Length)];
						fs.Read(pic, 0, pic.Length);
						fs.Close();
						// The image bytes go into the Byte[] column of the single row.
						dt.Rows[0]["stamp"] = pic;
					}
				}
			}
			catch(Exception e)
			{
				this.exception(e.ToString());
			}
			
			return dt;
		}
		#endregion

		#region 상조수입보고서 getdata
		/// <summary>
		/// 상조수입보고서 
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public DataTable get_merit_paper(string date1, string date2)
		{
			// s_time is the yyyy-MM-dd date of the day row being filled, and count is the number
			// of day rows added. fire_sum and park_sum collect that day's amounts, and the *_tsum
			// fields collect the totals row.
			string s_time = "";
			int count = 0;
			long fire_sum = 0, park_sum = 0, fire_tsum = 0, park_tsum = 0, mart_tsum = 0, 
				machine_tsum = 0, interest_tsum = 0, etc_tsum = 0, result_tsum = 0, result2_tsum = 0;
			
			DateTime stime = Convert.ToDateTime(date1);
			DateTime etime = Convert.ToDateTime(date2);
			
			if(Convert.ToDateTime(date2) > Convert.ToDateTime(date1))
			{
				stime = Convert.ToDateTime(date2);
				etime = Convert.ToDateTime(date1);
			}
						
			DataTable dt = new DataTable("merit");
			dt.Columns.Add("mp_date");
			dt.Columns.Add("mp_fire_price");
			dt.Columns.Add("mp_park_price");
			dt.Columns.Add("mp_mart_price");
			dt.Columns.Add("mp_machine_price");
			dt.Columns.Add("mp_interest_price");
			dt.Columns.Add("mp_etc_price");
			dt.Columns.Add("mp_result_price");			
			dt.Columns.Add("mp_result_price2");
			dt.Columns.Add("blank");
			dt.Columns.Add("blank1");

			try
			{
				// The dates are formatted with the current culture's DateTime.ToString inside
				// cdate, unlike the other queries that use make_start and make_end. Inputs and park
				// are summed per date before the join, so each energy row comes once.
				Dbcomm.CommandText = "select en.e_date,en.super_price,en.machine_price,en.interest_price,en.etc_price," + 
					"ins.fire_price,pa.p_price from ((energy as en LEFT JOIN (select i_date,sum(fire_price) as fire_price from inputs group by i_date) as ins on en.e_date=ins.i_date) " + 
					"LEFT JOIN (select p_date,sum(p_price) as p_price from park group by p_date) as pa on en.e_date=pa.p_date) " + 
					"where en.e_date between cdate('" + stime + "') and cdate('" + etime + "') order by en.e_date";
				Dbreader = Dbcomm.ExecuteReader();
				
				while(Dbreader.Read())
				{
					// The first record opens the first day row and copies its energy amounts,
					// writing "0" for a null. The block below then sees an equal date and does
					// nothing.
					if(count == 0)
					{
						s_time = Dbreader.GetDateTime(0).ToString("u").Substring(0,10);
						DataRow dr = dt.NewRow();

						dr["mp_date"] = Dbreader.GetDateTime(0).ToString("u").Substring(0,10);
						if(Dbreader["super_price"].ToString() != "")
							dr["mp_mart_price"] = Dbreader["super_price"];
						else
							dr["mp_mart_price"] = "0";
						if(Dbreader["machine_price"].ToString() != "")
							dr["mp_machine_price"] = Dbreader["machine_price"];
						else
							dr["mp_machine_price"] = "0";
						if(Dbreader["interest_price"].ToString() != "")
							dr["mp_interest_price"] = Dbreader["interest_price"];
						else
							dr["mp_interest_price"] = "0";
						if(Dbreader["etc_price"].ToString() != "")
							dr["mp_etc_price"] = Dbreader["etc_price"];
						else
							dr["mp_etc_price"] = "0";

						// The totals add the row's values, where an empty one is already "0".
						mart_tsum += Convert.ToInt64(dr["mp_mart_price"].ToString());
						machine_tsum += Convert.ToInt64(dr["mp_machine_price"].ToString());
						interest_tsum += Convert.ToInt64(dr["mp_interest_price"].ToString());
						etc_tsum += Convert.ToInt64(dr["mp_etc_price"].ToString());

						dt.Rows.Add(dr);
						count++;
					}

					if(count != 0)
					{
						// A new date closes the previous row: its fire and park sums are written,
						// added to the totals and reset, and then a row for the new date is
						// opened. A record whose date equals s_time only adds fire and park; its
						// mart, machine, interest and etc values are not read.
						if(s_time != Dbreader.GetDateTime(0).ToString("u").Substring(0,10))
						{
							dt.Rows[count - 1]["mp_fire_price"] = fire_sum;
							dt.Rows[count - 1]["mp_park_price"] = park_sum;
							fire_sum = 0;
							park_sum = 0;
							
							s_time = Dbreader.GetDateTime(0).ToString("u").Substring(0,10);
							DataRow dr = dt.NewRow();

							dr["mp_date"] = Dbreader.GetDateTime(0).ToString("u").Substring(0,10);
							if(Dbreader["super_price"].ToString() != "")
								dr["mp_mart_price"] = Dbreader["super_price"];
							else
								dr["mp_mart_price"] = "0";
							if(Dbreader["machine_price"].ToString() != "")
								dr["mp_machine_price"] = Dbreader["machine_price"];
							else
								dr["mp_machine_price"] = "0";
							if(Dbreader["interest_price"].ToString() != "")
								dr["mp_interest_price"] = Dbreader["interest_price"];
							else
								dr["mp_interest_price"] = "0";
							if(Dbreader["etc_price"].ToString() != "")
								dr["mp_etc_price"] = Dbreader["etc_price"];
							else
								dr["mp_etc_price"] = "0";

							fire_tsum += Convert.ToInt64(dt.Rows[count - 1]["mp_fire_price"].ToString());
							park_tsum += Convert.ToInt64(dt.Rows[count - 1]["mp_park_price"].ToString());
							mart_tsum += Convert.ToInt64(dr["mp_mart_price"].ToString());
							machine_tsum += Convert.ToInt64(dr["mp_machine_price"].ToString());
							interest_tsum += Convert.ToInt64(dr["mp_interest_price"].ToString());
							etc_tsum += Convert.ToInt64(dr["mp_etc_price"].ToString());

							dt.Rows.Add(dr);
							count++;
						}

					}
										
					// Fire and park prices are added for every joined row, including the row that
					// opened the day.
					if(Dbreader["fire_price"].ToString() != "")
						fire_sum += Convert.ToInt64(Dbreader["fire_price"].ToString());
					
					if(Dbreader["p_price"].ToString() != "")
						park_sum += Convert.ToInt64(Dbreader["p_price"].ToString());
				}
				
				Dbreader.Close();

				// After the loop the last day still holds its fire and park sums, so they are
				// written and totalled here. For example, with fire 100 on day 1 and 200 on day 2,
				// day 1 is closed inside the loop and day 2 here, giving fire_tsum 300. With no
				// records, no totals row is added.
				if(dt.Rows.Count != 0)
				{						
					dt.Rows[dt.Rows.Count - 1]["mp_fire_price"] = fire_sum;
					dt.Rows[dt.Rows.Count - 1]["mp_park_price"] = park_sum;
					fire_tsum += fire_sum;
					park_tsum += park_sum;
					
					for(int i = 0; i < dt.Rows.Count; i++)
					{
						// mp_result_price adds all six amounts, and mp_result_price2 leaves out
						// fire and park. Both sums must be taken before the com calls below, since
						// text such as "1,234" no longer converts to a number.
						dt.Rows[i]["mp_result_price"] = Convert.ToInt32(dt.Rows[i]["mp_fire_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_park_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_mart_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_machine_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_interest_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_etc_price"].ToString());
						
						dt.Rows[i]["mp_result_price2"] = Convert.ToInt32(dt.Rows[i]["mp_mart_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_machine_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_interest_price"].ToString()) + 
							Convert.ToInt32(dt.Rows[i]["mp_etc_price"].ToString());

						result_tsum += Convert.ToInt64(dt.Rows[i]["mp_result_price"].ToString());
						result2_tsum += Convert.ToInt64(dt.Rows[i]["mp_result_price2"].ToString());

						dt.Rows[i]["mp_fire_price"] = this.com(dt.Rows[i]["mp_fire_price"].ToString());
						dt.Rows[i]["mp_park_price"] = this.com(dt.Rows[i]["mp_park_price"].ToString());
						dt.Rows[i]["mp_mart_price"] = this.com(dt.Rows[i]["mp_mart_price"].ToString());
						dt.Rows[i]["mp_machine_price"] = this.com(dt.Rows[i]["mp_machine_price"].ToString());
						dt.Rows[i]["mp_interest_price"] = this.com(dt.Rows[i]["mp_interest_price"].ToString());
						dt.Rows[i]["mp_etc_price"] = this.com(dt.Rows[i]["mp_etc_price"].ToString());
						dt.Rows[i]["mp_result_price"] = this.com(dt.Rows[i]["mp_result_price"].ToString());
						dt.Rows[i]["mp_result_price2"] = this.com(dt.Rows[i]["mp_result_price2"].ToString());
					}

					// The totals row is appended last, labelled (합계), with its values already
					// formatted.
					DataRow dr = dt.NewRow();
					dr["mp_date"] = "(합계)";
					dr["mp_fire_price"] = this.com(fire_tsum.ToString());
					dr["mp_park_price"] = this.com(park_tsum.ToString());
					dr["mp_mart_price"] = this.com(mart_tsum.ToString());
					dr["mp_machine_price"] = this.com(machine_tsum.ToString());
					dr["mp_interest_price"] = this.com(interest_tsum.ToString());
					dr["mp_etc_price"] = this.com(etc_tsum.ToString());
					dr["mp_result_price"] = this.com(result_tsum.ToString());
					dr["mp_result_price2"] = this.com(result2_tsum.ToString());

					dt.Rows.Add(dr);
				}
			}
			catch(Exception e)
			{
				if(Dbreader != null) Dbreader.Close();
				this.exception(e.ToString());
			}

			return dt;
		}

		#endregion

		#region DM tray data

		/// <summary>
		/// DM tray data
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="str"></param>
		/// <param name="park_check"></param>
		/// <returns></returns>
		public DataTable get_dm_data(string date1, string date2, string str, bool park_check)
		{
			DataRow drow;  
				
			// dec holds the d_num of each deceased record whose name matches str; dm is the table
			// returned.
			DataTable dec = new DataTable("dec");
			dec.Columns.Add("d_num");

			DataTable dm = new DataTable("send_dm");
			dm.Columns.Add("count");			
			dm.Columns.Add("dname");
			dm.Columns.Add("uname");
			dm.Columns.Add("address1");
			dm.Columns.Add("address2");
			dm.Columns.Add("phone");
			dm.Columns.Add("i_num");
			try
			{
				if(str != "")
				{				
					// Dbcomm is shared, so old parameters are cleared before @d_name is added.
					Dbcomm.Parameters.Clear();
					Dbcomm.Parameters.Add("@d_name", str);
					Dbcomm.CommandText = "select d_num from deceased where d_name=@d_name";  
					Dbadapter.SelectCommand = Dbcomm;
					Dbadapter.Fill(dec);
				}
				// A name with no matching record leaves dec empty while str is not empty, so
				// neither branch runs and dm is returned with no rows.
				if(dec.Rows.Count != 0)
				{
					for(int i = 0; i < dec.Rows.Count; i++)
					{
						if(park_check == true)
						{
							// park_check limits the name search to d_class=1, as it limits the
							// date search to i_class=1 below. The join takes only the users row
							// with u_count=0, and a record without one still appears with empty
							// contact fields.
							Dbcomm.CommandText = "select dc.i_num,us.u_address1,us.u_address2,us.u_name,us.u_mobile,us.d_num,dc.d_name " +
								"from (deceased AS dc LEFT JOIN users AS us ON (dc.i_num=us.I_num and us.u_count=0)) " + 
								"where dc.d_num=" + dec.Rows[i]["d_num"].ToString() + " and dc.d_class=1";						
						}
						else
						{
							Dbcomm.CommandText = "select dc.i_num,us.u_address1,us.u_address2,us.u_name,us.u_mobile,us.d_num,dc.d_name " +
								"from (deceased AS dc LEFT JOIN users AS us ON (dc.i_num=us.I_num and us.u_count=0)) " + 
								"where dc.d_num=" + dec.Rows[i]["d_num"].ToString();	
						}
						Dbreader = Dbcomm.ExecuteReader();
						while(Dbreader.Read())
						{
							// Records without an i_num are skipped.
							if(Dbreader["i_num"].ToString() != "")
							{
								drow = dm.NewRow();

								drow["i_num"] = Dbreader["i_num"];
								drow["dname"] = Dbreader["d_name"];
								drow["address1"] = Dbreader["u_address1"];
								drow["address2"] = Dbreader["u_address2"];
								drow["uname"] = Dbreader["u_name"].ToString();
								drow["phone"] = Dbreader["u_mobile"];
					
								dm.Rows.Add(drow);
							}

						}
						Dbreader.Close();
					}
				}
				else if(str == "")
				{
					if(park_check == true)
					{
						Dbcomm.CommandText = "select ins.i_num,us.u_address1,us.u_address2,us.u_name,us.u_mobile,us.d_num,dc.d_name " + 
							"from ((inputs AS ins LEFT JOIN users AS us ON (ins.i_num=us.I_num and us.u_count=0)) " + 
							"Left JOIN deceased AS dc ON ins.i_num=dc.i_num) where ins.i_date between cdate('" + 
							this.make_start(Convert.ToDateTime(date1),"day") + "') and cdate('" + 
							this.make_end(Convert.ToDateTime(date2),"day") + "') and ins.i_class=1 order by ins.i_date";
					}
					else
					{
						Dbcomm.CommandText = "select ins.i_num,us.u_address1,us.u_address2,us.u_name,us.u_mobile,us.d_num,dc.d_name " + 
							"from ((inputs AS ins LEFT JOIN users AS us ON (ins.i_num=us.I_num and us.u_count=0)) " + 
							"Left JOIN deceased AS dc ON ins.i_num=dc.i_num) where ins.i_date between cdate('" + 
							this.make_start(Convert.ToDateTime(date1),"day") + "') and cdate('" + 
							this.make_end(Convert.ToDateTime(date2),"day") + "') order by ins.i_date";
					}
					Dbreader = Dbcomm.ExecuteReader();
					while(Dbreader.Read())
					{
						if(Dbreader["i_num"].ToString() != "")
						{
							drow = dm.NewRow();

							drow["i_num"] = Dbreader["i_num"];
							drow["dname"] = Dbreader["d_name"];
							drow["address1"] = Dbreader["u_address1"];
							drow["address2"] = Dbreader["u_address2"];
							drow["uname"] = Dbreader["u_name"].ToString();
							drow["phone"] = Dbreader["u_mobile"];
					
							dm.Rows.Add(drow);
						}

					}
					Dbreader.Close();
				}
				// i_num is dropped before returning; if an error occurs earlier, the column stays
				// in the returned table.
				dm.Columns.Remove("i_num");
			}
			catch(Exception e)
			{
				this.exception(e.ToString());
			}
					   
			return  dm;
		}
		#endregion

		#region 부가기능함수
		/// <summary>
		/// 금액에 ,넣기 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string com(string str)
		{
			try
			{
				try
				{
					// Decimal text such as "12.5" makes Convert.ToInt64 throw, so decimals are
					// formatted in the catch below. Empty, non-numeric and zero values come back
					// unchanged.
					if(str == "" || !num_check(str) || Convert.ToInt64(str) == 0)
						return str;

					// Text of three characters or fewer falls through and is returned as is, and
					// so is a four-character negative such as "-123". "1234567" gives "1,234,567".
					if(str.Length > 3 && str != "")
					{									
						if(Convert.ToInt64(str) < 0 && str.Length == 4)
							return str;

						if(str.Split('.')[0].Length < 4)
							return String.Format("{0:0.0}", Convert.ToDouble(str));
						else
							return String.Format("{0:0,000}", Convert.ToInt64(str));
					}
				}
				catch
				{
					if(str == "" || !num_check(str) || Convert.ToDouble(str) == 0.0)
						return str;

					if(str.Length > 3 && str != "")
					{									
						if(Convert.ToDouble(str) < 0 && str.Length == 4)
							return str;

						if(str.Split('.')[0].Length > 0)
						{										
							// Integer parts of 1000 or more, or -1000 or less, get separators:
							// "1234.5" gives "1,234.5", while "12.5" gives "12.5".
							if(String.Format("{0:0}",Convert.ToDouble(str)).Length >= 4)
							{
								if((Convert.ToInt64(str.Split('.')[0]) >= 1000) || 
									(Convert.ToInt64(str.Split('.')[0]) <= -1000))
									return String.Format("{0:0,000.0}", Convert.ToDouble(str));
					
								else
									return String.Format("{0:0.0}", Convert.ToDouble(str));							
							}
							else
								return String.Format("{0:0.0}", Convert.ToDouble(str));
						}
						else
							return String.Format("{0:0,000}", Convert.ToInt64(str));
					}
				}
			}
			catch(Exception e)
			{
				// Any other failure is reported, and the input is returned unchanged.
				this.exception(e.ToString());
			}
			return str;
		}
       
		/// <summary>
		/// .제외하고 전부 ,넣기
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string com_dot(string str)
		{
			try
			{	
				// Empty input, a cell never filled, is returned unchanged, as com does. Fewer than
				// four integer digits keeps "0.0". Otherwise thousands separators are added, e.g.
				// "1234.5" gives "1,234.5".
				if(str == "")
					return str;
				if(str.Split('.')[0].Length < 4)
					return String.Format("{0:0.0}", Convert.ToDouble(str));
				else
					return String.Format("{0:0,000.0}", Convert.ToDouble(str));
			}
			catch(Exception e)
			{
				this.exception(e.ToString());
			}

			return str;
		}
		

		/// <summary>
		/// 문자열 체크
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public bool num_check(string str)
		{
			int count = 0;
			try
			{
				// Accepts digits (Char.IsNumber also counts other Unicode numerals), a '-' only as
				// the first character, and '.' after the first character; the third '.' returns
				// false. An empty string has nothing to reject and returns true.
				for(int i = 0;i < str.Length;i ++)
				{
					if(!Char.IsNumber(str, i))
					{
						if(i == 0)
						{
							if(str.Substring(0,1) == "-")
							{																			
								continue;
							}
							else
							{
								return false;
							}
						}
						else if(str.Substring(i,1) == ".")
						{							
							if(count > 1)
							{
								return false;
							}
							
							count++;
						}
						else
						{
							return false;
						}
					}	
				}
			}
			catch(Exception e)
			{
				this.exception(e.ToString());
			}
			return true;
		}
		
		/// <summary>
		/// 에러시 로그기록
		/// </summary>
		/// <param name="ee"></param>
		private void exception(string ee)
		{
			try
			{				
				// The message box comes first, so the error is shown even if the log cannot be
				// written.
				MessageBox.Show(ee);
				DataSet dsl = new DataSet();

				// err.log is a DataSet XML file. It is read whole, gets one "list" row holding the
				// current time and the message, and is written back whole, creating the log table
				// and column on first use.
				if(File.Exists(Application.StartupPath + "\\err.log"))
					dsl.ReadXml(Application.StartupPath + "\\err.log");
            
				if(!dsl.Tables.Contains("log"))
					dsl.Tables.Add("log");

				if(!dsl.Tables["log"].Columns.Contains("list"))
					dsl.Tables["log"].Columns.Add("list");
				
				DataRow dr = dsl.Tables["log"].NewRow();
				dr["list"] = DateTime.Now.ToString() + "\n" + ee;

				dsl.Tables["log"].Rows.Add(dr);
				dsl.WriteXml(Application.StartupPath + "\\err.log");
			}
			catch{}
		}
        #endregion 부가
	}
}
