/*
 * Builds a one-row summary of furnace records for a given date, counting inputs rows with
 * fire_choice=1 by deceased type and by fire_inout value over four periods: the day, the month,
 * the year, and everything before the day's end bound. Each period is one pass of a loop that
 * first buffers the matching input numbers, then queries deceased once per input, tallies the rows
 * by d_type, and writes the tallies into that period's columns of the single result row.
 * Carry-over totals stored in first_set are then added to the month, year and all columns, and
 * every cell is finally passed through com. The shared Dbcomm and Dbreader members carry every
 * query, so each reader is closed before the command is given new text and run again.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;

namespace Cremation
{
    public partial class DBCONN
    {
        /// <summary>
        /// Returns the table named fire_status1 with 44 columns, eleven measures times four period
        /// suffixes. On success it holds exactly one row. If the first pass fails before that row
        /// is added, the table comes back with no rows.
        /// </summary>
        public System.Data.DataTable get_fire_status(String date)
        {
            int fs_adult = 0;//대인  0들어간거
            int fs_kids = 0;//소인 0들어간거
            int fs_baby = 0;//사산아 0들어간거
            int fs_open_chest = 0;//개장유골 0들어간거

            int fs_out_adult = 0;//대인  1나간거
            int fs_out_kids = 0;//소인 1나간거
            int fs_out_baby = 0;//사산아 1나간거
            int fs_out_open_chest = 0;//개장유골 1나간거

            // The columns are added without a type, so every cell holds a string and the counts
            // written later are stored as text. This is why the first_set merge has to read each
            // cell back through Convert.ToInt64 before adding to it.
            DataTable dt_furnace_status = new DataTable("fire_status1");     //화부 대장 테이블 설정
            // Each measure has four columns, suffixed day, month, year and all, and these match
            // the loop passes k = 0, 1, 2 and 3 in that order.
            dt_furnace_status.Columns.Add("fs_total_day");        //오늘
            dt_furnace_status.Columns.Add("fs_total_month");        
            dt_furnace_status.Columns.Add("fs_total_year");        
            dt_furnace_status.Columns.Add("fs_total_all");        

            // The in_* columns count deceased whose input has fire_inout "0", and the out_*
            // columns count those with "1". in_total and out_total are the sums of their four type
            // columns.
            dt_furnace_status.Columns.Add("in_total_day");        
            dt_furnace_status.Columns.Add("in_total_month");        
            dt_furnace_status.Columns.Add("in_total_year");        
            dt_furnace_status.Columns.Add("in_total_all");        

            dt_furnace_status.Columns.Add("in_adult_day");        
            dt_furnace_status.Columns.Add("in_adult_month");        
            dt_furnace_status.Columns.Add("in_adult_year");        
            dt_furnace_status.Columns.Add("in_adult_all");        

            dt_furnace_status.Columns.Add("in_kids_day");        
            dt_furnace_status.Columns.Add("in_kids_month");        
            dt_furnace_status.Columns.Add("in_kids_year");        
            dt_furnace_status.Columns.Add("in_kids_all");        

            dt_furnace_status.Columns.Add("in_baby_day");        
            dt_furnace_status.Columns.Add("in_baby_month");        
            dt_furnace_status.Columns.Add("in_baby_year");        
            dt_furnace_status.Columns.Add("in_baby_all");        

            dt_furnace_status.Columns.Add("in_open_day");        
            dt_furnace_status.Columns.Add("in_open_month");        
            dt_furnace_status.Columns.Add("in_open_year");        
            dt_furnace_status.Columns.Add("in_open_all");        

            dt_furnace_status.Columns.Add("out_total_day");        
            dt_furnace_status.Columns.Add("out_total_month");        
            dt_furnace_status.Columns.Add("out_total_year");        
            dt_furnace_status.Columns.Add("out_total_all");        

            dt_furnace_status.Columns.Add("out_adult_day");        
            dt_furnace_status.Columns.Add("out_adult_month");        
            dt_furnace_status.Columns.Add("out_adult_year");        
            dt_furnace_status.Columns.Add("out_adult_all");        

            dt_furnace_status.Columns.Add("out_kids_day");        
            dt_furnace_status.Columns.Add("out_kids_month");        
            dt_furnace_status.Columns.Add("out_kids_year");        
            dt_furnace_status.Columns.Add("out_kids_all");        

            dt_furnace_status.Columns.Add("out_baby_day");        
            dt_furnace_status.Columns.Add("out_baby_month");        
            dt_furnace_status.Columns.Add("out_baby_year");        
            dt_furnace_status.Columns.Add("out_baby_all");        

            dt_furnace_status.Columns.Add("out_open_day");        
            dt_furnace_status.Columns.Add("out_open_month");        
            dt_furnace_status.Columns.Add("out_open_year");        
            dt_furnace_status.Columns.Add("out_open_all");        
            // dr is reused twice: first for the rows buffered from inputs in each pass, then for
            // the single result row.
            DataRow dr;

            // The date is parsed once here to build the query bounds. This line sits before the
            // try, so a string that Convert.ToDateTime cannot read throws to the caller instead of
            // reaching this.exception.
            DateTime date_time = Convert.ToDateTime(date);

            try
            {
                // The order of the passes matters. Pass k == 0 creates the result row, and passes
                // 1 to 3 write into Rows[0], so the day pass must run first or the later passes
                // would index a row that does not exist.
                for (int k = 0; k < 4; k++)
                {
                    // A fresh buffer in each pass holds the i_num and fire_inout of the matching
                    // inputs. Buffering lets the reader be closed before the per-input deceased
                    // queries reuse Dbcomm.
                    DataTable dt = new DataTable("middle");
                    dt.Columns.Add("i_num");
                    dt.Columns.Add("fire_inout");

                    // The counters are zeroed at the start of every pass, so each period is
                    // counted from scratch rather than on top of the previous pass's tallies.
                    fs_adult = 0;//대인  0들어간거
                    fs_kids = 0;//소인 0들어간거
                    fs_baby = 0;//사산아 0들어간거
                    fs_open_chest = 0;//개장유골 0들어간거

                    fs_out_adult = 0;//대인  1나간거
                    fs_out_kids = 0;//소인 1나간거
                    fs_out_baby = 0;//사산아 1나간거
                    fs_out_open_chest = 0;//개장유골 1나간거


                    // Every pass filters on fire_choice=1, and for the first three passes the
                    // upper bound is always make_end for the day. Only the lower bound, from
                    // make_start with the keyword "day", "month" or "year", changes between them.
                    if (k == 0)
                    {
                        // The bounds are spliced into the SQL text as strings and converted inside
                        // the query by cdate. Access SQL's between includes both ends of the
                        // range.
                        Dbcomm.CommandText = "select i_num,fire_inout from inputs where fire_choice=1 and i_date between cdate('" + make_start(date_time, "day") + "') and cdate('" + make_end(date_time, "day") + "')";
                    }
                    else if (k == 1)
                    {
                        Dbcomm.CommandText = "select i_num,fire_inout from inputs where fire_choice=1 and i_date between cdate('" + make_start(date_time, "month") + "') and cdate('" + make_end(date_time, "day") + "')";
                    }
                    else if (k == 2)
                    {
                        Dbcomm.CommandText = "select i_num,fire_inout from inputs where fire_choice=1 and i_date between cdate('" + make_start(date_time, "year") + "') and cdate('" + make_end(date_time, "day") + "')";
                    }
                    else if (k == 3)
                    {
                        // The all-time pass has no lower bound and uses a strict less-than against
                        // the same make_end value. A row whose i_date equals that value exactly is
                        // therefore matched by the between of the first three passes but not by
                        // this one.
                        Dbcomm.CommandText = "select i_num,fire_inout from inputs where fire_choice=1 and i_date<cdate('" + make_end(date_time, "day") + "')";
                    }

                    // A pass with no matching inputs leaves the buffer empty, so every counter
                    // stays 0 and the period's columns are written as zeros.
                    Dbreader = Dbcomm.ExecuteReader();

                    // Each matching input is copied into the buffer before any deceased lookup is
                    // made, because the lookups below need the command while this reader is open.
                    while (Dbreader.Read())
                    {
                        dr = dt.NewRow();
                        dr["i_num"] = Dbreader["i_num"];
                        dr["fire_inout"] = Dbreader["fire_inout"];
                        dt.Rows.Add(dr);
                    }
                    // The reader must be closed here, before the loop below replaces CommandText
                    // and calls ExecuteReader again on the same command.
                    Dbreader.Close();

                    // One deceased query is issued per buffered input, so a pass that finds n
                    // inputs runs n + 1 queries in total.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The buffered i_num text is appended directly into the where clause, and
                        // each input is looked up separately.
                        Dbcomm.CommandText = "select d_type from deceased where i_num=" + dt.Rows[i]["i_num"].ToString();

                        Dbreader = Dbcomm.ExecuteReader();

                        // Every deceased row returned counts once. For example, an input with
                        // fire_inout "0" and two deceased rows of type 대인 adds 2 to fs_adult,
                        // while an input with no deceased rows adds nothing.
                        while (Dbreader.Read())
                        {
                            // Both fields are compared as strings. d_type must equal one of the
                            // four labels exactly, and fire_inout must be exactly "0" or "1". Any
                            // other combination matches no branch, so that deceased row is left
                            // out of every total.
                            if (Dbreader["d_type"].ToString() == "대인" && dt.Rows[i]["fire_inout"].ToString() == "0")
                            {
                                fs_adult++;
                            }
                            else if (Dbreader["d_type"].ToString() == "소인" && dt.Rows[i]["fire_inout"].ToString() == "0")
                            {
                                fs_kids++;
                            }
                            else if (Dbreader["d_type"].ToString() == "사산아" && dt.Rows[i]["fire_inout"].ToString() == "0")
                            {
                                fs_baby++;
                            }
                            else if (Dbreader["d_type"].ToString() == "개장유골" && dt.Rows[i]["fire_inout"].ToString() == "0")
                            {
                                fs_open_chest++;
                            }
                            else if (Dbreader["d_type"].ToString() == "대인" && dt.Rows[i]["fire_inout"].ToString() == "1")
                            {
                                fs_out_adult++;
                            }
                            else if (Dbreader["d_type"].ToString() == "소인" && dt.Rows[i]["fire_inout"].ToString() == "1")
                            {
                                fs_out_kids++;
                            }
                            else if (Dbreader["d_type"].ToString() == "사산아" && dt.Rows[i]["fire_inout"].ToString() == "1")
                            {
                                fs_out_baby++;
                            }
                            else if (Dbreader["d_type"].ToString() == "개장유골" && dt.Rows[i]["fire_inout"].ToString() == "1")
                            {
                                fs_out_open_chest++;
                            }
                        }
                        Dbreader.Close();
                    }
                    // The eight counts are written only into the columns of the current period,
                    // chosen by k, so each pass fills a disjoint quarter of the row.
                    if (k == 0)
                    {
                        dr = dt_furnace_status.NewRow();
                        // The grand total is in plus out. For example, 3 adults in, 1 child in and
                        // 2 adults out give in_total_day 4, out_total_day 2 and fs_total_day 6.
                        dr["fs_total_day"] = fs_adult + fs_kids + fs_baby + fs_open_chest + fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dr["in_total_day"] = fs_adult + fs_kids + fs_baby + fs_open_chest;
                        dr["in_adult_day"] = fs_adult;
                        dr["in_kids_day"] = fs_kids;
                        dr["in_baby_day"] = fs_baby;
                        dr["in_open_day"] = fs_open_chest;
                        dr["out_total_day"] = fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dr["out_adult_day"] = fs_out_adult;
                        dr["out_kids_day"] = fs_out_kids;
                        dr["out_baby_day"] = fs_out_baby;
                        dr["out_open_day"] = fs_out_open_chest;
                        // This is the only row ever added to the result, and both the later passes
                        // and the first_set merge address it as Rows[0].
                        dt_furnace_status.Rows.Add(dr);
                    }
                    else if (k == 1)
                    {
                        // The month pass stores the same eleven sums as the day pass, but under
                        // the month suffix, into the row created by the day pass.
                        dt_furnace_status.Rows[0]["fs_total_month"] = fs_adult + fs_kids + fs_baby + fs_open_chest + fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["in_total_month"] = fs_adult + fs_kids + fs_baby + fs_open_chest;
                        dt_furnace_status.Rows[0]["in_adult_month"] = fs_adult;
                        dt_furnace_status.Rows[0]["in_kids_month"] = fs_kids;
                        dt_furnace_status.Rows[0]["in_baby_month"] = fs_baby;
                        dt_furnace_status.Rows[0]["in_open_month"] = fs_open_chest;
                        dt_furnace_status.Rows[0]["out_total_month"] = fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["out_adult_month"] = fs_out_adult;
                        dt_furnace_status.Rows[0]["out_kids_month"] = fs_out_kids;
                        dt_furnace_status.Rows[0]["out_baby_month"] = fs_out_baby;
                        dt_furnace_status.Rows[0]["out_open_month"] = fs_out_open_chest;
                    }
                    else if (k == 2)
                    {
                        dt_furnace_status.Rows[0]["fs_total_year"] = fs_adult + fs_kids + fs_baby + fs_open_chest + fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["in_total_year"] = fs_adult + fs_kids + fs_baby + fs_open_chest;
                        dt_furnace_status.Rows[0]["in_adult_year"] = fs_adult;
                        dt_furnace_status.Rows[0]["in_kids_year"] = fs_kids;
                        dt_furnace_status.Rows[0]["in_baby_year"] = fs_baby;
                        dt_furnace_status.Rows[0]["in_open_year"] = fs_open_chest;
                        dt_furnace_status.Rows[0]["out_total_year"] = fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["out_adult_year"] = fs_out_adult;
                        dt_furnace_status.Rows[0]["out_kids_year"] = fs_out_kids;
                        dt_furnace_status.Rows[0]["out_baby_year"] = fs_out_baby;
                        dt_furnace_status.Rows[0]["out_open_year"] = fs_out_open_chest;
                    }
                    else if (k == 3)
                    {
                        dt_furnace_status.Rows[0]["fs_total_all"] = fs_adult + fs_kids + fs_baby + fs_open_chest + fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["in_total_all"] = fs_adult + fs_kids + fs_baby + fs_open_chest;
                        dt_furnace_status.Rows[0]["in_adult_all"] = fs_adult;
                        dt_furnace_status.Rows[0]["in_kids_all"] = fs_kids;
                        dt_furnace_status.Rows[0]["in_baby_all"] = fs_baby;
                        dt_furnace_status.Rows[0]["in_open_all"] = fs_open_chest;
                        dt_furnace_status.Rows[0]["out_total_all"] = fs_out_adult + fs_out_kids + fs_out_baby + fs_out_open_chest;
                        dt_furnace_status.Rows[0]["out_adult_all"] = fs_out_adult;
                        dt_furnace_status.Rows[0]["out_kids_all"] = fs_out_kids;
                        dt_furnace_status.Rows[0]["out_baby_all"] = fs_out_baby;
                        dt_furnace_status.Rows[0]["out_open_all"] = fs_out_open_chest;
                    }
                }

                // Every first_set row is read. Each of fs_fire1, fs_fire2 and fs_fire3 may hold a
                // comma list of eleven numbers, in the column order fs_total, in_total, in_adult,
                // in_kids, in_baby, in_open, out_total, out_adult, out_kids, out_baby and
                // out_open. fs_fire1 adds to the month columns, fs_fire2 to the year columns and
                // fs_fire3 to the all columns. If several rows qualify, all of their lists are
                // added.
                Dbcomm.CommandText = "select fs_fire1,fs_fire2,fs_fire3,fs_date from first_set";
                Dbreader = Dbcomm.ExecuteReader();
                
                // The three lists are checked independently within each row, so a row can
                // contribute to the all columns even when its month or year check fails.
                while (Dbreader.Read())
                {
                    // An empty value is skipped. A list that does not split into exactly eleven
                    // parts is also skipped, silently and without raising an error.
                    if (Dbreader["fs_fire1"].ToString() != "")
                    {
                        if (Dbreader["fs_fire1"].ToString().Split(',').Length == 11)
                        {
                            // GetDateTime(3) reads fs_date, the fourth column in the select. The
                            // "u" format starts with yyyy-MM-dd, so its first seven characters are
                            // the year and month, and fs_fire1 is added only when fs_date falls in
                            // the same calendar month of the same year as date. A null fs_date
                            // makes GetDateTime throw, which ends the merge in the catch.
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // For each column, the current cell text is parsed as Int64, the
                                // list element at the same position is added, and the sum is
                                // stored back as text. For example, fs_total_month "10" and a list
                                // starting with "5," give "15". A non-numeric element throws a
                                // FormatException, leaving any earlier columns of the row already
                                // changed.
                                dt_furnace_status.Rows[0]["fs_total_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["fs_total_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[0]);
                                dt_furnace_status.Rows[0]["in_total_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_total_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[1]);
                                dt_furnace_status.Rows[0]["in_adult_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_adult_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[2]);
                                dt_furnace_status.Rows[0]["in_kids_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_kids_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[3]);
                                dt_furnace_status.Rows[0]["in_baby_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_baby_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[4]);
                                dt_furnace_status.Rows[0]["in_open_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_open_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[5]);
                                dt_furnace_status.Rows[0]["out_total_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_total_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[6]);
                                dt_furnace_status.Rows[0]["out_adult_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_adult_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[7]);
                                dt_furnace_status.Rows[0]["out_kids_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_kids_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[8]);
                                dt_furnace_status.Rows[0]["out_baby_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_baby_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[9]);
                                dt_furnace_status.Rows[0]["out_open_month"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_open_month"].ToString()) + Convert.ToInt64(Dbreader["fs_fire1"].ToString().Split(',')[10]);
                            }
                        }
                    }
                    // fs_fire2 is matched by year only, comparing the first four characters of the
                    // two "u" strings, so any fs_date in the same year as date qualifies.
                    if (Dbreader["fs_fire2"].ToString() != "")
                    {
                        if (Dbreader["fs_fire2"].ToString().Split(',').Length == 11)
                        {
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                dt_furnace_status.Rows[0]["fs_total_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["fs_total_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[0]);
                                dt_furnace_status.Rows[0]["in_total_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_total_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[1]);
                                dt_furnace_status.Rows[0]["in_adult_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_adult_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[2]);
                                dt_furnace_status.Rows[0]["in_kids_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_kids_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[3]);
                                dt_furnace_status.Rows[0]["in_baby_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_baby_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[4]);
                                dt_furnace_status.Rows[0]["in_open_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_open_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[5]);
                                dt_furnace_status.Rows[0]["out_total_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_total_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[6]);
                                dt_furnace_status.Rows[0]["out_adult_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_adult_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[7]);
                                dt_furnace_status.Rows[0]["out_kids_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_kids_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[8]);
                                dt_furnace_status.Rows[0]["out_baby_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_baby_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[9]);
                                dt_furnace_status.Rows[0]["out_open_year"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_open_year"].ToString()) + Convert.ToInt64(Dbreader["fs_fire2"].ToString().Split(',')[10]);
                            }
                        }
                    }
                    // fs_fire3 has no date check, so every row with a valid eleven-part list adds
                    // to the all columns whatever its fs_date is.
                    if (Dbreader["fs_fire3"].ToString() != "")
                    {
                        if (Dbreader["fs_fire3"].ToString().Split(',').Length == 11)
                        {
                            // The element positions are the same as for the month and year lists:
                            // position 0 is the grand total, positions 1 to 5 are the in measures
                            // and positions 6 to 10 are the out measures.
                            dt_furnace_status.Rows[0]["fs_total_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["fs_total_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[0]);
                            dt_furnace_status.Rows[0]["in_total_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_total_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[1]);
                            dt_furnace_status.Rows[0]["in_adult_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_adult_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[2]);
                            dt_furnace_status.Rows[0]["in_kids_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_kids_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[3]);
                            dt_furnace_status.Rows[0]["in_baby_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_baby_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[4]);
                            dt_furnace_status.Rows[0]["in_open_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["in_open_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[5]);
                            dt_furnace_status.Rows[0]["out_total_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_total_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[6]);
                            dt_furnace_status.Rows[0]["out_adult_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_adult_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[7]);
                            dt_furnace_status.Rows[0]["out_kids_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_kids_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[8]);
                            dt_furnace_status.Rows[0]["out_baby_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_baby_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[9]);
                            dt_furnace_status.Rows[0]["out_open_all"] = Convert.ToInt64(dt_furnace_status.Rows[0]["out_open_all"].ToString()) + Convert.ToInt64(Dbreader["fs_fire3"].ToString().Split(',')[10]);
                        }
                    }
                }
                // The reader is closed once every first_set row has been read, so the shared
                // members are free again when the method returns.
                Dbreader.Close();

                // The table holds a single row, so this loop runs once. Each of the 44 cells is
                // passed to com as text and the result is stored back. The loop runs after the
                // first_set merge, which reads the cells back with Convert.ToInt64.
                for (int i = 0; i < dt_furnace_status.Rows.Count; i++)
                {
                    dt_furnace_status.Rows[i]["fs_total_day"] = com(dt_furnace_status.Rows[i]["fs_total_day"].ToString());
                    dt_furnace_status.Rows[i]["fs_total_month"] = com(dt_furnace_status.Rows[i]["fs_total_month"].ToString());
                    dt_furnace_status.Rows[i]["fs_total_year"] = com(dt_furnace_status.Rows[i]["fs_total_year"].ToString());
                    dt_furnace_status.Rows[i]["fs_total_all"] = com(dt_furnace_status.Rows[i]["fs_total_all"].ToString());

                    dt_furnace_status.Rows[i]["in_total_day"] = com(dt_furnace_status.Rows[i]["in_total_day"].ToString());
                    dt_furnace_status.Rows[i]["in_total_month"] = com(dt_furnace_status.Rows[i]["in_total_month"].ToString());
                    dt_furnace_status.Rows[i]["in_total_year"] = com(dt_furnace_status.Rows[i]["in_total_year"].ToString());
                    dt_furnace_status.Rows[i]["in_total_all"] = com(dt_furnace_status.Rows[i]["in_total_all"].ToString());

                    dt_furnace_status.Rows[i]["in_adult_day"] = com(dt_furnace_status.Rows[i]["in_adult_day"].ToString());
                    dt_furnace_status.Rows[i]["in_adult_month"] = com(dt_furnace_status.Rows[i]["in_adult_month"].ToString());
                    dt_furnace_status.Rows[i]["in_adult_year"] = com(dt_furnace_status.Rows[i]["in_adult_year"].ToString());
                    dt_furnace_status.Rows[i]["in_adult_all"] = com(dt_furnace_status.Rows[i]["in_adult_all"].ToString());

                    dt_furnace_status.Rows[i]["in_kids_day"] = com(dt_furnace_status.Rows[i]["in_kids_day"].ToString());
                    dt_furnace_status.Rows[i]["in_kids_month"] = com(dt_furnace_status.Rows[i]["in_kids_month"].ToString());
                    dt_furnace_status.Rows[i]["in_kids_year"] = com(dt_furnace_status.Rows[i]["in_kids_year"].ToString());
                    dt_furnace_status.Rows[i]["in_kids_all"] = com(dt_furnace_status.Rows[i]["in_kids_all"].ToString());

                    dt_furnace_status.Rows[i]["in_baby_day"] = com(dt_furnace_status.Rows[i]["in_baby_day"].ToString());
                    dt_furnace_status.Rows[i]["in_baby_month"] = com(dt_furnace_status.Rows[i]["in_baby_month"].ToString());
                    dt_furnace_status.Rows[i]["in_baby_year"] = com(dt_furnace_status.Rows[i]["in_baby_year"].ToString());
                    dt_furnace_status.Rows[i]["in_baby_all"] = com(dt_furnace_status.Rows[i]["in_baby_all"].ToString());

                    dt_furnace_status.Rows[i]["in_open_day"] = com(dt_furnace_status.Rows[i]["in_open_day"].ToString());
                    dt_furnace_status.Rows[i]["in_open_month"] = com(dt_furnace_status.Rows[i]["in_open_month"].ToString());
                    dt_furnace_status.Rows[i]["in_open_year"] = com(dt_furnace_status.Rows[i]["in_open_year"].ToString());
                    dt_furnace_status.Rows[i]["in_open_all"] = com(dt_furnace_status.Rows[i]["in_open_all"].ToString());

                    dt_furnace_status.Rows[i]["out_total_day"] = com(dt_furnace_status.Rows[i]["out_total_day"].ToString());
                    dt_furnace_status.Rows[i]["out_total_month"] = com(dt_furnace_status.Rows[i]["out_total_month"].ToString());
                    dt_furnace_status.Rows[i]["out_total_year"] = com(dt_furnace_status.Rows[i]["out_total_year"].ToString());
                    dt_furnace_status.Rows[i]["out_total_all"] = com(dt_furnace_status.Rows[i]["out_total_all"].ToString());

                    dt_furnace_status.Rows[i]["out_adult_day"] = com(dt_furnace_status.Rows[i]["out_adult_day"].ToString());
                    dt_furnace_status.Rows[i]["out_adult_month"] = com(dt_furnace_status.Rows[i]["out_adult_month"].ToString());
                    dt_furnace_status.Rows[i]["out_adult_year"] = com(dt_furnace_status.Rows[i]["out_adult_year"].ToString());
                    dt_furnace_status.Rows[i]["out_adult_all"] = com(dt_furnace_status.Rows[i]["out_adult_all"].ToString());

                    dt_furnace_status.Rows[i]["out_kids_day"] = com(dt_furnace_status.Rows[i]["out_kids_day"].ToString());
                    dt_furnace_status.Rows[i]["out_kids_month"] = com(dt_furnace_status.Rows[i]["out_kids_month"].ToString());
                    dt_furnace_status.Rows[i]["out_kids_year"] = com(dt_furnace_status.Rows[i]["out_kids_year"].ToString());
                    dt_furnace_status.Rows[i]["out_kids_all"] = com(dt_furnace_status.Rows[i]["out_kids_all"].ToString());

                    dt_furnace_status.Rows[i]["out_baby_day"] = com(dt_furnace_status.Rows[i]["out_baby_day"].ToString());
                    dt_furnace_status.Rows[i]["out_baby_month"] = com(dt_furnace_status.Rows[i]["out_baby_month"].ToString());
                    dt_furnace_status.Rows[i]["out_baby_year"] = com(dt_furnace_status.Rows[i]["out_baby_year"].ToString());
                    dt_furnace_status.Rows[i]["out_baby_all"] = com(dt_furnace_status.Rows[i]["out_baby_all"].ToString());

                    dt_furnace_status.Rows[i]["out_open_day"] = com(dt_furnace_status.Rows[i]["out_open_day"].ToString());
                    dt_furnace_status.Rows[i]["out_open_month"] = com(dt_furnace_status.Rows[i]["out_open_month"].ToString());
                    dt_furnace_status.Rows[i]["out_open_year"] = com(dt_furnace_status.Rows[i]["out_open_year"].ToString());
                    dt_furnace_status.Rows[i]["out_open_all"] = com(dt_furnace_status.Rows[i]["out_open_all"].ToString());

                }
            }
            catch (Exception e)
            {
                // Any failure in a query, a parse, a cast or an index lands here, and the reader
                // may still be open from the step that threw. It is therefore closed before the
                // exception text is handed on.
                if (Dbreader != null) Dbreader.Close();
                // The error is reported through this.exception with the full e.ToString() text,
                // and nothing is rethrown, so the caller still receives the table.
                this.exception(e.ToString());
            }

            // The table is returned after both success and failure. After a failure it keeps
            // whatever was written before the error, and cells never reached hold DBNull, because
            // a new row's untyped columns start empty.
            return dt_furnace_status;
        }
    }
}
