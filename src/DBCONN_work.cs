/*
 * Builds the datasets for two daily printouts from a date string. report_work_dataset gathers
 * eight tables from helper queries for the work report. print_dataset_others fills a one-row
 * receipt table for that date: energy-row prices, the admin address and position, the day's
 * cremation and park takings summed from inputs and park, totals also passed to Number2Hangle, and
 * an optional stamp image read from disk. It returns that table together with a sublist from
 * dt_work_sublist. Both methods log exceptions through exception and return whatever tables were
 * added before the failure.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.OleDb;

namespace Cremation
{
    public partial class DBCONN
    {
        //업무 보고서
        public DataSet report_work_dataset(string date)
        {
            // The initial dt and dt_member tables are replaced by the helper results below. date
            // is passed to every helper as the raw string.
            DataSet ds = new DataSet("ds_work");
            DataTable dt = new DataTable("fire_status");
            DataTable dt_member = new DataTable("using_member");
            try
            {


                ds.Tables.Add(get_energy_data(date));
                ds.Tables.Add(get_average_operation(date));
                ds.Tables.Add(get_exemption_status(date));
                // get_order_status takes the member table and the fire status table, so both must
                // be fetched first. The order of the Tables.Add calls also sets each table's index
                // in ds.
                dt_member = get_using_allmember(date);
                ds.Tables.Add(dt_member);
                dt = get_fire_status(date);
                ds.Tables.Add(dt);
                ds.Tables.Add(get_order_status(date, dt_member, dt));
                ds.Tables.Add(get_work_list(date));
                ds.Tables.Add(get_work_etc(date));
            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }
            return ds;
        }
        //업무보고서 끝

        //기타 영수증
        public DataSet print_dataset_others(string date)
        {
            DataSet ds = new DataSet("ds_work_other");
            DataTable dt = new DataTable("other_data");

            try
            {
                dt.Columns.Add("payment_year");
                dt.Columns.Add("payment_date");
                dt.Columns.Add("payment_end");
                dt.Columns.Add("payment_bank");
                dt.Columns.Add("owrner_address");
                dt.Columns.Add("owrner_place2");
                dt.Columns.Add("owrner_status2");
                dt.Columns.Add("restaurant_pricess");
                dt.Columns.Add("super_pricess");
                dt.Columns.Add("machine_pricess");
                dt.Columns.Add("bone_pricess");
                dt.Columns.Add("bag_pricess");
                dt.Columns.Add("name_pricess");
                dt.Columns.Add("fire_pricess");
                dt.Columns.Add("park_pricess");
                dt.Columns.Add("result_pricess");
                dt.Columns.Add("result_korean");
                dt.Columns.Add("restaurant_members");
                dt.Columns.Add("super_korean");
                // images22 is the only byte-array column; every other column stores strings, so
                // the numbers assigned below are kept as text.
                dt.Columns.Add("images22", System.Type.GetType("System.Byte[]"));
                dt.Columns.Add("super_etc");
                dt.Columns.Add("fire_park");
                dt.Columns.Add("fire_park_korean");
                dt.Columns.Add("super_result");
                dt.Columns.Add("super_result_korean");


                DataRow row;
                // Both stay 0 when the sum queries below return no value.
                long payment_fire = 0;
                long payment_park = 0;


                // The window runs from make_start to make_end of the parsed date with the "day"
                // unit. A date string that Convert.ToDateTime cannot parse throws FormatException
                // into the catch.
                Dbcomm.CommandText = "select e_date,payment_date,payment_bank,res_price,super_price,machine_price,bone_price,bag_price,name_price,res_number from energy where e_date between cdate('" + make_start(Convert.ToDateTime(date), "day") + "') and cdate('" + make_end(Convert.ToDateTime(date), "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // Each energy row in the window adds a row, but every later step writes to row
                    // 0 only, so any further rows keep just their energy values.
                    row = dt.NewRow();
                    row["payment_year"] = (Dbreader.GetDateTime(0).ToString("u").Substring(0, 4));
                    row["payment_date"] = (Dbreader.GetDateTime(0).Year + "년 " + Dbreader.GetDateTime(0).Month + "월 " + Dbreader.GetDateTime(0).Day + "일");
                    // Ordinal 1 is payment_date. When it is DBNull, its ToString is empty and
                    // payment_end stays empty.
                    if (Dbreader["payment_date"].ToString() != "")
                    {
                        row["payment_end"] = (Dbreader.GetDateTime(1).Year + "년 " + Dbreader.GetDateTime(1).Month + "월 " + Dbreader.GetDateTime(1).Day + "일");
                    }
                    row["payment_bank"] = Dbreader["payment_bank"];
                    row["restaurant_pricess"] = (Dbreader["res_price"].ToString());
                    row["super_pricess"] = Dbreader["super_price"];
                    row["machine_pricess"] = Dbreader["machine_price"];
                    row["bone_pricess"] = Dbreader["bone_price"];
                    row["bag_pricess"] = Dbreader["bag_price"];
                    row["name_pricess"] = Dbreader["name_price"];
                    row["restaurant_members"] = Dbreader["res_number"];
                    dt.Rows.Add(row);

                }
                Dbreader.Close();
                // A day without an energy row still gets row 0, for its cremation and park takings.
                if (dt.Rows.Count == 0)
                {
                    DateTime day = Convert.ToDateTime(date);
                    dt.Rows.Add(day.Year.ToString(), day.Year + "년 " + day.Month + "월 " + day.Day + "일");
                }

                Dbcomm.CommandText = "select a_address1,a_address2,a_place,a_position from admin";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    // Only the text between the first and any second ) is kept, followed by a
                    // space and a_address2. An a_address1 without ) leaves owrner_address empty.
                    // With several admin rows, the last one read wins.
                    if ((Dbreader["a_address1"].ToString().Split(')').Length > 1))
                    {
                        dt.Rows[0]["owrner_address"] = (Dbreader["a_address1"].ToString().Split(')')[1] + " " + Dbreader["a_address2"].ToString());
                    }

                    dt.Rows[0]["owrner_place2"] = Dbreader["a_place"];
                    dt.Rows[0]["owrner_status2"] = Dbreader["a_position"];
                }
                Dbreader.Close();


                // sum over no matching rows yields one row with a null value, whose ToString is
                // empty, so payment_fire stays 0.
                Dbcomm.CommandText = "select sum(fire_price) from inputs where i_date between cdate('" + make_start(Convert.ToDateTime(date), "day") + "') and cdate('" + make_end(Convert.ToDateTime(date), "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        payment_fire = Convert.ToInt64(Dbreader[0].ToString());
                    }
                }
                Dbreader.Close();

                // Park takings use p_date within the same one-day window.
                Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate('" + make_start(Convert.ToDateTime(date), "day") + "') and cdate('" + make_end(Convert.ToDateTime(date), "day") + "')";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader[0].ToString() != "")
                    {
                        payment_park = Convert.ToInt64(Dbreader[0].ToString());
                    }
                }
                Dbreader.Close();
                dt.Rows[0]["fire_pricess"] = payment_fire;
                dt.Rows[0]["park_pricess"] = payment_park;

                // fire_park and result_pricess both hold fire plus park; fire 500000 and park
                // 300000 give 800000 in each. result_pricess is computed again from the values
                // just stored as text.
                dt.Rows[0]["fire_park"] = payment_fire + payment_park;
                dt.Rows[0]["fire_park_korean"] = Number2Hangle(Convert.ToInt64(dt.Rows[0]["fire_park"].ToString()));

                dt.Rows[0]["result_pricess"] = (Convert.ToInt64(dt.Rows[0]["fire_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["park_pricess"].ToString()));
                dt.Rows[0]["result_korean"] = Number2Hangle(Convert.ToInt64(dt.Rows[0]["result_pricess"].ToString()));
                // The price columns must hold plain integers here; an empty one, as on a day
                // without an energy row, counts as 0.
                foreach (string c in new string[] { "restaurant_pricess", "super_pricess", "machine_pricess", "bone_pricess", "bag_pricess", "name_pricess" })
                    if (dt.Rows[0][c].ToString() == "") dt.Rows[0][c] = 0;
                // super_korean and super_result_korean both take restaurant plus super prices:
                // 20000 and 15000 give a super_result of 35000.
                dt.Rows[0]["super_korean"] = Number2Hangle(Convert.ToInt64(dt.Rows[0]["restaurant_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["super_pricess"].ToString()));
                dt.Rows[0]["super_result"] = (Convert.ToInt64(dt.Rows[0]["restaurant_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["super_pricess"].ToString()));
                dt.Rows[0]["super_result_korean"] = Number2Hangle(Convert.ToInt64(dt.Rows[0]["super_result"].ToString()));
                // super_etc is the sum of machine, bone, bag and name prices; the empty-to-0 step
                // above keeps each conversion from failing.
                dt.Rows[0]["super_etc"] = (Convert.ToInt64(dt.Rows[0]["machine_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["bone_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["bag_pricess"].ToString()) + Convert.ToInt64(dt.Rows[0]["name_pricess"].ToString()));
                //stamp

                load_stamp();
                // stamp is read only after load_stamp has run. When stamp is empty or names no
                // existing file, images22 stays null and the receipt carries no image.
                if (stamp!="")
                {
                    FileInfo fi = new FileInfo(stamp);
                    if (fi.Exists)
                    {
                        // Read may return fewer bytes than it was asked for.
                        FileStream fs = new FileStream(stamp, FileMode.Open, FileAccess.Read, FileShare.Read, 8912);
                        // The buffer is sized from the file length; Convert.ToInt32 throws
                        // OverflowException for a file longer than int.MaxValue bytes.
                        byte[] binary = new byte[Convert.ToInt32(fs.Length)];
                        fs.Read(binary, 0, binary.Length);
                        fs.Close();
                        dt.Rows[0]["images22"] = binary;
                    }
                }

                // Formatting with com comes after every Convert.ToInt64 above, because those
                // conversions read these columns as plain integers.
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    dt.Rows[0]["restaurant_pricess"] = com(dt.Rows[0]["restaurant_pricess"].ToString());
                    dt.Rows[0]["super_pricess"] = com(dt.Rows[0]["super_pricess"].ToString());
                    dt.Rows[0]["machine_pricess"] = com(dt.Rows[0]["machine_pricess"].ToString());
                    dt.Rows[0]["bone_pricess"] = com(dt.Rows[0]["bone_pricess"].ToString());
                    dt.Rows[0]["bag_pricess"] = com(dt.Rows[0]["bag_pricess"].ToString());
                    dt.Rows[0]["name_pricess"] = com(dt.Rows[0]["name_pricess"].ToString());
                    dt.Rows[0]["fire_pricess"] = com(dt.Rows[0]["fire_pricess"].ToString());
                    dt.Rows[0]["park_pricess"] = com(dt.Rows[0]["park_pricess"].ToString());
                    dt.Rows[0]["result_pricess"] = com(dt.Rows[0]["result_pricess"].ToString());
                    dt.Rows[0]["restaurant_members"] = com(dt.Rows[0]["restaurant_members"].ToString());
                    dt.Rows[0]["super_etc"] = com(dt.Rows[0]["super_etc"].ToString());
                    dt.Rows[0]["fire_park"] = com(dt.Rows[0]["fire_park"].ToString());
                    dt.Rows[0]["super_result"] = com(dt.Rows[0]["super_result"].ToString());
                }


                

                // The receipt table is added first and the sublist second, so they sit at indexes
                // 0 and 1 of ds.
                ds.Tables.Add(dt);
                ds.Tables.Add(dt_work_sublist(date));
            }
            catch (Exception ex)
            {
                // Closes a reader left open by a failed query before the exception is logged; ds
                // may then hold no tables.
                if (Dbreader != null) Dbreader.Close();
                exception(ex.ToString());
            }
            return ds;
        }
        //기타 영수증


    }


}
