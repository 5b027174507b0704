namespace Cremation
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class DBCONN
    {
        /// <summary>
        /// Builds a one-row table of averages up to the given day for the month, the year and all
        /// time: working days, burn jobs, class-1 intakes and summed remains. On any failure the
        /// error is reported through exception() and the table is returned as filled so far,
        /// possibly with no row.
        /// </summary>
        private System.Data.DataTable get_average_operation(string date)
        {
            int i;
            System.Data.DataTable table = new System.Data.DataTable("day");
            System.Data.DataTable table2 = new System.Data.DataTable("average");
            System.Data.DataRow row;
            DateTime time = Convert.ToDateTime(date);
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            // str, str2 and str3 hold the month, year and all-time opening balances from
            // first_set. "0" means no usable balance was found. When one is set it has four
            // comma-separated parts: day count, burn jobs, class-1 intakes and remains, in that
            // order.
            string str = "0";
            string str2 = "0";
            string str3 = "0";
            // str4 keeps the first ten characters ("yyyy-MM-dd") of fs_date from the last
            // first_set row read. It stays empty when first_set has no rows.
            string str4 = "";
            try
            {
                table.Columns.Add("date");
                table2.Columns.Add("aver_month_day");
                table2.Columns.Add("aver_year_day");
                table2.Columns.Add("aver_all_day");
                table2.Columns.Add("aver_month_fire");
                table2.Columns.Add("aver_year_fire");
                table2.Columns.Add("aver_all_fire");
                table2.Columns.Add("aver_month_park");
                table2.Columns.Add("aver_year_park");
                table2.Columns.Add("aver_all_park");
                table2.Columns.Add("aver_month_res");
                table2.Columns.Add("aver_year_res");
                table2.Columns.Add("aver_all_res");
                // Counts the distinct input dates from the start of the month to the end of the
                // given day. Each date counts as one working day, so several inputs on one date
                // still count once.
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = table.NewRow();
                    row["date"] = this.Dbreader[0];
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select fs_aver1,fs_aver2,fs_aver3,fs_date from first_set";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // Only a value with exactly four parts is taken, so later Split(...)[0..3]
                    // reads cannot go out of range.
                    if (this.Dbreader["fs_aver1"].ToString() != "")
                    {
                        if (this.Dbreader["fs_aver1"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // The month balance applies only when fs_date falls in the same year
                            // and month as the report date. The "u" format begins "yyyy-MM", so
                            // the first 7 characters compare year and month.
                            if (this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                str = this.Dbreader["fs_aver1"].ToString();
                            }
                        }
                    }
                    if (this.Dbreader["fs_aver2"].ToString() != "")
                    {
                        if (this.Dbreader["fs_aver2"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // The year balance needs only the same year, which is the first 4
                            // characters of the "u" string.
                            if (this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                str2 = this.Dbreader["fs_aver2"].ToString();
                            }
                        }
                    }
                    if (this.Dbreader["fs_aver3"].ToString() != "")
                    {
                        if (this.Dbreader["fs_aver3"].ToString().Split(new char[] { ',' }).Length == 4)
                        {
                            // The all-time balance has no date test and applies to any report
                            // date.
                            str3 = this.Dbreader["fs_aver3"].ToString();
                        }
                    }
                    // When several rows exist, each one overwrites str4. The later date checks
                    // therefore use the last row's date, while str, str2 and str3 keep the last
                    // row that passed their own tests.
                    str4 = this.Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                }
                this.Dbreader.Close();
                // The date is checked again against str4, since str may come from an earlier row
                // than the one str4 was taken from.
                if (str != "0")
                {
                    // If str is set, str4 must hold a date, so Substring(0, 7) is safe here.
                    if (str4.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                    {
                        // Example: 12 distinct dates this month plus an opening day count of 8
                        // gives num2 = 20.
                        num2 = table.Rows.Count + Convert.ToInt32(str.Split(new char[] { ',' })[0]);
                    }
                    else
                    {
                        num2 = table.Rows.Count;
                    }
                }
                else
                {
                    num2 = table.Rows.Count;
                }
                // The table is reused for each range, so it must be cleared first or the year
                // count would include the month's rows.
                table.Rows.Clear();
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = table.NewRow();
                    row["date"] = this.Dbreader[0];
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
                if (str2 != "0")
                {
                    if (str4.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                    {
                        num3 = table.Rows.Count + Convert.ToInt32(str2.Split(new char[] { ',' })[0]);
                    }
                    else
                    {
                        num3 = table.Rows.Count;
                    }
                }
                else
                {
                    num3 = table.Rows.Count;
                }
                table.Rows.Clear();
                // This range uses "<" and has no lower bound, unlike the "between" used for month
                // and year, so the end instant itself is left out.
                this.Dbcomm.CommandText = "select DISTINCT(i_date) from inputs where i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = table.NewRow();
                    row["date"] = this.Dbreader[0];
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
                if (str3 != "0")
                {
                    num4 = table.Rows.Count + Convert.ToInt32(str3.Split(new char[] { ',' })[0]);
                }
                else
                {
                    num4 = table.Rows.Count;
                }
                // The day counts go in first. Each later block writes into Rows[0], so this row
                // must exist before they run.
                row = table2.NewRow();
                row["aver_month_day"] = num2;
                row["aver_year_day"] = num3;
                row["aver_all_day"] = num4;
                table2.Rows.Add(row);
                // count() returns a single row. An empty value skips the assignment and leaves the
                // column DBNull.
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str != "0")
                        {
                            if (str4.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // The opening burn count, part [1], is added before dividing by
                                // the day count that already includes the opening days. Example:
                                // (30 + 10) / 20 = 2.
                                table2.Rows[0]["aver_month_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str.Split(new char[] { ',' })[1])) / ((double) num2));
                            }
                            else
                            {
                                // The division is in double. If num2 is 0 the result is Infinity
                                // or NaN rather than an exception.
                                table2.Rows[0]["aver_month_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num2;
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_month_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num2;
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str2 != "0")
                        {
                            if (str4.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                table2.Rows[0]["aver_year_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str2.Split(new char[] { ',' })[1])) / ((double) num3));
                            }
                            else
                            {
                                table2.Rows[0]["aver_year_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_year_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select count(fire_choice) from inputs where fire_choice=1 and i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str3 != "0")
                        {
                            table2.Rows[0]["aver_all_fire"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str3.Split(new char[] { ',' })[1])) / ((double) num4));
                        }
                        else
                        {
                            table2.Rows[0]["aver_all_fire"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num4;
                        }
                    }
                }
                this.Dbreader.Close();
                // Class-1 intakes use part [2] of the balance.
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str != "0")
                        {
                            if (str4.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                table2.Rows[0]["aver_month_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str.Split(new char[] { ',' })[2])) / ((double) num2));
                            }
                            else
                            {
                                table2.Rows[0]["aver_month_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num2;
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_month_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num2;
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str2 != "0")
                        {
                            if (str4.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                table2.Rows[0]["aver_year_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str2.Split(new char[] { ',' })[2])) / ((double) num3));
                            }
                            else
                            {
                                table2.Rows[0]["aver_year_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_year_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select count(*) from inputs where i_class=1 and i_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str3 != "0")
                        {
                            table2.Rows[0]["aver_all_park"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str3.Split(new char[] { ',' })[2])) / ((double) num4));
                        }
                        else
                        {
                            table2.Rows[0]["aver_all_park"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num4;
                        }
                    }
                }
                this.Dbreader.Close();
                // The remains come from the energy table's e_date, but the divisor is still the
                // count of input days from the inputs table. The result is an amount per working
                // day, where a working day is a date with at least one input.
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" + this.make_start(time, "month") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // sum() over no rows gives a null value, which reads as "". The column is then
                    // left unset.
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str != "0")
                        {
                            if (str4.Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                            {
                                // The remains use part [3] of the balance.
                                table2.Rows[0]["aver_month_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str.Split(new char[] { ',' })[3])) / ((double) Convert.ToInt64(num2.ToString())));
                            }
                            else
                            {
                                table2.Rows[0]["aver_month_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / Convert.ToInt64(num2.ToString());
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_month_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / Convert.ToInt64(num2.ToString());
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date between cdate('" + this.make_start(time, "year") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str2 != "0")
                        {
                            if (str4.Substring(0, 4) == Convert.ToDateTime(date).ToString("u").Substring(0, 4))
                            {
                                table2.Rows[0]["aver_year_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str2.Split(new char[] { ',' })[3])) / ((double) num3));
                            }
                            else
                            {
                                table2.Rows[0]["aver_year_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                            }
                        }
                        else
                        {
                            table2.Rows[0]["aver_year_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num3;
                        }
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select sum(res_number) from energy where e_date<cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        if (str3 != "0")
                        {
                            table2.Rows[0]["aver_all_res"] = ((Convert.ToDouble(this.Dbreader[0].ToString()) + Convert.ToInt64(str3.Split(new char[] { ',' })[3])) / ((double) num4));
                        }
                        else
                        {
                            table2.Rows[0]["aver_all_res"] = Convert.ToDouble(this.Dbreader[0].ToString()) / num4;
                        }
                    }
                }
                this.Dbreader.Close();
                // Every column is passed through com_dot as text, including the whole-number day
                // counts. A column left DBNull goes in as "".
                for (i = 0; i < table2.Rows.Count; i++)
                {
                    table2.Rows[i]["aver_month_day"] = this.com_dot(table2.Rows[i]["aver_month_day"].ToString());
                    table2.Rows[i]["aver_year_day"] = this.com_dot(table2.Rows[i]["aver_year_day"].ToString());
                    table2.Rows[i]["aver_all_day"] = this.com_dot(table2.Rows[i]["aver_all_day"].ToString());
                    table2.Rows[i]["aver_month_fire"] = this.com_dot(table2.Rows[i]["aver_month_fire"].ToString());
                    table2.Rows[i]["aver_year_fire"] = this.com_dot(table2.Rows[i]["aver_year_fire"].ToString());
                    table2.Rows[i]["aver_all_fire"] = this.com_dot(table2.Rows[i]["aver_all_fire"].ToString());
                    table2.Rows[i]["aver_month_park"] = this.com_dot(table2.Rows[i]["aver_month_park"].ToString());
                    table2.Rows[i]["aver_year_park"] = this.com_dot(table2.Rows[i]["aver_year_park"].ToString());
                    table2.Rows[i]["aver_all_park"] = this.com_dot(table2.Rows[i]["aver_all_park"].ToString());
                    table2.Rows[i]["aver_month_res"] = this.com_dot(table2.Rows[i]["aver_month_res"].ToString());
                    table2.Rows[i]["aver_year_res"] = this.com_dot(table2.Rows[i]["aver_year_res"].ToString());
                    table2.Rows[i]["aver_all_res"] = this.com_dot(table2.Rows[i]["aver_all_res"].ToString());
                }
            }
            catch (Exception exception)
            {
                if (this.Dbreader != null) this.Dbreader.Close();
                this.exception(exception.ToString());
            }
            return table2;
        }
    }
}
