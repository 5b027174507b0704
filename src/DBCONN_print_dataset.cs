/*
 * Builds the data behind printed forms and a set of running fee totals. oper_merit_price sums fees
 * from the inputs and park tables over year-to-date, month-to-date and same-day ranges, then adds
 * amounts stored in first_set. make_dataset assembles a DataSet named ds_print from an admin
 * table, one or two applicant tables, a deceased table and a detail table, choosing the num or
 * i_num key by form type. Every method reuses the shared Dbcomm and Dbreader, so each reader is
 * closed before the next command runs. Errors go to exception(), and the caller gets whatever was
 * filled in before the failure.
 */
namespace Cremation
{
  using System;
  using System.Data;
  using System.Data.OleDb;

  using System.IO;

  /// <summary>
  /// 프린트시 사용할 프린트 데이타셋을 만드는 클래스이다.
  /// </summary>
public partial class DBCONN
  {
	/// <summary>
	/// 사용료 등록시 입력된 등록일에 대한 누적금액을 구하는 함수이다.
	/// 일 월 년 누적금액을 구할때 필요한 문자열을 생성하기 위해 함수를 호출한다.
	/// </summary>
	/// <param name="date"></param>
	/// <returns></returns>
	public string[] oper_merit_price(string date)
	{
	  // Slots 0-2 receive the cremation totals for year-to-date, month-to-date and the day itself,
	  // and slots 3-5 receive the park totals for the same ranges. Every slot starts as "", so a
	  // failed query leaves "" rather than null.
	  string[] s_price = new string[12];
	  // This conversion sits outside the try block, so an unparseable date throws to the caller
	  // instead of reaching exception().
	  DateTime dt = Convert.ToDateTime(date);
    
	  for (int j = 0; j < 12; j++)
	  {
		s_price[j] = "";
	  }

	  try
	  {
		// Only fire_choice=1 rows count. SUM over no matching rows returns NULL, whose ToString()
		// is "", so the slot stays empty instead of showing 0.
		Dbcomm.CommandText = "select sum(fire_price) from inputs where fire_choice=1 and fire_date between cdate('" +
		  make_start(dt, "year") + "') and cdate('" + make_end(dt, "day") + "')";
		// The reader is closed after each query because Dbcomm and Dbreader are reused for the
		// next one.
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[0] = Dbreader[0].ToString(); // 화장에 대한 금액
		}
		Dbreader.Close();

		Dbcomm.CommandText = "select sum(fire_price) from inputs where fire_choice=1 and fire_date between cdate('" +
		  make_start(dt, "month") + "') and cdate('" + make_end(dt, "day") + "')";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[1] = Dbreader[0].ToString();
		}
		Dbreader.Close();

		// Both bounds come from the "day" helpers, so this is the total for the single day of dt.
		Dbcomm.CommandText = "select sum(fire_price) from inputs where fire_choice=1 and fire_date between cdate('" +
		  make_start(dt, "day") + "') and cdate('" + make_end(dt, "day") + "')";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[2] = Dbreader[0].ToString();
		}
		Dbreader.Close();

		// These three park queries use the same year, month and day ranges as the cremation
		// queries and fill slots 3-5.
		Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" +
		  make_start(dt, "year") + "') and cdate('" + make_end(dt, "day") + "')";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[3] = Dbreader[0].ToString();
		}
		Dbreader.Close();

		Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" +
		  make_start(dt, "month") + "') and cdate('" + make_end(dt, "day") + "')";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[4] = Dbreader[0].ToString();
		}
		Dbreader.Close();

		Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" +
		  make_start(dt, "day") + "') and cdate('" + make_end(dt, "day") + "')";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  s_price[5] = Dbreader[0].ToString();
		}
		Dbreader.Close();

		// Every first_set row is read, and each one can add to the totals.
		Dbcomm.CommandText = "select fs_price1,fs_price2,fs_date from first_set";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  // An amount list counts only when it splits into exactly seven comma-separated parts.
		  // Otherwise it is ignored.
		  if (Dbreader["fs_price1"].ToString() != "")
		  {
			// 과연체 금액 - 생성시점을 기준으로 생성한다.

			if (Dbreader["fs_price1"].ToString().Split(',').Length == 7)
			{
			  // The first 7 characters of the "u" format are "yyyy-MM", so the amount counts only
			  // when fs_date falls in the same month as the date argument.
			  if (Dbreader.GetDateTime(2).ToString("u").Substring(0, 7)
				== dt.ToString("u").Substring(0, 7))
			  {
				// Part 0 adds to the monthly cremation total and part 1 to the monthly parking
				// total. An empty slot ("") counts as zero.
				s_price[1] = (Convert.ToInt64(s_price[1] == "" ? "0" : s_price[1]) +
				  Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[0])).ToString();
				// Example: with fs_price1 "100,50,0,0,0,0,0", an empty slot 1 becomes "100" and a
				// slot 4 of "30" becomes "80". A non-numeric part throws FormatException, which
				// the outer catch reports, leaving the later slots untouched.
				s_price[4] = (Convert.ToInt64(s_price[4] == "" ? "0" : s_price[4]) +
				  Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[1])).ToString();
			  }
			}
		  }
		  if (Dbreader["fs_price2"].ToString() != "")
		  {
			// 과연체 금액 - 생성시점을 기준으로 생성한다.

			if (Dbreader["fs_price2"].ToString().Split(',').Length == 7)
			{
			  // For fs_price2 only the first 4 characters ("yyyy") are compared, so the yearly
			  // carry-over counts for the whole year of the date argument.
			  if (Dbreader.GetDateTime(2).ToString("u").Substring(0, 4)
				== dt.ToString("u").Substring(0, 4))
			  {
				// Part 0 of fs_price2 adds to the yearly cremation total (slot 0) and part 1 to
				// the yearly park total (slot 3).
				s_price[0] = (Convert.ToInt64(s_price[0] == "" ? "0" : s_price[0]) +
				  Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[0])).ToString();
				s_price[3] = (Convert.ToInt64(s_price[3] == "" ? "0" : s_price[3]) +
				  Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[1])).ToString();

			  }
			}
		  }
		}
		Dbreader.Close();
	  }
	  catch (Exception ee)
	  {
		// This closes a reader left open by the failing query so that later calls can issue
		// commands again.
		if (Dbreader != null) Dbreader.Close();
		exception(ee.ToString());
	  }

	  return s_price;
	}

	/// <summary>
	/// 프린트시 사용할 데이터셋을 만드는 함수이다.
	/// </summary>
	/// <param name="type">타입</param>
	/// <param name="num">고유번호</param>
	/// <param name="i_num">접수번호</param>
	/// <returns></returns>
	public DataSet make_dataset(string type, int num, int i_num)
	{
	  // ds_datas is a shared field that is replaced on every call, so an earlier returned DataSet
	  // is no longer held by this object.
	  ds_datas = new DataSet("ds_print");
	  try
	  {
		////////////////////////////////////////////
		// 접수번호가 따로 존재하지 않는 서식의 경우
		////////////////////////////////////////////
		ds_datas.Tables.Add(get_dt_admin());

		////////////////////////////////////////////
		// 각 서식의 경우 사용자 데이터셋이 다른경우가 존재하기 때문에 데이터를 넣어준다.
		////////////////////////////////////////////
		if (type == "사용자변경신청")
		{
		  // For 사용자변경신청, num is a users.u_num, and the next applicant is added as an extra
		  // other_user table. All other forms look up the first applicant by registration number.
		  ds_datas.Tables.Add(get_dt_users(type, num));
		  ds_datas.Tables.Add(get_dt_user2(num));
		}
		else
		{
		  ds_datas.Tables.Add(get_dt_users(type, i_num));
		}
		// The deceased table is always keyed by i_num, whatever the form type.
		ds_datas.Tables.Add(get_dt_deceased(i_num));

		////////////////////////////////////////////
		// 각 서식의 경우 세부 데이터셋이 다른경우가 존재하기 때문에 데이터를 넣어준다.
		////////////////////////////////////////////
		if (type != "사용자변경신청")
		{
		  // 봉안기간연장신청 keys its detail table by num. 사용자변경신청 gets no detail table at all.
		  if (type == "봉안기간연장신청")
		  {
			ds_datas.Tables.Add(get_data_detail(type, num));
		  }
		  else
		  {
			ds_datas.Tables.Add(get_data_detail(type, i_num));
		  }
		}

	  }
	  catch (Exception ee)
	  {
		// After a failure, the DataSet holds only the tables added before the exception.
		exception(ee.ToString());
	  }
	  return ds_datas;
	}

	/// <summary>
	/// 프런트시 사용할 관리사무소에 대한 데이터를 만든다.
	/// </summary>
	/// <returns></returns>
	public DataTable get_dt_admin()
	{
	  // The table always gets exactly one row. If admin has no rows, that row is blank apart from
	  // the stamp. If admin has several rows, the last one read overwrites the earlier values.
	  DataTable dt = new DataTable("admin");
	  try
	  {
		dt.Columns.Add("busniess_name");
		dt.Columns.Add("office_name");
		dt.Columns.Add("orner_name");
		dt.Columns.Add("office_phone");
		dt.Columns.Add("office_fax");
		dt.Columns.Add("office_address");
		dt.Columns.Add("position");
		// The stamp column is typed byte[] so that it can carry the raw image file contents.
		dt.Columns.Add("stamp", System.Type.GetType("System.Byte[]"));


		DataRow dr = dt.NewRow();
		Dbcomm.CommandText = "select a_state,a_place,a_repre,a_phone,a_fax,a_address1,a_address2,a_position from admin";
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  dr["busniess_name"] = Dbreader["a_state"];
		  dr["office_name"] = Dbreader["a_place"];
		  dr["orner_name"] = Dbreader["a_repre"];
		  dr["office_phone"] = Dbreader["a_phone"];
		  dr["office_fax"] = Dbreader["a_fax"];
		  dr["office_address"] = Dbreader["a_address1"].ToString() + " " + Dbreader["a_address2"].ToString();
		  dr["position"] = Dbreader["a_position"];
		  
		}
		Dbreader.Close();
		dt.Rows.Add(dr);


		load_stamp();
			
		// Stamp-file errors are caught separately, so a bad image still returns the admin text
		// fields.
		try
		{

		  // stamp is used as a file path. An empty path or a missing file leaves the stamp column
		  // null.
		  if(stamp.Trim() != "")
		  {

		  FileInfo imageFile = new FileInfo(stamp);
		  if(imageFile.Exists)
		  {
			FileStream fs = new FileStream(stamp,FileMode.Open	,FileAccess.Read,FileShare.Read,8912);
			// The buffer is sized to the whole file, and a single Read call fills it.
			byte[] imagebytes = new byte[System.Convert.ToInt32(fs.Length)];
			fs.Read(imagebytes,0,imagebytes.Length);
			fs.Close();
			dt.Rows[0]["stamp"] = imagebytes;
		  }
		  }
		}
		catch(Exception ee)
		{
		  exception(ee.ToString());
		}    
	  }
	  catch (Exception ee)
	  {
		exception(ee.ToString());
	  }
	  return dt;
	}

  
	/// <summary>
	/// 프린트시 사용될 사용자정보에 대한 테이블생성을 위한 함수
	/// </summary>
	/// <param name="type">서식</param>
	/// <param name="num">신청일련번호</param>
	/// <returns></returns>
	private DataTable get_dt_users(string type, int num)
	{
	  DataTable dt = new DataTable("user");
	  try
	  {
		dt.Columns.Add("u_name");
		dt.Columns.Add("u_number");
		dt.Columns.Add("u_address");
		dt.Columns.Add("u_phone");
		dt.Columns.Add("u_cell");
		dt.Columns.Add("u_relation");
		dt.Columns.Add("u_issue");
		dt.Columns.Add("u_year");
		dt.Columns.Add("u_month");
		dt.Columns.Add("u_day");
	

		if (type == "사용자변경신청")
		{
		  // This branch looks up one applicant by u_num and also reads u_date, which feeds u_issue
		  // and the year, month and day columns.
		  Dbcomm.CommandText = "select u_name,u_number,u_address1,u_address2,u_phone,u_mobile,u_relation,u_issue,u_date from users where u_num=" + num;


		  Dbreader = Dbcomm.ExecuteReader();
		  while (Dbreader.Read())
		  {
			DataRow dr = dt.NewRow();
			dr["u_name"] = Dbreader["u_name"];
			dr["u_number"] = Dbreader["u_number"];
			dr["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
			dr["u_phone"] = Dbreader["u_phone"];
			dr["u_cell"] = Dbreader["u_mobile"];
			dr["u_relation"] = Dbreader["u_relation"];
			// Characters 2-3 of the "u" string are the last two year digits. For a year abcd with
			// u_issue "7", the value becomes "cd-01-7". A NULL u_date makes GetDateTime throw,
			// which ends the method through the catch.
			dr["u_issue"] = Dbreader.GetDateTime(8).ToString("u").Substring(2, 2) + "-01-" + Dbreader["u_issue"].ToString();
			dr["u_year"] = Dbreader.GetDateTime(8).Year;
			dr["u_month"] = Dbreader.GetDateTime(8).Month;
			dr["u_day"] = Dbreader.GetDateTime(8).Day;
			dt.Rows.Add(dr);
		  }
		  Dbreader.Close();
		}
		else
		{
		  // For other forms, the first applicant of registration num is the row with u_count=0.
		  Dbcomm.CommandText = "select u_name,u_number,u_address1,u_address2,u_phone,u_mobile,u_relation from users where i_num=" + num + " and u_count=0";
		  Dbreader = Dbcomm.ExecuteReader();
		  while (Dbreader.Read())
		  {
			DataRow dr = dt.NewRow();
			dr["u_name"] = Dbreader["u_name"];
			dr["u_number"] = Dbreader["u_number"];
			dr["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
			dr["u_phone"] = Dbreader["u_phone"];
			dr["u_cell"] = Dbreader["u_mobile"];
			dr["u_relation"] = Dbreader["u_relation"];
			dt.Rows.Add(dr);
		  }
		  Dbreader.Close();
		}

	  }
	  catch (Exception ee)
	  {
		exception(ee.ToString());
	  }
	  return dt;
	}

	/// <summary>
	/// 신청인 2에 대한 테이블 생성 함수
	/// </summary>
	/// <param name="num">신청인 1에 대한 신청번호</param>
	/// <returns></returns>
	private DataTable get_dt_user2(int num)
	{
	  // The -1 defaults make the second query search for i_num=-1 and u_count=0 when num matches
	  // no user.
	  int old_i_num = -1;
	  int old_count = -1;

	  DataTable dt = new DataTable("other_user");

	  try
	  {
		dt.Columns.Add("other_u_name");
		dt.Columns.Add("other_u_number");
		dt.Columns.Add("other_u_address");
		dt.Columns.Add("other_u_phone");
		dt.Columns.Add("other_u_cell");
		dt.Columns.Add("other_u_relation");
    
    
		Dbcomm.CommandText = "select i_num,u_count from users where u_num=" + num;
		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  old_i_num = Convert.ToInt32(Dbreader["i_num"].ToString());
		  old_count = Convert.ToInt32(Dbreader["u_count"].ToString());
		}
		Dbreader.Close();

		// The other applicant is the row of the same registration with the next u_count. For
		// example, u_count 2 selects u_count 3.
		Dbcomm.CommandText = "select u_name,u_number,u_address1,u_address2,u_phone,u_mobile,u_relation from users where i_num="
		  + old_i_num + " and u_count=" + (old_count + 1);


		Dbreader = Dbcomm.ExecuteReader();
		while (Dbreader.Read())
		{
		  DataRow dr = dt.NewRow();
		  dr["other_u_name"] = Dbreader["u_name"];
		  dr["other_u_number"] = Dbreader["u_number"];
		  dr["other_u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
		  dr["other_u_phone"] = Dbreader["u_phone"];
		  dr["other_u_cell"] = Dbreader["u_mobile"];
		  dr["other_u_relation"] = Dbreader["u_relation"];
		  dt.Rows.Add(dr);
		}
		Dbreader.Close();


	  }
	  catch (Exception ee)
	  {
		exception(ee.ToString());

	  }
	  return dt;
	}

	/// <summary>
	/// 프린트시 사용될 망인에 대한 데이터를 생성 한다.
	/// </summary>
	/// <param name="num">망인번호</param>
	/// <returns></returns>
	public DataTable get_dt_deceased(int num)
	{
	  // dt_datas1 and dr are shared fields, and both are overwritten on each call.
	  dt_datas1 = new DataTable("deceased");

	  dt_datas1.Columns.Add("d_num");
	  dt_datas1.Columns.Add("i_num");
	  dt_datas1.Columns.Add("i_date");
	  dt_datas1.Columns.Add("d_name");
	  dt_datas1.Columns.Add("d_name2");
	  dt_datas1.Columns.Add("d_number");
	  dt_datas1.Columns.Add("d_address1");
	  dt_datas1.Columns.Add("d_address2");
	  dt_datas1.Columns.Add("d_years");
	  dt_datas1.Columns.Add("d_place");
	  dt_datas1.Columns.Add("d_date");
	  dt_datas1.Columns.Add("d_time");
	  dt_datas1.Columns.Add("d_cause");
	  dt_datas1.Columns.Add("d_kind");
	  dt_datas1.Columns.Add("d_class");
	  dt_datas1.Columns.Add("d_memo");
	  dt_datas1.Columns.Add("d_type");
	  dt_datas1.Columns.Add("open_place");
	  dt_datas1.Columns.Add("life_period");



	  try
	  {

		Dbcomm.CommandText = "select * from deceased where i_num=" + num;
		Dbreader = Dbcomm.ExecuteReader();



		while (Dbreader.Read())
		{
		  dr = dt_datas1.NewRow();
		  // Values are copied by position from "select *", so the first 18 columns of the deceased
		  // table must line up with the 18 columns added above. life_period, the 19th column, is
		  // computed afterwards.
		  for (int i = 0; i < 18; i++)
		  {
			if (i == 2)
			{

			  // Positions 2 and 10 are read as dates and cut to the first ten characters of "u",
			  // giving "yyyy-MM-dd".
			  dr[i] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
			}

			else if (i == 10)
			{

			  dr[i] = Dbreader.GetDateTime(10).ToString("u").Substring(0, 10);
			}

			else
			{
			  dr[i] = Dbreader[i].ToString();
			}

		  }

		  dt_datas1.Rows.Add(dr);
		}
		Dbreader.Close();
		
		for (int i = 0; i < dt_datas1.Rows.Count; i++)
		{

		  if (dt_datas1.Rows[i]["d_number"].ToString() != "")
		  {
			// d_number must have at least 8 characters, or Substring throws and the remaining rows
			// are skipped. A '1' or '2' at index 7 selects the 1900s, and any other character
			// selects the 2000s. Example: "991231-2…" gives "1999-12-31 ~ " followed by d_date.
			if (dt_datas1.Rows[i]["d_number"].ToString().Substring(7, 1) == "1" ||
			  dt_datas1.Rows[i]["d_number"].ToString().Substring(7, 1) == "2")
			{

			  dt_datas1.Rows[i]["life_period"] = "19" + dt_datas1.Rows[i]["d_number"].ToString().Substring(0, 2)
				+ "-" + dt_datas1.Rows[i]["d_number"].ToString().Substring(2, 2) + "-" +
				dt_datas1.Rows[i]["d_number"].ToString().Substring(4, 2) + " ~ " +
				dt_datas1.Rows[i]["d_date"].ToString();

			}
			else
			{
			  dt_datas1.Rows[i]["life_period"] = "20" + dt_datas1.Rows[i]["d_number"].ToString().Substring(0, 2)
				+ "-" + dt_datas1.Rows[i]["d_number"].ToString().Substring(2, 2) + "-" +
				dt_datas1.Rows[i]["d_number"].ToString().Substring(4, 2) + " ~ " +
				dt_datas1.Rows[i]["d_date"].ToString();
			}
		  }
		  if (dt_datas1.Rows[i]["d_time"].ToString() != "")
		  {
			// A d_time of "hh,mm" becomes "(hh 시 mm 분)". If either part is empty, d_time becomes
			// "".
			if (dt_datas1.Rows[i]["d_time"].ToString().Split(',').Length > 1)
			{
			  if (dt_datas1.Rows[i]["d_time"].ToString().Split(',')[0] != "")
			  {
				if (dt_datas1.Rows[i]["d_time"].ToString().Split(',')[1] != "")
				{
				  dt_datas1.Rows[i]["d_time"] = "(" + dt_datas1.Rows[i]["d_time"].ToString().Split(',')[0]
					+ " 시 " + dt_datas1.Rows[i]["d_time"].ToString().Split(',')[1] + " 분)";
				}
				else
				{
				  dt_datas1.Rows[i]["d_time"] = "";
				}
			  }
			  else
			  {
				dt_datas1.Rows[i]["d_time"] = "";
			  }
			}
			else
			{
			  // A d_time without a comma is kept unchanged, and d_date is cleared so only that
			  // text prints.
			  dt_datas1.Rows[i]["d_time"] = dt_datas1.Rows[i]["d_time"];
			  dt_datas1.Rows[i]["d_date"] = "";
			}
		  }
		}
	  }
	  catch (Exception ee)
	  {
		exception(ee.ToString());
	  }

	  // After an error, the table holds the rows added before the failure, with their formatting
	  // only partly applied.
	  return dt_datas1;
	}
  }
}
