/*
 * Builds the data tables for a daily work report and holds a helper that writes a number in Korean
 * words ending in 원정. One table builder lists the day's intake records, and for each it derives a
 * type, date, memo, sex marker, d_years value and short address. The other gathers day,
 * month-to-date and cumulative energy figures. Both builders send every query through the class's
 * shared Dbcomm and Dbreader, so each reader is closed before the next command runs. On any
 * exception they close the reader, pass the text to exception and return whatever rows were
 * filled.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace Cremation
{
    public partial class DBCONN
    {
        /// <summary>
        /// Returns one row per inputs record dated on the given day, ordered by issue descending.
        /// The left joins keep records that have no deceased, park, grave or outputs row and leave
        /// those fields empty. Only park, grave and outputs rows with type 0 are joined.
        /// </summary>
        private DataTable dt_work_sublist(string date)
        {
            // This conversion sits outside the try block, so an unparseable date string throws to
            // the caller instead of reaching exception.
            DateTime date_form = Convert.ToDateTime(date);
            DataTable work_list_dt = new DataTable("work_list2");
            work_list_dt.Columns.Add("i_num2");
            work_list_dt.Columns.Add("work_d_name2");
            work_list_dt.Columns.Add("work_d_sex2");
            work_list_dt.Columns.Add("work_d_year2");
            work_list_dt.Columns.Add("work_d_add2");
            work_list_dt.Columns.Add("work_d_type2");
            work_list_dt.Columns.Add("work_d_issue2");
            work_list_dt.Columns.Add("work_d_memo2");
            work_list_dt.Columns.Add("work_d_date2");
            work_list_dt.Columns.Add("list_number2");
            try
            {
                // The select list fixes the GetDateTime indexes used below: 13 is p_date, 14 is
                // g_date and 15 is o_date. The day bounds are inserted as text, and cdate turns
                // them into dates inside the query.
                Dbcomm.CommandText = "select ins.i_date,ins.i_num,ins.i_class,ins.issue,ins.sub_type,ins.exemption,dc.d_name,dc.d_number,dc.d_years,dc.d_address1,dc.d_memo,pa.p_number,pa.p_price,pa.p_date,gr.g_date,op.o_date from ((((inputs as ins LEFT JOIN deceased as dc ON ins.i_num=dc.i_num) LEFT JOIN park as pa ON (ins.i_num=pa.i_num and pa.p_type=0)) LEFT JOIN grave as gr ON (ins.i_num=gr.i_num and gr.g_type=0)) LEFT JOIN outputs as op ON (ins.i_num=op.i_num and op.o_type=0)) where ins.i_date between cdate('" + this.make_start(date_form, "day") + "') and cdate('" + this.make_end(date_form, "day") + "') order by ins.issue desc";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    DataRow row = work_list_dt.NewRow();
                    row["i_num2"] = Dbreader["i_num"];
                    // An issue value of 7 is stored as " (7) ", spaces included.
                    row["work_d_issue2"] = " (" + Dbreader["issue"] + ") ";
                    // With sub_type "0", i_class alone picks the single date and type; any class
                    // other than "1" or "2" falls through to the outputs date. A missing joined
                    // row leaves the date empty.
                    if (Dbreader["sub_type"].ToString() == "0")
                    {
                        if (Dbreader["i_class"].ToString() == "1")
                        {
                            // Format "u" gives yyyy-MM-dd HH:mm:ssZ, so the first ten characters
                            // are the date alone. An empty p_date leaves the date cell empty, but
                            // the type is still set.
                            if (Dbreader["p_date"].ToString() != "")
                                row["work_d_date2"] = Dbreader.GetDateTime(13).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "봉안";
                            // The park number goes into the memo, e.g. p_number 12 gives ",
                            // (봉안번호:12)".
                            row["work_d_memo2"] = ", (봉안번호:" + Dbreader["p_number"] + ")";
                        }
                        else if (Dbreader["i_class"].ToString() == "2")
                        {
                            if (Dbreader["g_date"].ToString() != "")
                                row["work_d_date2"] = Dbreader.GetDateTime(14).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "유택";
                        }
                        else
                        {
                            if (Dbreader["o_date"].ToString() != "")
                                row["work_d_date2"] = Dbreader.GetDateTime(15).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "반출";
                        }
                    }
                    else
                    {
                        // Without sub_type "0" these checks run one after another, so a later
                        // match overwrites the date and type: outputs wins over grave, and grave
                        // wins over park. The park memo set here stays in the cell even when the
                        // type later changes.
                        if (Dbreader["p_number"].ToString() != "")
                        {
                            row["work_d_date2"] = Dbreader.GetDateTime(13).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "봉안";
                            row["work_d_memo2"] = ", (봉안번호:" + Dbreader["p_number"] + ")";
                        }
                        if (Dbreader["g_date"].ToString() != "")
                        {
                            row["work_d_date2"] = Dbreader.GetDateTime(14).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "유택";
                        }
                        if (Dbreader["o_date"].ToString() != "")
                        {
                            row["work_d_date2"] = Dbreader.GetDateTime(15).ToString("u").Substring(0, 10);
                            row["work_d_type2"] = "반출";
                        }
                    }
                    // For 봉안 rows the exemption is appended to the park memo, giving ",
                    // (봉안번호:12)-" followed by the exemption. For any other type a non-empty
                    // exemption replaces the whole memo with "-" plus the exemption. An empty
                    // exemption leaves the memo as it was.
                    if (row["work_d_type2"].ToString() == "봉안" && Dbreader["exemption"].ToString() != "")
                    {
                        row["work_d_memo2"] = row["work_d_memo2"].ToString() + "-" + Dbreader["exemption"].ToString();
                    }
                    else if (Dbreader["exemption"].ToString() != "")
                    {
                        row["work_d_memo2"] = "-" + Dbreader["exemption"].ToString();
                    }
                    row["work_d_name2"] = Dbreader["d_name"];
                    // d_number values without a dash, or with nothing after it, get no sex marker,
                    // just the opening bracket, so the year cell still closes it.
                    if (Dbreader["d_number"].ToString().Split('-').Length > 1 && Dbreader["d_number"].ToString().Split('-')[1] != "")
                    {
                        // Only the first character after the first dash is tested: "1" gives 남,
                        // and any other character gives 여.
                        if (Dbreader["d_number"].ToString().Split('-')[1].Substring(0, 1) == "1")
                        {
                            row["work_d_sex2"] = "(남,";
                        }
                        else
                        {
                            row["work_d_sex2"] = "(여,";
                        }
                    }
                    else
                    {
                        row["work_d_sex2"] = "(";
                    }
                    // The year cell supplies the closing bracket, so the sex and year cells
                    // together read like (남,75).
                    row["work_d_year2"] = Dbreader["d_years"] + ")";
                    // Addresses of three or fewer space-separated words are shown whole with a
                    // trailing comma. Longer ones are cut to two words, e.g. four words w0 w1 w2
                    // w3 give "w2,w3,".
                    if (Dbreader["d_address1"].ToString().Split(' ').Length > 3)
                    {
                        // When the fourth of at least five words is 김해시, the fourth and fifth words
                        // are shown; otherwise the third and fourth are shown.
                        if (Dbreader["d_address1"].ToString().Split(' ').Length > 4 && Dbreader["d_address1"].ToString().Split(' ')[3] == "김해시")
                        {
                            row["work_d_add2"] = Dbreader["d_address1"].ToString().Split(' ')[3] + "," + Dbreader["d_address1"].ToString().Split(' ')[4] + ",";
                        }
                        else
                        {
                            row["work_d_add2"] = Dbreader["d_address1"].ToString().Split(' ')[2] + "," + Dbreader["d_address1"].ToString().Split(' ')[3] + ",";
                        }
                    }
                    else
                    {
                        row["work_d_add2"] = Dbreader["d_address1"].ToString() + ",";
                    }
                    work_list_dt.Rows.Add(row);
                    // DoEvents lets the window handle pending messages between rows, so the
                    // interface keeps responding during a long read.
                    Application.DoEvents();
                }
                Dbreader.Close();
                // Rows are numbered in groups of 17 after the read: indexes 0–16 get 1, indexes
                // 17–33 get 2, and so on.
                for (int i = 0; i < work_list_dt.Rows.Count; i++)
                {
                    work_list_dt.Rows[i]["list_number2"] = (i / 17) + 1;
                }
            }
            catch (Exception ex)
            {
                // The reader is closed here because the shared connection can serve only one open
                // OleDb reader, and later queries reuse it.
                if (Dbreader != null) Dbreader.Close();
                this.exception(ex.ToString());
            }
            // After a failure inside the loop, the rows added so far are returned without
            // list_number2, because the numbering runs only after the loop.
            return work_list_dt;
        }

        /// <summary>
        /// Writes a non-negative number as Korean number words followed by " 원정", e.g. 12345 gives
        /// "일만이천삼백사십오 원정". It works one four-digit group at a time, from the lowest group up, and
        /// prepends text so the result reads from the highest digit down.
        /// </summary>
        private string Number2Hangle(long num)
        {
            // han1 maps a digit to its word, and index 0 is empty so zeros print nothing. han2
            // gives the place unit by position in a padded group, thousands first. han3 gives the
            // group unit by group number counted from the right.
            string[] han1 = new string[] { "", "일", "이", "삼", "사", "오", "육", "칠", "팔", "구" };
            string[] han2 = new string[] { "천", "백", "십", "" };
            string[] han3 = new string[] { "", "만", "억", "조" };

            ArrayList list = new ArrayList();
            string tmprst = "";
            string rst = "";
            int cnt;
            int len;
            int i;

            /* '만', '억' 기준으로 4자리씩 끊어서 배열에 담는다. */
            tmprst = num.ToString();
            // Cuts groups of four digits off the right end, so list[0] holds the lowest group:
            // 123456789 gives "6789", "2345" and "1".
            while (tmprst.Length > 0)
            {
                if (tmprst.Length > 4)
                {
                    len = 4;
                }
                else
                {
                    len = tmprst.Length;
                }

                list.Add(tmprst.Substring(tmprst.Length - len, len));
                tmprst = tmprst.Substring(0, tmprst.Length - len);
            }

            for (cnt = 0; cnt < (list.Count); cnt++)
            {
                /* 배열의 4자리 단위로 변환 */
                tmprst = (string)list[cnt];

                if (tmprst.Length < 4)
                {
                    // Padding lines each digit up with its han2 position, e.g. "45" becomes
                    // "0045", so 4 lands on 십.
                    tmprst = tmprst.PadLeft(4, '0');
                }

                /* 빈 단위면 '만', '억', '조' 단위 표시를 건너뛴다 */
                if (int.Parse(tmprst) != 0)
                {
                    // The group unit is prepended before this group's digits are, so it ends up
                    // right after them. For 10000 the group "0001" first gives "만", then "일만".
                    rst = han3[cnt] + rst;
                }

                // Walks the digits from ones to thousands, prepending each digit with its place
                // unit. A zero digit adds nothing at all.
                for (i = 3; i >= 0; i--)
                {
                    string unit = han2[i];

                    if (tmprst.Substring(i, 1) == "0")
                    {
                        unit = "";
                    }

                    rst = han1[int.Parse(tmprst.Substring(i, 1))] + unit + rst;
                }
            }

            // Zero becomes the group "0000", which adds no text, so the method returns an empty
            // string without the suffix.
            if (rst != "")
            {
                rst = rst + " 원정";
            }

            return rst;
        }

        /// <summary>
        /// Returns the "energy" table with a single row of day, month-to-date and cumulative
        /// figures for fire, boiler, e_corn_worm (the air columns), generator, electricity and
        /// water, plus the day's memo. Each result column sums the first four figures. The
        /// cumulative figures are the fs_energy2 baseline from first_set plus the energy records
        /// after the end of fs_date's day.
        /// </summary>
        private DataTable get_energy_data(string date)
        {
            DataTable en_dt = new DataTable("energy");
            DataRow row;
            // Parsed outside the try block, so a bad date string throws to the caller.
            DateTime date_form = Convert.ToDateTime(date);
            string st_energy_date = "";
            try
            {
                en_dt.Columns.Add("w_day_fire");
                en_dt.Columns.Add("w_mon_fire");
                en_dt.Columns.Add("w_year_fire");
                en_dt.Columns.Add("w_day_boiler");
                en_dt.Columns.Add("w_mon_boiler");
                en_dt.Columns.Add("w_year_boiler");
                en_dt.Columns.Add("w_day_air");
                en_dt.Columns.Add("w_mon_air");
                en_dt.Columns.Add("w_year_air");
                en_dt.Columns.Add("w_day_gener");
                en_dt.Columns.Add("w_mon_gener");
                en_dt.Columns.Add("w_year_gener");
                en_dt.Columns.Add("w_day_result");
                en_dt.Columns.Add("w_mon_result");
                en_dt.Columns.Add("w_year_result");
                en_dt.Columns.Add("w_day_elect");
                en_dt.Columns.Add("w_mon_elect");
                en_dt.Columns.Add("w_year_elect");
                en_dt.Columns.Add("w_day_water");
                en_dt.Columns.Add("w_mon_water");
                en_dt.Columns.Add("w_year_water");
                en_dt.Columns.Add("w_etc_memo");

                // An aggregate without GROUP BY returns exactly one row even when no records
                // match, so Rows[0] exists for the later queries. With no records every sum is
                // empty and the result is left empty with them.
                Dbcomm.CommandText = "select sum(e_fire),sum(e_boiler),sum(e_corn_worm),sum(e_generator),sum(e_electric),sum(e_water) from energy where e_date between cdate('" + make_start(date_form, "day") + "') and cdate('" + make_end(date_form, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    row = en_dt.NewRow();
                    row["w_day_fire"] = Dbreader[0];
                    row["w_day_boiler"] = Dbreader[1];
                    row["w_day_air"] = Dbreader[2];
                    row["w_day_gener"] = Dbreader[3];
                    // Electricity and water stay out of the result, e.g. sums of 10, 5, 3 and 2
                    // give 20 whatever e_electric holds.
                    if (Dbreader[0].ToString() != "")
                        row["w_day_result"] = Convert.ToDouble(Dbreader[0].ToString()) + Convert.ToDouble(Dbreader[1].ToString()) + Convert.ToDouble(Dbreader[2].ToString()) + Convert.ToDouble(Dbreader[3].ToString());
                    row["w_day_elect"] = Dbreader[4];
                    row["w_day_water"] = Dbreader[5];
                    en_dt.Rows.Add(row);
                }
                Dbreader.Close();

                // The month-to-date range runs from make_start of the month to the end of the
                // given day. Its values go into the row the day query added.
                Dbcomm.CommandText = "select sum(e_fire),sum(e_boiler),sum(e_corn_worm),sum(e_generator),sum(e_electric),sum(e_water) from energy where e_date between cdate('" + make_start(date_form, "month") + "') and cdate('" + make_end(date_form, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    en_dt.Rows[0]["w_mon_fire"] = Dbreader[0];
                    en_dt.Rows[0]["w_mon_boiler"] = Dbreader[1];
                    en_dt.Rows[0]["w_mon_air"] = Dbreader[2];
                    en_dt.Rows[0]["w_mon_gener"] = Dbreader[3];
                    if (Dbreader[0].ToString() != "")
                        en_dt.Rows[0]["w_mon_result"] = Convert.ToDouble(Dbreader[0].ToString()) + Convert.ToDouble(Dbreader[1].ToString()) + Convert.ToDouble(Dbreader[2].ToString()) + Convert.ToDouble(Dbreader[3].ToString());
                    en_dt.Rows[0]["w_mon_elect"] = Dbreader[4];
                    en_dt.Rows[0]["w_mon_water"] = Dbreader[5];
                }
                Dbreader.Close();

                // With no lower bound, this sums every record before the end of the given day, so
                // the w_year columns start as a running total and not a calendar-year total.
                Dbcomm.CommandText = "select sum(e_fire),sum(e_boiler),sum(e_corn_worm),sum(e_generator),sum(e_electric),sum(e_water) from energy where e_date < cdate('" + make_end(date_form, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    en_dt.Rows[0]["w_year_fire"] = Dbreader[0];
                    en_dt.Rows[0]["w_year_boiler"] = Dbreader[1];
                    en_dt.Rows[0]["w_year_air"] = Dbreader[2];
                    en_dt.Rows[0]["w_year_gener"] = Dbreader[3];
                    if (Dbreader[0].ToString() != "")
                        en_dt.Rows[0]["w_year_result"] = Convert.ToDouble(Dbreader[0].ToString()) + Convert.ToDouble(Dbreader[1].ToString()) + Convert.ToDouble(Dbreader[2].ToString()) + Convert.ToDouble(Dbreader[3].ToString());
                    en_dt.Rows[0]["w_year_elect"] = Dbreader[4];
                    en_dt.Rows[0]["w_year_water"] = Dbreader[5];
                }
                Dbreader.Close();

                // st_energy_date keeps fs_date from the last first_set row read, and that value
                // drives the subtraction below.
                Dbcomm.CommandText = "select fs_energy1,fs_energy2,fs_date from first_set";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    st_energy_date = Dbreader[2].ToString();
                    if (Dbreader["fs_energy1"].ToString() != "")
                    {
                        // fs_energy1 counts only when fs_date falls in the same year and month as
                        // the report date, compared as the yyyy-MM prefix.
                        if (Dbreader.GetDateTime(2).ToString("u").Substring(0, 7) == Convert.ToDateTime(date).ToString("u").Substring(0, 7))
                        {
                            // The field count must be exactly seven. Fields 0–3 add to fire,
                            // boiler, air and generator, fields 5 and 6 add to electricity and
                            // water, and field 4 is not read. For "1,2,3,4,9,5,6" the 9 is
                            // ignored.
                            if (Dbreader["fs_energy1"].ToString().Split(',').Length == 7)
                            {
                                en_dt.Rows[0]["w_mon_fire"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_fire"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[0]);
                                en_dt.Rows[0]["w_mon_boiler"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_boiler"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[1]);
                                en_dt.Rows[0]["w_mon_air"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_air"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[2]);
                                en_dt.Rows[0]["w_mon_gener"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_gener"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[3]);
                                en_dt.Rows[0]["w_mon_elect"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_elect"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[5]);
                                en_dt.Rows[0]["w_mon_water"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_water"].ToString()) + Convert.ToDouble(Dbreader["fs_energy1"].ToString().Split(',')[6]);
                                en_dt.Rows[0]["w_mon_result"] = Convert.ToDouble(en_dt.Rows[0]["w_mon_fire"]) + Convert.ToDouble(en_dt.Rows[0]["w_mon_boiler"]) + Convert.ToDouble(en_dt.Rows[0]["w_mon_air"]) + Convert.ToDouble(en_dt.Rows[0]["w_mon_gener"]);
                            }
                        }
                    }
                    if (Dbreader["fs_energy2"].ToString() != "")
                    {
                        // The fs_energy2 baseline is added to the cumulative figures whatever
                        // month the report date falls in.
                        if (Dbreader["fs_energy2"].ToString().Split(',').Length == 7)
                        {
                            en_dt.Rows[0]["w_year_fire"] = Convert.ToDouble(en_dt.Rows[0]["w_year_fire"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[0]);
                            en_dt.Rows[0]["w_year_boiler"] = Convert.ToDouble(en_dt.Rows[0]["w_year_boiler"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[1]);
                            en_dt.Rows[0]["w_year_air"] = Convert.ToDouble(en_dt.Rows[0]["w_year_air"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[2]);
                            en_dt.Rows[0]["w_year_gener"] = Convert.ToDouble(en_dt.Rows[0]["w_year_gener"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[3]);
                            en_dt.Rows[0]["w_year_elect"] = Convert.ToDouble(en_dt.Rows[0]["w_year_elect"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[5]);
                            en_dt.Rows[0]["w_year_water"] = Convert.ToDouble(en_dt.Rows[0]["w_year_water"].ToString()) + Convert.ToDouble(Dbreader["fs_energy2"].ToString().Split(',')[6]);
                        }
                    }
                }
                Dbreader.Close();
                
                // Subtracts everything recorded up to the end of fs_date's day, so the baseline
                // replaces those records. Example: baseline 1000 and records of 300 up to fs_date
                // plus 50 after it give 1000 + 350 − 300 = 1050.
                if (st_energy_date != "")
                {
                    Dbcomm.CommandText = "select sum(e_fire),sum(e_boiler),sum(e_corn_worm),sum(e_generator),sum(e_electric),sum(e_water) from energy where e_date < cdate('" + make_end(Convert.ToDateTime(st_energy_date), "day") + "')";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        // Every value here is converted as Int64 except electricity, which uses
                        // Double.
                        en_dt.Rows[0]["w_year_fire"] = Convert.ToInt64(en_dt.Rows[0]["w_year_fire"].ToString()) - Convert.ToInt64(Dbreader[0].ToString());
                        en_dt.Rows[0]["w_year_boiler"] = Convert.ToInt64(en_dt.Rows[0]["w_year_boiler"].ToString()) - Convert.ToInt64(Dbreader[1].ToString());
                        en_dt.Rows[0]["w_year_air"] = Convert.ToInt64(en_dt.Rows[0]["w_year_air"].ToString()) - Convert.ToInt64(Dbreader[2].ToString());
                        en_dt.Rows[0]["w_year_gener"] = Convert.ToInt64(en_dt.Rows[0]["w_year_gener"].ToString()) - Convert.ToInt64(Dbreader[3].ToString());
                        en_dt.Rows[0]["w_year_elect"] = Convert.ToDouble(en_dt.Rows[0]["w_year_elect"].ToString()) - Convert.ToDouble(Dbreader[4].ToString());
                        en_dt.Rows[0]["w_year_water"] = Convert.ToInt64(en_dt.Rows[0]["w_year_water"].ToString()) - Convert.ToInt64(Dbreader[5].ToString());
                    }
                    Dbreader.Close();
                }

                // The cumulative result is recomputed after the baseline and subtraction, as the
                // month result is after the fs_energy1 additions.
                if (en_dt.Rows[0]["w_year_fire"].ToString() != "")
                    en_dt.Rows[0]["w_year_result"] = Convert.ToDouble(en_dt.Rows[0]["w_year_fire"]) + Convert.ToDouble(en_dt.Rows[0]["w_year_boiler"]) + Convert.ToDouble(en_dt.Rows[0]["w_year_air"]) + Convert.ToDouble(en_dt.Rows[0]["w_year_gener"]);

                // Each non-empty detail overwrites the memo, so the last one read among the day's
                // records wins.
                Dbcomm.CommandText = "select detail from energy where e_date between cdate('" + make_start(date_form, "day") + "') and cdate('" + make_end(date_form, "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader["detail"].ToString() != "")
                    {
                        en_dt.Rows[0]["w_etc_memo"] = Dbreader["detail"];
                    }
                }
                Dbreader.Close();

                // Every numeric cell is passed through com before return, and the memo is left as
                // read.
                for (int i = 0; i < en_dt.Rows.Count; i++)
                {
                    en_dt.Rows[i]["w_day_fire"] = com(en_dt.Rows[i]["w_day_fire"].ToString());
                    en_dt.Rows[i]["w_mon_fire"] = com(en_dt.Rows[i]["w_mon_fire"].ToString());
                    en_dt.Rows[i]["w_year_fire"] = com(en_dt.Rows[i]["w_year_fire"].ToString());
                    en_dt.Rows[i]["w_day_boiler"] = com(en_dt.Rows[i]["w_day_boiler"].ToString());
                    en_dt.Rows[i]["w_mon_boiler"] = com(en_dt.Rows[i]["w_mon_boiler"].ToString());
                    en_dt.Rows[i]["w_year_boiler"] = com(en_dt.Rows[i]["w_year_boiler"].ToString());
                    en_dt.Rows[i]["w_day_air"] = com(en_dt.Rows[i]["w_day_air"].ToString());
                    en_dt.Rows[i]["w_mon_air"] = com(en_dt.Rows[i]["w_mon_air"].ToString());
                    en_dt.Rows[i]["w_year_air"] = com(en_dt.Rows[i]["w_year_air"].ToString());
                    en_dt.Rows[i]["w_day_gener"] = com(en_dt.Rows[i]["w_day_gener"].ToString());
                    en_dt.Rows[i]["w_mon_gener"] = com(en_dt.Rows[i]["w_mon_gener"].ToString());
                    en_dt.Rows[i]["w_year_gener"] = com(en_dt.Rows[i]["w_year_gener"].ToString());
                    en_dt.Rows[i]["w_day_result"] = com(en_dt.Rows[i]["w_day_result"].ToString());
                    en_dt.Rows[i]["w_mon_result"] = com(en_dt.Rows[i]["w_mon_result"].ToString());
                    en_dt.Rows[i]["w_year_result"] = com(en_dt.Rows[i]["w_year_result"].ToString());
                    en_dt.Rows[i]["w_day_elect"] = com(en_dt.Rows[i]["w_day_elect"].ToString());
                    en_dt.Rows[i]["w_mon_elect"] = com(en_dt.Rows[i]["w_mon_elect"].ToString());
                    en_dt.Rows[i]["w_year_elect"] = com(en_dt.Rows[i]["w_year_elect"].ToString());
                    en_dt.Rows[i]["w_day_water"] = com(en_dt.Rows[i]["w_day_water"].ToString());
                    en_dt.Rows[i]["w_mon_water"] = com(en_dt.Rows[i]["w_mon_water"].ToString());
                    en_dt.Rows[i]["w_year_water"] = com(en_dt.Rows[i]["w_year_water"].ToString());
                }
            }
            catch (Exception ex)
            {
                // Closing the reader frees the shared connection for later callers.
                if (Dbreader != null) Dbreader.Close();
                this.exception(ex.ToString());
            }
            // After an error the table holds whatever was filled before the failure, which may be
            // no row at all if the first query failed.
            return en_dt;
        }
    }
}
