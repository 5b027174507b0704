/*
 * Reads and writes two groups of records through OleDb: daily work and energy entries in the
 * energy table, and store stock kept as a catalog (store_item) plus per-day movement rows
 * (store_inout). Every method shares the class's Dbcomm command and Dbreader reader. Each call
 * sets CommandText, sometimes resets the Parameters collection, reads or executes, and closes the
 * reader before returning, so the next method starts with no open reader. Day bounds come from
 * make_start and make_end and are wrapped in cdate inside the SQL. Most failures go to
 * this.exception and the method returns its default value, while a few store methods drop the
 * exception silently.
 */
namespace Cremation
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    public partial class DBCONN
    {
        /// <summary>
        /// Overwrites every editable column of the energy row whose num is w_num, using
        /// work_data[0..23]. The array must hold at least 24 entries in the same slot order that
        /// work_update_data_get returns, so a fetched array can be edited and passed straight back.
        /// Returns true once the command runs, whether or not a row matched; it returns false only
        /// when an exception was reported.
        /// </summary>
        public bool workday_update(int w_num, string[] work_data)
        {
            string cmdtext = "";
            try
            {
                // Parameters from an earlier command on the shared Dbcomm are removed first. OleDb
                // binds parameters by position, not by name, so the Add order below must follow
                // the order in which the placeholders appear in the SET clause.
                this.Dbcomm.Parameters.Clear();
                this.Dbcomm.Parameters.Add("@e_date", work_data[0]);
                this.Dbcomm.Parameters.Add("@e_fire", work_data[1]);
                this.Dbcomm.Parameters.Add("@e_boiler", work_data[2]);
                this.Dbcomm.Parameters.Add("@e_corn_worm", work_data[3]);
                this.Dbcomm.Parameters.Add("@e_generator", work_data[4]);
                this.Dbcomm.Parameters.Add("@e_electric", work_data[5]);
                this.Dbcomm.Parameters.Add("@e_water", work_data[6]);
                this.Dbcomm.Parameters.Add("@res_number", work_data[7]);
                this.Dbcomm.Parameters.Add("@observe_number", work_data[8]);
                this.Dbcomm.Parameters.Add("@using_number", work_data[9]);
                this.Dbcomm.Parameters.Add("@super_price", work_data[10]);
                this.Dbcomm.Parameters.Add("@res_price", work_data[11]);
                this.Dbcomm.Parameters.Add("@weather", work_data[12]);
                this.Dbcomm.Parameters.Add("@detail", work_data[13]);
                this.Dbcomm.Parameters.Add("@machine_price", work_data[14]);
                this.Dbcomm.Parameters.Add("@interest_price", work_data[15]);
                this.Dbcomm.Parameters.Add("@etc_price", work_data[16]);
                this.Dbcomm.Parameters.Add("@market_contets", work_data[17]);
                this.Dbcomm.Parameters.Add("@payment_date", work_data[18]);
                this.Dbcomm.Parameters.Add("@bank", work_data[19]);
                this.Dbcomm.Parameters.Add("@bone_price", work_data[20]);
                this.Dbcomm.Parameters.Add("@bag_price", work_data[21]);
                this.Dbcomm.Parameters.Add("@name_price", work_data[22]);
                this.Dbcomm.Parameters.Add("@store_etc", work_data[23]);
                cmdtext = "update energy set ";
                cmdtext = cmdtext + "e_date=@e_date";
                cmdtext = cmdtext + ",e_fire=@e_fire";
                cmdtext = cmdtext + ",e_boiler=@e_boiler";
                cmdtext = cmdtext + ",e_corn_worm=@e_corn_worm";
                cmdtext = cmdtext + ",e_generator=@e_generator";
                cmdtext = cmdtext + ",e_electric=@e_electric";
                cmdtext = cmdtext + ",e_water=@e_water";
                cmdtext = cmdtext + ",res_number=@res_number";
                cmdtext = cmdtext + ",observe_number=@observe_number";
                cmdtext = cmdtext + ",using_number=@using_number";
                cmdtext = cmdtext + ",super_price=@super_price";
                cmdtext = cmdtext + ",res_price=@res_price";
                cmdtext = cmdtext + ",weather=@weather";
                // Two column names differ from their parameters here: market_memo takes
                // @market_contets (slot 17) and payment_bank takes @bank (slot 19). Keep the
                // positions aligned if columns are added.
                cmdtext = cmdtext + ",detail=@detail,machine_price=@machine_price,interest_price=@interest_price,etc_price=@etc_price,market_memo=@market_contets,payment_date=@payment_date,payment_bank=@bank";

                cmdtext = cmdtext + ",bone_price=@bone_price";
                cmdtext = cmdtext + ",bag_price=@bag_price";
                cmdtext = cmdtext + ",name_price=@name_price";
                cmdtext = cmdtext + ",store_etc=@store_etc";
                // The row key is appended as literal text rather than bound, so it adds no
                // parameter and does not shift the positional binding above.
                cmdtext = cmdtext + " where num=" + w_num;
                this.Dbcomm.CommandText = cmdtext;
                this.Dbcomm.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Loads one energy row into a 24-slot string array whose indices match workday_update's
        /// work_data, which allows a round trip through an edit form.
        /// </summary>
        public string[] work_update_data_get(int w_num)
        {
            // When no row has this num, or the read fails, all 24 slots come back as empty
            // strings.
            string[] temp = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            try
            {
                this.Dbcomm.CommandText = "select e_date,e_fire,e_boiler,e_corn_worm,e_generator,e_electric,e_water,res_number,observe_number,using_number,super_price,res_price,weather,detail,machine_price,interest_price,etc_price,market_memo,payment_date,payment_bank,bone_price,bag_price,name_price,store_etc from energy where num=" + w_num;
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // The "u" pattern starts with the year-month-day part, so the first ten
                    // characters give yyyy-MM-dd with no time of day.
                    temp[0] = this.Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                    temp[1] = this.Dbreader["e_fire"].ToString();
                    temp[2] = this.Dbreader["e_boiler"].ToString();
                    temp[3] = this.Dbreader["e_corn_worm"].ToString();
                    temp[4] = this.Dbreader["e_generator"].ToString();
                    temp[5] = this.Dbreader["e_electric"].ToString();
                    temp[6] = this.Dbreader["e_water"].ToString();
                    temp[7] = this.Dbreader["res_number"].ToString();
                    temp[8] = this.Dbreader["observe_number"].ToString();
                    temp[9] = this.Dbreader["using_number"].ToString();
                    temp[10] = this.Dbreader["super_price"].ToString();
                    temp[11] = this.Dbreader["res_price"].ToString();
                    temp[12] = this.Dbreader["weather"].ToString();
                    temp[13] = this.Dbreader["detail"].ToString();
                    temp[14] = this.Dbreader["machine_price"].ToString();
                    temp[15] = this.Dbreader["interest_price"].ToString();
                    temp[16] = this.Dbreader["etc_price"].ToString();
                    temp[17] = this.Dbreader["market_memo"].ToString();
                    // payment_date may be empty. GetDateTime is only called when the column has a
                    // value, so slot 18 stays "" for rows without a payment date.
                    if (this.Dbreader["payment_date"].ToString() != "")
                    {
                        // Ordinal 18 is payment_date, the 19th column in the select list above.
                        temp[18] = this.Dbreader.GetDateTime(18).ToString("u").Substring(0, 10);
                    }
                    temp[19] = this.Dbreader["payment_bank"].ToString();
                    temp[20] = this.Dbreader["bone_price"].ToString();
                    temp[21] = this.Dbreader["bag_price"].ToString();
                    temp[22] = this.Dbreader["name_price"].ToString();
                    temp[23] = this.Dbreader["store_etc"].ToString();
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return temp;
        }

        /// <summary>
        /// Collects one day's totals as strings: [0] park fees with p_type 1, [1] park fees with
        /// p_type 0, [2] fire_price for inputs with fire_choice 1, [3] the sum of those three, and
        /// [4] the most recently dated non-empty payment bank from energy.
        /// </summary>
        public string[] work_grave_fire_info(string dates, int w_num)
        {
        	
            // The sums start at "0" so that a day with no rows still adds up. The bank slot starts
            // empty.
            string[] numbers = new string[] { "0", "0", "0", "0", "" };

            // The date is parsed before the try block, so a string that cannot be parsed throws to
            // the caller instead of reaching this.exception.
            DateTime dt = Convert.ToDateTime(dates);

            try
            {
            	
            	if (w_num == -1)
            	{
            		this.Dbcomm.CommandText = "select e_date from energy where num="+ w_num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["e_date"].ToString() != "")
                        {
                            dt = Convert.ToDateTime(this.Dbreader["e_date"].ToString());
                        }
                    }
                    this.Dbreader.Close();
            	}
            	
                this.Dbcomm.CommandText = "select sum(p_price) from park where (p_date between cdate('" + this.make_start(dt, "day") + "') and cdate('" + this.make_end(dt, "day") + "')) and p_type=1";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                // An aggregate over no rows comes back as an empty value, and the check keeps the
                // "0" default in that case.
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        numbers[0] = this.Dbreader[0].ToString();
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select sum(p_price) from park where (p_date between cdate('" + this.make_start(dt, "day") + "') and cdate('" + this.make_end(dt, "day") + "')) and p_type=0";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        numbers[1] = this.Dbreader[0].ToString();
                    }
                }
                this.Dbreader.Close();
                this.Dbcomm.CommandText = "select sum(fire_price) from inputs where fire_choice=1 and (fire_date between cdate('" + this.make_start(dt, "day") + "') and cdate('" + this.make_end(dt, "day") + "'))";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        numbers[2] = this.Dbreader[0].ToString();
                    }
                }
                this.Dbreader.Close();

                // Finds the latest e_date among rows with a non-empty payment_bank, then reads
                // payment_bank for that date. If several rows share that date, the last non-empty
                // value read wins.
                this.Dbcomm.CommandText = "select payment_bank from energy where e_date=(select MAX(e_date) from energy where not payment_bank='')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader["payment_bank"].ToString() != "")
                    {
                        numbers[4] = this.Dbreader["payment_bank"].ToString();
                    }
                }
                this.Dbreader.Close();
                
                // The total is computed last from the three sums. For example, "1200" + "300" +
                // "4500" gives "6000". If an earlier query threw, this line is skipped and [3]
                // stays "0".
                numbers[3] = (Convert.ToInt64(numbers[0]) + Convert.ToInt64(numbers[1]) + Convert.ToInt64(numbers[2])).ToString();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return numbers;
        }

        /// <summary>
        /// Lists energy rows whose e_date falls between the two days, oldest first, in a table with
        /// fixed column names.
        /// </summary>
        public DataTable work_data_list(string date_start, string date_end)
        {
            DataTable table = new DataTable("work");
            DateTime dt_start = Convert.ToDateTime(date_start);
            DateTime dt_end = Convert.ToDateTime(date_end);
            // Reversed bounds are swapped so that the BETWEEN range is never empty just because of
            // argument order.
            if (dt_start > dt_end)
            {
                dt_start = Convert.ToDateTime(date_end);
                dt_end = Convert.ToDateTime(date_start);
            }
            try
            {
                DataRow row;
                // The blank and blank1 columns are created but never filled below.
                table.Columns.Add("input_date");
                table.Columns.Add("fire_energy");
                table.Columns.Add("boiler_energy");
                table.Columns.Add("air_energy");
                table.Columns.Add("gener_energy");
                table.Columns.Add("restaurant");
                table.Columns.Add("res_price");
                table.Columns.Add("weather");
                table.Columns.Add("w_num");
                table.Columns.Add("blank");
                table.Columns.Add("blank1");
                // The start bound uses the start of the first day and the end bound uses the end
                // of the last day, so both whole days are included.
                this.Dbcomm.CommandText = "select num,e_date,e_fire,e_boiler,e_corn_worm,e_generator,res_number,res_price,weather from energy where e_date between cdate('" + this.make_start(dt_start, "day") + "') and cdate('" + this.make_end(dt_end, "day") + "') order by e_date";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    row = table.NewRow();
                    // Each row keeps the record's num in w_num so that a chosen row can be handed
                    // to work_update_data_get, workday_update or work_data_delete.
                    row["w_num"] = this.Dbreader["num"];
                    row["input_date"] = this.Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    row["fire_energy"] = this.Dbreader["e_fire"];
                    row["boiler_energy"] = this.Dbreader["e_boiler"];
                    row["air_energy"] = this.Dbreader["e_corn_worm"];
                    row["gener_energy"] = this.Dbreader["e_generator"];
                    row["restaurant"] = this.Dbreader["res_number"];
                    row["res_price"] = this.Dbreader["res_price"];
                    row["weather"] = this.Dbreader["weather"];
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return table;
        }

        public bool work_data_delete(int w_num)
        {
            try
            {
                this.Dbcomm.CommandText = "delete from energy where num=" + w_num;
                // Returns true only when exactly one row was deleted. A num with no row gives 0
                // affected rows and returns false.
                if (this.Dbcomm.ExecuteNonQuery() == 1)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Inserts a catalog item: data[1] becomes name, data[2] becomes i_gname, and data[3] and
        /// data[4] become the prices. data[0] is not read. Returns true only when one row was
        /// inserted.
        /// </summary>
        public bool store_item_input(string[] data)
        {
            try
            {
                this.Dbcomm.Parameters.Clear();
                // The Add order follows the VALUES placeholder order, because OleDb binds by
                // position even though @gname is read from a later slot than @name.
                this.Dbcomm.Parameters.Add("@gname", data[2]);
                this.Dbcomm.Parameters.Add("@name", data[1]);
                this.Dbcomm.Parameters.Add("@in_price", data[3]);
                this.Dbcomm.Parameters.Add("@out_price", data[4]);

                this.Dbcomm.CommandText = "insert into store_item(i_gname,name,in_price,out_price) values(";
                this.Dbcomm.CommandText = this.Dbcomm.CommandText + "@gname";
                this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@name";
                this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@in_price";
                this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_price)";
                if (this.Dbcomm.ExecuteNonQuery() == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Updates the catalog item whose num is data[0], using the same slot meanings as
        /// store_item_input.
        /// </summary>
        public bool store_item_input_update(string[] data)
        {
            try
            {
                this.Dbcomm.Parameters.Clear();
                this.Dbcomm.Parameters.Add("@gname", data[2]);
                this.Dbcomm.Parameters.Add("@name", data[1]);
                this.Dbcomm.Parameters.Add("@in_price", data[3]);
                this.Dbcomm.Parameters.Add("@out_price", data[4]);
                // @num is added last because its placeholder is the last one in the statement, and
                // positional binding depends on that.
                this.Dbcomm.Parameters.Add("@num", data[0]);
                this.Dbcomm.CommandText = "update store_item set i_gname=@gname,name=@name,in_price=@in_price,out_price=@out_price where num=@num";
                // The affected-row count is not checked, so a num that matches nothing still
                // returns true. Exceptions are dropped without calling this.exception.
                this.Dbcomm.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool store_delete_item(long num)
        {
            try
            {
                // Returns true once the delete runs, including when no row had this num.
                // Exceptions return false without being reported.
                this.Dbcomm.CommandText = "delete from store_item where num=" + num;
                this.Dbcomm.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns [num, i_gname, name, in_price, out_price] for one catalog item. If the item is
        /// missing, the slots stay "", "", "", "0", "0".
        /// </summary>
        public string[] store_item_get(long inum)
        {
            string[] temp = new string[] { "", "", "", "0", "0" };
            try
            {
                this.Dbcomm.CommandText = "select i_gname,name,in_price,out_price from store_item where num=" + inum;
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // The num slot is only filled when a row was read, so an empty [0] tells the
                    // caller that no item was found.
                    temp[0] = inum.ToString();
                    temp[1] = this.Dbreader["i_gname"].ToString();
                    temp[2] = this.Dbreader["name"].ToString();
                    temp[3] = this.Dbreader["in_price"].ToString();
                    temp[4] = this.Dbreader["out_price"].ToString();
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return temp;
        }

        /// <summary>
        /// Returns true when store_inout already holds rows dated exactly at the start of the given
        /// day. It returns false when there are none or when the count query fails.
        /// </summary>
        public bool store_data_list_update(string date)
        {
            bool tf = false;
            try
            {
                this.Dbcomm.CommandText = "select count(*) from store_inout where input_date=cdate('" + this.make_start(Convert.ToDateTime(date), "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (Convert.ToInt64(this.Dbreader[0].ToString()) > 0L)
                    {
                        tf = true;
                    }
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return tf;
        }

        /// <summary>
        /// Builds the stock sheet for one day in three stages. It uses that day's saved rows if
        /// there are any. Otherwise it uses the item rows of the latest earlier saved day with that
        /// day's movements zeroed. If there are none of those either, it uses every catalog item
        /// with all quantities at zero. The table's Korean column names are the keys
        /// store_data_save reads back.
        /// </summary>
        public DataTable store_data_list(string date)
        {
            DataTable table = new DataTable("store_items");
            table.Columns.Add("pnum");
            table.Columns.Add("품목");
            table.Columns.Add("물품명");
            table.Columns.Add("납품가격");
            table.Columns.Add("판매가격");
            table.Columns.Add("전일재고");
            table.Columns.Add("금일입고");
            table.Columns.Add("금일출고-유족대기실");
            table.Columns.Add("금일출고-식당입구");
            table.Columns.Add("금일출고-추모의집");
            table.Columns.Add("금일출고");
            table.Columns.Add("금일재고");
            table.Columns.Add("판매금액");
            table.Columns.Add("이익금");
            table.Columns.Add("start_ticket");
            table.Columns.Add("end_ticket");
            table.Columns.Add("return_ticket");
            try
            {
                // The first query binds the raw date string. The fallback queries below use
                // make_start text instead.
                this.Dbcomm.Parameters.Clear();
                this.Dbcomm.Parameters.Add("@date", date);
                this.Dbcomm.CommandText = "select si.si_num,si.si_gname,si.in_price,si.out_price,si.brefore_unit,si.in_unit,si.out_unit1,si.out_unit2,si.out_unit3,si.out_unit,si.start_ticket,si.end_ticket,si.total_price,it.name,si.return_ticket from (store_inout AS si LEFT JOIN store_item as it ON (si.si_num=it.num)) where si.input_date=cdate(@date) order by si.si_gname";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                // Parameters are cleared as soon as the reader opens, so the concatenated queries
                // later on the shared command carry no leftover @date.
                this.Dbcomm.Parameters.Clear();
                while (this.Dbreader.Read())
                {
                    DataRow row = table.NewRow();
                    row["pnum"] = this.Dbreader["si_num"];
                    row["품목"] = this.Dbreader["si_gname"];
                    row["물품명"] = this.Dbreader["name"];
                    row["납품가격"] = this.Dbreader["in_price"];
                    row["판매가격"] = this.Dbreader["out_price"];
                    row["전일재고"] = this.Dbreader["brefore_unit"];
                    row["금일입고"] = this.Dbreader["in_unit"];
                    row["금일출고-유족대기실"] = this.Dbreader["out_unit1"];
                    row["금일출고-식당입구"] = this.Dbreader["out_unit2"];
                    row["금일출고-추모의집"] = this.Dbreader["out_unit3"];
                    row["금일출고"] = this.Dbreader["out_unit"];
                    // Closing stock is prior stock plus receipts minus total issues. The loop at
                    // the end recomputes it once 전일재고 has been refreshed.
                    row["금일재고"] = Convert.ToInt64(this.Dbreader["brefore_unit"].ToString()) + Convert.ToInt64(this.Dbreader["in_unit"].ToString()) - Convert.ToInt64(this.Dbreader["out_unit"].ToString());
                    if (this.Dbreader["total_price"].ToString() != "")
                    {
                        row["판매금액"] = this.Dbreader["total_price"];
                    }
                    else
                    {
                        row["판매금액"] = "0";
                    }
                    // Profit needs a sales total, a supply price and an issued quantity. If any of
                    // them is empty, the row shows "0".
                    if ((this.Dbreader["total_price"].ToString() != "") && !(this.Dbreader["in_price"].ToString() == "" || this.Dbreader["out_unit"].ToString() == ""))
                    {
                        // Profit is sales minus supply cost for the units issued. For example, a
                        // total of 5000 with in_price 300 and out_unit 10 gives 5000 - 3000 =
                        // 2000.
                        row["이익금"] = Convert.ToInt64(this.Dbreader["total_price"].ToString()) - Convert.ToInt64(this.Dbreader["in_price"].ToString()) * Convert.ToInt64(this.Dbreader["out_unit"].ToString());
                    }
                    else
                    {
                        row["이익금"] = "0";
                    }
                    // Only the "식권" group keeps its ticket numbers. Every other group shows "0" in
                    // the three ticket columns.
                    if (this.Dbreader["si_gname"].ToString() == "식권")
                    {
                        row["start_ticket"] = this.Dbreader["start_ticket"];
                        row["end_ticket"] = this.Dbreader["end_ticket"];
                        row["return_ticket"] = this.Dbreader["return_ticket"];
                    }
                    else
                    {
                        row["start_ticket"] = "0";
                        row["end_ticket"] = "0";
                        row["return_ticket"] = "0";
                    }
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
                // No rows for this day: the item list is taken from the latest day before it that
                // has rows.
                if (table.Rows.Count == 0)
                {
                    this.Dbcomm.CommandText = "select si.si_num,si.si_gname,si.in_price,si.out_price,si.brefore_unit,si.in_unit,si.out_unit1,si.out_unit2,si.out_unit3,si.out_unit,si.start_ticket,si.end_ticket,it.name,si.return_ticket from (store_inout AS si LEFT JOIN store_item as it ON (si.si_num=it.num)) where si.input_date=(select MAX(input_date) from store_inout where input_date<cdate('" + this.make_start(Convert.ToDateTime(date), "day") + "'))  order by si.si_gname";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        DataRow row = table.NewRow();
                        row["pnum"] = this.Dbreader["si_num"];
                        row["품목"] = this.Dbreader["si_gname"];
                        row["물품명"] = this.Dbreader["name"];
                        row["납품가격"] = this.Dbreader["in_price"];
                        row["판매가격"] = this.Dbreader["out_price"];
                        // That earlier day's closing stock becomes this day's opening stock. For
                        // example, 10 + 5 - 3 gives 12, and every movement for the new day starts
                        // at "0".
                        row["전일재고"] = Convert.ToInt64(this.Dbreader["brefore_unit"].ToString()) + Convert.ToInt64(this.Dbreader["in_unit"].ToString()) - Convert.ToInt64(this.Dbreader["out_unit"].ToString());
                        row["금일입고"] = "0";
                        row["금일출고-유족대기실"] = "0";
                        row["금일출고-식당입구"] = "0";
                        row["금일출고-추모의집"] = "0";
                        row["금일출고"] = "0";
                        row["금일재고"] = "0";
                        row["판매금액"] = "0";
                        row["이익금"] = "0";
                        row["start_ticket"] = "0";
                        row["end_ticket"] = "0";
                        row["return_ticket"] = "0";
                        table.Rows.Add(row);
                    }
                    this.Dbreader.Close();
                    // No earlier day exists either: the sheet starts from the whole catalog,
                    // ordered by group, with every quantity at "0".
                    if (table.Rows.Count == 0)
                    {
                        this.Dbcomm.CommandText = "select * from store_item  order by i_gname";
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                       
                        while (this.Dbreader.Read())
                        {
                            DataRow row = table.NewRow();
                            row["pnum"] = this.Dbreader["num"];
                            row["품목"] = this.Dbreader["i_gname"];
                            row["물품명"] = this.Dbreader["name"];
                            row["납품가격"] = this.Dbreader["in_price"];
                            row["판매가격"] = this.Dbreader["out_price"];
                            row["전일재고"] = "0";
                            row["금일입고"] = "0";
                            row["금일출고-유족대기실"] = "0";
                            row["금일출고-식당입구"] = "0";
                            row["금일출고-추모의집"] = "0";
                            row["금일출고"] = "0";
                            row["금일재고"] = "0";
                            row["판매금액"] = "0";
                            row["이익금"] = "0";
                            row["start_ticket"] = "0";
                            row["end_ticket"] = "0";
                            row["return_ticket"] = "0";
                            table.Rows.Add(row);
                        }
                        this.Dbreader.Close();
                    }
                }
                // For each row, the opening stock is refreshed from the latest earlier day's row
                // for the same item number, and the closing stock is recomputed. If an item has no
                // such row, its 전일재고 keeps the value set above.
                if (table.Rows.Count != 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        this.Dbcomm.CommandText = "select brefore_unit,in_unit,out_unit from store_inout where input_date=(select MAX(input_date) from store_inout where input_date<cdate('" + this.make_start(Convert.ToDateTime(date), "day") + "')) and si_num=" + table.Rows[i]["pnum"].ToString();
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                        while (this.Dbreader.Read())
                        {
                            // A blank quantity on the earlier row makes the opening stock "0"
                            // instead of failing the conversion.
                            if (!(this.Dbreader["brefore_unit"].ToString() == "" || this.Dbreader["in_unit"].ToString() == "" || this.Dbreader["out_unit"].ToString() == ""))
                            {
                                table.Rows[i]["전일재고"] = Convert.ToInt64(this.Dbreader["brefore_unit"].ToString()) + Convert.ToInt64(this.Dbreader["in_unit"].ToString()) - Convert.ToInt64(this.Dbreader["out_unit"].ToString());
                            }
                            else
                            {
                                table.Rows[i]["전일재고"] = "0";
                            }
                        }
                        this.Dbreader.Close();
                        // For example, with 전일재고 12, 금일입고 5 and 금일출고 4, 금일재고 is 13.
                        table.Rows[i]["금일재고"] = Convert.ToInt64(table.Rows[i]["전일재고"].ToString()) + Convert.ToInt64(table.Rows[i]["금일입고"].ToString()) - Convert.ToInt64(table.Rows[i]["금일출고"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the reader is closed before the error is reported, so the shared
                // Dbreader is not left open. The rows built so far are returned.
                if (this.Dbreader != null) this.Dbreader.Close();
                this.exception(ex.ToString());
            }
            return table;
        }

        /// <summary>
        /// Returns catalog items with an exactly matching name, or every item when str is empty.
        /// Both prices are passed through com before they are stored in the table.
        /// </summary>
        public DataTable store_get_item(string str)
        {
            DataTable table = new DataTable("items");
            table.Columns.Add("num");
            table.Columns.Add("i_gname");
            table.Columns.Add("name");
            table.Columns.Add("in_price");
            table.Columns.Add("out_price");
            try
            {
                // Only the name branch adds a parameter. The unfiltered branch sends a query with
                // no placeholders.
                if (str != "")
                {
                    this.Dbcomm.Parameters.Clear();
                    this.Dbcomm.Parameters.Add("@name", str);
                    this.Dbcomm.CommandText = "select * from store_item where name=@name";
                }
                else
                {
                    this.Dbcomm.CommandText = "select * from store_item";
                }
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    DataRow row = table.NewRow();
                    row["num"] = this.Dbreader["num"];
                    row["i_gname"] = this.Dbreader["i_gname"];
                    row["name"] = this.Dbreader["name"];
                    row["in_price"] = this.com(this.Dbreader["in_price"].ToString());
                    row["out_price"] = this.com(this.Dbreader["out_price"].ToString());
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return table;
        }

        /// <summary>
        /// Inserts one store_inout row for each sheet row, keyed by pnum and dated other_data[2].
        /// "식권" rows also store the start, end and return ticket numbers from other_data[0], [1]
        /// and [3]. An empty table returns true without touching the database.
        /// </summary>
        public bool store_data_save(DataTable dt_data, string[] other_data)
        {
            try
            {
                if (dt_data.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_data.Rows.Count; i++)
                    {
                        // Parameters are rebuilt for every row, and each row's command text is
                        // rebuilt from scratch, because the column list differs between "식권" rows
                        // and other rows.
                        this.Dbcomm.Parameters.Clear();
                        this.Dbcomm.Parameters.Add("@si_num", dt_data.Rows[i]["pnum"].ToString());
                        this.Dbcomm.Parameters.Add("@si_gname", dt_data.Rows[i]["품목"].ToString());
                        this.Dbcomm.Parameters.Add("@in_price", dt_data.Rows[i]["납품가격"].ToString());
                        this.Dbcomm.Parameters.Add("@out_price", dt_data.Rows[i]["판매가격"].ToString());
                        this.Dbcomm.Parameters.Add("@brefore_unit", dt_data.Rows[i]["전일재고"].ToString());
                        this.Dbcomm.Parameters.Add("@in_unit", dt_data.Rows[i]["금일입고"].ToString());
                        this.Dbcomm.Parameters.Add("@out_unit1", dt_data.Rows[i]["금일출고-유족대기실"].ToString());
                        this.Dbcomm.Parameters.Add("@out_unit2", dt_data.Rows[i]["금일출고-식당입구"].ToString());
                        this.Dbcomm.Parameters.Add("@out_unit3", dt_data.Rows[i]["금일출고-추모의집"].ToString());
                        this.Dbcomm.Parameters.Add("@out_unit", dt_data.Rows[i]["금일출고"].ToString());
                        this.Dbcomm.CommandText = "insert into store_inout(si_num,si_gname,in_price,out_price,brefore_unit,in_unit,out_unit1,out_unit2,out_unit3,out_unit";
                        if (dt_data.Rows[i]["품목"].ToString() == "식권")
                        {
                            this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",start_ticket,end_ticket,input_date,total_price,return_ticket) values(";
                        }
                        else
                        {
                            this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",input_date,total_price) values(";
                        }
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + "@si_num";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@si_gname";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@in_price";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_price";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@brefore_unit";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@in_unit";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_unit1";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_unit2";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_unit3";
                        this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@out_unit";
                        // The extra parameters are added in the same order as the extra
                        // placeholders, after the ten shared ones, to match OleDb's positional
                        // binding.
                        if (dt_data.Rows[i]["품목"].ToString() == "식권")
                        {
                            this.Dbcomm.Parameters.Add("@start_ticket", other_data[0]);
                            this.Dbcomm.Parameters.Add("@end_ticket", other_data[1]);
                            this.Dbcomm.Parameters.Add("@input_date", other_data[2]);
                            this.Dbcomm.Parameters.Add("@total_price", dt_data.Rows[i]["판매금액"].ToString());
                            this.Dbcomm.Parameters.Add("@return_ticket", other_data[3]);
                            this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@start_ticket,@end_ticket,@input_date,@total_price,@return_ticket)";
                        }
                        else
                        {
                            this.Dbcomm.Parameters.Add("@input_date", other_data[2]);
                            this.Dbcomm.Parameters.Add("@total_price", dt_data.Rows[i]["판매금액"].ToString());
                            this.Dbcomm.CommandText = this.Dbcomm.CommandText + ",@input_date,@total_price)";
                        }
                        // The rows are inserted one by one with no transaction. If a later insert
                        // throws, the earlier rows stay saved and the method returns false without
                        // reporting the error.
                        this.Dbcomm.ExecuteNonQuery();
                    }
                    return true;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool store_data_update(string date)
        {
            try
            {
                // Removes every stock row dated at the start of the given day, so that
                // store_data_save can write the day again without the old rows remaining beside
                // the new ones. Returns true once the delete runs, even when nothing matched.
                this.Dbcomm.CommandText = "delete from store_inout where input_date=cdate('" + this.make_start(Convert.ToDateTime(date), "day") + "')";
                this.Dbcomm.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 전일재고: the item's closing stock on the last earlier day with stock rows, by the rule
        /// store_data_list applies on reload. "0" when there is none.
        /// </summary>
        public string store_before_unit(string date, long pnum)
        {
            string unit = "0";
            try
            {
                this.Dbcomm.Parameters.Clear();
                // @date is added before @pnum because the subquery's date placeholder comes first
                // in the text.
                this.Dbcomm.Parameters.Add("@date", this.make_start(Convert.ToDateTime(date), "day"));
                this.Dbcomm.Parameters.Add("@pnum", pnum);
                this.Dbcomm.CommandText = "select brefore_unit,in_unit,out_unit from store_inout where input_date=(select MAX(input_date) from store_inout where input_date<cdate(@date)) and si_num=@pnum";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                // Clearing parameters right after the reader opens keeps them off later commands
                // on the shared Dbcomm.
                this.Dbcomm.Parameters.Clear();
                while (this.Dbreader.Read())
                {
                    // If a quantity is blank on that earlier row, the result stays "0".
                    if (!(this.Dbreader["brefore_unit"].ToString() == "" || this.Dbreader["in_unit"].ToString() == "" || this.Dbreader["out_unit"].ToString() == ""))
                    {
                        unit = (Convert.ToInt64(this.Dbreader["brefore_unit"].ToString()) + Convert.ToInt64(this.Dbreader["in_unit"].ToString()) - Convert.ToInt64(this.Dbreader["out_unit"].ToString())).ToString();
                    }
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return unit;
        }

        /// <summary>
        /// The day's cremation fees [0] and enshrinement fees [1], as integer text, "0" where none.
        /// </summary>
        public string[] fire_park_using_price(string date)
        {
            string[] price = new string[] { "0", "0" };
            DateTime dt = Convert.ToDateTime(date);
            try
            {
                // Both day bounds are bound once and left in place for the second query, which
                // uses the same @start and @end placeholders in the same order.
                this.Dbcomm.Parameters.Clear();
                this.Dbcomm.Parameters.Add("@start", this.make_start(dt, "day"));
                this.Dbcomm.Parameters.Add("@end", this.make_end(dt, "day"));
                this.Dbcomm.CommandText = "select sum(fire_price) from inputs where fire_choice=1 and (fire_date between cdate(@start) and cdate(@end))";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        price[0] = this.Dbreader[0].ToString();
                    }
                }
                this.Dbreader.Close();
                // The park sum has no p_type filter, so it covers every type that
                // work_grave_fire_info splits into two slots.
                this.Dbcomm.CommandText = "select sum(p_price) from park where p_date between cdate(@start) and cdate(@end)";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                // The parameters are only cleared after the second reader opens, because both
                // queries depend on them.
                this.Dbcomm.Parameters.Clear();
                while (this.Dbreader.Read())
                {
                    if (this.Dbreader[0].ToString() != "")
                    {
                        price[1] = this.Dbreader[0].ToString();
                    }
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return price;
        }

        /// <summary>
        /// One row per day with stock rows in the range: the day (yyyy-MM-dd), that day's sales
        /// and profit. The list window edits and deletes a day by column 0.
        /// </summary>
        public DataTable store_input_list(string date_start, string date_end)
        {
            DataTable table = new DataTable("store");
            DateTime dt_start = Convert.ToDateTime(date_start);
            DateTime dt_end = Convert.ToDateTime(date_end);
            // Reversed bounds are swapped, as in work_data_list.
            if (dt_start > dt_end)
            {
                dt_start = Convert.ToDateTime(date_end);
                dt_end = Convert.ToDateTime(date_start);
            }
            table.Columns.Add("input_date");
            table.Columns.Add("total_price");
            table.Columns.Add("merit_price");
            try
            {
                this.Dbcomm.Parameters.Clear();
                this.Dbcomm.Parameters.Add("@start", this.make_start(dt_start, "day"));
                this.Dbcomm.Parameters.Add("@end", this.make_end(dt_end, "day"));
                // One row per saved day: sales are the sum of total_price, and cost is the sum of
                // in_price times out_unit over that day's items.
                this.Dbcomm.CommandText = "select input_date,sum(total_price),sum(in_price*out_unit) from store_inout where input_date between cdate(@start) and cdate(@end) group by input_date order by input_date";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                this.Dbcomm.Parameters.Clear();
                while (this.Dbreader.Read())
                {
                    DataRow row = table.NewRow();
                    // Empty aggregates count as 0, so a day with no recorded sales shows 0 instead
                    // of failing the conversion.
                    long total = this.Dbreader[1].ToString() != "" ? Convert.ToInt64(this.Dbreader[1].ToString()) : 0;
                    long cost = this.Dbreader[2].ToString() != "" ? Convert.ToInt64(this.Dbreader[2].ToString()) : 0;
                    row["input_date"] = this.Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                    row["total_price"] = this.com(total.ToString());
                    // Profit is sales minus cost. For example, 8000 in sales and 5000 in cost give
                    // 3000. Both values go through com only after the arithmetic is done.
                    row["merit_price"] = this.com((total - cost).ToString());
                    table.Rows.Add(row);
                }
                this.Dbreader.Close();
            }
            catch (Exception ex)
            {
                this.exception(ex.ToString());
            }
            return table;
        }
    }
}
