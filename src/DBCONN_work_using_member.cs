/*
 * Builds a one-row table of usage counts for the day, month, year and all-time periods that end on
 * a given date. Each figure comes from its own count or sum query against the inputs or energy
 * table. The queries run one at a time through the shared Dbcomm command and Dbreader reader, and
 * make_start and make_end supply the period bounds. After the row is added, blank cells become
 * "0", starting totals from first_set are added, the um_total columns are summed, and every cell
 * is passed through com.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Cremation
{
    public partial class DBCONN
    {
        #region 이용자수
        /// <summary>
        /// Returns a table with exactly one row once the try block completes. Each category has
        /// four columns: day, month, year and all. The park_fire and park columns split the
        /// i_class=1 count by fire_choice, the out column counts i_class=3, the grave column counts
        /// i_class=2, and the res column sums res_number from energy. If an exception is caught,
        /// the table may have no row or only partly filled values.
        /// </summary>
        private DataTable get_using_allmember(string date)
        {
            // This conversion is outside the try block, so an unparsable date string throws to the
            // caller instead of reaching the exception handler below.
            DateTime d = Convert.ToDateTime(date);
            // The columns are added with no type, so each defaults to string. Counts written into
            // them are stored as text, which is why later steps parse them back with ToString and
            // Convert.ToInt64.
            DataTable member_dt = new DataTable("using_member1");

            // The order in which the columns are added is also the order the zero-fill loop walks
            // through them by index.
            member_dt.Columns.Add("um_total_day");
            member_dt.Columns.Add("um_total_month");
            member_dt.Columns.Add("um_total_year");
            member_dt.Columns.Add("um_total_all");
            member_dt.Columns.Add("um_park_fire_day");
            member_dt.Columns.Add("um_park_fire_month");
            member_dt.Columns.Add("um_park_fire_year");
            member_dt.Columns.Add("um_park_fire_all");
            member_dt.Columns.Add("um_park_day");
            member_dt.Columns.Add("um_park_month");
            member_dt.Columns.Add("um_park_year");
            member_dt.Columns.Add("um_park_all");
            member_dt.Columns.Add("um_out_day");
            member_dt.Columns.Add("um_out_month");
            member_dt.Columns.Add("um_out_year");
            member_dt.Columns.Add("um_out_all");
            member_dt.Columns.Add("um_grave_day");
            member_dt.Columns.Add("um_grave_month");
            member_dt.Columns.Add("um_grave_year");
            member_dt.Columns.Add("um_grave_all");
            member_dt.Columns.Add("um_res_day");
            member_dt.Columns.Add("um_res_month");
            member_dt.Columns.Add("um_res_year");
            member_dt.Columns.Add("um_res_all");

            DataRow dr;
            // fire_count holds the fire_choice=1 cremation count and total_count the total
            // cremation count for the current period.
            int fire_count = 0;
            int total_count = 0;

            // Every query below reuses the one Dbcomm command. Each reader is closed before the
            // command text changes and ExecuteReader runs again, so only one reader is ever open
            // at a time.
            try
            {
                // The row is filled in memory first and joins the table only after all the
                // per-period queries have finished.
                dr = member_dt.NewRow();

                #region 안치,분묘
                //안치분묘 하루
                Dbcomm.CommandText = "select count(*) from inputs where i_class=2 and i_date between cdate('" +
                make_start(d, "day") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    // The count is written straight into the row from the reader, with no parsing,
                    // and stored as the column's string form.
                    dr["um_grave_day"] = Dbreader[0];
                }

                Dbreader.Close();

                //안치분묘 한달
                Dbcomm.CommandText = "select count(*) from inputs where i_class=2 and i_date between cdate('" +
                make_start(d, "month") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_grave_month"] = Dbreader[0];
                }

                Dbreader.Close();

                //안치분묘 1년
                Dbcomm.CommandText = "select count(*) from inputs where i_class=2 and i_date between cdate('" +
                make_start(d, "year") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_grave_year"] = Dbreader[0];
                }

                Dbreader.Close();

                //안치분묘 전체
                Dbcomm.CommandText = "select count(*) from inputs where i_class=2 and i_date<cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_grave_all"] = Dbreader[0];
                }

                Dbreader.Close();
                #endregion

                #region 수목장
                //수목장 하루
                Dbcomm.CommandText = "select count(*) from inputs where i_class=3 and i_date between cdate('" +
                make_start(d, "day") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_out_day"] = Dbreader[0];
                }

                Dbreader.Close();

                //수목장 한달
                Dbcomm.CommandText = "select count(*) from inputs where i_class=3 and i_date between cdate('" +
                make_start(d, "month") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_out_month"] = Dbreader[0];
                }

                Dbreader.Close();

                //수목장  1년
                Dbcomm.CommandText = "select count(*) from inputs where i_class=3 and i_date between cdate('" +
                make_start(d, "year") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_out_year"] = Dbreader[0];
                }

                Dbreader.Close();

                //수목장 전체
                Dbcomm.CommandText = "select count(*) from inputs where i_class=3 and i_date<cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_out_all"] = Dbreader[0];
                }

                Dbreader.Close();
                #endregion

                #region 화장장
                // 화장장 하루
                Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" +
                make_start(d, "day") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    // count(*) always returns one row, so the loop runs once and total_count is set
                    // to that count.
                    total_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                // This runs on the same range as the total query just above, so the fire_choice=1
                // count cannot exceed the total it is subtracted from.
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and i_class=1 and i_date between cdate('" +
                make_start(d, "day") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    fire_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                // For example, a total_count of 10 with a fire_count of 4 gives um_park_fire_day 4
                // and um_park_day 6.
                dr["um_park_fire_day"] = fire_count;
                dr["um_park_day"] = total_count - fire_count;

                // Both counters are reset before the next period, so a value from this period is
                // not carried into the next period's subtraction.
                fire_count = 0;
                total_count = 0;
                // 화장장 한달
                Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" +
                make_start(d, "month") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    total_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and i_class=1 and i_date between cdate('" +
                make_start(d, "month") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    fire_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                dr["um_park_fire_month"] = fire_count;
                dr["um_park_month"] = total_count - fire_count;

                fire_count = 0;
                total_count = 0;
                //화장장 1년
                Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" +
                make_start(d, "year") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    total_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and i_class=1 and i_date between cdate('" +
                make_start(d, "year") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    fire_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                dr["um_park_fire_year"] = fire_count;
                dr["um_park_year"] = total_count - fire_count;

                fire_count = 0;
                total_count = 0;

                //화장장 전체
                Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date<cdate('" +
                make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    total_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and i_class=1 and i_date<cdate('" +
                make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    fire_count = Convert.ToInt32(Dbreader[0].ToString());
                }

                Dbreader.Close();

                dr["um_park_fire_all"] = fire_count;
                dr["um_park_all"] = total_count - fire_count;
                #endregion

                #region 유골함
                //유골함 하루
                Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" +
                    make_start(d, "day") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_res_day"] = Dbreader[0];
                }

                Dbreader.Close();

                //유골함 한달
                Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" +
                    make_start(d, "month") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_res_month"] = Dbreader[0];
                }

                Dbreader.Close();

                //유골함 1년
                Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" +
                    make_start(d, "year") + "') and cdate('" + make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_res_year"] = Dbreader[0];
                }

                Dbreader.Close();

                //유골함 전체
                Dbcomm.CommandText = "select sum(res_number) from energy where e_date < cdate('" +
                    make_end(d, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    dr["um_res_all"] = Dbreader[0];
                }

                Dbreader.Close();
                #endregion

                // The row must be added before the zero-fill and the starting-total steps, because
                // those read it through member_dt.Rows[0].
                member_dt.Rows.Add(dr);

                // Fills every blank cell with "0". This covers NULL sums and the um_total columns,
                // which are not set yet. Convert.ToInt64 in the steps below would fail on an empty
                // string.
                for (int i = 0; i < member_dt.Columns.Count; i++)
                {
                    if (member_dt.Rows[0][i].ToString() == "")
                    {
                        member_dt.Rows[0][i] = "0";
                    }
                }

                // first_set holds starting totals that are added on top of the counted figures.
                // Every row it returns is applied, so two qualifying rows add their values twice.
                Dbcomm.CommandText = "select fs_total1,fs_total2,fs_total3,fs_date from first_set";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    // Each fs_total field is a comma-separated list that must have exactly six
                    // parts. Parts 1 to 5 map in order to park_fire, park, out, grave and res.
                    // Part 0 is never read. Empty or differently sized lists are skipped.
                    if (Dbreader["fs_total1"].ToString() != "")
                    {
                        if (Dbreader["fs_total1"].ToString().Split(',').Length == 6)
                        {
                            // The "u" format starts with yyyy-MM-dd, so the first seven characters
                            // compare year and month. fs_total1 is added to the month columns only
                            // when fs_date falls in the same month as the requested date.
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // The stored cell text and the list part are each parsed as Int64.
                                // A non-numeric part throws here and goes to the catch block,
                                // leaving the row partly adjusted.
                                member_dt.Rows[0]["um_park_fire_month"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_total1"].ToString().Split(',')[1]));
                                member_dt.Rows[0]["um_park_month"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_total1"].ToString().Split(',')[2]));
                                member_dt.Rows[0]["um_out_month"] = (Convert.ToInt64(member_dt.Rows[0]["um_out_month"].ToString()) + Convert.ToInt64(Dbreader["fs_total1"].ToString().Split(',')[3]));
                                member_dt.Rows[0]["um_grave_month"] = (Convert.ToInt64(member_dt.Rows[0]["um_grave_month"].ToString()) + Convert.ToInt64(Dbreader["fs_total1"].ToString().Split(',')[4]));
                                member_dt.Rows[0]["um_res_month"] = (Convert.ToInt64(member_dt.Rows[0]["um_res_month"].ToString()) + Convert.ToInt64(Dbreader["fs_total1"].ToString().Split(',')[5]));
                            }
                        }
                    }

                    if (Dbreader["fs_total2"].ToString() != "")
                    {
                        if (Dbreader["fs_total2"].ToString().Split(',').Length == 6)
                        {
                            // Only the first four characters, the year, are compared here, so
                            // fs_total2 is added to the year columns whenever fs_date falls in the
                            // requested year.
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                member_dt.Rows[0]["um_park_fire_year"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_total2"].ToString().Split(',')[1]));
                                member_dt.Rows[0]["um_park_year"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_total2"].ToString().Split(',')[2]));
                                member_dt.Rows[0]["um_out_year"] = (Convert.ToInt64(member_dt.Rows[0]["um_out_year"].ToString()) + Convert.ToInt64(Dbreader["fs_total2"].ToString().Split(',')[3]));
                                member_dt.Rows[0]["um_grave_year"] = (Convert.ToInt64(member_dt.Rows[0]["um_grave_year"].ToString()) + Convert.ToInt64(Dbreader["fs_total2"].ToString().Split(',')[4]));
                                member_dt.Rows[0]["um_res_year"] = (Convert.ToInt64(member_dt.Rows[0]["um_res_year"].ToString()) + Convert.ToInt64(Dbreader["fs_total2"].ToString().Split(',')[5]));
                            }
                        }
                    }

                    // fs_total3 has no date check: its values are added to the all-time columns
                    // for any requested date.
                    if (Dbreader["fs_total3"].ToString() != "")
                    {
                        if (Dbreader["fs_total3"].ToString().Split(',').Length == 6)
                        {
                            member_dt.Rows[0]["um_park_fire_all"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_total3"].ToString().Split(',')[1]));
                            member_dt.Rows[0]["um_park_all"] = (Convert.ToInt64(member_dt.Rows[0]["um_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_total3"].ToString().Split(',')[2]));
                            member_dt.Rows[0]["um_out_all"] = (Convert.ToInt64(member_dt.Rows[0]["um_out_all"].ToString()) + Convert.ToInt64(Dbreader["fs_total3"].ToString().Split(',')[3]));
                            member_dt.Rows[0]["um_grave_all"] = (Convert.ToInt64(member_dt.Rows[0]["um_grave_all"].ToString()) + Convert.ToInt64(Dbreader["fs_total3"].ToString().Split(',')[4]));
                            member_dt.Rows[0]["um_res_all"] = (Convert.ToInt64(member_dt.Rows[0]["um_res_all"].ToString()) + Convert.ToInt64(Dbreader["fs_total3"].ToString().Split(',')[5]));
                        }
                    }
                }

                Dbreader.Close();

                // The table has one row at this point, so this loop runs once. It must run after
                // the zero-fill and first_set steps so the totals include the starting values.
                for (int i = 0; i < member_dt.Rows.Count; i++)
                {
                    // Each total adds park_fire, park, out and grave but leaves res out. For
                    // example, 2, 3, 1 and 4 give a total of 10 whatever the res value is.
                    member_dt.Rows[i]["um_total_day"] = (Convert.ToInt64(member_dt.Rows[i]["um_park_fire_day"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_park_day"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_out_day"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_grave_day"].ToString()));
                    member_dt.Rows[i]["um_total_month"] = (Convert.ToInt64(member_dt.Rows[i]["um_park_fire_month"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_park_month"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_out_month"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_grave_month"].ToString()));
                    member_dt.Rows[i]["um_total_year"] = (Convert.ToInt64(member_dt.Rows[i]["um_park_fire_year"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_park_year"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_out_year"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_grave_year"].ToString()));
                    member_dt.Rows[i]["um_total_all"] = (Convert.ToInt64(member_dt.Rows[i]["um_park_fire_all"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_park_all"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_out_all"].ToString()) +
                                                    Convert.ToInt64(member_dt.Rows[i]["um_grave_all"].ToString()));

                    // Every cell, totals included, is replaced by com's result on its string
                    // value. This happens last, after all numeric work, so no Int64 parsing runs
                    // on the replaced values.
                    member_dt.Rows[i]["um_total_day"] = com(member_dt.Rows[i]["um_total_day"].ToString());
                    member_dt.Rows[i]["um_total_month"] = com(member_dt.Rows[i]["um_total_month"].ToString());
                    member_dt.Rows[i]["um_total_year"] = com(member_dt.Rows[i]["um_total_year"].ToString());
                    member_dt.Rows[i]["um_total_all"] = com(member_dt.Rows[i]["um_total_all"].ToString());
                    member_dt.Rows[i]["um_park_fire_day"] = com(member_dt.Rows[i]["um_park_fire_day"].ToString());
                    member_dt.Rows[i]["um_park_fire_month"] = com(member_dt.Rows[i]["um_park_fire_month"].ToString());
                    member_dt.Rows[i]["um_park_fire_year"] = com(member_dt.Rows[i]["um_park_fire_year"].ToString());
                    member_dt.Rows[i]["um_park_fire_all"] = com(member_dt.Rows[i]["um_park_fire_all"].ToString());
                    member_dt.Rows[i]["um_park_day"] = com(member_dt.Rows[i]["um_park_day"].ToString());
                    member_dt.Rows[i]["um_park_month"] = com(member_dt.Rows[i]["um_park_month"].ToString());
                    member_dt.Rows[i]["um_park_year"] = com(member_dt.Rows[i]["um_park_year"].ToString());
                    member_dt.Rows[i]["um_park_all"] = com(member_dt.Rows[i]["um_park_all"].ToString());
                    member_dt.Rows[i]["um_out_day"] = com(member_dt.Rows[i]["um_out_day"].ToString());
                    member_dt.Rows[i]["um_out_month"] = com(member_dt.Rows[i]["um_out_month"].ToString());
                    member_dt.Rows[i]["um_out_year"] = com(member_dt.Rows[i]["um_out_year"].ToString());
                    member_dt.Rows[i]["um_out_all"] = com(member_dt.Rows[i]["um_out_all"].ToString());
                    member_dt.Rows[i]["um_grave_day"] = com(member_dt.Rows[i]["um_grave_day"].ToString());
                    member_dt.Rows[i]["um_grave_month"] = com(member_dt.Rows[i]["um_grave_month"].ToString());
                    member_dt.Rows[i]["um_grave_year"] = com(member_dt.Rows[i]["um_grave_year"].ToString());
                    member_dt.Rows[i]["um_grave_all"] = com(member_dt.Rows[i]["um_grave_all"].ToString());
                    member_dt.Rows[i]["um_res_day"] = com(member_dt.Rows[i]["um_res_day"].ToString());
                    member_dt.Rows[i]["um_res_month"] = com(member_dt.Rows[i]["um_res_month"].ToString());
                    member_dt.Rows[i]["um_res_year"] = com(member_dt.Rows[i]["um_res_year"].ToString());
                    member_dt.Rows[i]["um_res_all"] = com(member_dt.Rows[i]["um_res_all"].ToString());
                }
            }
            catch (Exception e)
            {
                // The reader may still be open if a query or a parse step failed partway, so it is
                // closed here. A reader left over from an earlier call also counts as non-null.
                if (Dbreader != null) Dbreader.Close();
                // The failure is passed on as text to exception and not rethrown, so callers get
                // back a table rather than an exception.
                exception(e.ToString());
            }

            // On failure this is still the same table, possibly with no row or with only some
            // columns filled or adjusted, so callers reading Rows[0] should allow for that.
            return member_dt;
        }
        #endregion
    }
}
