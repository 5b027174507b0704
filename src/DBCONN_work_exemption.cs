/*
 * Builds a one-row report of exemption counts for a given date, split into cremation ("fire", rows
 * with fire_choice=1) and "park" (rows with i_class=1) figures. Each is split into a total, three
 * named exemption groups and a derived "other" group, over four periods: the day, month-to-date,
 * year-to-date and everything before the day's end. The counts come from a series of count queries
 * on the inputs table, all run through the shared Dbcomm and Dbreader. Opening figures stored as
 * comma lists in first_set are then added in, and every cell is finally passed through com. Any
 * failure inside the try is reported through exception, and the partly built table is still
 * returned.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace Cremation
{
    public partial class DBCONN
    {
        //----------------------면제현황

        public DataTable get_exemption_status(string date)
        {
            // The table holds a single row whose 40 columns are ten groups (total, other, horner,
            // trouble, street, each for fire and park) times four periods (day, month, year, all).
            DataTable dt = new DataTable("ex_status");
            // The fire counts are written into this detached row before it is added to the table;
            // the park counts are written afterwards through dt.Rows[0].
            DataRow dr;

            // Holds each park count between its query and its cell, and is reset to 0 after every
            // use so that a query that yields nothing stores 0 rather than the previous count.
            int icount = 0;

            // This parse is outside the try, so a date string that Convert.ToDateTime cannot read
            // throws to the caller instead of reaching the catch below.
            DateTime d1 = Convert.ToDateTime(date);

            // Everything from here on is caught below, and dt is returned even if only some of the
            // columns or the row have been filled.
            try
            {
                // Columns are added without a type, so they are string columns; every number
                // stored later is kept as text, which is why every read below goes through
                // ToString before Convert.
                dt.Columns.Add("total_fire_day");
                dt.Columns.Add("total_fire_month");
                dt.Columns.Add("total_fire_year");
                dt.Columns.Add("total_fire_all");

                dt.Columns.Add("total_park_day");
                dt.Columns.Add("total_park_month");
                dt.Columns.Add("total_park_year");
                dt.Columns.Add("total_park_all");

                // No query ever fills the other_* columns; they are computed further down as the
                // total minus the three named groups, plus any opening figures from first_set.
                dt.Columns.Add("other_fire_day");
                dt.Columns.Add("other_fire_month");
                dt.Columns.Add("other_fire_year");
                dt.Columns.Add("other_fire_all");

                dt.Columns.Add("other_park_day");
                dt.Columns.Add("other_park_month");
                dt.Columns.Add("other_park_year");
                dt.Columns.Add("other_park_all");

                // The horner, trouble and street groups each match one fixed exemption value
                // exactly, while the totals count every row whose exemption is not empty.
                dt.Columns.Add("horner_fire_day");
                dt.Columns.Add("horner_fire_month");
                dt.Columns.Add("horner_fire_year");
                dt.Columns.Add("horner_fire_all");

                dt.Columns.Add("horner_park_day");
                dt.Columns.Add("horner_park_month");
                dt.Columns.Add("horner_park_year");
                dt.Columns.Add("horner_park_all");

                dt.Columns.Add("trouble_fire_day");
                dt.Columns.Add("trouble_fire_month");
                dt.Columns.Add("trouble_fire_year");
                dt.Columns.Add("trouble_fire_all");

                dt.Columns.Add("trouble_park_day");
                dt.Columns.Add("trouble_park_month");
                dt.Columns.Add("trouble_park_year");
                dt.Columns.Add("trouble_park_all");

                dt.Columns.Add("street_fire_day");
                dt.Columns.Add("street_fire_month");
                dt.Columns.Add("street_fire_year");
                dt.Columns.Add("street_fire_all");

                dt.Columns.Add("street_park_day");
                dt.Columns.Add("street_park_month");
                dt.Columns.Add("street_park_year");
                dt.Columns.Add("street_park_all");

                // The row has to exist before the fire counts are stored in it, and it is added to
                // dt only once all twelve fire queries have run.
                dr = dt.NewRow();

                //화장 총 - 하루
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The day window runs from make_start(d1, "day") to make_end(d1, "day"), and
                // BETWEEN includes both ends; the dates go into the SQL as text that cdate
                // converts on the database side.
                Dbreader = Dbcomm.ExecuteReader();

                // A count with no GROUP BY returns exactly one row, so this loop body runs once
                // and stores that count.
                while (Dbreader.Read())
                {
                    // A DBNull value turns into an empty string, so this check leaves the cell
                    // empty in that case, and the zero-fill loop further down then writes "0" into
                    // it.
                    if (Dbreader[0].ToString() != "")
                    {
                        // The count object is stored in a string column, so it is kept as its text
                        // form, for example "7".
                        dr["total_fire_day"] = Dbreader[0];
                    }
                }

                // The reader has to be closed before Dbcomm runs its next command, because
                // Dbreader is reassigned from the same command for each query.
                Dbreader.Close();

                //화장 총 - 월계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The month and year windows start at make_start for that period but end at
                // make_end(d1, "day"), so they are month-to-date and year-to-date counts through
                // the given date, not whole months or years.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["total_fire_month"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                //화장 총 - 년계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // Same filter as the day and month queries; only the start of the window moves
                // back to make_start(d1, "year").
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["total_fire_year"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                //화장 총 - 누계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption<>'' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                // The cumulative count has no lower bound and uses a strict less-than on
                // make_end(d1, "day"), unlike the inclusive BETWEEN of the other three periods.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["total_fire_all"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                //화장 유공자 - 하루
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The exemption must equal the fixed value exactly, so rows with extra spaces or a
                // different spelling fall outside this group and end up in "other".
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["horner_fire_day"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 유공자 - 월계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // Month-to-date count for the horner group, using the same window as
                // total_fire_month so the later subtraction compares matching periods.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["horner_fire_month"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 유공자 - 년계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["horner_fire_year"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 유공자 - 누계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "유공자" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                // Cumulative horner count, bounded the same way as total_fire_all.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["horner_fire_all"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                //화장 장애인 - 하루
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The trouble group is counted over the same four windows as the total and horner
                // groups, so each period's subtraction below stays aligned.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["trouble_fire_day"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 장애인 - 월계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["trouble_fire_month"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 장애인 - 년계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["trouble_fire_year"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 장애인 - 누계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "장애인" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["trouble_fire_all"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                //화장 행려자 - 하루
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The street group is the third and last named group subtracted from the total to
                // give "other".
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["street_fire_day"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 행려자 - 월계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["street_fire_month"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 행려자 - 년계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["street_fire_year"] = Dbreader[0];
                    }
                }

                Dbreader.Close();
                //화장 행려자 - 누계
                Dbcomm.CommandText = "select count(*) from inputs where fire_choice=1 and exemption='" + "행려자" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                // Last fire query; after its reader closes, every fire cell except the
                // other_fire_* cells holds a count or is still empty.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        dr["street_fire_all"] = Dbreader[0];
                    }
                }

                Dbreader.Close();

                // From this point the row is dt.Rows[0], and all later code, including the park
                // section, writes through that index.
                dt.Rows.Add(dr);

                //데이터가 없으면 0 넣기

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // At this point the other_* cells and all park cells have not been written
                    // yet, so they, along with any fire cell left empty by a DBNull, become "0".
                    // This keeps every Convert.ToInt32 below from being handed an empty string.
                    if (dt.Rows[0][i].ToString() == "")
                    {
                        dt.Rows[0][i] = "0";
                    }
                }

                //기타값으로 변경(수정)
                dt.Rows[0]["other_fire_day"] = Convert.ToInt32(dt.Rows[0]["total_fire_day"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_fire_day"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_fire_day"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_fire_day"].ToString()));
                // Like the day line just above, "other" is the total minus the sum of the three
                // named groups for the same period; for example, a total of 10 with horner 2,
                // trouble 3 and street 1 gives other 4.
                dt.Rows[0]["other_fire_month"] = Convert.ToInt32(dt.Rows[0]["total_fire_month"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_fire_month"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_fire_month"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_fire_month"].ToString()));
                dt.Rows[0]["other_fire_year"] = Convert.ToInt32(dt.Rows[0]["total_fire_year"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_fire_year"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_fire_year"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_fire_year"].ToString()));
                // The cumulative "other" uses the cumulative columns, which have no lower date
                // bound.
                dt.Rows[0]["other_fire_all"] = Convert.ToInt32(dt.Rows[0]["total_fire_all"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_fire_all"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_fire_all"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_fire_all"].ToString()));

                ////////////////////////////////////////////////////////////////////////////////////////

                //안치 총 - 하루
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // Park rows are chosen by i_class=1 instead of fire_choice=1, and count(i_num)
                // counts only rows whose i_num is not null, unlike count(*) in the fire section.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        // The count goes through Convert.ToInt32 here, so a value that is not
                        // numeric would throw and land in the catch.
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                // The row was already added above, so the park counts are written straight into
                // dt.Rows[0]; the value stored is the int in its string form.
                dt.Rows[0]["total_park_day"] = icount;
                // Resetting here stops a later query whose reader yields no usable value from
                // reusing this count.
                icount = 0;

                //안치 총 - 월계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // Month-to-date park window, ending at the same make_end(d1, "day") as the fire
                // month count.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["total_park_month"] = icount;
                icount = 0;

                //안치 총 - 년계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption<>'' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["total_park_year"] = icount;
                icount = 0;

                //안치 총 - 누계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption<>'' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                // Cumulative park count, with a strict less-than and no lower bound, like
                // total_fire_all.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["total_park_all"] = icount;
                icount = 0;

                //안치 유공자 - 하루
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // From here the park queries repeat the horner, trouble and street filters of the
                // fire section, each time with i_class=1 and count(i_num).
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["horner_park_day"] = icount;
                icount = 0;

                //안치 유공자 - 월계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["horner_park_month"] = icount;
                icount = 0;

                //안치 유공자 - 년계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "유공자" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["horner_park_year"] = icount;
                icount = 0;

                //안치 유공자 - 누계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "유공자" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["horner_park_all"] = icount;
                icount = 0;

                //안치 장애인 - 하루
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The trouble park counts follow the same read, store and reset pattern as every
                // other park query.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["trouble_park_day"] = icount;
                icount = 0;

                //안치 장애인 - 월계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["trouble_park_month"] = icount;
                icount = 0;

                //안치 장애인 - 년계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "장애인" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["trouble_park_year"] = icount;
                icount = 0;

                //안치 장애인 - 누계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "장애인" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["trouble_park_all"] = icount;
                icount = 0;

                //안치 행려자 - 하루
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "day") + "') and cdate('" + this.make_end(d1, "day") + "')";
                // The street park counts are the last queried values before the second zero-fill
                // and the park "other" arithmetic.
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["street_park_day"] = icount;
                icount = 0;

                //안치 행려자 - 월계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "month") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["street_park_month"] = icount;
                icount = 0;

                //안치 행려자 - 년계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "행려자" + "' and i_date between cdate('" + this.make_start(d1, "year") + "') and cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                dt.Rows[0]["street_park_year"] = icount;
                icount = 0;

                //안치 행려자 - 누계
                Dbcomm.CommandText = "select count(i_num) from inputs where i_class=1 and exemption='" + "행려자" + "' and i_date<cdate('" + this.make_end(d1, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();

                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        icount = Convert.ToInt32(Dbreader[0].ToString());
                    }
                }

                Dbreader.Close();

                // After this store every park cell except the other_park_* cells holds a count
                // from its own query.
                dt.Rows[0]["street_park_all"] = icount;
                icount = 0;




                // A second pass of the same zero-fill, run before the park subtraction so that any
                // cell still empty is "0" before it is parsed.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Rows[0][i].ToString() == "")
                    {
                        dt.Rows[0][i] = "0";
                    }
                }

                // Park "other" is derived the same way as fire "other": for example, a day total
                // of 5 with horner 1, trouble 0 and street 2 gives other_park_day 2.
                dt.Rows[0]["other_park_day"] = Convert.ToInt32(dt.Rows[0]["total_park_day"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_park_day"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_park_day"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_park_day"].ToString()));
                dt.Rows[0]["other_park_month"] = Convert.ToInt32(dt.Rows[0]["total_park_month"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_park_month"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_park_month"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_park_month"].ToString()));
                dt.Rows[0]["other_park_year"] = Convert.ToInt32(dt.Rows[0]["total_park_year"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_park_year"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_park_year"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_park_year"].ToString()));
                dt.Rows[0]["other_park_all"] = Convert.ToInt32(dt.Rows[0]["total_park_all"].ToString()) - (Convert.ToInt32(dt.Rows[0]["horner_park_all"].ToString()) + Convert.ToInt32(dt.Rows[0]["trouble_park_all"].ToString()) + Convert.ToInt32(dt.Rows[0]["street_park_all"].ToString()));

                //////////////////////////////////////////////
                ///여기서부터는 시작면제이력 데이터 값 가져오는 쿼리임
                Dbcomm.CommandText = "select fs_exemption1,fs_exemption2,fs_exemption3,fs_date from first_set";
                // Columns are read by name except fs_date, which is read by position 3 below, so
                // the order of this select list matters.
                Dbreader = Dbcomm.ExecuteReader();

                // Every row of first_set is visited, and each qualifying row adds its figures to
                // the totals, so several rows add up.
                while (Dbreader.Read())
                {
                    // Each fs_exemption field is a comma list whose ten parts follow the order
                    // total_fire, total_park, other_fire, other_park, horner_fire, horner_park,
                    // trouble_fire, trouble_park, street_fire, street_park.
                    if (Dbreader["fs_exemption1"].ToString() != "")//첫번째 면제칸
                    {
                        // Only a list of exactly ten parts is used; a list of any other length is
                        // skipped silently, but a part that is not numeric throws in
                        // Convert.ToInt64 below.
                        if (Dbreader["fs_exemption1"].ToString().Split(',').Length == 10)
                        {
                            // The "u" format starts with yyyy-MM, so the first seven characters
                            // compare year and month; the month figures are added only when
                            // fs_date falls in the report date's month. A null fs_date makes
                            // GetDateTime throw, which ends in the catch.
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // For example, a list "4,1,0,0,2,0,1,0,1,1" in the matching month
                                // adds 4 to total_fire_month and 1 to total_park_month, then each
                                // next part to its column in the order given above.
                                dt.Rows[0]["total_fire_month"] = Convert.ToInt64(dt.Rows[0]["total_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[0]);
                                dt.Rows[0]["total_park_month"] = Convert.ToInt64(dt.Rows[0]["total_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[1]);
                                // The "other" cells are not recomputed after these additions, so
                                // the total still equals the sum of its groups only if the ten
                                // stored figures agree with each other.
                                dt.Rows[0]["other_fire_month"] = Convert.ToInt64(dt.Rows[0]["other_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[2]);
                                dt.Rows[0]["other_park_month"] = Convert.ToInt64(dt.Rows[0]["other_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[3]);
                                dt.Rows[0]["horner_fire_month"] = Convert.ToInt64(dt.Rows[0]["horner_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[4]);
                                dt.Rows[0]["horner_park_month"] = Convert.ToInt64(dt.Rows[0]["horner_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[5]);
                                dt.Rows[0]["trouble_fire_month"] = Convert.ToInt64(dt.Rows[0]["trouble_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[6]);
                                dt.Rows[0]["trouble_park_month"] = Convert.ToInt64(dt.Rows[0]["trouble_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[7]);
                                dt.Rows[0]["street_fire_month"] = Convert.ToInt64(dt.Rows[0]["street_fire_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[8]);
                                dt.Rows[0]["street_park_month"] = Convert.ToInt64(dt.Rows[0]["street_park_month"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption1"].ToString().Split(',')[9]);
                            }
                        }
                    }
                    // The second list is used for year-to-date figures and follows the same
                    // ten-part order as the first.
                    if (Dbreader["fs_exemption2"].ToString() != "")//두번째 면제칸
                    {
                        if (Dbreader["fs_exemption2"].ToString().Split(',').Length == 10)
                        {
                            // Only the first four characters, the year, are compared, so these
                            // figures count toward every report date in the year of fs_date.
                            if (Dbreader.GetDateTime(3).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                // The additions use Int64 while the counts above used Int32; the
                                // sum is stored back as text in the string column.
                                dt.Rows[0]["total_fire_year"] = Convert.ToInt64(dt.Rows[0]["total_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[0]);
                                dt.Rows[0]["total_park_year"] = Convert.ToInt64(dt.Rows[0]["total_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[1]);
                                dt.Rows[0]["other_fire_year"] = Convert.ToInt64(dt.Rows[0]["other_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[2]);
                                dt.Rows[0]["other_park_year"] = Convert.ToInt64(dt.Rows[0]["other_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[3]);
                                dt.Rows[0]["horner_fire_year"] = Convert.ToInt64(dt.Rows[0]["horner_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[4]);
                                dt.Rows[0]["horner_park_year"] = Convert.ToInt64(dt.Rows[0]["horner_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[5]);
                                dt.Rows[0]["trouble_fire_year"] = Convert.ToInt64(dt.Rows[0]["trouble_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[6]);
                                dt.Rows[0]["trouble_park_year"] = Convert.ToInt64(dt.Rows[0]["trouble_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[7]);
                                dt.Rows[0]["street_fire_year"] = Convert.ToInt64(dt.Rows[0]["street_fire_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[8]);
                                dt.Rows[0]["street_park_year"] = Convert.ToInt64(dt.Rows[0]["street_park_year"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption2"].ToString().Split(',')[9]);
                            }
                        }
                    }
                    // The third list feeds the cumulative columns and, unlike the first two, is
                    // added without any date check.
                    if (Dbreader["fs_exemption3"].ToString() != "")//세번째 면제칸
                    {
                        if (Dbreader["fs_exemption3"].ToString().Split(',').Length == 10)
                        {
                            // These figures are added to every cumulative total whatever the
                            // report date, on top of the counts taken before make_end(d1, "day").
                            dt.Rows[0]["total_fire_all"] = Convert.ToInt64(dt.Rows[0]["total_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[0]);
                            dt.Rows[0]["total_park_all"] = Convert.ToInt64(dt.Rows[0]["total_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[1]);
                            dt.Rows[0]["other_fire_all"] = Convert.ToInt64(dt.Rows[0]["other_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[2]);
                            dt.Rows[0]["other_park_all"] = Convert.ToInt64(dt.Rows[0]["other_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[3]);
                            dt.Rows[0]["horner_fire_all"] = Convert.ToInt64(dt.Rows[0]["horner_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[4]);
                            dt.Rows[0]["horner_park_all"] = Convert.ToInt64(dt.Rows[0]["horner_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[5]);
                            dt.Rows[0]["trouble_fire_all"] = Convert.ToInt64(dt.Rows[0]["trouble_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[6]);
                            dt.Rows[0]["trouble_park_all"] = Convert.ToInt64(dt.Rows[0]["trouble_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[7]);
                            dt.Rows[0]["street_fire_all"] = Convert.ToInt64(dt.Rows[0]["street_fire_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[8]);
                            dt.Rows[0]["street_park_all"] = Convert.ToInt64(dt.Rows[0]["street_park_all"].ToString()) + Convert.ToInt64(Dbreader["fs_exemption3"].ToString().Split(',')[9]);
                        }
                    }
                }

                // The day columns receive no opening figures; only the month, year and cumulative
                // columns are adjusted by first_set.
                Dbreader.Close();

                //여기까지 시작면제이력 데이터 테이블에 집어넣긴함
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // The loop runs once, since the table has one row; com is applied only after
                    // all counting and addition is finished, because the arithmetic above parses
                    // the cell text with Convert.
                    dt.Rows[i]["total_fire_day"] = com(dt.Rows[i]["total_fire_day"].ToString());
                    dt.Rows[i]["total_fire_month"] = com(dt.Rows[i]["total_fire_month"].ToString());
                    dt.Rows[i]["total_fire_year"] = com(dt.Rows[i]["total_fire_year"].ToString());
                    dt.Rows[i]["total_fire_all"] = com(dt.Rows[i]["total_fire_all"].ToString());

                    dt.Rows[i]["total_park_day"] = com(dt.Rows[i]["total_park_day"].ToString());
                    dt.Rows[i]["total_park_month"] = com(dt.Rows[i]["total_park_month"].ToString());
                    dt.Rows[i]["total_park_year"] = com(dt.Rows[i]["total_park_year"].ToString());
                    dt.Rows[i]["total_park_all"] = com(dt.Rows[i]["total_park_all"].ToString());

                    dt.Rows[i]["other_fire_day"] = com(dt.Rows[i]["other_fire_day"].ToString());
                    dt.Rows[i]["other_fire_month"] = com(dt.Rows[i]["other_fire_month"].ToString());
                    dt.Rows[i]["other_fire_year"] = com(dt.Rows[i]["other_fire_year"].ToString());
                    dt.Rows[i]["other_fire_all"] = com(dt.Rows[i]["other_fire_all"].ToString());

                    dt.Rows[i]["other_park_day"] = com(dt.Rows[i]["other_park_day"].ToString());
                    dt.Rows[i]["other_park_month"] = com(dt.Rows[i]["other_park_month"].ToString());
                    dt.Rows[i]["other_park_year"] = com(dt.Rows[i]["other_park_year"].ToString());
                    dt.Rows[i]["other_park_all"] = com(dt.Rows[i]["other_park_all"].ToString());

                    dt.Rows[i]["horner_fire_day"] = com(dt.Rows[i]["horner_fire_day"].ToString());
                    dt.Rows[i]["horner_fire_month"] = com(dt.Rows[i]["horner_fire_month"].ToString());
                    dt.Rows[i]["horner_fire_year"] = com(dt.Rows[i]["horner_fire_year"].ToString());
                    dt.Rows[i]["horner_fire_all"] = com(dt.Rows[i]["horner_fire_all"].ToString());

                    dt.Rows[i]["horner_park_day"] = com(dt.Rows[i]["horner_park_day"].ToString());
                    dt.Rows[i]["horner_park_month"] = com(dt.Rows[i]["horner_park_month"].ToString());
                    dt.Rows[i]["horner_park_year"] = com(dt.Rows[i]["horner_park_year"].ToString());
                    dt.Rows[i]["horner_park_all"] = com(dt.Rows[i]["horner_park_all"].ToString());


                    // Each cell is replaced by whatever com returns for its current text, group by
                    // group in the same order as the columns were declared.
                    dt.Rows[i]["trouble_fire_day"] = com(dt.Rows[i]["trouble_fire_day"].ToString());
                    dt.Rows[i]["trouble_fire_month"] = com(dt.Rows[i]["trouble_fire_month"].ToString());
                    dt.Rows[i]["trouble_fire_year"] = com(dt.Rows[i]["trouble_fire_year"].ToString());
                    dt.Rows[i]["trouble_fire_all"] = com(dt.Rows[i]["trouble_fire_all"].ToString());

                    dt.Rows[i]["trouble_park_day"] = com(dt.Rows[i]["trouble_park_day"].ToString());
                    dt.Rows[i]["trouble_park_month"] = com(dt.Rows[i]["trouble_park_month"].ToString());
                    dt.Rows[i]["trouble_park_year"] = com(dt.Rows[i]["trouble_park_year"].ToString());
                    dt.Rows[i]["trouble_park_all"] = com(dt.Rows[i]["trouble_park_all"].ToString());

                    dt.Rows[i]["street_fire_day"] = com(dt.Rows[i]["street_fire_day"].ToString());
                    dt.Rows[i]["street_fire_month"] = com(dt.Rows[i]["street_fire_month"].ToString());
                    dt.Rows[i]["street_fire_year"] = com(dt.Rows[i]["street_fire_year"].ToString());
                    dt.Rows[i]["street_fire_all"] = com(dt.Rows[i]["street_fire_all"].ToString());

                    // The street park cells are the last ones passed through com.
                    dt.Rows[i]["street_park_day"] = com(dt.Rows[i]["street_park_day"].ToString());
                    dt.Rows[i]["street_park_month"] = com(dt.Rows[i]["street_park_month"].ToString());
                    dt.Rows[i]["street_park_year"] = com(dt.Rows[i]["street_park_year"].ToString());
                    dt.Rows[i]["street_park_all"] = com(dt.Rows[i]["street_park_all"].ToString());
                }

            }
            catch (Exception e)
            {
                // Dbreader may still be open from the query that failed, so it is closed here
                // before the error is handed on; it is null only if no query has run yet.
                if (Dbreader != null) Dbreader.Close();
                // The exception is passed on as its full text and not rethrown, so callers get a
                // table back either way.
                exception(e.ToString());
            }

            // If an error came before the row was added, the table returned has its 40 columns but
            // no row; if it came later, some cells may still hold raw counts, "0" or unformatted
            // values.
            return dt;
        }
    }
}
