/*
 * Builds the one-table "detail" view of a request, and picks its queries by the request type text.
 * For 봉안기간연장신청, num is a park key and one row is added for each matching park row. For 유택사용신청 and
 * 유골반출신청, num is an intake key and exactly one row is added from grave or outputs. Any other type
 * reads the inputs row and lets its i_class choose park, grave or outputs. All branches use the
 * shared Dbcomm command and Dbreader field and end with the same price totalling as permit_detail.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
namespace Cremation
{
    public partial class DBCONN
    {

        /// <summary>
        /// Returns the table with whatever rows were added before an exception; exceptions are
        /// logged through exception and not rethrown.
        /// </summary>
        private DataTable get_data_detail(string type, int num)
        {
            DataTable dt = new DataTable("detail");
            DataRow row;
            // Stays -1 when no inputs row is read, which sends the default branch to the outputs
            // query.
            int detail_choice = -1;

            try
            {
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

                if (type == "봉안기간연장신청")
                {
                    // Here num is matched against p_num, not i_num; the row's i_num is taken from
                    // the park record.
                    Dbcomm.CommandText = "select i_num,p_issue,p_date,p_number,period,period2,p_reason from park where p_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row = dt.NewRow();
                        row["i_num"] = Dbreader["i_num"];
                        // Substring(2, 2) of the "u" format is the two-digit year of p_date, so a
                        // p_date in a year ending in 23 with p_issue 7 gives 23-02-7. The grave
                        // and outputs branches put -03- and -04- in the same place.
                        row["detail_issue"] = (Dbreader.GetDateTime(2).ToString("u").Substring(2, 2) + "-02-" + Dbreader["p_issue"].ToString());
                        row["park_number"] = Dbreader["p_number"];
                        row["park_date"] = (Dbreader.GetDateTime(2).ToString("u").Substring(0, 10));
                        // In this select, ordinal 2 is p_date, 4 is period and 5 is period2.
                        row["extend_period1"] = Dbreader.GetDateTime(4).ToString("u").Substring(0, 10);
                        // The year count is period2's year minus period's year, shown in
                        // parentheses without the 년 that the park_period2 lines use.
                        row["extend_period2"] = Dbreader.GetDateTime(5).ToString("u").Substring(0, 10) + "까지  ("+(Dbreader.GetDateTime(5).Year - Dbreader.GetDateTime(4).Year) +")";
                        row["extend_reason"] = Dbreader["p_reason"];
                        // In this branch the input date fields come from p_date.
                        row["input_year"] = Dbreader.GetDateTime(2).Year;
                        row["input_month"] = Dbreader.GetDateTime(2).Month;
                        row["input_day"] = Dbreader.GetDateTime(2).Day;
                        dt.Rows.Add(row);
                    }
                    Dbreader.Close();
                }
                //유택사용
                else if (type == "유택사용신청")
                {
                    // The row is created before the query and added after it, so one row is
                    // returned even when no grave row matches. When several rows match, the last
                    // one read wins.
                    row = dt.NewRow();

                    Dbcomm.CommandText = "select g_date,g_issue from grave where i_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row["detail_title"] = "유택";
                        row["detail_issue"] = (Dbreader.GetDateTime(0).ToString("u").Substring(2, 2) + "-03-" + Dbreader["g_issue"].ToString());
                        row["grave_date"] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                        row["input_year"] = Dbreader.GetDateTime(0).Year;
                        row["input_month"] = Dbreader.GetDateTime(0).Month;
                        row["input_day"] = Dbreader.GetDateTime(0).Day;
                    }
                    Dbreader.Close();
                    dt.Rows.Add(row);
                }
                //반출
                else if (type == "유골반출신청")
                {
                    // Same one-row shape as the grave branch: one row is added whether zero or
                    // many outputs rows match.
                    row = dt.NewRow();
                    Dbcomm.CommandText = "select o_date,o_issue from outputs where i_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row["detail_title"] = "반출";
                        row["detail_issue"] = (Dbreader.GetDateTime(0).ToString("u").Substring(2, 2) + "-04-" + Dbreader["o_issue"].ToString());
                        row["out_date"] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                        row["input_year"] = Dbreader.GetDateTime(0).Year;
                        row["input_month"] = Dbreader.GetDateTime(0).Month;
                        row["input_day"] = Dbreader.GetDateTime(0).Day;
                    }
                    Dbreader.Close();
                    dt.Rows.Add(row);
                }
                else
                {
                    // Any other type, including null, ends up here and treats num as the intake
                    // key.
                    row = dt.NewRow();
                    row["i_num"] = num;
                    Dbcomm.CommandText = "select i_date,i_class,issue,fire_choice,fire_date,fire_time,fire_price,exemption from inputs where i_num=" + num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        row["input_year"] = Dbreader.GetDateTime(0).Year;
                        row["input_month"] = Dbreader.GetDateTime(0).Month;
                        row["input_day"] = Dbreader.GetDateTime(0).Day;
                        // i_class chooses the second query below: 1 reads park, 2 reads grave, and
                        // any other value reads outputs. An empty i_class makes Convert.ToInt32
                        // throw FormatException, which reaches the catch with no row added.
                        detail_choice = Convert.ToInt32(Dbreader["i_class"].ToString());
                        row["detail_issue"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 4) + "-" + Dbreader["issue"].ToString());


                        if (Dbreader["fire_choice"].ToString() == "1")
                        {
                            // Ordinal 4 is fire_date here, one higher than in permit_detail,
                            // because i_class comes second in this select.
                            row["fire_date"] = (Dbreader.GetDateTime(4).ToString("u").Substring(0, 10) + "  (" + Dbreader["fire_time"].ToString().Split(',')[0] + "시 " + Dbreader["fire_time"].ToString().Split(',')[1] + "분)");
                            row["fire_price"] = Dbreader["fire_price"];
                            row["fire_choice"] = "1";
                        }
                        row["input_exemption"] = Dbreader["exemption"];


                    }
                    Dbreader.Close();
                    if (detail_choice == 1)
                    {
                        // Ordered by p_count, so the row with the highest p_count overwrites the
                        // earlier ones. Its park_number shows the count: p_number A-1 with p_count
                        // 2 prints as A-1 (2차).
                        Dbcomm.CommandText = "select p_number,p_date,p_price,period,period2,p_count from park where i_num=" + num + " ORDER BY p_count ASC";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            row["detail_title"] = "봉안";
                            row["park_number"] = (Dbreader["p_number"] + " (" + Dbreader["p_count"] + "차)");
                            // In this select, ordinal 1 is p_date, 3 is period and 4 is period2,
                            // one lower than in permit_detail's query, which starts with p_num.
                            row["park_date"] = (Dbreader.GetDateTime(1).ToString("u").Substring(0, 10));
                            row["park_price"] = Dbreader["p_price"];
                            if (Dbreader["period"].ToString() != "")
                            {
                                row["park_period1"] = (Dbreader.GetDateTime(3).ToString("u").Substring(0, 10) + " 에서");
                            }
                            if (Dbreader["period2"].ToString() != "")
                            {
                                row["park_period2"] = (Dbreader.GetDateTime(4).ToString("u").Substring(0, 10) + " 까지 (" + (Dbreader.GetDateTime(4).Year - Dbreader.GetDateTime(3).Year) + "년)");
                            }
                        }
                        Dbreader.Close();
                    }
                    else if (detail_choice == 2)
                    {
                        Dbcomm.CommandText = "select g_date from grave where i_num=" + num;
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            // The grave date replaces the input date fields read from inputs.
                            row["detail_title"] = "유택";
                            row["grave_date"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 10));
                            row["input_year"] = Dbreader.GetDateTime(0).Year;
                            row["input_month"] = Dbreader.GetDateTime(0).Month;
                            row["input_day"] = Dbreader.GetDateTime(0).Day;
                        }
                        Dbreader.Close();
                    }
                    else
                    {
                        // The title is set before the query, so it also applies when detail_choice
                        // is still -1 or no outputs row exists.
                        row["detail_title"] = "반출";
                        Dbcomm.CommandText = "select o_date from outputs where i_num=" + num;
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
                }


                // Runs over every row, which matters in the extension branch, where several park
                // rows may be added. That branch never sets fire_price or park_price, so each of
                // its rows ends with both at 0 and dfianl_price 0. As in permit_detail, the sum is
                // taken before com replaces the values.
                for (int c = 0; c < dt.Rows.Count; c++)
                {
                    if (dt.Rows[c]["fire_price"].ToString() == "")
                    {
                        dt.Rows[c]["fire_price"] = "0";
                    }
                    if (dt.Rows[c]["park_price"].ToString() == "")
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
                // Closes a reader left open by a failed step before the exception is logged.
                if (Dbreader != null) Dbreader.Close();
                exception(ex.ToString());
            }
            return dt;
        }


    }
}
