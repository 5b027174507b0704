/*
 * Reads and writes the registry tables (inputs, deceased, users, park, grave, outputs) through the
 * shared OleDb command Dbcomm and reader Dbreader, and hands results back as a DataTable, strings
 * or string arrays. The write methods share one shape: look up the deceased's d_num, pick an issue
 * number, insert the row, read its autonumber with @@IDENTITY into the shared first_num and, for
 * park, grave and outputs, point the inputs record at it. The issue is the current year's highest
 * plus one for a new record, or the number passed in datas[5] when re-saving. users and park keep
 * history through u_count and p_count, where 0 marks the current row. Each edit method deletes the
 * old row and calls the matching write method again. Every reader is closed before the next
 * command runs on the same command object.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Cremation
{
    public partial class DBCONN
    {
        //신고필증 등록대장 자료
        public DataTable get_using_list(string date_start, string date_end,string str)
        {
            // Returns one register row per inputs record whose i_date falls in the range,
            // optionally only for deceased named str. sub_type decides the row's date, class and
            // price, together with which joined park, grave and outputs dates are present.
            try
            {

                // The shared dt_datas1 field is replaced, not cleared, so a table returned by an
                // earlier call keeps its rows.
                dt_datas1 = new DataTable("register");

                dt_datas1.Columns.Add("regi_date");
                // Only regi_issue is typed; every other column is a string column, so values such
                // as the summed price are stored as text.
                dt_datas1.Columns.Add("regi_issue", typeof(int));
                dt_datas1.Columns.Add("regi_d_name");
                dt_datas1.Columns.Add("regi_d_kind");
                dt_datas1.Columns.Add("regi_d_number");
                dt_datas1.Columns.Add("regi_d_date");
                dt_datas1.Columns.Add("regi_d_address");
                dt_datas1.Columns.Add("regi_d_address2");
                dt_datas1.Columns.Add("regi_u_name");
                dt_datas1.Columns.Add("regi_u_number");
                dt_datas1.Columns.Add("regi_u_address");
                dt_datas1.Columns.Add("regi_u_address2");
                dt_datas1.Columns.Add("regi_u_phone");
                dt_datas1.Columns.Add("regi_u_mobile");
                dt_datas1.Columns.Add("regi_u_relation");
                dt_datas1.Columns.Add("regi_u_class");
                dt_datas1.Columns.Add("regi_price");
                dt_datas1.Columns.Add("regi_exemption");

                dt_datas1.Columns.Add("regi_p_number");       //봉안기간
                dt_datas1.Columns.Add("regi_p_start");        //봉안시작일
                dt_datas1.Columns.Add("regi_p_end");          //봉안종료일
                dt_datas1.Columns.Add("i_num");               //순번
                dt_datas1.Columns.Add("p_num");               //연장(유택사용,반출) 기록 순번.
                dt_datas1.Columns.Add("sub_type");

                DataRow dr;
                
                // Both bounds go through Convert.ToDateTime, so an unparsable start or end throws
                // into the catch before any row is read.
                DateTime date1=Convert.ToDateTime(date_start);
                DateTime date2=Convert.ToDateTime(date_end);
                // A start later than the end is swapped, so the earlier date is always the lower
                // bound passed to make_start.
                if (Convert.ToDateTime(date_start) > Convert.ToDateTime(date_end))
                {
                    date1 = Convert.ToDateTime(date_end);
                    date2 = Convert.ToDateTime(date_start);
                }

                // The command object is shared by every method, so parameters left from an earlier
                // call are dropped before this query binds its own.
                Dbcomm.Parameters.Clear();
                // Park rows are collapsed per i_num with MAX on each column separately, so the
                // values can come from different park rows. Only the users row with u_count 0, and
                // grave and outputs rows of type 0, are joined. The select order fixes the
                // ordinals read below: 1 is i_date, 21 is pa_date and 25 is o_date.
                Dbcomm.CommandText = "select ins.i_num,ins.i_date,ins.i_class,ins.issue,ins.sub_type,ins.fire_price,ins.exemption,dc.d_name,dc.d_number,dc.d_cause,dc.d_address1,dc.d_address2,us.u_name,us.u_number,us.u_address1,us.u_address2,us.u_mobile,us.u_phone,us.u_relation,pa.pa_number,pa_price,pa_date,pa_num,gr.g_date,gr.g_num,op.o_date,op.o_num,dc.d_date,dc.d_time,period_start,period_end from (((((inputs as ins LEFT JOIN deceased as dc ON ins.i_num=dc.i_num) LEFT JOIN users as us on (ins.i_num=us.i_num and us.u_count=0)) LEFT JOIN (SELECT i_num,max(p_number) as pa_number, max(p_num) as pa_num, max(p_price) as pa_price,max(p_date) as pa_date, max(period) AS period_start, max(period2) AS period_end FROM park group by i_num) as pa ON (ins.i_num=pa.i_num)) LEFT JOIN grave as gr ON (ins.i_num=gr.i_num and gr.g_type=0)) LEFT JOIN outputs as op ON (ins.i_num=op.i_num and op.o_type=0)) where ins.i_date between cdate('" + make_start(date1, "day") + "') and cdate('" + make_end(date2, "day") + "') ";
                // An empty str means no name filter.
                if (str != "")
                {
                    // OleDb binds parameters by position; @str is the only placeholder, so it is
                    // appended after the date filter and before the order by.
                    Dbcomm.Parameters.Add("@str", str);
                    Dbcomm.CommandText += " and dc.d_name=@str ";
                }
                Dbcomm.CommandText += "  order by ins.i_date";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr = dt_datas1.NewRow();

                    dr["i_num"] = Dbreader["i_num"];
                    // Format "u" yields yyyy-MM-dd HH:mm:ssZ, and the first ten characters keep
                    // just the date; the same trim recurs for dates below.
                    dr["regi_date"] = Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);   //매장날짜
                    dr["regi_issue"] = Dbreader["issue"];
                    dr["sub_type"] = Dbreader["sub_type"];
                    
                    //신규작업.
                    if(Dbreader["sub_type"].ToString()=="0")
                    {
                        if (Dbreader["i_class"].ToString() == "1")                  //신규 매장
                        {
                            // regi_p_number is the highest p_number across the record's park rows,
                            // not necessarily from the row that gives the period dates.
                            dr["regi_p_number"] = Dbreader["pa_number"];              //봉안기간
                            if (Dbreader["period_start"].ToString() != "")
                            {                           //봉안시작일
                                dr["regi_p_start"] = Convert.ToDateTime(Dbreader["period_start"]).ToString("yyyy-MM-dd"); 
                            }
                            if (Dbreader["period_end"].ToString() != "")
                            {                             //봉안종료일
                                dr["regi_p_end"] = Convert.ToDateTime(Dbreader["period_end"]).ToString("yyyy-MM-dd"); 
                            }
                            
                            // The price is the park price plus the fire price when both are
                            // present, e.g. 50000 and 20000 give 70000. Either one alone is
                            // copied, and neither gives "0". Non-numeric text throws in
                            // Convert.ToInt64, which ends the read and returns the rows collected
                            // so far.
                            if (Dbreader["pa_price"].ToString() != "")                                             //비용 
                            {
                                if (Dbreader["fire_price"].ToString() != "")
                                {
                                    dr["regi_price"] = Convert.ToInt64(Dbreader["pa_price"].ToString()) + Convert.ToInt64(Dbreader["fire_price"].ToString());
                                }
                                else
                                {
                                    dr["regi_price"] = Dbreader["pa_price"];
                                }
                            }
                            else if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                            dr["regi_u_class"] = "봉안";                                //매장형태 
                        }
                        else if (Dbreader["i_class"].ToString() == "2")             //신규 유택사용
                        {
                            // Classes other than 1 ignore the park columns and take their price
                            // only from fire_price, with "0" when it is empty.
                            dr["regi_u_class"] = "유택";                                //매장형태 
                            if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];               
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                        }
                        else                                                            //신규 반출
                        {
                            // Any i_class other than 1 or 2, including an empty one, is reported
                            // as 반출.
                            dr["regi_u_class"] = "반출";                                //매장형태 
                            if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                        }
                    }
                    else                                                                //연장,유택사용,반출.
                    {
                        // The three checks are independent, so when several apply the last one
                        // wins. An outputs date overrides a grave date, which overrides the park
                        // values for date, class, price and p_num; park period columns set here
                        // stay on the row. If none applies, class and price stay empty.
                        if (Dbreader["pa_number"].ToString() != "")                         //연장 
                        {
                            // Ordinal 21 is pa_date, the latest park date for the record.
                            dr["regi_date"] = Dbreader.GetDateTime(21).ToString("u").Substring(0, 10);   //매장날짜
                            dr["regi_p_number"] = Dbreader["pa_number"];              //봉안기간
                            if (Dbreader["period_start"].ToString() != "")
                            {                           //봉안시작일
                                dr["regi_p_start"] = Convert.ToDateTime(Dbreader["period_start"]).ToString("yyyy-MM-dd");
                            }
                            if (Dbreader["period_end"].ToString() != "")
                            {                             //봉안종료일
                                dr["regi_p_end"] = Convert.ToDateTime(Dbreader["period_end"]).ToString("yyyy-MM-dd");
                            }
                            // p_num records which linked row supplied the values: the largest park
                            // p_num here, g_num or o_num below.
                            dr["p_num"] = Dbreader["pa_num"];
                            if (Dbreader["pa_price"].ToString() != "")                                             //비용 
                            {
                                if (Dbreader["fire_price"].ToString() != "")
                                {
                                    dr["regi_price"] = Convert.ToInt64(Dbreader["pa_price"].ToString()) + Convert.ToInt64(Dbreader["fire_price"].ToString());
                                }
                                else
                                {
                                    dr["regi_price"] = Dbreader["pa_price"];
                                }
                            }
                            else if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                            dr["regi_u_class"] = "봉안";                                //매장형태
                        }
                        if (Dbreader["g_date"].ToString() != "")                        //유택사용
                        {
                            // Ordinal 23 is g_date.
                            dr["regi_date"] = Dbreader.GetDateTime(23).ToString("u").Substring(0, 10);   //매장날짜
                            dr["p_num"] = Dbreader["g_num"];
                            dr["regi_u_class"] = "유택";  
                            if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                        }
                        if (Dbreader["o_date"].ToString() != "")                        //반출
                        {
                            // Ordinal 25 is o_date.
                            dr["regi_date"] = Dbreader.GetDateTime(25).ToString("u").Substring(0, 10);   //매장날짜
                            dr["p_num"] = Dbreader["o_num"];
                            dr["regi_u_class"] = "반출";  
                            if (Dbreader["fire_price"].ToString() != "")
                            {
                                dr["regi_price"] = Dbreader["fire_price"];
                            }
                            else
                            {
                                dr["regi_price"] = "0";
                            }
                        }
                    }

                    // These columns are filled the same way whichever branch ran. The address
                    // values are forced to strings, so a null becomes empty text.
                    dr["regi_exemption"] = Dbreader["exemption"];               //조례감면규정
                    dr["regi_d_name"] = Dbreader["d_name"];                     //사망자이름
                    dr["regi_d_kind"] = Dbreader["d_cause"];                    //사망사유
                    dr["regi_d_number"] = Dbreader["d_number"];                 //사망자주민번호.
                    dr["regi_d_address"] = Dbreader["d_address1"].ToString();             //사망자주소
                    dr["regi_d_address2"] = Dbreader["d_address2"].ToString();           //사망자
                    dr["regi_u_name"] = Dbreader["u_name"];                     //신청이름
                    dr["regi_u_number"] = Dbreader["u_number"];                 //신청주민번호
                    dr["regi_u_address"] = Dbreader["u_address1"].ToString();             //신청자주소
                    dr["regi_u_address2"] = Dbreader["u_address2"].ToString();           //신청지주소.
                    dr["regi_u_phone"] = Dbreader["u_phone"];                   //신청폰
                    dr["regi_u_mobile"] = Dbreader["u_mobile"];                 //신청자핸드폰
                    dr["regi_u_relation"] = Dbreader["u_relation"];             //신청인관계
                    try
                    {
                        string d_time=Dbreader["d_time"].ToString();             //사망일
                        // A d_time that splits into exactly two comma-separated parts takes the
                        // date from d_date; otherwise the raw d_time text is shown. If d_date
                        // cannot be converted, the catch falls back to d_time, so one bad value
                        // does not end the read.
                        if(d_time.Split(',').Length==2)
                        {
                            dr["regi_d_date"] = Convert.ToDateTime(Dbreader["d_date"].ToString()).ToString("u").Substring(0, 10);
                        }
                        else
                        {
                            dr["regi_d_date"] = Dbreader["d_time"];
                        }
                    }
                    catch
                    {
                        dr["regi_d_date"] = Dbreader["d_time"];
                    }

                    dt_datas1.Rows.Add(dr);
                }
                Dbreader.Close();
            }
            catch(Exception ex)
            {
                // Closing the shared reader here keeps a failed read from leaving it open for the
                // next command.
                if (Dbreader != null) Dbreader.Close();
                // On any failure the rows read so far are still returned.
                exception(ex.ToString());
            }
            return dt_datas1;            
        }

        //고인정보  보호자/유체인도자 정보 저장.신고처리 createnew 함수.
        //유골함.
        public bool user_data_change(string[] datas,string[] user_datas)
        {
            // Inserts a users row for record datas[2] from the fields in user_datas and returns
            // true once it is stored; the new u_num is left in first_num.
            string q = "";
            int d_num = -1;
            bool check = false;
            int u_count = 0;
            int u_num = -1;
            int new_issue = 0;

            try
            {
                // An empty datas[5] means a new applicant. Earlier users rows for the record move
                // down one u_count so the new row can take 0, the value get_using_list joins on,
                // and the issue is the year's highest u_issue plus one. Otherwise the caller's
                // issue and the u_count in user_datas[10] are reused, so a re-saved row keeps its
                // place.
                if (datas[5] == "")
                {     
                    u_count = 0;
                    Dbcomm.CommandText = "update users set u_count=u_count+1 where i_num=" + Convert.ToInt32(datas[2]);
                    Dbcomm.ExecuteNonQuery();
                    check = true;

                    // Only users rows with u_type above 0, dated within make_start and make_end
                    // for the current year, count. With none, MAX is null, new_issue stays 0 and
                    // becomes 1; a highest issue of 7 gives 8.
                    Dbcomm.CommandText = "select MAX(u_issue) from users where u_type>0 and u_date between cdate('" + make_start(DateTime.Now, "year") + "') and cdate('" + make_end(DateTime.Now, "year") + "')";
                    Dbreader =Dbcomm.ExecuteReader();
                    while(Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            new_issue = Convert.ToInt32(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();
                    new_issue++;

                }
                else
                {
                    u_count = Convert.ToInt32(user_datas[10]);
                    new_issue = Convert.ToInt32(datas[5]);
                }


                // If several deceased rows match, the last one read wins; with none, d_num stays
                // -1 and is inserted as is.
                Dbcomm.CommandText = "select d_num from deceased where i_num=" + Convert.ToInt32(datas[2]);
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    d_num = Convert.ToInt32(Dbreader["d_num"].ToString());
                }
                Dbreader.Close();
                
                // OleDb binds by position, so the Add order must follow the placeholder order in
                // the insert: name, name2, number, both addresses, relation, phone, mobile, date.
                // The user_datas indexes do not follow that order; for example, the number is
                // index 4 while the addresses are 2 and 3.
                Dbcomm.Parameters.Clear();
                Dbcomm.Parameters.Add("@u_name", user_datas[0]);
                Dbcomm.Parameters.Add("@u_name2", user_datas[1]);
                Dbcomm.Parameters.Add("@u_number", user_datas[4]);
                Dbcomm.Parameters.Add("@u_address1", user_datas[2]);
                Dbcomm.Parameters.Add("@u_address2", user_datas[3]);
                Dbcomm.Parameters.Add("@u_relation", user_datas[5]);
                Dbcomm.Parameters.Add("@u_phone", user_datas[6]);
                Dbcomm.Parameters.Add("@u_mobile", user_datas[7]);
                Dbcomm.Parameters.Add("@date", user_datas[8]);


                // Numbers are spliced in as values already converted to int, and text goes through
                // parameters. u_type is always 1 for rows written here.
                q = "insert into users(i_num,u_name,u_name2,u_number,u_address1,u_address2,d_num,u_relation,u_phone,u_mobile,u_count,u_date,u_issue,u_type) values(";
                q = q + Convert.ToInt32(datas[2]) + ",@u_name,@u_name2,@u_number,@u_address1,@u_address2,";
                q = q + d_num + ",@u_relation,@u_phone,@u_mobile,";
                q = q + u_count + ",@date,";
                q = q + new_issue + ",1)";
                Dbcomm.CommandText = q;


                // @@IDENTITY returns the autonumber of the last insert on this connection, so it
                // has to run straight after the insert.
                if (Dbcomm.ExecuteNonQuery() == 1)
                {
                    check = true;
                    Dbcomm.CommandText = "select @@IDENTITY";
                    u_num = Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
                }
                else
                {
                    return false;
                }
                if (u_num != -1)
                {
                    // first_num carries the new users key for whoever reads it after this call.
                    first_num = u_num;
                }    
            
            }
            catch(Exception ex)
            {
                // Any exception, such as a non-numeric datas[2] or user_datas[10], is logged
                // through exception() and reported as false.
                check = false;
                exception(ex.ToString());
            }
            return check;

        }

        public bool user_change_update(string[] datas,string[] user_datas)
        {
            // Replaces an applicant: the delete of the users row keyed by user_datas[9] must
            // remove exactly one row, then user_data_change inserts the new values. Any other
            // delete count, a failed insert or an exception returns false, and exceptions here are
            // not passed to exception().
            bool check = false;
            try
            {
                Dbcomm.CommandText = "delete from users where u_num=" + Convert.ToInt32(user_datas[9]);
                if (Dbcomm.ExecuteNonQuery() == 1)
                {
                    check = true;
                }
                else
                {
                    return false;
                }

                // With datas[5] filled, user_data_change keeps the issue and the u_count from
                // user_datas[10], so the new row takes the deleted one's place. With it empty, the
                // remaining rows are shifted and a fresh issue is drawn.
                if (user_data_change(datas, user_datas))
                {
                    check = true;
                }
                else
                {
                    return false;
                }
                
            }
            catch
            {
                return false;
            }

            return check;
        }

        //봉안안치작업.(park)
        public bool park_period_extension(string[] park_data, string[] datas)
        {
            // Adds a park row that extends the period for record datas[2]. park_data supplies the
            // new end date [0], reason [1], price [2], park date [3] and, when re-saving, the
            // p_count [4]. Returns true once the row is inserted, with its p_num in first_num.
            bool check = false;
            int pa_num = -1;
            int p_issue = -1;
            int d_num = -1;
            string pa_number = "";
            string pa_start = "";

            try
            {
                // The price is read before any row is shifted or deleted, so a price that is not
                // a number fails with the park rows as they were.
                Convert.ToInt64(park_data[2]);
                // An empty datas[5] is a new extension. Otherwise a row is being re-saved, as
                // period_extension_update does after deleting the old one, and it keeps its issue
                // and p_count.
                if (datas[5] == "")
                {
                    // The new issue is the year's highest p_issue among rows with p_type above 0,
                    // plus one, or 1 when there are none; a highest of 12 gives 13.
                    Dbcomm.CommandText = "select MAX(p_issue) from park where p_type>0 and p_date between cdate('" + make_start(DateTime.Now, "year") + "') and cdate('" + make_end(DateTime.Now, "year") + "')";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            p_issue = Convert.ToInt32(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();
                    if (p_issue == -1)
                    {
                        p_issue = 1;
                    }
                    else
                    {
                        p_issue++;
                    }

                    // The current row (p_count 0) supplies its p_number, which is carried into the
                    // new row, and its period2 (ordinal 2 here), which becomes the new start. Rows
                    // without period2 are skipped, and if none qualifies both values stay empty.
                    Dbcomm.CommandText = "select p_number,set_date,period2 from park where i_num=" + Convert.ToInt32(datas[2]) + " and p_count=0";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["period2"].ToString() != "")
                        {
                            pa_number = Dbreader["p_number"].ToString();
                            pa_start = Dbreader.GetDateTime(2).ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();


                    Dbcomm.CommandText = "select d_num from deceased where i_num=" + Convert.ToInt32(datas[2]);
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["d_num"].ToString() != "")
                        {
                            d_num = Convert.ToInt32(Dbreader["d_num"].ToString());
                        }
                    }
                    Dbreader.Close();

                    // Every park row of the record moves down one count so the new row can be
                    // p_count 0. This must follow the read above, which relies on the old count 0.
                    Dbcomm.CommandText = "update park set p_count=p_count+1 where i_num=" + Convert.ToInt32(datas[2]);
                    Dbcomm.ExecuteNonQuery();
                    check = true;

                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@pnumber", pa_number);
                    Dbcomm.Parameters.Add("@preason", park_data[1]);

                    // period is the previous end date and period2 the new one from park_data[0].
                    // Text literals go through sql_text, and p_number and the reason bind as
                    // parameters in the order they were added.
                    Dbcomm.CommandText = "insert into park(i_num,p_issue,p_date,d_num,p_number,p_price,period,period2,p_reason,p_count,p_type) values(";
                    Dbcomm.CommandText = Dbcomm.CommandText + Convert.ToInt32(datas[2]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + p_issue;
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + sql_text(park_data[3]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "'," + d_num;
                    Dbcomm.CommandText = Dbcomm.CommandText + ",@pnumber";
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + Convert.ToInt64(park_data[2]);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + pa_start;
                    Dbcomm.CommandText = Dbcomm.CommandText + "','" + sql_text(park_data[0]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "',@preason";
                    Dbcomm.CommandText = Dbcomm.CommandText + ",0";
                    Dbcomm.CommandText = Dbcomm.CommandText + ",1)";

                    if (Dbcomm.ExecuteNonQuery() == 1)
                    {
                        check = true;
                        Dbcomm.CommandText = "select @@IDENTITY";
                        pa_num = Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
                    }
                    else
                    {
                        return false;
                    }

                    // inputs now points at the new park row with i_class 1 and sub_type 1, which
                    // get_using_list reports from the park columns; i_date takes datas[0].
                    Dbcomm.CommandText = "update inputs set i_date='" + sql_text(datas[0]) + "',i_class=1,class_num=" + pa_num + ",sub_type=1 where i_num=" + Convert.ToInt32(datas[2]);
                    Dbcomm.ExecuteNonQuery();
                    check = true;

                    if (pa_num != -1)
                    {
                        first_num = pa_num;
                    }
                }
                else
                {
                    // The start date is the end of the next older row, one p_count higher;
                    // re-saving the row at count 0 reads count 1, so the re-inserted row continues
                    // where that one ended. A null period2 there throws in GetDateTime, and the
                    // method returns false.
                    Dbcomm.CommandText = "select p_number,period2 from park where i_num=" + Convert.ToInt32(datas[2]) + " and p_count=" + (Convert.ToInt32(park_data[4])+1);
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        pa_number = Dbreader["p_number"].ToString();
                        pa_start = Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    }
                    Dbreader.Close();

                    Dbcomm.CommandText = "select d_num from deceased where i_num=" + Convert.ToInt32(datas[2]);
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["d_num"].ToString() != "")
                        {
                            d_num = Convert.ToInt32(Dbreader["d_num"].ToString());
                        }
                    }
                    Dbreader.Close();

                    Dbcomm.Parameters.Clear();
                    Dbcomm.Parameters.Add("@pnumber", pa_number);
                    Dbcomm.Parameters.Add("@preason", park_data[1]);

                    Dbcomm.CommandText = "insert into park(i_num,p_issue,p_date,d_num,p_number,p_price,period,period2,p_reason,p_count,p_type) values(";
                    Dbcomm.CommandText = Dbcomm.CommandText + Convert.ToInt32(datas[2]);
                    // The re-saved row keeps its issue from datas[5] and its p_count from
                    // park_data[4], so no other rows are shifted.
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + Convert.ToInt32(datas[5]);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + sql_text(park_data[3]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "'," + d_num;
                    Dbcomm.CommandText = Dbcomm.CommandText + ",@pnumber";
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + Convert.ToInt64(park_data[2]);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + pa_start;
                    Dbcomm.CommandText = Dbcomm.CommandText + "','" + sql_text(park_data[0]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "',@preason";
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + Convert.ToInt32(park_data[4]);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",1)";

                    if (Dbcomm.ExecuteNonQuery() == 1)
                    {
                        check = true;
                        Dbcomm.CommandText = "select @@IDENTITY";
                        pa_num = Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
                    }
                    else
                    {
                        return false;
                    }
                    // Only re-saving the current row, count "0", updates inputs; re-saving an
                    // older row leaves inputs as it was.
                    if (park_data[4] == "0")
                    {
                        Dbcomm.CommandText = "update inputs set i_date='" + sql_text(datas[0]) + "',i_class=1,class_num=" + pa_num + ",sub_type=1 where i_num=" + Convert.ToInt32(datas[2]);
                        Dbcomm.ExecuteNonQuery();
                        check = true;
                    }

                    if (pa_num != -1)
                    {
                        first_num = pa_num;
                    }
                    
                }

            }
            catch
            {
                // Any exception, including the price check above, returns false without logging.
                return false;
            }

            return check;
        }

        //유택사용신청/반출.
        public string get_end_period(int i_num)
        {
            // Returns the period2 of the record's current park row in the reader's default text
            // form, not trimmed to yyyy-MM-dd. It is empty when there is no such row or the read
            // fails.
            string num = "";
            
            try
            {
                Dbcomm.CommandText = "select period2 from park where p_count=0 and i_num=" + i_num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    num = Dbreader[0].ToString();
                }
                Dbreader.Close();
            }
            catch(Exception ex)
            {
                exception(ex.ToString());
            }
            return num;
        }

        //연장수정 기간갱신작업.
        public string[] period_update_get_data(int num)
        {
            // Fills five slots from the park row with p_num num: the end date as yyyy-MM-dd,
            // reason, price, issue and count. The slots stay empty when no row matches, and a null
            // period2 throws before any slot is filled and is logged.
            string[] datas = { "", "", "","","" };
            try
            {
                Dbcomm.CommandText = "select period2,p_reason,p_price,p_issue,p_count from park where p_num=" + num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    datas[0] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                    datas[1] = Dbreader["p_reason"].ToString();
                    datas[2] = Dbreader["p_price"].ToString();
                    datas[3] = Dbreader["p_issue"].ToString();
                    datas[4] = Dbreader["p_count"].ToString();
                }
                Dbreader.Close();

            }
            catch(Exception ex)
            {
                exception(ex.ToString());
            }
            return datas;
        }
        /// <summary>
        /// Re-saves an extension by deleting park row p_num datas[4] and calling
        /// park_period_extension to insert the replacement, then returns that call's result. The
        /// price is checked first so that a bad price stops before the delete. A delete that
        /// removes nothing does not stop the insert.
        /// </summary>
        public bool period_extension_update(string[] park_data, string[] datas)
        {
            bool check=false;
            try
            {
                Convert.ToInt64(park_data[2]);
                Dbcomm.CommandText = "delete from park where p_num=" + Convert.ToInt32(datas[4]);
                if (Dbcomm.ExecuteNonQuery() == 1)
                {
                    check = true;
                }
                if (park_period_extension(park_data, datas))
                {
                    check = true;
                }
                else
                {
                    return false;
                }

            }
            catch(Exception ex)
            {
                exception(ex.ToString());
            }

            return check;
        }   
        
        //유택사용,유택반출 작업.
        public bool grave_out_application_work(string type, string[] datas)
        {
            // Writes a grave row when type is "유택사용신청", and an outputs row for any other type, for
            // record datas[2], dated datas[6] with input_date datas[0]. It then sets the matching
            // class on inputs and deceased and leaves the new key in first_num.
            bool check = false;
            int d_num = -1;
            int issue = -1;
            int new_num = -1;
    

            try
            {
                Dbcomm.CommandText = "select d_num from deceased where i_num=" + Convert.ToInt32(datas[2]);
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader["d_num"].ToString() != "")
                    {
                        d_num = Convert.ToInt32(Dbreader["d_num"].ToString());
                    }
                }
                Dbreader.Close();

                // A new entry takes the year's highest issue among that table's type-1 rows plus
                // one, or 1 when there are none. A re-saved entry stores datas[5] minus one
                // because the insert adds one back. A highest of 4 gives 5, and datas[5] "3" gives
                // 3.
                if (datas[5] == "")
                {
                    if (type == "유택사용신청")
                    {
                        Dbcomm.CommandText = "select MAX(g_issue) from grave where g_type=1 and g_date between cdate('" + make_start(DateTime.Now, "year") + "') and cdate('" + make_end(DateTime.Now, "year") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select MAX(o_issue) from outputs where o_type=1 and o_date between cdate('" + make_start(DateTime.Now, "year") + "') and cdate('" + make_end(DateTime.Now, "year") + "')";
                    }
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            issue = Convert.ToInt32(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();
                    if (issue == -1)
                    {
                        issue = 0;
                    }

                }
                else
                {
                    issue = Convert.ToInt32(datas[5])-1;
                }

                if (type == "유택사용신청")
                {
                    Dbcomm.CommandText = "insert into grave(i_num,g_issue,g_date,d_num,g_type,input_date) values(";
                    Dbcomm.CommandText = Dbcomm.CommandText + Convert.ToInt32(datas[2]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + (issue + 1);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + sql_text(datas[6]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "'," + d_num;
                    Dbcomm.CommandText = Dbcomm.CommandText + ",1";
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'"+sql_text(datas[0])+"')";
                }
                else
                {
                    Dbcomm.CommandText = "insert into outputs(i_num,o_issue,o_date,d_num,o_type,input_date) values(";
                    Dbcomm.CommandText = Dbcomm.CommandText + Convert.ToInt32(datas[2]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "," + (issue + 1);
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'" + sql_text(datas[6]);
                    Dbcomm.CommandText = Dbcomm.CommandText + "'," + d_num;
                    Dbcomm.CommandText = Dbcomm.CommandText + ",1";
                    Dbcomm.CommandText = Dbcomm.CommandText + ",'"+sql_text(datas[0])+"')";
                }

                // The steps below run whatever count the insert reports; new_num stays -1 unless
                // exactly one row was inserted.
                if (Dbcomm.ExecuteNonQuery() == 1)
                {
                    check = true;
                    Dbcomm.CommandText = "select @@IDENTITY";
                    new_num = Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
                }

                // Both branches write the same update, so new and re-saved entries end alike:
                // i_class 2 and sub_type 3 for a grave row, i_class 3 and sub_type 4 for an
                // outputs row.
                if (datas[5] == "")
                {
                    if (type == "유택사용신청")
                    {
                        Dbcomm.CommandText = "update inputs set i_class=2,class_num=" + new_num + ",sub_type=3 where i_num=" + Convert.ToInt32(datas[2]);
                    }
                    else
                    {
                        Dbcomm.CommandText = "update inputs set i_class=3,class_num=" + new_num + ",sub_type=4 where i_num=" + Convert.ToInt32(datas[2]);
                    }
                    Dbcomm.ExecuteNonQuery();
                    check = true;
                }
                else
                {
                    if (type == "유택사용신청")
                    {
                        Dbcomm.CommandText = "update inputs set i_class=2,class_num=" + new_num + ",sub_type=3 where i_num=" + Convert.ToInt32(datas[2]);
                    }
                    else
                    {
                        Dbcomm.CommandText = "update inputs set i_class=3,class_num=" + new_num + ",sub_type=4 where i_num=" + Convert.ToInt32(datas[2]);
                    }
                    Dbcomm.ExecuteNonQuery();
                    check = true;
                }


                // deceased d_class follows the inputs i_class: 2 for grave, 3 for outputs.
                if (type == "유택사용신청")
                {
                    Dbcomm.CommandText = "update deceased set d_class=2 where i_num=" + Convert.ToInt32(datas[2]);
                }
                else
                {
                    Dbcomm.CommandText = "update deceased set d_class=3 where i_num=" + Convert.ToInt32(datas[2]);
                }
                Dbcomm.ExecuteNonQuery();
                check = true;

                if (new_num != -1)
                {
                    first_num = new_num;
                }


            }
            catch(Exception ex)
            {
                // Any exception is logged and reported as false.
                check = false;
                exception(ex.ToString());
            }

            return check;
        }

        public string[] grave_out_date(string type,int num,string part)
        {
            // Returns the event date and input_date of a grave row (type "유택사용신청") or an outputs
            // row (other types) as yyyy-MM-dd. Both stay empty when no row matches or the event
            // date is null.
            string[] str = { "",""};
            try
            {
                // With part "main", num starts as an i_num and is replaced by the record's g_num
                // or o_num, the last one read if several match. Otherwise num is already that key.
                // If nothing matches, the i_num itself is used as the key below.
                if (part == "main")
                {
                    if (type == "유택사용신청")
                    {
                        Dbcomm.CommandText = "select g_num from grave where i_num=" + num;
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            num = Convert.ToInt32(Dbreader["g_num"].ToString());
                        }
                        Dbreader.Close();
                    }
                    else
                    {
                        Dbcomm.CommandText = "select o_num from outputs where i_num=" + num;
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            num = Convert.ToInt32(Dbreader["o_num"].ToString());
                        }
                        Dbreader.Close();
                    }
                }
                
                if (type == "유택사용신청")
                {
                    Dbcomm.CommandText = "select g_date,input_date from grave where g_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["g_date"].ToString() != "")
                        {
                            str[0] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                            str[1] = Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();
                }
                else
                {
                    Dbcomm.CommandText = "select o_date,input_date from outputs where o_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["o_date"].ToString() != "")
                        {
                            str[0] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                            str[1] = Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();
                }
            }
            catch(Exception ex)
            {
                exception(ex.ToString());
            }
            return str;
        }

        public bool other_work_update(string type, string[] datas)
        {
            // Re-saves a grave or outputs entry by deleting the row keyed by datas[4] and calling
            // grave_out_application_work with the same type and datas, then returns that call's
            // result. The delete's row count is not checked, and a delete that throws is logged
            // and returns false before any insert.
            bool check = false;
            string q = "";
            try
            {
                if (type == "유택사용신청")
                {
                    q = "delete from grave where g_num=" + Convert.ToInt32(datas[4]);
                }
                else
                {
                    q = "delete from outputs where o_num=" + Convert.ToInt32(datas[4]);
                }
                Dbcomm.CommandText = q;
                Dbcomm.ExecuteNonQuery();

                if (grave_out_application_work(type, datas))
                {
                    check = true;
                }
            }
            catch(Exception ex)
            {
                exception(ex.ToString());
            }

            return check;
        }

        //문자열 값을 쿼리 리터럴에 넣을 수 있게 작은따옴표를 이스케이프.
        private static string sql_text(string value)
        {
            // A null value becomes empty text; otherwise each quote is doubled, so it's becomes
            // it''s.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }
    }
}
