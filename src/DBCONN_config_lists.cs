/*
 * Reads and saves the admin settings row and builds the DataTables behind the deceased search and
 * three date-range reports: holder changes, plot period extensions, and grave use applications or
 * approvals. Every method runs its SQL through the shared Dbcomm command, with Dbreader or
 * Dbadapter, so only one reader can be open at a time, and each one closes its reader before the
 * next query. The report methods rebuild the shared dt_datas1 field on each call and return it.
 * They first turn an optional deceased name into a list of i_num keys, then run one date-filtered
 * query per key, or a single query over all records when no name is given. Failures go to
 * exception() and the method returns whatever it has built so far.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace Cremation
{
    public partial class DBCONN
    {
        #region 환경설정 정보 가져오기
        /// <summary>
        /// Returns the ten admin fields in a fixed order: state, place, representative, address1,
        /// address2, phone, fax, position, park name and grave name, at indexes 0 through 9.
        /// </summary>
        public string[] get_company_data()
        {
            // Every slot starts as an empty string, so callers get ten non-null strings even when
            // the admin table has no rows or the query fails.
            string[] return_datas={"","","","","","","","","","",};

            try
            {
                Dbcomm.CommandText = "select a_state,a_place,a_repre,a_address1,a_address2,a_phone,a_fax,a_position,park_name,grave_name from admin";
                Dbreader = Dbcomm.ExecuteReader();
                // Each row overwrites the whole array, so if admin holds several rows the last one
                // read wins; if it holds none, every field stays empty.
                while (Dbreader.Read())
                {
                    return_datas[0] = Dbreader["a_state"].ToString();
                    return_datas[1] = Dbreader["a_place"].ToString();
                    return_datas[2] = Dbreader["a_repre"].ToString();
                    return_datas[3] = Dbreader["a_address1"].ToString();
                    return_datas[4] = Dbreader["a_address2"].ToString();
                    return_datas[5] = Dbreader["a_phone"].ToString();
                    return_datas[6] = Dbreader["a_fax"].ToString();
                    return_datas[7] = Dbreader["a_position"].ToString();
                    return_datas[8] = Dbreader["park_name"].ToString();
                    return_datas[9] = Dbreader["grave_name"].ToString();
                }
                Dbreader.Close();
            }
            catch (Exception sub_e)
            {
                // After logging, the method still returns the array, which may be partly filled if
                // the failure happened midway through a row.
                exception(sub_e.ToString());
            }


            return return_datas;
        }
        #endregion
        #region 환경설정 파일 저장
        /// <summary>
        /// Writes the ten settings into the admin table, inserting the first row when the table is
        /// empty and otherwise updating in place. It returns true after a one-row insert or after
        /// any update, and false when an exception occurs.
        /// </summary>
        public Boolean save_config_data(string[] company_datas)
        {
            // -1 marks "count not read"; only an actual count of 0 leads to the insert path.
            int get_result = -1;

            try
            {
                Dbcomm.CommandText = "select count(num) from admin";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // If the count comes back empty, get_result stays -1, so the method takes the
                    // update branch instead of inserting.
                    if (Dbreader[0].ToString() != "") get_result = Convert.ToInt32(Dbreader[0].ToString());
                }
                Dbreader.Close();
                // Clears parameters left on the shared command by an earlier call, so only the ten
                // below are bound.
                Dbcomm.Parameters.Clear();
                // The input indexes do not follow the get_company_data order: representative comes
                // from [4], address1 from [2] and address2 from [3]. Parameters are added in the
                // same order the placeholders appear in both the insert and the update text, so
                // keep the two in step if either changes.
                Dbcomm.Parameters.Add("@a_state", company_datas[0]);
                Dbcomm.Parameters.Add("@a_place", company_datas[1]);
                Dbcomm.Parameters.Add("@a_repre", company_datas[4]);
                Dbcomm.Parameters.Add("@a_position", company_datas[7]);
                Dbcomm.Parameters.Add("@a_address1", company_datas[2]);
                Dbcomm.Parameters.Add("@a_address2", company_datas[3]);
                Dbcomm.Parameters.Add("@a_phone", company_datas[5]);
                Dbcomm.Parameters.Add("@a_fax", company_datas[6]);
                Dbcomm.Parameters.Add("@park_name", company_datas[8]);
                Dbcomm.Parameters.Add("@grave_name", company_datas[9]);

                // Inserts only when the count read as exactly 0.
                if (get_result == 0)
                {
                    Dbcomm.CommandText = "insert into admin(a_state,a_place,a_repre,a_position,a_address1,a_address2,a_phone,a_fax,park_name,grave_name) values(";
                    Dbcomm.CommandText += "@a_state,@a_place,@a_repre,@a_position,@a_address1,@a_address2,@a_phone,@a_fax,@park_name,@grave_name)";
                    // If the insert reports anything other than one affected row, control falls
                    // through to the final return false.
                    if (Dbcomm.ExecuteNonQuery() == 1) return true;
                }
                else
                {
                    // The update has no WHERE clause, so it rewrites every admin row. It returns
                    // true no matter how many rows were changed.
                    Dbcomm.CommandText = "update admin set ";
                    Dbcomm.CommandText += "a_state=@a_state";
                    Dbcomm.CommandText += ",a_place=@a_place";
                    Dbcomm.CommandText += ",a_repre=@a_repre";
                    Dbcomm.CommandText += ",a_position=@a_position";
                    Dbcomm.CommandText += ",a_address1=@a_address1";
                    Dbcomm.CommandText += ",a_address2=@a_address2";
                    Dbcomm.CommandText += ",a_phone=@a_phone";
                    Dbcomm.CommandText += ",a_fax=@a_fax";
                    Dbcomm.CommandText += ",park_name=@park_name";
                    Dbcomm.CommandText += ",grave_name=@grave_name";
                    Dbcomm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception sub_e)
            {
                exception(sub_e.ToString());
            }
            // Reached after a failed insert or any exception.
            return false;
        }
        #endregion
        #region 사용자/망인 정보 검색
        /// <summary>
        /// Finds class-1 deceased records and returns rows with i_num, d_name, d_number, d_date and
        /// d_num. When type is "사용자", the search goes through holder records by name or
        /// registration number. Otherwise it searches by plot number, name, registration number or
        /// a single day.
        /// </summary>
        public DataTable search_deader_data(string type, string str, string group)
        {
            // All five columns are untyped, so they hold strings in the second branch and whatever
            // the reader returns in the holder branch.
            DataTable dt_datas = new DataTable("deder");
            dt_datas.Columns.Add("i_num");
            dt_datas.Columns.Add("d_name");
            dt_datas.Columns.Add("d_number");
            dt_datas.Columns.Add("d_date");
            dt_datas.Columns.Add("d_num");

            try
            {
                DataRow datarow;
                // The holder branch only considers holder rows with u_count=0, joined to the
                // deceased through d_num.
                if (type == "사용자")
                {
                    // A 13-character number gets a hyphen after its sixth character to match the
                    // stored form. For example, "1234561234567" becomes "123456-1234567". Input of
                    // any other length is used as given.
                    if (group == "d_number" && str.Length == 13)
                        str = str.Substring(0, 6) + "-" + str.Substring(6, 7);
                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@str", str);
                    if (group == "name")
                        Dbcomm.CommandText = "select us.d_num,us.i_num,dc.d_name,dc.d_number,dc.d_date from (users as us LEFT JOIN deceased as dc ON (us.d_num=dc.d_num and dc.d_class=1)) where us.u_count=0 and us.u_name=@str";
                    else if (group == "d_number")
                        Dbcomm.CommandText = "select us.d_num,us.i_num,dc.d_name,dc.d_number,dc.d_date from (users as us LEFT JOIN deceased as dc ON (us.d_num=dc.d_num and dc.d_class=1)) where us.u_count=0 and us.u_number=@str";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        // Because of the left join, holders without a matching class-1 deceased
                        // come back with an empty d_date and are skipped.
                        if (Dbreader["d_date"].ToString() != "")
                        {
                            datarow = dt_datas.NewRow();
                            // Values in this branch are copied as raw reader objects. Unlike the
                            // second branch, d_date is not cut down to its date part here.
                            datarow["i_num"] = Dbreader["i_num"];
                            datarow["d_name"] = Dbreader["d_name"];
                            datarow["d_number"] = Dbreader["d_number"];
                            datarow["d_date"] = Dbreader["d_date"];
                            datarow["d_num"] = Dbreader["d_num"];
                            dt_datas.Rows.Add(datarow);
                        }
                    }
                    Dbreader.Close();

                }
                else
                {
                    // Applies the same 13-character hyphen rule before searching the deceased or
                    // plot tables.
                    if (group == "d_number" && str.Length == 13)
                        str = str.Substring(0,6) + "-" + str.Substring(6,7);
                    // The day search binds no parameter; its date bounds are written into the SQL
                    // text instead, built from str parsed by Convert.ToDateTime.
                    if (group != "day")
                    {
                        Dbcomm.Parameters.Clear();
                        Dbcomm.Parameters.Add("@str", str);
                    }

                    // Each query puts d_date in column 4, which is the index GetDateTime(4) reads
                    // below. Only the plot search goes through the park table, joining the
                    // deceased by d_num.
                    if (group == "p_number")
                        Dbcomm.CommandText = "select pa.i_num,pa.d_num,dc.d_name,dc.d_number,dc.d_date from (park as pa LEFT JOIN deceased as dc ON (pa.d_num=dc.d_num and dc.d_class=1)) where pa.p_number=@str";
                    else if (group == "name")
                        Dbcomm.CommandText = "select i_num,d_num,d_name,d_number,d_date from deceased where d_name=@str and d_class=1";
                    else if (group == "d_number")
                        Dbcomm.CommandText = "select i_num,d_num,d_name,d_number,d_date from deceased where d_number=@str and d_class=1";
                    else if (group == "day")
                        Dbcomm.CommandText = "select i_num,d_num,d_name,d_number,d_date from deceased where d_class=1 and d_date between cdate('" + make_start(Convert.ToDateTime(str), "day") + "') and cdate('" + make_end(Convert.ToDateTime(str), "day") + "')";

                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        // A plot whose deceased is no longer class 1 comes back with no date and
                        // is skipped, as in the holder search.
                        if (Dbreader["d_date"].ToString() == "") continue;
                        datarow = dt_datas.NewRow();
                        datarow["i_num"] = Dbreader["i_num"].ToString();
                        datarow["d_name"] = Dbreader["d_name"].ToString();
                        datarow["d_number"] = Dbreader["d_number"].ToString();
                        // Format "u" yields "yyyy-MM-dd HH:mm:ssZ", and the first ten characters
                        // keep the date only. For example, "2015-03-09 00:00:00Z" becomes
                        // "2015-03-09".
                        datarow["d_date"] = Dbreader.GetDateTime(4).ToString("u").Substring(0, 10);
                        datarow["d_num"] = Dbreader["d_num"].ToString();
                        dt_datas.Rows.Add(datarow);
                    }
                    Dbreader.Close();

                }

            }
            catch (Exception sub_e)
            {
                // Closes a reader the failure may have left open, so the shared command can open a
                // new reader on the next call.
                if (Dbreader != null) Dbreader.Close();
                exception(sub_e.ToString());
            }

            // On failure the table holds any rows added before the error, or none.
            return dt_datas;

        }
        #endregion
        #region 살아있는 사람 명의 변경 현황 추출
        /// <summary>
        /// Lists holder records of u_type 1 and u_count 0 whose u_date falls within the given days,
        /// optionally only for deceased named str. Each row holds the date, deceased name, holder
        /// name, number, phone, relation and the u_num and i_num keys.
        /// </summary>
        public DataTable change_user_list(string date_start, string date_end, string str)
        {
            DataTable dt_deder = new DataTable("deader");
            // The result lives in the shared dt_datas1 field. Each call replaces it with a new
            // table, so the table a caller received earlier is no longer the one the field holds.
            dt_datas1 = new DataTable("datas");
            dt_datas1.Columns.Add("date");
            dt_datas1.Columns.Add("d_name");
            dt_datas1.Columns.Add("u_name");
            dt_datas1.Columns.Add("u_number");
            dt_datas1.Columns.Add("u_phone");
            dt_datas1.Columns.Add("u_relation");
            dt_datas1.Columns.Add("u_num");
            dt_datas1.Columns.Add("i_num");
            // The blank column is created but never filled here.
            dt_datas1.Columns.Add("blank");

            DataRow datarow;

            // Reversed bounds are swapped. For example, a start of 2020-05-01 and an end of
            // 2020-03-01 become a range from 03-01 to 05-01. These conversions run outside the try
            // block, so a string that cannot be parsed throws to the caller.
            DateTime start_date = Convert.ToDateTime(date_start);
            DateTime end_date = Convert.ToDateTime(date_end);
            if (Convert.ToDateTime(date_start) > Convert.ToDateTime(date_end))
            {
                start_date = Convert.ToDateTime(date_end);
                end_date = Convert.ToDateTime(date_start);
            }
            try
            {
                // The name lookup matches deceased of any class, and one name can yield several
                // i_num keys, each queried in turn below.
                if (str != "")
                {
                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@str", str);
                    Dbcomm.CommandText = "select i_num,d_num from deceased where d_name=@str";
                    Dbadapter.SelectCommand = Dbcomm;
                    Dbadapter.Fill(dt_deder);
                }
                // 이름 정보가 있을경우
                if (dt_deder.Rows.Count != 0)
                {
                    // Rows are grouped by the order in which the lookup returned the keys, with
                    // one query per key.
                    for (int i = 0; i < dt_deder.Rows.Count; i++)
                    {
                        // The range bounds come from make_start and make_end for "day", and the
                        // key is written straight into the SQL. Column 1 of this query is u_date.
                        Dbcomm.CommandText = "select us.u_num,us.u_date,us.u_name,us.u_number,us.u_phone,us.u_relation,ds.d_name from ((users AS us LEFT JOIN deceased AS ds ON us.i_num=ds.i_num)) where us.u_type=1 and us.u_count=0 and  us.u_date between cdate('" + make_start(start_date, "day") +
                                                "') and cdate('" + make_end(end_date, "day") + "') and us.i_num=" + dt_deder.Rows[i]["i_num"].ToString();
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            datarow = dt_datas1.NewRow();
                            datarow["u_num"] = Dbreader["u_num"];
                            // i_num is taken from the lookup row rather than from the reader,
                            // since this query does not select it.
                            datarow["i_num"] = dt_deder.Rows[i]["i_num"];
                            datarow["date"] = Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                            datarow["u_name"] = Dbreader["u_name"];
                            datarow["u_number"] = Dbreader["u_number"];
                            datarow["u_phone"] = Dbreader["u_phone"];
                            datarow["u_relation"] = Dbreader["u_relation"];
                            datarow["d_name"] = Dbreader["d_name"];
                            dt_datas1.Rows.Add(datarow);
                            // Processes pending window messages after each row, so the UI keeps
                            // responding while a long report is read.
                            Application.DoEvents();
                        }
                        Dbreader.Close();
                    }
                }
                // 이름 정보가 없을경우
                else if (str == "")
                {
                    // Reached only when no name was given. A name with no matching deceased skips
                    // both branches and returns the empty table.
                    Dbcomm.CommandText = "select us.u_num,us.i_num,us.u_date,us.u_name,us.u_number,us.u_phone,us.u_relation,ds.d_name from ((users AS us LEFT JOIN deceased AS ds ON us.i_num=ds.i_num)) where us.u_type=1 and us.u_count=0 and  us.u_date between cdate('" + make_start(start_date, "day") +
                                               "') and cdate('" + make_end(end_date, "day") + "')";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        datarow = dt_datas1.NewRow();
                        datarow["u_num"] = Dbreader["u_num"];
                        datarow["i_num"] = Dbreader["i_num"];
                        // In this query i_num is column 1, which moves u_date to column 2.
                        datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                        datarow["u_name"] = Dbreader["u_name"];
                        datarow["u_number"] = Dbreader["u_number"];
                        datarow["u_phone"] = Dbreader["u_phone"];
                        datarow["u_relation"] = Dbreader["u_relation"];
                        datarow["d_name"] = Dbreader["d_name"];
                        dt_datas1.Rows.Add(datarow);
                        Application.DoEvents();
                    }
                    Dbreader.Close();
                }
            }
            catch (Exception sub_e)
            {
                exception(sub_e.ToString());
            }
            // Returns the shared dt_datas1 table, empty on failure.
            return dt_datas1;
        }
        #endregion
        #region 유택 기간연장 현황 추출
        /// <summary>
        /// Lists plot records of p_type 1 whose p_date lies in the range, optionally only for
        /// deceased named str. Each row joins the deceased's name and number and the current holder
        /// (u_count=0), and shows period2 as the end date.
        /// </summary>
        public DataTable park_period_list(string date_start, string date_end, string str)
        {
            DataTable dt_deder = new DataTable("deader");
            // The table is created before the try block, but its columns are added only after the
            // dates are parsed inside it. A bad date string is therefore logged and returns a
            // table with no columns.
            dt_datas1 = new DataTable("period");
            try
            {
                DataRow datarow;
                DateTime start_date = Convert.ToDateTime(date_start);
                DateTime end_date = Convert.ToDateTime(date_end);
                if (Convert.ToDateTime(date_start) > Convert.ToDateTime(date_end))
                {
                    start_date = Convert.ToDateTime(date_end);
                    end_date = Convert.ToDateTime(date_start);
                }

                dt_datas1.Columns.Add("date");
                dt_datas1.Columns.Add("d_name");
                dt_datas1.Columns.Add("d_number");
                dt_datas1.Columns.Add("end_date");
                dt_datas1.Columns.Add("u_name");
                dt_datas1.Columns.Add("u_phone");
                dt_datas1.Columns.Add("p_num");
                dt_datas1.Columns.Add("i_num");
                dt_datas1.Columns.Add("blank");

                // Turns the name into i_num keys exactly as change_user_list does.
                if (str != "")
                {
                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@str", str);
                    Dbcomm.CommandText = "select i_num,d_num from deceased where d_name=@str";
                    Dbadapter.SelectCommand = Dbcomm;
                    Dbadapter.Fill(dt_deder);

                }

                if (dt_deder.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_deder.Rows.Count; i++)
                    {

                        // Each per-key query is sorted by p_date, but the combined result is only
                        // sorted within each key's group. Column 2 is p_date.
                        Dbcomm.CommandText = "select pa.p_num,pa.i_num,pa.p_date,pa.period2,dc.d_name,dc.d_number,us.u_name,us.u_phone from ((park AS pa LEFT JOIN deceased AS dc ON pa.i_num=dc.i_num) LEFT JOIN users AS us ON (pa.i_num=us.i_num and us.u_count=0)) where p_type=1 and p_date between cdate('" + make_start(start_date, "day") +
                                                "') and cdate('" + make_end(end_date, "day") + "') and pa.i_num=" + dt_deder.Rows[i]["i_num"].ToString() + " order by pa.p_date";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            datarow = dt_datas1.NewRow();
                            datarow["p_num"] = Dbreader["p_num"];
                            datarow["i_num"] = dt_deder.Rows[i]["i_num"];
                            datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                            // period2 is copied as stored, without the date trimming applied to
                            // p_date.
                            datarow["end_date"] = Dbreader["period2"];
                            datarow["d_name"] = Dbreader["d_name"];
                            datarow["d_number"] = Dbreader["d_number"];
                            datarow["u_name"] = Dbreader["u_name"];
                            datarow["u_phone"] = Dbreader["u_phone"];
                            dt_datas1.Rows.Add(datarow);
                            Application.DoEvents();
                        }
                        Dbreader.Close();
                    }
                }
                else if (str == "")
                {
                    // With no name given, the whole report comes from one query sorted by p_date
                    // across all plots.
                    Dbcomm.CommandText = "select pa.p_num,pa.i_num,pa.p_date,pa.period2,dc.d_name,dc.d_number,us.u_name,us.u_phone from ((park AS pa LEFT JOIN deceased AS dc ON pa.i_num=dc.i_num) LEFT JOIN users AS us ON (pa.i_num=us.i_num and us.u_count=0)) where p_type=1 and  p_date between cdate('" + make_start(start_date, "day") +
                                "') and cdate('" + make_end(end_date, "day") + "') order by pa.p_date";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        datarow = dt_datas1.NewRow();
                        datarow["p_num"] = Dbreader["p_num"];
                        datarow["i_num"] = Dbreader["i_num"];
                        datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                        datarow["end_date"] = Dbreader["period2"];
                        datarow["d_name"] = Dbreader["d_name"];
                        datarow["d_number"] = Dbreader["d_number"];
                        datarow["u_name"] = Dbreader["u_name"];
                        datarow["u_phone"] = Dbreader["u_phone"];
                        dt_datas1.Rows.Add(datarow);
                        Application.DoEvents();
                    }
                    Dbreader.Close();
                }

            }
            catch (Exception sub_e)
            {
                exception(sub_e.ToString());
            }
            return dt_datas1;
        }
        #endregion
        #region 묘지사용신청/사용승인 현황 추출
        /// <summary>
        /// Builds a grave report, taking rows from the grave table when type is "유택사용신청" and from
        /// the outputs table otherwise. Each row joins the deceased name, the current plot
        /// (p_count=0) and the current holder (u_count=0).
        /// </summary>
        public DataTable grave_change_list(string type, string date_start, string date_end, string str)
        {
            DataRow datarow;

            // Bounds are swapped when reversed, as in the other reports. A date that cannot be
            // parsed throws here, before the try block, straight to the caller.
            DateTime start_date = Convert.ToDateTime(date_start);
            DateTime end_date = Convert.ToDateTime(date_end);
            if (Convert.ToDateTime(date_start) > Convert.ToDateTime(date_end))
            {
                start_date = Convert.ToDateTime(date_end);
                end_date = Convert.ToDateTime(date_start);
            }

            DataTable dt_deder = new DataTable("deader");
            dt_datas1 = new DataTable("datas");
            dt_datas1.Columns.Add("date");
            dt_datas1.Columns.Add("issue_number");
            dt_datas1.Columns.Add("d_name");
            dt_datas1.Columns.Add("p_number");
            dt_datas1.Columns.Add("u_name");
            dt_datas1.Columns.Add("u_number");
            dt_datas1.Columns.Add("u_address");
            dt_datas1.Columns.Add("u_phone");
            dt_datas1.Columns.Add("u_relation");
            dt_datas1.Columns.Add("num");
            dt_datas1.Columns.Add("i_num");
            dt_datas1.Columns.Add("blank");

            try
            {
                // This lookup selects only i_num, which is all the queries below need.
                if (str != "")
                {
                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@str", str);
                    Dbcomm.CommandText = "select i_num from deceased where d_name=@str";
                    Dbadapter.SelectCommand = Dbcomm;
                    Dbadapter.Fill(dt_deder);
                }


                if (dt_deder.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_deder.Rows.Count; i++)
                    {
                        // The type string is compared on every pass, so one call reads only one of
                        // the two tables.
                        if (type == "유택사용신청")
                        {
                            // Rows are filtered by input_date, but the date column shows g_date
                            // from column 2. A left join that matches several park or user rows
                            // repeats the grave row once for each match.
                            Dbcomm.CommandText = "select gr.g_num,gr.i_num,gr.g_date,gr.g_issue,dc.d_name,pa.p_number,us.u_name,us.u_number,us.u_address1,us.u_address2,us.u_phone,us.u_relation from (((grave AS gr LEFT JOIN deceased AS dc ON gr.i_num=dc.i_num) LEFT JOIN park AS pa ON (gr.i_num=pa.i_num and pa.p_count=0)) LEFT JOIN users AS us ON (gr.i_num=us.i_num and us.u_count=0)) where gr.g_type=1 and gr.input_date between cdate('" + make_start(start_date, "day") +
                                   "') and cdate('" + make_end(end_date, "day") + "') and gr.i_num=" + dt_deder.Rows[i]["i_num"].ToString();
                            Dbreader = Dbcomm.ExecuteReader();
                            while (Dbreader.Read())
                            {
                                datarow = dt_datas1.NewRow();
                                datarow["num"] = Dbreader["g_num"];
                                datarow["i_num"] = Dbreader["i_num"];
                                datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                                datarow["issue_number"] = Dbreader["g_issue"];
                                datarow["d_name"] = Dbreader["d_name"];
                                datarow["p_number"] = Dbreader["p_number"];
                                datarow["u_name"] = Dbreader["u_name"];
                                datarow["u_number"] = Dbreader["u_number"];
                                // The two address parts are joined with a single space. For
                                // example, "A" and "B" give "A B", and an empty second part leaves
                                // a trailing space.
                                datarow["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
                                datarow["u_phone"] = Dbreader["u_phone"];
                                datarow["u_relation"] = Dbreader["u_relation"];
                                dt_datas1.Rows.Add(datarow);
                                Application.DoEvents();
                            }
                            Dbreader.Close();

                        }
                        else
                        {
                            // Mirrors the grave query over outputs, using o_num, o_date and
                            // o_issue, with o_date as column 2.
                            Dbcomm.CommandText = "select ou.o_num,ou.i_num,ou.o_date,ou.o_issue,dc.d_name,pa.p_number,us.u_name,us.u_number,us.u_address1,us.u_address2,us.u_phone,us.u_relation from (((outputs AS ou LEFT JOIN deceased AS dc ON ou.i_num=dc.i_num) LEFT JOIN park AS pa ON (ou.i_num=pa.i_num and pa.p_count=0)) LEFT JOIN users AS us ON (ou.i_num=us.i_num and us.u_count=0)) where ou.o_type=1 and ou.input_date between cdate('" + make_start(start_date, "day") +
                                                "') and cdate('" + make_end(end_date, "day") + "') and ou.i_num=" + dt_deder.Rows[i]["i_num"].ToString();
                            Dbreader = Dbcomm.ExecuteReader();
                            while (Dbreader.Read())
                            {
                                datarow = dt_datas1.NewRow();
                                datarow["num"] = Dbreader["o_num"];
                                datarow["i_num"] = Dbreader["i_num"];
                                datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                                datarow["issue_number"] = Dbreader["o_issue"];
                                datarow["d_name"] = Dbreader["d_name"];
                                datarow["p_number"] = Dbreader["p_number"];
                                datarow["u_name"] = Dbreader["u_name"];
                                datarow["u_number"] = Dbreader["u_number"];
                                datarow["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
                                datarow["u_phone"] = Dbreader["u_phone"];
                                datarow["u_relation"] = Dbreader["u_relation"];
                                dt_datas1.Rows.Add(datarow);
                                Application.DoEvents();
                            }
                            Dbreader.Close();
                        }
                    }
                }
                else if (str == "")
                {
                    if (type == "유택사용신청")
                    {
                        // Only the no-name queries sort their rows, here by g_date. The per-key
                        // queries return rows in whatever order the database gives.
                        Dbcomm.CommandText = "select gr.g_num,gr.i_num,gr.g_date,gr.g_issue,dc.d_name,pa.p_number,us.u_name,us.u_number,us.u_address1,us.u_address2,us.u_phone,us.u_relation from (((grave AS gr LEFT JOIN deceased AS dc ON gr.i_num=dc.i_num) LEFT JOIN park AS pa ON (gr.i_num=pa.i_num and pa.p_count=0)) LEFT JOIN users AS us ON (gr.i_num=us.i_num and us.u_count=0)) where gr.g_type=1 and gr.input_date between cdate('" + make_start(start_date, "day") +
                                    "') and cdate('" + make_end(end_date, "day") + "') order by gr.g_date";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            datarow = dt_datas1.NewRow();
                            datarow["num"] = Dbreader["g_num"];
                            datarow["i_num"] = Dbreader["i_num"];
                            datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                            datarow["issue_number"] = Dbreader["g_issue"];
                            datarow["d_name"] = Dbreader["d_name"];
                            datarow["p_number"] = Dbreader["p_number"];
                            datarow["u_name"] = Dbreader["u_name"];
                            datarow["u_number"] = Dbreader["u_number"];
                            datarow["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
                            datarow["u_phone"] = Dbreader["u_phone"];
                            datarow["u_relation"] = Dbreader["u_relation"];
                            dt_datas1.Rows.Add(datarow);
                            Application.DoEvents();
                        }
                        Dbreader.Close();
                    }
                    else
                    {
                        // Same as the grave query above, but over outputs and sorted by o_date.
                        Dbcomm.CommandText = "select ou.o_num,ou.i_num,ou.o_date,ou.o_issue,dc.d_name,pa.p_number,us.u_name,us.u_number,us.u_address1,us.u_address2,us.u_phone,us.u_relation from (((outputs AS ou LEFT JOIN deceased AS dc ON ou.i_num=dc.i_num) LEFT JOIN park AS pa ON (ou.i_num=pa.i_num and pa.p_count=0)) LEFT JOIN users AS us ON (ou.i_num=us.i_num and us.u_count=0)) where ou.o_type=1 and ou.input_date between cdate('" + make_start(start_date, "day") +
                                    "') and cdate('" + make_end(end_date, "day") + "') order by ou.o_date";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            datarow = dt_datas1.NewRow();
                            datarow["num"] = Dbreader["o_num"];
                            datarow["i_num"] = Dbreader["i_num"];
                            datarow["date"] = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                            datarow["issue_number"] = Dbreader["o_issue"];
                            datarow["d_name"] = Dbreader["d_name"];
                            datarow["p_number"] = Dbreader["p_number"];
                            datarow["u_name"] = Dbreader["u_name"];
                            datarow["u_number"] = Dbreader["u_number"];
                            datarow["u_address"] = Dbreader["u_address1"].ToString() + " " + Dbreader["u_address2"].ToString();
                            datarow["u_phone"] = Dbreader["u_phone"];
                            datarow["u_relation"] = Dbreader["u_relation"];
                            dt_datas1.Rows.Add(datarow);
                            Application.DoEvents();
                        }
                        Dbreader.Close();
                    }
                }
            }

            catch (Exception sub_e)
            {
                exception(sub_e.ToString());
            }
            // Returns the shared dt_datas1 table, holding whatever rows were added before any
            // failure.
            return dt_datas1;
        }
        #endregion

    }
}
