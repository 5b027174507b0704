/*
 * Computes per-day averages for the month-to-date, year-to-date and all-time ranges that end at a
 * given date, and returns them as a one-row DataTable with twelve columns. The averaged values are
 * rows of inputs with fire_choice=1, rows of inputs with i_class=1, and summed res_number from
 * energy. Each divisor is the number of distinct i_date values in inputs for the range. Opening
 * balances in first_set can add to both the day count and the totals. The method runs its queries
 * one after another on the shared Dbcomm and Dbreader fields, works out the three day counts
 * before any average that divides by them, and passes every value through com_dot at the end.
 */
namespace Cremation
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class DBCONN
    {
        /// <summary>
        /// Gives back aver_dt both on success and after a caught failure. After a failure it may
        /// have no row, or a row whose values are not yet formatted. The date is turned into ranges
        /// only through make_start and make_end.
        /// </summary>
        private System.Data.DataTable get_average_operation(string date)
        {
            int i;
            // day_dt is used only for counting: each distinct date becomes one row, and only
            // Rows.Count is read.
            System.Data.DataTable day_dt = new System.Data.DataTable("day");
            System.Data.DataTable aver_dt = new System.Data.DataTable("average");
            System.Data.DataRow row;
            // This parse sits before the try block, so a string that Convert.ToDateTime cannot
            // read throws straight to the caller and never reaches this.exception.
            DateTime time = Convert.ToDateTime(date);
            // These three counts are the divisors for every average below. They stay int and are
            // divided into doubles, so a zero count gives NaN or Infinity rather than an
            // exception.
            int month_days = 0;
            int year_days = 0;
            int all_days = 0;
            // month_opening, year_opening and all_opening hold the month, year and all-time
            // opening balances from first_set. "0" means no usable balance was found. When one is
            // set it has four comma-separated parts: day count, burn jobs, class-1 intakes and
            // remains, in that order.
            string month_opening = "0";
            string year_opening = "0";
            string all_opening = "0";
            // opening_date keeps the first ten characters ("yyyy-MM-dd") of fs_date from the last
            // first_set row read. It stays empty when first_set has no rows.
            string opening_date = "";
            try
            {
                // The columns are added without a type, so they are string columns, and the
                // numbers set into them later are held as text.
                day_dt.Columns.Add("date");
                aver_dt.Columns.Add("aver_month_day");
                aver_dt.Columns.Add("aver_year_day");
                aver_dt.Columns.Add("aver_all_day");
                aver_dt.Columns.Add("aver_month_fire");
                aver_dt.Columns.Add("aver_year_fire");
                aver_dt.Columns.Add("aver_all_fire");
                aver_dt.Columns.Add("aver_month_park");
                aver_dt.Columns.Add("aver_year_park");
                aver_dt.Columns.Add("aver_all_park");
                aver_dt.Columns.Add("aver_month_res");
                aver_dt.Columns.Add("aver_year_res");
                aver_dt.Columns.Add("aver_all_res");
                // Month-to-date range, running from make_start(time, "month") to make_end(time,
                // "day") with between. DISTINCT gives one row per date that has at least one
                // inputs record.
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                // The reader is stored in the shared Dbreader field so that the catch block can
                // close it if a later step throws.
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = day_dt.NewRow();
                    row["date"] = this.Dbreader[0];
                    day_dt.Rows.Add(row);
                }
                // The reader is closed before Dbcomm gets new command text and is executed again.
                // Every query below follows the same open, read, close order.
                this.Dbreader.Close();
                // first_set is read without a filter, so the loop decides which row's balances
                // count.
                this.Dbcomm.CommandText = "select fs_aver1,fs_aver2,fs_aver3,fs_date from first_set";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // A null fs_aver1 converts to an empty string, so it is skipped here the same
                    // way as a blank value.
                    if (this.Dbreader["fs_aver1"].ToString() != "")
                    {
                        // Only a value with exactly four comma-separated parts is accepted. For
                        // example, "8,10,3,5" passes while "8,10" is ignored and leaves
                        // month_opening unchanged.
                        if (this.Dbreader["fs_aver1"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // "u" output starts with "yyyy-MM", so the first seven characters
                            // match only the same year and month. GetDateTime throws on a null
                            // fs_date, and that failure ends in the catch.
                            if (this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                month_opening = this.Dbreader["fs_aver1"].ToString();
                            }
                        }
                    }
                    if (this.Dbreader["fs_aver2"].ToString() != "")
                    {
                        if (this.Dbreader["fs_aver2"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // The first four characters are the year, so the year balance needs
                            // only the same year as the requested date.
                            if (this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                year_opening = this.Dbreader["fs_aver2"].ToString();
                            }
                        }
                    }
                    if (this.Dbreader["fs_aver3"].ToString() != "")
                    {
                        if (this.Dbreader["fs_aver3"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // The all-time balance has no date test. Any row with a four-part
                            // fs_aver3 replaces the value taken from an earlier row.
                            all_opening = this.Dbreader["fs_aver3"].ToString();
                        }
                    }
                    // When several rows exist, each one overwrites opening_date. The later date
                    // checks therefore use the last row's date, while month_opening, year_opening
                    // and all_opening keep the last row that passed their own tests.
                    opening_date = this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                }
                this.Dbreader.Close();
                // The date is checked again against opening_date, since month_opening may come
                // from an earlier row than the one opening_date was taken from.
                if (month_opening != "0")
                {
                    // If month_opening is set, opening_date must hold a date, so Substring(0, 7) is
                    // safe here.
                    if (opening_date.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                    {
                        // Example: 12 distinct dates this month plus an opening day count of 8
                        // gives month_days = 20.
                        month_days = day_dt.Rows.Count + Convert.ToInt32(month_opening.Split(new char[] { ',' })[0]);
                    }
                    else
                    {
                        // A balance stored for a different month is ignored, so only the dates
                        // counted by the query are used.
                        month_days = day_dt.Rows.Count;
                    }
                }
                else
                {
                    month_days = day_dt.Rows.Count;
                }
                // day_dt is reused for the year count. Without clearing it, the month dates would
                // be counted a second time, because the year range contains them.
                day_dt.Rows.Clear();
                // Year-to-date range, running from make_start(time, "year") to the same end as the
                // month range.
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = day_dt.NewRow();
                    row["date"] = this.Dbreader[0];
                    day_dt.Rows.Add(row);
                }
                this.Dbreader.Close();
                if (year_opening != "0")
                {
                    // The same year test as before, but now made on opening_date, which comes from
                    // the last first_set row read.
                    if (opening_date.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                    {
                        // Example: 150 distinct dates this year plus an opening day count of 40
                        // gives year_days = 190.
                        year_days = day_dt.Rows.Count + Convert.ToInt32(year_opening.Split(new char[] { ',' })[0]);
                    }
                    else
                    {
                        year_days = day_dt.Rows.Count;
                    }
                }
                else
                {
                    year_days = day_dt.Rows.Count;
                }
                day_dt.Rows.Clear();
                // The all-time range has no start. It compares with a strict < against the same
                // end value, whereas the month and year ranges use between.
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = day_dt.NewRow();
                    row["date"] = this.Dbreader[0];
                    day_dt.Rows.Add(row);
                }
                this.Dbreader.Close();
                if (all_opening != "0")
                {
                    // Part 0 of all_opening is added with no date test, which matches how
                    // all_opening was chosen.
                    all_days = day_dt.Rows.Count + Convert.ToInt32(all_opening.Split(new char[] { ',' })[0]);
                }
                else
                {
                    all_days = day_dt.Rows.Count;
                }
                // The single result row is created here, holding the three day counts. Every later
                // query writes into Rows[0], so this row has to exist before them.
                row = aver_dt.NewRow();
                row["aver_month_day"] = month_days;
                row["aver_year_day"] = year_days;
                row["aver_all_day"] = all_days;
                aver_dt.Rows.Add(row);
                // count returns one row even when nothing matches, so the empty-string check below
                // does not skip it. With no matches and month_days of 0, the result is 0/0, which
                // gives NaN.
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (month_opening != "0")
                        {
                            if (opening_date.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // Part 1 of the opening balance is added to the count before
                                // dividing. Example: 30 matches, an opening part of 10 and
                                // month_days of 20 give (30 + 10) / 20 = 2.
                                aver_dt.Rows[0]["aver_month_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(month_opening.Split(new char[] { ',' })[1])) / month_days);
                            }
                            else
                            {
                                // The division is in double. If month_days is 0 the result is Infinity
                                // or NaN rather than an exception.
                                aver_dt.Rows[0]["aver_month_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                            }
                        }
                        else
                        {
                            // With no opening balance, the average is the plain count divided by
                            // month_days.
                            aver_dt.Rows[0]["aver_month_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // This is the year counterpart of the month query and uses the same opening part
                // 1, now divided by year_days.
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (year_opening != "0")
                        {
                            if (opening_date.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                // Example: 380 matches, an opening part of 0 and year_days of 190
                                // give 2.
                                aver_dt.Rows[0]["aver_year_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(year_opening.Split(new char[] { ',' })[1])) / year_days);
                            }
                            else
                            {
                                aver_dt.Rows[0]["aver_year_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                            }
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_year_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // The all-time count uses the same strict < bound as the all-time day count, so
                // the count and its divisor cover the same dates.
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (all_opening != "0")
                        {
                            // Opening part 1 is added without a date check, in the same way as
                            // all_days.
                            aver_dt.Rows[0]["aver_all_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(all_opening.Split(new char[] { ',' })[1])) / all_days);
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_all_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / all_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // count(*) of inputs rows with i_class=1. The three blocks that follow mirror the
                // fire_choice blocks, but they add part 2 of the opening balance instead of part
                // 1.
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (month_opening != "0")
                        {
                            if (opening_date.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // Example: 12 matches, an opening part of 3 and month_days of 5
                                // give (12 + 3) / 5 = 3.
                                aver_dt.Rows[0]["aver_month_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(month_opening.Split(new char[] { ',' })[2])) / month_days);
                            }
                            else
                            {
                                aver_dt.Rows[0]["aver_month_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                            }
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_month_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // Year range for the i_class=1 count, divided by year_days.
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (year_opening != "0")
                        {
                            if (opening_date.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                aver_dt.Rows[0]["aver_year_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(year_opening.Split(new char[] { ',' })[2])) / year_days);
                            }
                            else
                            {
                                aver_dt.Rows[0]["aver_year_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                            }
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_year_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // All-time i_class=1 count, using the same strict < bound as all_days.
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (all_opening != "0")
                        {
                            // Any opening part that Convert.ToInt64 cannot parse throws here and
                            // ends in the catch, leaving the remaining columns unset.
                            aver_dt.Rows[0]["aver_all_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(all_opening.Split(new char[] { ',' })[2])) / all_days);
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_all_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / all_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // sum gives a null when no energy row falls in the range. Its ToString is empty,
                // so the check below skips the assignment and aver_month_res stays unset.
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // This empty check matters only for the sum queries. The count queries above
                    // always return a number.
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (month_opening != "0")
                        {
                            if (opening_date.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // Part 3 of the opening balance is added to the summed res_number.
                                // It is parsed with ToInt64, so a value with a fraction throws and
                                // ends in the catch.
                                aver_dt.Rows[0]["aver_month_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(month_opening.Split(new char[] { ',' })[3])) / month_days);
                            }
                            else
                            {
                                aver_dt.Rows[0]["aver_month_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                            }
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_month_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / month_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // Year-to-date sum of res_number. A null result leaves aver_year_res unset in the
                // same way.
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (year_opening != "0")
                        {
                            if (opening_date.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                // Example: a sum of 95, an opening part of 0 and year_days of 190
                                // give 0.5.
                                aver_dt.Rows[0]["aver_year_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(year_opening.Split(new char[] { ',' })[3])) / year_days);
                            }
                            else
                            {
                                aver_dt.Rows[0]["aver_year_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                            }
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_year_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / year_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // All-time sum, using the same strict < bound as all_days.
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (all_opening != "0")
                        {
                            aver_dt.Rows[0]["aver_all_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(all_opening.Split(new char[] { ',' })[3])) / all_days);
                        }
                        else
                        {
                            aver_dt.Rows[0]["aver_all_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / all_days;
                        }
                    }
                }
                this.Dbreader.Close();
                // At this point aver_dt holds exactly one row, so the loop runs once.
                for (i = 0; i < aver_dt.Rows.Count; i++)
                {
                    // Each of the twelve values goes to com_dot as text. A column left unset
                    // reaches com_dot as an empty string.
                    aver_dt.Rows[i]["aver_month_day"] = this.com_dot(aver_dt.Rows[i]["aver_month_day"].ToString());
                    aver_dt.Rows[i]["aver_year_day"] = this.com_dot(aver_dt.Rows[i]["aver_year_day"].ToString());
                    aver_dt.Rows[i]["aver_all_day"] = this.com_dot(aver_dt.Rows[i]["aver_all_day"].ToString());
                    aver_dt.Rows[i]["aver_month_fire"] = this.com_dot(aver_dt.Rows[i]["aver_month_fire"].ToString());
                    aver_dt.Rows[i]["aver_year_fire"] = this.com_dot(aver_dt.Rows[i]["aver_year_fire"].ToString());
                    aver_dt.Rows[i]["aver_all_fire"] = this.com_dot(aver_dt.Rows[i]["aver_all_fire"].ToString());
                    aver_dt.Rows[i]["aver_month_park"] = this.com_dot(aver_dt.Rows[i]["aver_month_park"].ToString());
                    aver_dt.Rows[i]["aver_year_park"] = this.com_dot(aver_dt.Rows[i]["aver_year_park"].ToString());
                    aver_dt.Rows[i]["aver_all_park"] = this.com_dot(aver_dt.Rows[i]["aver_all_park"].ToString());
                    aver_dt.Rows[i]["aver_month_res"] = this.com_dot(aver_dt.Rows[i]["aver_month_res"].ToString());
                    aver_dt.Rows[i]["aver_year_res"] = this.com_dot(aver_dt.Rows[i]["aver_year_res"].ToString());
                    aver_dt.Rows[i]["aver_all_res"] = this.com_dot(aver_dt.Rows[i]["aver_all_res"].ToString());
                }
            }
            catch (Exception exception)
            {
                // A failing step can leave Dbreader open. Closing it frees Dbcomm's connection for
                // the next query issued through this object.
                if (this.Dbreader != null) this.Dbreader.Close();
                // The exception is handed to this.exception and is not rethrown, so execution
                // continues to the return with whatever aver_dt holds.
                this.exception(exception.ToString());
            }
            // Callers should check the row count and the column values, because a caught failure
            // returns a partly filled table.
            return aver_dt;
        }
    }
}
