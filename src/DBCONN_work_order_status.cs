/*
 * Builds a one-row summary table for a date by combining per-day counts from two caller-supplied
 * tables with price and count sums queried from the inputs, park and energy tables. The sums cover
 * three periods: the day, the month to date and the year to date. Carry-over values from first_set
 * are then added to the month and year columns, and the month and year totals are recomputed.
 * Every cell is then passed through com(), and the day's market_memo is filled in last. All
 * queries share the class's Dbcomm and Dbreader, so each reader is closed before the command is
 * reused for the next query.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace Cremation
{
    public partial class DBCONN
    {
        /// <summary>
        /// Builds the one-row status table for the given date. Only the first row of
        /// using_member_dt and of fire_status_dt is read. Any exception inside the try is passed to
        /// exception(), and the table is still returned, possibly empty or only partly filled.
        /// </summary>
        private DataTable get_order_status(String date, DataTable using_member_dt, DataTable fire_status_dt)
        {
            // Running values for one period. They are reset at the top of each loop pass and
            // written into that period's columns at its end.
            long fire = 0;
            long park = 0;
            long res = 0;
            long mart = 0;
            long observer = 0;
            long use = 0;

            // Columns.Add(name) with no type creates string columns. Every number stored here is
            // kept as text, which is why later steps read cells back with ToString() and
            // Convert.ToInt64.
            DataTable df = new DataTable("order_status");
            df.Columns.Add("o_fire_man");
            df.Columns.Add("o_fire_baby");
            df.Columns.Add("o_fire_open");
            df.Columns.Add("o_fire_total");
            df.Columns.Add("o_fire_day");
            df.Columns.Add("o_fire_month");
            df.Columns.Add("o_fire_year");
            df.Columns.Add("o_park_fire");
            df.Columns.Add("o_park");
            df.Columns.Add("o_prak_day");
            df.Columns.Add("o_prak_month");
            df.Columns.Add("o_prak_year");
            df.Columns.Add("o_res_man");
            df.Columns.Add("o_res_day");
            df.Columns.Add("o_res_month");
            df.Columns.Add("o_res_year");
            df.Columns.Add("o_mart_top");
            df.Columns.Add("o_mart_day");
            df.Columns.Add("o_mart_month");
            df.Columns.Add("o_mart_year");
            df.Columns.Add("o_result_top");
            df.Columns.Add("o_result_day");
            df.Columns.Add("o_result_month");
            df.Columns.Add("o_result_year");
            df.Columns.Add("o_observer_day");
            df.Columns.Add("o_observer_month");
            df.Columns.Add("o_observer_year");
            df.Columns.Add("o_using_day");
            df.Columns.Add("o_using_month");
            df.Columns.Add("o_using_year");
            // This parse sits outside the try, so an unparsable date string throws to the caller
            // instead of reaching exception().
            DateTime dt = Convert.ToDateTime(date);

            try
            {
                // If either input table has no rows, Rows[0] throws before df.Rows.Add runs, and
                // the returned table has columns but no row.
                DataRow rf = df.NewRow();
                // Each cell goes through ToString() before Convert.ToInt32, so a DBNull cell
                // becomes "" and throws FormatException. For example, in_adult_day 3, in_kids_day
                // 1 and both out counts 0 give 4.
                rf["o_fire_man"] = Convert.ToInt32(fire_status_dt.Rows[0]["in_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["in_kids_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_kids_day"].ToString());
                rf["o_fire_baby"] = Convert.ToInt32(fire_status_dt.Rows[0]["in_baby_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_baby_day"].ToString());
                rf["o_fire_open"] = Convert.ToInt32(fire_status_dt.Rows[0]["in_open_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_open_day"].ToString());
                // Sum of the three groups above (man, baby, open). For example, 4 + 1 + 0 gives 5.
                rf["o_fire_total"] = Convert.ToInt32(fire_status_dt.Rows[0]["in_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["in_kids_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_kids_day"].ToString())
                    + (Convert.ToInt32(fire_status_dt.Rows[0]["in_baby_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_baby_day"].ToString()))
                    + (Convert.ToInt32(fire_status_dt.Rows[0]["in_open_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_open_day"].ToString()));
                // These three values are copied as they are, without numeric conversion, and
                // stored in the string columns.
                rf["o_park_fire"] = using_member_dt.Rows[0]["um_park_fire_day"];
                rf["o_park"] = using_member_dt.Rows[0]["um_park_day"];
                rf["o_res_man"] = using_member_dt.Rows[0]["um_res_day"];              
                // Top total is the cremation total plus the three using_member_dt counts. For
                // example, 4 + 1 + 2 + 0 = 7.
                rf["o_result_top"] = Convert.ToInt32(fire_status_dt.Rows[0]["in_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["in_kids_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_adult_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_kids_day"].ToString())
                    + (Convert.ToInt32(fire_status_dt.Rows[0]["in_baby_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_baby_day"].ToString()))
                    + (Convert.ToInt32(fire_status_dt.Rows[0]["in_open_day"].ToString()) + Convert.ToInt32(fire_status_dt.Rows[0]["out_open_day"].ToString()))
                    + Convert.ToInt32(using_member_dt.Rows[0]["um_park_fire_day"].ToString())
                    + Convert.ToInt32(using_member_dt.Rows[0]["um_park_day"].ToString())
                    + Convert.ToInt32(using_member_dt.Rows[0]["um_res_day"].ToString());
                // The row must be added before the loop, because every later step writes through
                // df.Rows[0].
                df.Rows.Add(rf);


                // Pass 0 fills the day columns, pass 1 the month columns and pass 2 the year
                // columns. Only the start bound given to make_start changes between passes; every
                // range ends at make_end(dt, "day").
                for (int x = 0; x < 3; x++)
                {
                    // Without this reset, a period whose query finds nothing would keep the
                    // previous period's sum.
                    fire = 0;
                    park = 0;
                    res = 0;
                    mart = 0;
                    observer = 0;
                    use = 0;

                    

                    if (x == 0)
                    {
                        // The bounds from make_start and make_end are concatenated into
                        // cdate('...') literals in the SQL text.
                        Dbcomm.CommandText = "select sum(fire_price) from inputs where i_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(fire_price) from inputs where i_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select sum(fire_price) from inputs where i_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }

                    // SUM over no matching rows yields NULL. NULL reads back as "", the check
                    // below skips it, and fire stays 0.
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            fire = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();

                    //안치료
                    if (x == 0)
                    {
                        // This branch tests x == 2 where the others use a bare else. Since x only
                        // takes 0 to 2, the effect is the same.
                        Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 2)
                    {
                        Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    // Same read pattern as above: a NULL sum leaves park at 0, and a non-numeric
                    // value throws into the catch.
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            park = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();

                    //위로료
                    if (x == 0)
                    {
                        // res, mart, observer and use all come from the energy table over the same
                        // date range. Each uses its own query and its own reader.
                        Dbcomm.CommandText = "select sum(res_price) from energy where e_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(res_price) from energy where e_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select sum(res_price) from energy where e_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    // The reader must be closed before the next query, because Dbcomm and Dbreader
                    // are reused for each one.
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            res = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();

                    //헌화료
                    if (x == 0)
                    {
                        // The super_price sum ends up in the mart variable and the o_mart_*
                        // columns.
                        Dbcomm.CommandText = "select sum(super_price) from energy where e_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(super_price) from energy where e_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select sum(super_price) from energy where e_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            mart = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();

                    //영결식장
                    if (x == 0)
                    {
                        // observe_number and using_number are summed as counts. They are stored in
                        // their own columns and are not part of the result totals.
                        Dbcomm.CommandText = "select sum(observe_number) from energy where e_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(observe_number) from energy where e_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select sum(observe_number) from energy where e_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            observer = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();


                    //모시는 날
                    if (x == 0)
                    {
                        Dbcomm.CommandText = "select sum(using_number) from energy where e_date between cdate('" + make_start(dt, "day") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else if (x == 1)
                    {
                        Dbcomm.CommandText = "select sum(using_number) from energy where e_date between cdate('" + make_start(dt, "month") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    else
                    {
                        Dbcomm.CommandText = "select sum(using_number) from energy where e_date between cdate('" + make_start(dt, "year") + "') "
                        + "and cdate('" + make_end(dt, "day") + "')";
                    }
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            use = Convert.ToInt64(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();



                    // x selects the column set. The same seven values go to _day, _month or _year.
                    if (x == 0)
                    {
                        df.Rows[0]["o_fire_day"] = fire;
                        df.Rows[0]["o_prak_day"] = park;
                        df.Rows[0]["o_res_day"] = res;
                        df.Rows[0]["o_mart_day"] = mart;
                        // The result is the four price sums only. For example, fire 100, park 20,
                        // res 30 and mart 0 give 150.
                        df.Rows[0]["o_result_day"] = fire + park + res + mart;
                        df.Rows[0]["o_observer_day"] = observer;
                        df.Rows[0]["o_using_day"] = use;
                    }
                    else if (x == 1)
                    {
                        df.Rows[0]["o_fire_month"] = fire;
                        df.Rows[0]["o_prak_month"] = park;
                        df.Rows[0]["o_res_month"] = res;
                        df.Rows[0]["o_mart_month"] = mart;
                        df.Rows[0]["o_result_month"] = fire + park + res + mart;
                        df.Rows[0]["o_observer_month"] = observer;
                        df.Rows[0]["o_using_month"] = use;
                    }
                    else
                    {
                        df.Rows[0]["o_fire_year"] = fire;
                        df.Rows[0]["o_prak_year"] = park;
                        df.Rows[0]["o_res_year"] = res;
                        df.Rows[0]["o_mart_year"] = mart;
                        df.Rows[0]["o_result_year"] = fire + park + res + mart;
                        df.Rows[0]["o_observer_year"] = observer;
                        df.Rows[0]["o_using_year"] = use;
                    }
                }


                // Every first_set row is read with no filter. Each row can add to the month
                // columns, the year columns or both, so several matching rows accumulate.
                Dbcomm.CommandText = "select fs_price1,fs_price2,fs_date from first_set";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // Column index 2 (fs_date) is read with GetDateTime, so a row whose fs_date is
                    // NULL throws into the catch.
                    if (Dbreader["fs_price1"].ToString() != "")
                    {
                        // Only a list of exactly seven comma-separated parts is applied. Shorter
                        // or longer lists are skipped silently. The parts map in order to fire,
                        // prak, res, mart, result, observer and using.
                        if (Dbreader["fs_price1"].ToString().Split(',').Length == 7)
                        {
                            //월
                            if (Dbreader.GetDateTime(2).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // A stored string cell is added to one part of the list. For
                                // example, an o_fire_month of "1000" plus a first part of "500"
                                // gives 1500. A blank or non-numeric part throws FormatException.
                                df.Rows[0]["o_fire_month"] = Convert.ToInt64(df.Rows[0]["o_fire_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[0]);
                                df.Rows[0]["o_prak_month"] = Convert.ToInt64(df.Rows[0]["o_prak_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[1]);
                                df.Rows[0]["o_res_month"] = Convert.ToInt64(df.Rows[0]["o_res_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[2]);
                                df.Rows[0]["o_mart_month"] = Convert.ToInt64(df.Rows[0]["o_mart_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[3]);
                                // The fifth part is added here, but o_result_month is overwritten
                                // in the loop further down. Its final value therefore comes only
                                // from the four price columns.
                                df.Rows[0]["o_result_month"] = Convert.ToInt64(df.Rows[0]["o_result_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[4]);
                                df.Rows[0]["o_observer_month"] = Convert.ToInt64(df.Rows[0]["o_observer_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[5]);
                                df.Rows[0]["o_using_month"] = Convert.ToInt64(df.Rows[0]["o_using_month"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price1"].ToString().Split(',')[6]);

                            }
                        }
                    }
                    //year
                    if (Dbreader["fs_price2"].ToString() != "")
                    {
                        // Same seven-part rule as fs_price1, but these values go to the year
                        // columns.
                        if (Dbreader["fs_price2"].ToString().Split(',').Length == 7)
                        {
                            // The "u" format starts with yyyy-MM-dd. Substring(0, 4) compares the
                            // year only, while the month check above uses Substring(0, 7) to
                            // compare year and month.
                            if (Dbreader.GetDateTime(2).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                df.Rows[0]["o_fire_year"] = Convert.ToInt64(df.Rows[0]["o_fire_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[0]);
                                df.Rows[0]["o_prak_year"] = Convert.ToInt64(df.Rows[0]["o_prak_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[1]);
                                df.Rows[0]["o_res_year"] = Convert.ToInt64(df.Rows[0]["o_res_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[2]);
                                df.Rows[0]["o_mart_year"] = Convert.ToInt64(df.Rows[0]["o_mart_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[3]);
                                df.Rows[0]["o_result_year"] = Convert.ToInt64(df.Rows[0]["o_result_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[4]);
                                df.Rows[0]["o_observer_year"] = Convert.ToInt64(df.Rows[0]["o_observer_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[5]);
                                df.Rows[0]["o_using_year"] = Convert.ToInt64(df.Rows[0]["o_using_year"].ToString())
                                    + Convert.ToInt64(Dbreader["fs_price2"].ToString().Split(',')[6]);
                            }
                        }
                    }
                }
                // The reader must be closed here, because the market_memo query below reuses the
                // same command.
                Dbreader.Close();




                // df holds at most the single row added earlier, so this body runs at most once.
                for (int i = 0; i < df.Rows.Count; i++)
                {
                    // Month and year results are rebuilt from the four price columns after the
                    // carry-over. For example, fire 1500, prak 200, res 300 and mart 0 give 2000.
                    df.Rows[i]["o_result_month"] = Convert.ToInt64(df.Rows[i]["o_fire_month"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_prak_month"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_res_month"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_mart_month"].ToString());
                    df.Rows[i]["o_result_year"] = Convert.ToInt64(df.Rows[i]["o_fire_year"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_prak_year"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_res_year"].ToString())
                        + Convert.ToInt64(df.Rows[i]["o_mart_year"].ToString());

                    // All arithmetic on the cells is finished before this point. From here on,
                    // every cell is replaced by whatever com() returns for its text, and no column
                    // is read back as a number.
                    df.Rows[i]["o_fire_man"] = com(df.Rows[i]["o_fire_man"].ToString());
                    df.Rows[i]["o_fire_baby"] = com(df.Rows[i]["o_fire_baby"].ToString());
                    df.Rows[i]["o_fire_open"] = com(df.Rows[i]["o_fire_open"].ToString());
                    df.Rows[i]["o_fire_total"] = com(df.Rows[i]["o_fire_total"].ToString());
                    df.Rows[i]["o_fire_day"] = com(df.Rows[i]["o_fire_day"].ToString());
                    df.Rows[i]["o_fire_month"] = com(df.Rows[i]["o_fire_month"].ToString());
                    df.Rows[i]["o_fire_year"] = com(df.Rows[i]["o_fire_year"].ToString());
                    df.Rows[i]["o_park_fire"] = com(df.Rows[i]["o_park_fire"].ToString());
                    df.Rows[i]["o_park"] = com(df.Rows[i]["o_park"].ToString());
                    df.Rows[i]["o_prak_day"] = com(df.Rows[i]["o_prak_day"].ToString());
                    df.Rows[i]["o_prak_month"] = com(df.Rows[i]["o_prak_month"].ToString());
                    df.Rows[i]["o_prak_year"] = com(df.Rows[i]["o_prak_year"].ToString());
                    df.Rows[i]["o_res_man"] = com(df.Rows[i]["o_res_man"].ToString());
                    df.Rows[i]["o_res_day"] = com(df.Rows[i]["o_res_day"].ToString());
                    df.Rows[i]["o_res_month"] = com(df.Rows[i]["o_res_month"].ToString());
                    df.Rows[i]["o_res_year"] = com(df.Rows[i]["o_res_year"].ToString());
                    df.Rows[i]["o_mart_day"] = com(df.Rows[i]["o_mart_day"].ToString());
                    df.Rows[i]["o_mart_month"] = com(df.Rows[i]["o_mart_month"].ToString());
                    df.Rows[i]["o_mart_year"] = com(df.Rows[i]["o_mart_year"].ToString());
                    // o_result_top is the per-day count total set before the period loop, not a
                    // price sum.
                    df.Rows[i]["o_result_top"] = com(df.Rows[i]["o_result_top"].ToString());
                    df.Rows[i]["o_result_day"] = com(df.Rows[i]["o_result_day"].ToString());
                    df.Rows[i]["o_result_month"] = com(df.Rows[i]["o_result_month"].ToString());
                    df.Rows[i]["o_result_year"] = com(df.Rows[i]["o_result_year"].ToString());
                    df.Rows[i]["o_observer_day"] = com(df.Rows[i]["o_observer_day"].ToString());
                    df.Rows[i]["o_observer_month"] = com(df.Rows[i]["o_observer_month"].ToString());
                    df.Rows[i]["o_observer_year"] = com(df.Rows[i]["o_observer_year"].ToString());
                    df.Rows[i]["o_using_day"] = com(df.Rows[i]["o_using_day"].ToString());
                    df.Rows[i]["o_using_month"] = com(df.Rows[i]["o_using_month"].ToString());
                    df.Rows[i]["o_using_year"] = com(df.Rows[i]["o_using_year"].ToString());

                    // This query uses only the day range. It runs inside the row loop after the
                    // com() formatting, so o_mart_top is not passed through com().
                    Dbcomm.CommandText = "select market_memo from energy where e_date between cdate('" 
                        + make_start(dt, "day") 
                        + "') and cdate('" 
                        + make_end(dt, "day") + "')";

                    // If several energy rows fall in the range, each read overwrites the cell, and
                    // the last row returned wins. If none match, o_mart_top keeps the DBNull it
                    // had when the row was created.
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        df.Rows[i]["o_mart_top"] = Dbreader["market_memo"];
                    }
                    Dbreader.Close();
                    
                }

            }
            catch (Exception ex)
            {
                // A query may have failed while its reader was still open. Closing it here before
                // reporting keeps the shared reader from staying open after this method returns.
                if (Dbreader != null) Dbreader.Close();
                // The error is passed on as text, and execution continues to the return with
                // whatever df holds at that point.
                exception(ex.ToString());
            }

            // Both the normal path and the error path reach this return.
            return df;
        }
    }
}
