/*
 * Builds the dataset for one printed permit for an intake record. using_permit_print fills the
 * shared ds_datas field with an admin table, a users table, a deceased table and a "detail" table,
 * in that order, and returns it. permit_detail builds the single detail row: it reads the inputs
 * row and then the park rows, and only when no park row was found does it read the grave row and
 * then the outputs row. Every query goes through the shared Dbcomm command and Dbreader field, and
 * each reader is closed before the next query. Prices are totalled first and passed through com
 * last.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
namespace Cremation
{
    public partial class DBCONN
    {
        //퇴거신청
        public DataSet using_permit_print(string type, int num,int i_num)
        {
            // Any exception is handed to exception, not rethrown, and the method still returns
            // ds_datas holding whichever tables were added before the failure.
            try
            {
                // ds_datas is a shared field, so each call replaces the dataset returned by the
                // previous call.
                ds_datas = (new DataSet("ds_print"));
                ds_datas.Tables.Clear();
                ds_datas.Tables.Add(get_dt_admin());
                ds_datas.Tables.Add(get_dt_users(type, i_num));
                ds_datas.Tables.Add(get_dt_deceased(i_num));
                ds_datas.Tables.Add(permit_detail(i_num));
            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }
            return ds_datas;

        }
        
        //퇴거신청
        private DataTable permit_detail(int i_num)
        {
            // Same column set as the detail table built by get_data_detail. Columns added by name
            // alone store strings, so numbers assigned below are kept as text.
            DataTable dt = new DataTable("detail");
            dt.Columns.Add("i_num");
            dt.Columns.Add("detail_issue");
            dt.Columns.Add("deader_name");
            dt.Columns.Add("fire_date");
            dt.Columns.Add("fire_price");
            dt.Columns.Add("park_number");
            dt.Columns.Add("park_date");
            dt.Columns.Add("park_price");
            dt.Columns.Add("park_period1");
            dt.Columns.Add("park_period2");
            dt.Columns.Add("extend_period1");
            dt.Columns.Add("extend_period2");
            dt.Columns.Add("extend_reason");
            dt.Columns.Add("grave_date");
            dt.Columns.Add("out_date");
            dt.Columns.Add("input_year");
            dt.Columns.Add("input_month");
            dt.Columns.Add("input_day");
            dt.Columns.Add("detail_title");
            dt.Columns.Add("fire_choice");
            dt.Columns.Add("dfianl_price");
            dt.Columns.Add("input_exemption");




            try
            {
                // The single row is filled across all the queries below and added to dt only after
                // they finish, so an exception part-way returns an empty table.
                DataRow row = dt.NewRow();
                row["i_num"] = i_num;
                Dbcomm.CommandText = "select i_date,issue,fire_choice,fire_date,fire_time,fire_price,exemption from inputs where i_num=" + i_num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // These input date fields may be overwritten later by the grave or outputs
                    // date.
                    row["input_year"] = Dbreader.GetDateTime(0).Year;
                    row["input_month"] = Dbreader.GetDateTime(0).Month;
                    row["input_day"] = Dbreader.GetDateTime(0).Day;
                    // ToString("u") gives yyyy-MM-dd HH:mm:ssZ, so Substring(0, 4) is the
                    // four-digit year; detail_issue becomes that year, a dash and the issue value.
                    row["detail_issue"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 4) + "-" + Dbreader["issue"].ToString());
                    if (Dbreader["fire_choice"].ToString() == "1")
                    {
                        // Ordinal 3 is fire_date in this select. fire_time is split on commas,
                        // with its first part placed before 시 and its second before 분, so a stored
                        // 9,30 prints as (9시 30분). A value with no comma throws
                        // IndexOutOfRangeException into the catch below.
                        row["fire_date"] = (Dbreader.GetDateTime(3).ToString("u").Substring(0, 10) + "  (" + Dbreader["fire_time"].ToString().Split(',')[0] + "시 " + Dbreader["fire_time"].ToString().Split(',')[1] + "분)");
                        row["fire_price"] = Dbreader["fire_price"];
                        row["fire_choice"] = "1" ;
                    }
                    row["input_exemption"] = Dbreader["exemption"];
                }
                // The reader is closed before CommandText is reassigned and another reader is
                // opened on the same command.
                Dbreader.Close();
                // Rows arrive in ascending p_count order and each one overwrites the same fields,
                // so the row with the highest p_count supplies the printed park data.
                Dbcomm.CommandText = "select p_num,p_number,p_date,p_price,period,period2 from park where i_num=" + i_num + " ORDER BY p_count ASC";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // A DBNull p_num also gives an empty string here, so such rows are skipped.
                    if (Dbreader["p_num"].ToString()!="")
                    {
                        row["detail_title"] = "봉안";
                        row["park_number"] = Dbreader["p_number"];
                        row["park_date"] = (Dbreader.GetDateTime(2).ToString("u").Substring(0, 10));
                        row["park_price"] = Dbreader["p_price"];
                        if (Dbreader["period"].ToString() != "")
                        {
                            row["park_period1"] = (Dbreader.GetDateTime(4).ToString("u").Substring(0, 10) + " 에서");
                        }
                        if (Dbreader["period2"].ToString() != "")
                        {
                            // Ordinals 4 and 5 are period and period2. The year count compares
                            // Year values only, so a period ending five calendar years after it
                            // starts shows (5년) whatever the months are.
                            row["park_period2"] = (Dbreader.GetDateTime(5).ToString("u").Substring(0, 10) + " 까지  (" + (Dbreader.GetDateTime(5).Year - Dbreader.GetDateTime(4).Year) + "년)");
                        }
                    }
                    

                }
                Dbreader.Close();
                // The grave query runs only when no park row set detail_title.
                if (row["detail_title"].ToString()=="")
                {
                    Dbcomm.CommandText = "select g_date from grave where g_type=0 and i_num=" + i_num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row["detail_title"] = "유택";
                        row["grave_date"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 10));
                        row["input_year"] = Dbreader.GetDateTime(0).Year;
                        row["input_month"] = Dbreader.GetDateTime(0).Month;
                        row["input_day"] = Dbreader.GetDateTime(0).Day;
                    }
                    Dbreader.Close();
                }
                // detail_title is set before the query, so a record with no park, grave or outputs
                // rows still prints as 반출, with an empty out_date.
                if (row["detail_title"].ToString()=="")
                {
                    row["detail_title"] = "반출";
                    Dbcomm.CommandText = "select o_date from outputs where o_type=0 and i_num=" + i_num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row["out_date"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 10));
                        row["input_year"] = Dbreader.GetDateTime(0).Year;
                        row["input_month"] = Dbreader.GetDateTime(0).Month;
                        row["input_day"] = Dbreader.GetDateTime(0).Day;
                    }
                    Dbreader.Close();
                }
                dt.Rows.Add(row);
                // Empty prices become 0 and dfianl_price is summed from the raw values; only then
                // are all three replaced by com's output, because Convert.ToInt64 must read them
                // as plain integers. For example, fire 100000 and park 0 give 100000.
                for (int c=0;c<dt.Rows.Count;c++)
                {
                    if (dt.Rows[c]["fire_price"].ToString()=="")
                    {
                        dt.Rows[c]["fire_price"] = "0";
                    }
                    if (dt.Rows[c]["park_price"].ToString()=="")
                    {
                        dt.Rows[c]["park_price"] = "0";
                    }
                    dt.Rows[c]["dfianl_price"] = (Convert.ToInt64(dt.Rows[c]["fire_price"].ToString()) + Convert.ToInt64(dt.Rows[c]["park_price"].ToString()));
                    dt.Rows[c]["fire_price"] = com(dt.Rows[c]["fire_price"].ToString());
                    dt.Rows[c]["park_price"] = com(dt.Rows[c]["park_price"].ToString());
                    dt.Rows[c]["dfianl_price"] = com(dt.Rows[c]["dfianl_price"].ToString());
                }



            }
            catch (Exception ex)
            {
                // Closes a reader left open by a failed step, so the shared Dbreader is not left
                // open.
                if (Dbreader != null) Dbreader.Close();
                exception(ex.ToString());
            }


            return dt;

        }
        //퇴거신청 끝
        




    }
}
