/*
 * Reads and edits the records behind four request types, held in the grave, outputs, users and
 * park tables. Each row is keyed by its own number and tied to an entry through i_num, with
 * related columns in inputs and deceased; one more method inserts a day's row into energy. Every
 * method shares the Dbcomm command and Dbreader reader fields: each step sets CommandText, runs
 * it, and closes the reader before the next statement reuses the command, so steps run strictly
 * one after another. Lookups start from defaults (-1 or empty strings) that survive when no row
 * matches, and their while loops keep the last row read. On any exception the text goes to
 * exception and the method returns whatever it holds at that point.
 */
namespace Cremation
{
    using System;
    using System.Data.OleDb;

    public partial class DBCONN
    {
        /// <summary>
        /// Returns the issue number stored on a grave row (for type "유택사용신청") or an outputs row
        /// (for "유골반출신청") whose key is num. For example, a g_issue of "3" yields 3. The result
        /// stays -1 when the type is neither string, no row matches, or the stored value is empty.
        /// </summary>
        public int get_other_issue(string type, int num)
        {
            int issue = -1;
            try
            {
                // The type is compared as an exact string, so any other text skips both queries
                // and leaves issue at -1.
                if (type == "유택사용신청")
                {
                    this.Dbcomm.CommandText = "select g_issue from grave where g_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        // A database null reads as an empty string through ToString, and
                        // Convert.ToInt32 would throw on "", so those rows are skipped and issue
                        // keeps its previous value.
                        if (this.Dbreader["g_issue"].ToString() != "")
                        {
                            issue = Convert.ToInt32(this.Dbreader["g_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                }
                else if (type == "유골반출신청")
                {
                    this.Dbcomm.CommandText = "select o_issue from outputs where o_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["o_issue"].ToString() != "")
                        {
                            issue = Convert.ToInt32(this.Dbreader["o_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                }
            }
            catch (Exception exception)
            {
                // After a failure the method still returns issue, which is -1 unless a row was
                // already converted.
                this.exception(exception.ToString());
            }
            return issue;
        }

        /// <summary>
        /// Fills ten strings describing the deceased behind a request in two steps. First it maps
        /// the request number to i_num through the users, park, grave or outputs table, chosen by
        /// type; then it reads that i_num's deceased row. Slots 0 to 7 hold name, number, joined
        /// address, d_date, place, cause, kind and memo; slot 8 holds the i_num; slot 9 holds
        /// i_date.
        /// </summary>
        public string[] user_change_deader(string type, int num)
        {
            // Every slot starts empty, so a caller gets "" rather than null for anything the
            // queries never set.
            string[] result = new string[10];
            result[0] = "";
            result[1] = "";
            result[2] = "";
            result[3] = "";
            result[4] = "";
            result[5] = "";
            result[6] = "";
            result[7] = "";
            result[8] = "";
            result[9] = "";
            // Stays -1 when the type matches none of the four strings or no row is found, and the
            // deceased query then runs with i_num=-1.
            int inputNum = -1;
            try
            {
                if (type == "사용자변경신청")
                {
                    this.Dbcomm.CommandText = "select i_num from users where u_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                    }
                    this.Dbreader.Close();
                }
                else if (type == "봉안기간연장신청")
                {
                    this.Dbcomm.CommandText = "select i_num from park where p_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                    }
                    this.Dbreader.Close();
                }
                else if (type == "유택사용신청")
                {
                    this.Dbcomm.CommandText = "select i_num from grave where g_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                    }
                    this.Dbreader.Close();
                }
                else if (type == "유골반출신청")
                {
                    this.Dbcomm.CommandText = "select i_num from outputs where o_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                    }
                    this.Dbreader.Close();
                }
                // GetDateTime reads by position, so index 4 is d_date and index 9 is i_date only
                // because of this column order in the select list; reordering the list would break
                // those reads.
                this.Dbcomm.CommandText = "select d_name,d_number,d_address1,d_address2,d_date,d_place,d_cause,d_kind,d_memo,i_date from deceased where i_num=" + inputNum;
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    result[0] = this.Dbreader["d_name"].ToString();
                    result[1] = this.Dbreader["d_number"].ToString();
                    result[2] = this.Dbreader["d_address1"].ToString() + " " + this.Dbreader["d_address2"].ToString();
                    // The "u" format begins with the yyyy-MM-dd part, so the first 10 characters
                    // keep only the date. A null date makes GetDateTime throw, which lands in the
                    // catch with the slots filled up to that point.
                    result[3] = this.Dbreader.GetDateTime(4).ToString("u").Substring(0, 10);
                    // Only the text before the first comma is kept: "a,b" becomes "a", and a value
                    // with no comma is kept whole. Slots 5 and 6 are trimmed the same way.
                    result[4] = this.Dbreader["d_place"].ToString().Split(new char[] { ',' })[0];
                    result[5] = this.Dbreader["d_cause"].ToString().Split(new char[] { ',' })[0];
                    result[6] = this.Dbreader["d_kind"].ToString().Split(new char[] { ',' })[0];
                    result[7] = this.Dbreader["d_memo"].ToString();
                    result[9] = this.Dbreader.GetDateTime(9).ToString("u").Substring(0, 10);
                }
                this.Dbreader.Close();
                // This is set after the deceased read, so slot 8 holds the i_num even when no
                // deceased row exists, and holds "-1" when the first lookup failed.
                result[8] = inputNum.ToString();
            }
            catch (Exception exception)
            {
                // Closes a reader the failing step may have left open, so the shared command can
                // run again on the next call.
                if (this.Dbreader != null) this.Dbreader.Close();
                this.exception(exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns fourteen strings for one users record, chosen by work. Work 2 reads the users
        /// row whose u_num is num. Work 1 reads the row on the same i_num whose u_count is one
        /// higher. Work 3 reads the u_count 0 row of the entry found through the type branch. Work
        /// 2 places u_name2 in slot 1 and u_number in slot 2, while works 1 and 3 place u_number in
        /// slot 1 and u_name2 in slot 7. Slots 9 to 11 are never written and stay empty.
        /// </summary>
        public string[] user_change_after_user(string type, int num, int work)
        {
            string[] result = new string[14];
            result[0] = "";
            result[1] = "";
            result[2] = "";
            result[3] = "";
            result[4] = "";
            result[5] = "";
            result[6] = "";
            result[7] = "";
            result[8] = "";
            result[9] = "";
            result[10] = "";
            result[11] = "";
            result[12] = "";
            result[13] = "";
            // inputNum, userCount and userNum keep these defaults when their lookups find no row;
            // a userNum of -1 makes the final read match nothing.
            int inputNum = -1;
            int userCount = 0;
            int userNum = -1;
            try
            {
                if (type == "사용자변경신청")
                {
                    this.Dbcomm.CommandText = "select i_num,u_date from users where u_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                        // Holds the request's own date; works 2 and 1 overwrite slot 8 with a users
                        // date, work 3 keeps it.
                        result[8] = this.Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    }
                    this.Dbreader.Close();
                }
                else if (type == "봉안기간연장신청")
                {
                    this.Dbcomm.CommandText = "select i_num,p_date from park where p_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                        result[8] = this.Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    }
                    this.Dbreader.Close();
                }
                else if (type == "유택사용신청")
                {
                    this.Dbcomm.CommandText = "select i_num,g_date from grave where g_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                        result[8] = this.Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    }
                    this.Dbreader.Close();
                }
                else if (type == "유골반출신청")
                {
                    this.Dbcomm.CommandText = "select i_num,o_date from outputs where o_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                        result[8] = this.Dbreader.GetDateTime(1).ToString("u").Substring(0, 10);
                    }
                    this.Dbreader.Close();
                }
                // Works 2 and 1 query the users table with num as u_num whatever the type, so they
                // fit the user-change request; work 3 relies on inputNum set by the type
                // branch.
                if (work == 2)
                {
                    // GetDateTime(9) is u_date by its position in this select list. Only work 2
                    // fills slot 12 with u_count and slot 13 with u_issue.
                    this.Dbcomm.CommandText = "select u_name,u_name2,u_number,u_address1,u_address2,u_relation,u_phone,u_mobile,u_count,u_date,u_issue from users where u_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        result[0] = this.Dbreader["u_name"].ToString();
                        result[1] = this.Dbreader["u_name2"].ToString();
                        result[2] = this.Dbreader["u_number"].ToString();
                        result[3] = this.Dbreader["u_address1"].ToString();
                        result[4] = this.Dbreader["u_address2"].ToString();
                        result[5] = this.Dbreader["u_relation"].ToString();
                        result[6] = this.Dbreader["u_phone"].ToString();
                        result[7] = this.Dbreader["u_mobile"].ToString();
                        result[8] = this.Dbreader.GetDateTime(9).ToString("u").Substring(0, 10);
                        result[12] = this.Dbreader["u_count"].ToString();
                        result[13] = this.Dbreader["u_issue"].ToString();
                    }
                    this.Dbreader.Close();
                }
                else if (work == 1)
                {
                    // Re-reads i_num from the users row itself, replacing any value the type
                    // branch found.
                    this.Dbcomm.CommandText = "select u_count,i_num from users where u_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        userCount = Convert.ToInt32(this.Dbreader["u_count"].ToString());
                        inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                    }
                    this.Dbreader.Close();
                    // If this num has no users row, inputNum and userCount stay at their
                    // earlier values and the lookup may find nothing, leaving userNum -1 and the
                    // fields empty.
                    this.Dbcomm.CommandText = "select u_num from users where i_num=" + inputNum + " and u_count=" + (userCount + 1);
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        // With several rows at that count, the last one read wins.
                        userNum = Convert.ToInt32(this.Dbreader["u_num"].ToString());
                    }
                    this.Dbreader.Close();
                    // The u_date read at index 8 follows this select list, where it is the ninth
                    // column.
                    this.Dbcomm.CommandText = "select u_name,u_name2,u_number,u_address1,u_address2,u_relation,u_phone,u_mobile,u_date from users where u_num=" + userNum;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        result[0] = this.Dbreader["u_name"].ToString();
                        result[1] = this.Dbreader["u_number"].ToString();
                        result[2] = this.Dbreader["u_address1"].ToString();
                        result[3] = this.Dbreader["u_address2"].ToString();
                        result[4] = this.Dbreader["u_relation"].ToString();
                        result[5] = this.Dbreader["u_phone"].ToString();
                        result[6] = this.Dbreader["u_mobile"].ToString();
                        result[7] = this.Dbreader["u_name2"].ToString();
                        result[8] = this.Dbreader.GetDateTime(8).ToString("u").Substring(0, 10);
                    }
                    this.Dbreader.Close();
                }
                else if (work == 3)
                {
                    // Picks the entry's count-0 user. For example, with counts 0, 1 and 2 on one
                    // i_num, this finds the row at 0, whatever request num pointed to.
                    this.Dbcomm.CommandText = "select u_num from users where i_num=" + inputNum + " and u_count=0";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        userNum = Convert.ToInt32(this.Dbreader["u_num"].ToString());
                    }
                    this.Dbreader.Close();
                    // Unlike work 1, this read does not write slot 8, so slot 8 keeps the request
                    // date from the type branch.
                    this.Dbcomm.CommandText = "select u_name,u_name2,u_number,u_address1,u_address2,u_relation,u_phone,u_mobile,u_date from users where u_num=" + userNum;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        result[0] = this.Dbreader["u_name"].ToString();
                        result[1] = this.Dbreader["u_number"].ToString();
                        result[2] = this.Dbreader["u_address1"].ToString();
                        result[3] = this.Dbreader["u_address2"].ToString();
                        result[4] = this.Dbreader["u_relation"].ToString();
                        result[5] = this.Dbreader["u_phone"].ToString();
                        result[6] = this.Dbreader["u_mobile"].ToString();
                        result[7] = this.Dbreader["u_name2"].ToString();
                    }
                    this.Dbreader.Close();
                }
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Deletes the request row named by type and num, then repairs the rows that depended on
        /// it. For users and park rows, the counts of the remaining rows on the same i_num are
        /// closed up. For grave and outputs rows, the entry's class is chosen again: a park row at
        /// p_count 0 gives class 1, otherwise a grave row with g_type 0 gives 2, otherwise an
        /// outputs row with o_type 0 gives 3, otherwise 0 with class_num -1. That class is then
        /// written to inputs and deceased.
        /// </summary>
        public bool change_data_delete(string type, int num)
        {
            int inputNum = -1;
            int parkCount = 0;
            int userCount = 0;
            int classNum = -1;
            int iClass = 0;
            bool success = false;
            int parkRows = -1;
            try
            {
                if (type == "사용자변경신청")
                {
                    // Reads the row's i_num and u_count before deleting it, because the count
                    // shift below needs both.
                    this.Dbcomm.CommandText = "select i_num,u_count from users where u_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["i_num"].ToString() != "")
                        {
                            inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                            userCount = Convert.ToInt32(this.Dbreader["u_count"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    this.Dbcomm.CommandText = "delete from users where u_num=" + num;
                    // Exactly one deleted row is required; otherwise the method returns false
                    // before any count is changed.
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                        return success;
                    }
                    // Only the earlier holders behind the removed one move down by one, as in the
                    // extension branch, so the current holder keeps count 0.
                    this.Dbcomm.CommandText = "update users set u_count=u_count-1 where u_count>" + userCount + " and i_num=" + inputNum;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                }
                else if (type == "봉안기간연장신청")
                {
                    // The p_issue value is only converted, not kept, so an issue that does not
                    // parse as a 16-bit number throws into the catch before the delete.
                    this.Dbcomm.CommandText = "select i_num,p_count,p_issue from park where p_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["i_num"].ToString() != "")
                        {
                            inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                            parkCount = Convert.ToInt32(this.Dbreader["p_count"].ToString());
                            if (this.Dbreader["p_issue"].ToString() != "")
                                Convert.ToInt16(this.Dbreader["p_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    this.Dbcomm.CommandText = "delete from park where p_num=" + num;
                    // As in the users branch, unless exactly one row is deleted the method returns
                    // false before touching the remaining counts.
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                        return success;
                    }
                    // Closes the gap left by the deleted row. For example, with counts 0, 1 and 2
                    // and count 1 deleted, the row at 2 moves to 1, leaving 0 and 1.
                    this.Dbcomm.CommandText = "update park set p_count=p_count-1 where p_count>" + parkCount + " and i_num=" + inputNum;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                    // Counts the entry's park rows left after the delete. When exactly one
                    // remains, sub_type 1 is reset to 0; with more rows, or none, inputs is left
                    // as is.
                    this.Dbcomm.CommandText = "select count(*) from park where i_num=" + inputNum;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        parkRows = Convert.ToInt32(this.Dbreader[0].ToString());
                    }
                    this.Dbreader.Close();
                    if (parkRows == 1)
                    {
                        this.Dbcomm.CommandText = "update inputs set sub_type=0 where sub_type=1 and i_num=" + inputNum;
                        this.Dbcomm.ExecuteNonQuery();
                    }
                }
                else if (type == "유택사용신청")
                {
                    // As in the park branch, g_issue is converted and discarded, so a value that
                    // does not parse throws before anything is deleted.
                    this.Dbcomm.CommandText = "select i_num,g_issue from grave where g_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["i_num"].ToString() != "")
                        {
                            inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                            if (this.Dbreader["g_issue"].ToString() != "")
                                Convert.ToInt16(this.Dbreader["g_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    // These lookups run before the delete, in fixed precedence: a park row at
                    // count 0 first, then a grave row with g_type 0, then an outputs row with
                    // o_type 0. Each later lookup runs only while classNum is still -1.
                    this.Dbcomm.CommandText = "select p_num from park where i_num=" + inputNum + " and p_count=0";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["p_num"].ToString() != "")
                        {
                            classNum = Convert.ToInt32(this.Dbreader["p_num"].ToString());
                            iClass = 1;
                        }
                    }
                    this.Dbreader.Close();
                    if (classNum == -1)
                    {
                        this.Dbcomm.CommandText = "select g_num from grave where g_type=0 and i_num=" + inputNum;
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                        while (this.Dbreader.Read())
                        {
                            if (this.Dbreader["g_num"].ToString() != "")
                            {
                                classNum = Convert.ToInt32(this.Dbreader["g_num"].ToString());
                                iClass = 2;
                            }
                        }
                        this.Dbreader.Close();
                    }
                    if (classNum == -1)
                    {
                        this.Dbcomm.CommandText = "select o_num from outputs where o_type=0 and i_num=" + inputNum;
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                        while (this.Dbreader.Read())
                        {
                            if (this.Dbreader["o_num"].ToString() != "")
                            {
                                classNum = Convert.ToInt32(this.Dbreader["o_num"].ToString());
                                iClass = 3;
                            }
                        }
                        this.Dbreader.Close();
                    }
                    // A result other than one deleted row sets success to false, but the method
                    // goes on: it still updates inputs and deceased and sets success to true after
                    // them.
                    this.Dbcomm.CommandText = "delete from grave where g_num=" + num;
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                    // The park row count matters only when the new class is 1. With one park row,
                    // sub_type becomes 0; with two or more, for example, it becomes 1.
                    this.Dbcomm.CommandText = "select count(*) from park where i_num=" + inputNum;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader[0].ToString() != "")
                        {
                            parkRows = Convert.ToInt32(this.Dbreader[0].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    if (iClass == 1)
                    {
                        if (parkRows == 1)
                        {
                            this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=0 where i_num=" + inputNum;
                        }
                        else
                        {
                            this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=1 where i_num=" + inputNum;
                        }
                        this.Dbcomm.ExecuteNonQuery();
                        success = true;
                    }
                    else
                    {
                        // Classes 2 and 3 get sub_type 0. When no lookup matched, this writes
                        // i_class 0 and class_num -1.
                        this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=0 where i_num=" + inputNum;
                        this.Dbcomm.ExecuteNonQuery();
                        success = true;
                    }
                    // Copies the chosen class into d_class, so deceased and inputs carry the same
                    // class number for the entry.
                    this.Dbcomm.CommandText = "update deceased set d_class=" + iClass + " where i_num=" + inputNum;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                }
                else if (type == "유골반출신청")
                {
                    // Mirrors the grave branch step for step, except that the deleted row comes
                    // from outputs, keyed by o_num.
                    this.Dbcomm.CommandText = "select i_num,o_issue from outputs where o_num=" + num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["i_num"].ToString() != "")
                        {
                            inputNum = Convert.ToInt32(this.Dbreader["i_num"].ToString());
                            if (this.Dbreader["o_issue"].ToString() != "")
                                Convert.ToInt16(this.Dbreader["o_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    this.Dbcomm.CommandText = "select p_num from park where i_num=" + inputNum + " and p_count=0";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["p_num"].ToString() != "")
                        {
                            classNum = Convert.ToInt32(this.Dbreader["p_num"].ToString());
                            iClass = 1;
                        }
                    }
                    this.Dbreader.Close();
                    if (classNum == -1)
                    {
                        this.Dbcomm.CommandText = "select g_num from grave where g_type=0 and i_num=" + inputNum;
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                        while (this.Dbreader.Read())
                        {
                            if (this.Dbreader["g_num"].ToString() != "")
                            {
                                classNum = Convert.ToInt32(this.Dbreader["g_num"].ToString());
                                iClass = 2;
                            }
                        }
                        this.Dbreader.Close();
                    }
                    if (classNum == -1)
                    {
                        this.Dbcomm.CommandText = "select o_num from outputs where o_type=0 and i_num=" + inputNum;
                        this.Dbreader = this.Dbcomm.ExecuteReader();
                        while (this.Dbreader.Read())
                        {
                            if (this.Dbreader["o_num"].ToString() != "")
                            {
                                classNum = Convert.ToInt32(this.Dbreader["o_num"].ToString());
                                iClass = 3;
                            }
                        }
                        this.Dbreader.Close();
                    }
                    this.Dbcomm.CommandText = "delete from outputs where o_num=" + num;
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                    // As in the grave branch, this count decides sub_type only when the new class
                    // is 1.
                    this.Dbcomm.CommandText = "select count(*) from park where i_num=" + inputNum;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader[0].ToString() != "")
                        {
                            parkRows = Convert.ToInt32(this.Dbreader[0].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    if (iClass == 1)
                    {
                        if (parkRows == 1)
                        {
                            this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=0 where i_num=" + inputNum;
                        }
                        else
                        {
                            this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=1 where i_num=" + inputNum;
                        }
                        this.Dbcomm.ExecuteNonQuery();
                        success = true;
                    }
                    else
                    {
                        this.Dbcomm.CommandText = "update inputs set i_class=" + iClass + ",class_num=" + classNum + ",sub_type=0 where i_num=" + inputNum;
                        this.Dbcomm.ExecuteNonQuery();
                        success = true;
                    }
                    this.Dbcomm.CommandText = "update deceased set d_class=" + iClass + " where i_num=" + inputNum;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                }
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return success;
        }

        /// <summary>
        /// Removes every grave row (type 2) or every outputs row (type 3) of the entry i_num. It
        /// then points inputs at the entry's count-0 park row, setting i_class 1 with that row's
        /// number and issue, and sets d_class to 1. Any other type returns false and changes
        /// nothing.
        /// </summary>
        public bool main_change_delete(int type, int i_num)
        {
            bool success = false;
            int parkNum = -1;
            int parkIssue = -1;
            int parkRows = -1;
            try
            {
                if (type == 2)
                {
                    // parkNum and parkIssue stay -1 when the entry has no count-0 park row, and
                    // those -1 values are written into inputs below. An empty p_issue makes
                    // Convert.ToInt32 throw, ending in the catch before anything is deleted.
                    this.Dbcomm.CommandText = "select p_num,p_issue from park where i_num=" + i_num + " and p_count=0";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["p_num"].ToString() != "")
                        {
                            parkNum = Convert.ToInt32(this.Dbreader["p_num"].ToString());
                            parkIssue = Convert.ToInt32(this.Dbreader["p_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    // This deletes by i_num rather than by row number, so every grave row of the
                    // entry goes. The check below marks success only when exactly one row was
                    // removed, but later lines set it to true again regardless.
                    this.Dbcomm.CommandText = "delete from grave where i_num=" + i_num;
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                    this.Dbcomm.CommandText = "select count(*) from park where i_num=" + i_num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader[0].ToString() != "")
                        {
                            parkRows = Convert.ToInt32(this.Dbreader[0].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    // One park row left gives sub_type 0; two or more give sub_type 1. The same
                    // rule appears in change_data_delete.
                    if (parkRows == 1)
                    {
                        this.Dbcomm.CommandText = "update inputs set i_class=1,class_num=" + parkNum + ",sub_type=0,issue=" + parkIssue + " where i_num=" + i_num;
                    }
                    else
                    {
                        this.Dbcomm.CommandText = "update inputs set i_class=1,class_num=" + parkNum + ",sub_type=1,issue=" + parkIssue + " where i_num=" + i_num;
                    }
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                    this.Dbcomm.CommandText = "update deceased set d_class=1 where i_num=" + i_num;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                }
                else if (type == 3)
                {
                    this.Dbcomm.CommandText = "select p_num,p_issue from park where i_num=" + i_num + " and p_count=0";
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader["p_num"].ToString() != "")
                        {
                            parkNum = Convert.ToInt32(this.Dbreader["p_num"].ToString());
                            parkIssue = Convert.ToInt32(this.Dbreader["p_issue"].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    // Same as the grave branch, but every outputs row of the entry is deleted.
                    this.Dbcomm.CommandText = "delete from outputs where i_num=" + i_num;
                    if (this.Dbcomm.ExecuteNonQuery() == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                    this.Dbcomm.CommandText = "select count(*) from park where i_num=" + i_num;
                    this.Dbreader = this.Dbcomm.ExecuteReader();
                    while (this.Dbreader.Read())
                    {
                        if (this.Dbreader[0].ToString() != "")
                        {
                            parkRows = Convert.ToInt32(this.Dbreader[0].ToString());
                        }
                    }
                    this.Dbreader.Close();
                    if (parkRows == 1)
                    {
                        this.Dbcomm.CommandText = "update inputs set i_class=1,class_num=" + parkNum + ",sub_type=0,issue=" + parkIssue + " where i_num=" + i_num;
                    }
                    else
                    {
                        this.Dbcomm.CommandText = "update inputs set i_class=1,class_num=" + parkNum + ",sub_type=1,issue=" + parkIssue + " where i_num=" + i_num;
                    }
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                    this.Dbcomm.CommandText = "update deceased set d_class=1 where i_num=" + i_num;
                    this.Dbcomm.ExecuteNonQuery();
                    success = true;
                }
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return success;
        }

        /// <summary>
        /// Returns the issue and row number of the entry's grave row for type "유택사용신청", or of its
        /// outputs row for any other type. Both slots stay "-1" when no row matches.
        /// </summary>
        public string[] get_data_bymain(string type, int i_num)
        {
            string[] result = new string[2];
            result[0] = "-1";
            result[1] = "-1";
            string commandText = "";
            try
            {
                if (type == "유택사용신청")
                {
                    commandText = "select g_issue,g_num from grave where i_num=" + i_num;
                }
                else
                {
                    commandText = "select o_issue,o_num from outputs where i_num=" + i_num;
                }
                this.Dbcomm.CommandText = commandText;
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // Rows with an empty issue are skipped, number included. With several matching
                    // rows, the last non-empty one wins.
                    if (this.Dbreader[0].ToString() != "")
                    {
                        result[0] = this.Dbreader[0].ToString();
                        result[1] = this.Dbreader[1].ToString();
                    }
                }
                this.Dbreader.Close();
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns num from the energy row dated within the same day as date, or -1 when there is
        /// none. The day's bounds come from make_start and make_end with "day", and cdate turns
        /// them into dates inside the query.
        /// </summary>
        public int work_input_check(string date)
        {
            int energyNum = -1;
            // This parse runs outside the try block, so a date string that cannot be converted
            // throws to the caller instead of reaching exception.
            DateTime time = Convert.ToDateTime(date);
            try
            {
                this.Dbcomm.CommandText = "select e_date,num from energy where e_date between cdate('" + this.make_start(time, "day") + "') and cdate('" + this.make_end(time, "day") + "')";
                this.Dbreader = this.Dbcomm.ExecuteReader();
                while (this.Dbreader.Read())
                {
                    // Index 0 is e_date. With several rows on that day, the num of the last row
                    // read is returned.
                    if (this.Dbreader[0].ToString() != "")
                    {
                        energyNum = Convert.ToInt32(this.Dbreader["num"].ToString());
                    }
                }
                this.Dbreader.Close();
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return energyNum;
        }

        /// <summary>
        /// Inserts one energy row from work_data, which must hold at least 24 strings: index 0 goes
        /// to e_date, index 23 to store_etc, and the rest follow the column list in order. Returns
        /// true only when exactly one row is inserted. A shorter array throws, is reported through
        /// exception, and returns false.
        /// </summary>
        public bool workday_first_input(string[] work_data)
        {
            string commandText = "";
            try
            {
                // Removes parameters left on the shared command by earlier calls, so only the 24
                // added below are bound.
                this.Dbcomm.Parameters.Clear();
                // The OleDb provider binds parameters by position, not by name. That is why names
                // such as @market_contets and @bank still fill market_memo and payment_bank, and
                // why the Add order must match the values list below exactly.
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
                // The column order here must match the parameter order above, one for one. Moving
                // a column in either list shifts every value after it into the wrong column.
                commandText = commandText + "insert into energy(e_date,e_fire,e_boiler,e_corn_worm,e_generator,e_electric,e_water,res_number,observe_number,using_number,super_price,res_price,weather,detail,machine_price,interest_price,etc_price,market_memo,payment_date,payment_bank,bone_price,bag_price,name_price,store_etc) values(";
                commandText = commandText + "@e_date";
                commandText = commandText + ",@e_fire";
                commandText = commandText + ",@e_boiler";
                commandText = commandText + ",@e_corn_worm";
                commandText = commandText + ",@e_generator";
                commandText = commandText + ",@e_electric";
                commandText = commandText + ",@e_water";
                commandText = commandText + ",@res_number";
                commandText = commandText + ",@observe_number";
                commandText = commandText + ",@using_number";
                commandText = commandText + ",@super_price";
                commandText = commandText + ",@res_price";
                commandText = commandText + ",@weather";
                commandText = commandText + ",@detail,";
                commandText = commandText + "@machine_price,@interest_price,@etc_price,@market_contets,@payment_date,@bank,@bone_price,@bag_price,@name_price,@store_etc)";
                this.Dbcomm.CommandText = commandText;
                // Any other affected-row count falls through to return false.
                if (this.Dbcomm.ExecuteNonQuery() == 1)
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                this.exception(exception.ToString());
            }
            return false;
        }
    }
}
