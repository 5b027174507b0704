/*
 * Adds, rewrites, deletes and reloads entries across the inputs, deceased, users, park, grave and
 * outputs tables through the shared OleDb command Dbcomm and reader Dbreader held by DBCONN.
 * input_data inserts an inputs row with a yearly issue number, then writes the deceased, users and
 * class rows through helper methods and links the class row back through class_num.
 * other_input_data rewrites those child rows for an existing entry and keeps its issue number.
 * first_input_delete removes an entry, or for a park entry with several park rows only its base
 * row. The update_* readers and other_update_data load stored rows into fixed-length string arrays
 * by slot, and because Dbcomm and Dbreader are shared, each reader is closed and parameters are
 * reset before the next command is prepared.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Cremation
{
    public partial class DBCONN
    {
        /// <summary>
        /// 명령문에 들어갈 문자열의 작은따옴표를 처리하는 함수
        /// </summary>
        private static string quote_text(string value)
        {
            // Doubles every apostrophe so the text can sit inside a single-quoted SQL literal
            // built by string concatenation; for example it's becomes it''s. A null value comes
            // back as null, and C# concatenation turns that into nothing, so the query ends up
            // with an empty pair of quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 데이터베이스에 데이터를 입력하는 함수
        /// </summary>
        /// <param name="deceased_datas">고인 데이터 배열</param>
        /// <param name="user_datas">유족 데이터 배열</param>
        /// <param name="datas">입력 데이터 배열</param>
        /// <param name="update">수정 여부</param>
        /// <param name="up_num">입력번호</param>
        /// <returns>저장 여부</returns>
        private bool input_data(string[] deceased_datas, string[] user_datas, string[] datas, bool update ,int up_num)
        {
            int d_num = 0;//고인번호
            int user_in = 0;//유족결과
            bool result = false;//최종 결과
            int in_num = -1;//입력번호
            int cl_num = -1;//장부번호
            string ex = "";
            int fire_issue = 0;//화장허가서 발급번호
            string query = "";//입력 명령문
            // Issue number for a new entry. It stays 1 for the first entry of a year unless the
            // first_set or inputs lookups below raise it, and it is passed to the class-row
            // helpers as their issue number.
            int s_number = 1;//당해발급번호
            string[] fire_data = { "", "" };

            
            try
            {
                // An up_num of -1 means a new entry: the issue number is worked out and an inputs
                // row is inserted. Any other value is the i_num of an existing inputs row, and
                // only the child rows and the inputs update below run for it.
                if (up_num == -1)//수정인 아닐때
                {

                    // first_set is read row by row, and every qualifying row overwrites s_number,
                    // so with several rows the last one that qualifies counts.
                    Dbcomm.CommandText = "select fs_issue,fs_date from first_set";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        // A nonzero fs_issue whose fs_date falls in the entry's year sets where
                        // numbering continues. The year test compares the first four characters of
                        // fs_date's "u" form with the first four of datas[0], so datas[0] must
                        // start with a four-digit year. Example: fs_issue 40 in that year gives
                        // s_number 41.
                        if (Dbreader["fs_issue"].ToString() != "0")
                        {
                            DateTime fs_date = Dbreader.GetDateTime(1);
                            if (fs_date.ToString("u").Substring(0, 4) == datas[0].Substring(0, 4))
                            {
                                s_number = Convert.ToInt32(Dbreader["fs_issue"].ToString()) + 1;
                            }
                        }
                    }
                    Dbreader.Close();

                    // For a cremation entry, fire_input supplies the values used below. Element 0
                    // is bound as fire_place, and element 1, when not empty, is written unquoted
                    // into the fire_issue column.
                    if (datas[2] == "1")//화장처리인 경우
                    {
                        fire_data = fire_input();//화장데이터를 입력하고 배열에 담는다.
                    }


                    Dbcomm.CommandText = "select MAX(i_date) from inputs";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            DateTime ss = Dbreader.GetDateTime(0);
                            string s = ss.ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();

                    // The largest issue already stored between make_start and make_end of the
                    // entry date overrides the first_set value whenever that range has any inputs
                    // rows. Example: first_set gives 41, but inputs already hold issue 57, so
                    // s_number becomes 58. With no rows, MAX returns null, the empty check skips
                    // the row and 41 stays.
                    Dbcomm.CommandText = "select MAX(issue) from inputs where i_date between cdate('"+make_start(Convert.ToDateTime(datas[0]),"year")+ "') and cdate('" + make_end(Convert.ToDateTime(datas[0]), "year")+ "')";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            s_number = Convert.ToInt32(Dbreader[0].ToString()) + 1;
                        }
                    }
                    Dbreader.Close();

                    // Parameters stay on the shared Dbcomm across commands, so they are cleared
                    // before a new set is added. OleDb binds parameters by position, not by name,
                    // so each Add below must follow the order in which its placeholder appears in
                    // the query text.
                    Dbcomm.Parameters.Clear();//컨트롤 설정값 초기화
                    Dbcomm.Parameters.Add("@i_date", datas[0]);
                    Dbcomm.Parameters.Add("@i_class", datas[1]);
                    Dbcomm.Parameters.Add("@fire_inout", datas[15]);
                    Dbcomm.Parameters.Add("@fire_choice", datas[2]);
                    Dbcomm.Parameters.Add("@fire_place", fire_data[0]);//컨트롤 설정
                    //데이터를 입력하는 명령
                    //inputs 테이블에 입력정보들을 입력
                    query = "insert into inputs(i_date,i_class,fire_inout,fire_choice,fire_place,fire_date,fire_time,fire_price,fire_issue,exemption,issue) values(";
                    query += "@i_date";
                    query += ",@i_class";
                    query += ",@fire_inout";
                    query += ",@fire_choice";
                    query += ",@fire_place";
                    // datas[3] holds either the date alone or the date followed by two more
                    // comma-separated parts, which are rejoined into fire_time. Example: "D,10,30"
                    // gives fire_date D and fire_time "10,30". Any fourth part is dropped. A value
                    // with exactly two parts throws at index 2, and the catch then returns false.
                    if (datas[3].Split(',').Length > 1)
                    {
                        Dbcomm.Parameters.Add("@fire_date", datas[3].Split(',')[0]);
                        Dbcomm.Parameters.Add("@fire_time", datas[3].Split(',')[1] + "," + datas[3].Split(',')[2]);
                        query += ",@fire_date,@fire_time";
                    }
                    else
                    {
                        // Without a comma, the time column gets an empty string literal written
                        // into the query text instead of a parameter. No @fire_time is added, so
                        // the positional binding of @fire_price stays aligned.
                        Dbcomm.Parameters.Add("@fire_date", datas[3]);
                        query += ",@fire_date,''";
                    }
                    Dbcomm.Parameters.Add("@fire_price", datas[4]);
                    query += ",@fire_price";

                    // fire_data[1] goes into the SQL text as it is, so it must be numeric. When
                    // fire_input was not called or gave an empty value, the column gets 0.
                    if (fire_data[1] != "")
                        query += "," + fire_data[1];
                    else
                        query += ",0";

                    // The exemption text is embedded as a quoted literal after quote_text, and
                    // s_number fills the issue column, which closes the values list.
                    query += ",'" + quote_text(datas[10]) + "'," + s_number + ")";
                    Dbcomm.CommandText = query;

                    Clipboard.SetDataObject(query);


                    // Success requires exactly one affected row. @@IDENTITY on the same connection
                    // then returns the autonumber just assigned, and it becomes in_num, the key
                    // every child row below is tied to. If the insert affects no row, in_num stays
                    // -1.
                    if (Dbcomm.ExecuteNonQuery() == 1)
                    {
                        result = true;//최종결과를 true
                        Dbcomm.CommandText = "select @@IDENTITY";
                        in_num = Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());//입력번호를 int로 변환해서 받는다.
                    }

                }

                else //수정일때는 입력번호는 인수로 받은값으로 대체
                {
                    // No issue lookup runs in this path, so s_number is still 1 when it is passed
                    // to park_input, grave_input or output_input below.
                    in_num = up_num;
                }
                // i_number is a DBCONN field that other code can read. It is set even when in_num
                // is -1.
                i_number = in_num;
                // All later steps need an inputs key. With -1 they are skipped and result is
                // returned as false.
                if (in_num != -1)//입력이 됐으면
                {
                    d_num = deceased_input(deceased_datas, in_num);//고인데이터 입력후 고인번호를 반환
                    // The deceased key returned by deceased_input links the users row and the
                    // class row. A user_input result of -1 skips the class row and the inputs
                    // update, leaving result as the insert set it.
                    user_in = user_input(user_datas, in_num, d_num);//유족정보를 고인번호와 연동해서 입력

                    if (user_in != -1)
                    {
                        // datas[1] picks the class table: "1" for park, "2" for grave, "3" for
                        // outputs. Each helper returns a key that is stored as class_num. Any
                        // other value leaves cl_num at -1, and that -1 is still written to
                        // class_num below.
                        if (datas[1] == "1")
                        {
                            cl_num = park_input(datas, in_num, d_num, s_number);
                        }
                        else if (datas[1] == "2")
                        {
                            cl_num = grave_input(datas, in_num, d_num, s_number);
                        }
                        else if (datas[1] == "3")
                        {
                            cl_num = output_input(datas, in_num, d_num, s_number);
                        }

                        // With update set, the inputs row is rewritten from datas, including the
                        // date, class and cremation columns. Otherwise only its class_num changes,
                        // because the insert already wrote the other columns.
                        if (update)
                        {
                            if (datas[2] == "1")//화장처리인 경우
                            {
                                fire_data = fire_input();//화장데이터를 입력하고 배열에 담는다.
                            }

                            // An empty datas[5] means no permit number was typed, so the number
                            // from the cremation row just written is used; without one it stays 0.
                            if (datas[5] == "")
                            {
                                if (fire_data[1] != "")
                                    fire_issue = Convert.ToInt32(fire_data[1]);
                            }
                            else
                            {
                                fire_issue = Convert.ToInt32(datas[5]);
                            }

                            if (datas[10] != "")
                            {
                                ex = datas[10];
                            }

                            Dbcomm.Parameters.Clear();//컨트롤 설정값 초기화
                            Dbcomm.Parameters.Add("@i_date", datas[0]);
                            Dbcomm.Parameters.Add("@i_class", datas[1]);
                            Dbcomm.Parameters.Add("@fire_choice", datas[2]);
                            // A fire_choice of "0" leaves the stored cremation columns alone. Any
                            // other value needs datas[3] to have at least three comma-separated
                            // parts, since parts 1 and 2 are read without a length check, and a
                            // shorter value throws into the catch.
                            if (datas[2] == "0")//화장을 선택하지 않은 고인의 경우
                            {
                                Dbcomm.Parameters.Add("@fire_inout", datas[15]);
                                Dbcomm.CommandText = "update inputs set i_date=@i_date, i_class=@i_class, class_num=" + cl_num + ",fire_choice=@fire_choice,exemption='" + quote_text(ex) + "',fire_inout=@fire_inout where i_num=" + in_num;
                            }
                            else
                            {
                                Dbcomm.Parameters.Add("@fire_place", fire_data[0]);//컨트롤 설정
                                Dbcomm.Parameters.Add("@fire_date", datas[3].Split(',')[0]);
                                Dbcomm.Parameters.Add("@fire_time", datas[3].Split(',')[1] + "," + datas[3].Split(',')[2]);
                                Dbcomm.Parameters.Add("@fire_price", datas[4]);
                                Dbcomm.Parameters.Add("@fire_inout", datas[15]);
                                Dbcomm.CommandText = "update inputs set i_date=@i_date, i_class=@i_class, class_num=" + cl_num + ",fire_choice=@fire_choice,fire_place=@fire_place,fire_date=@fire_date,fire_time=@fire_time,fire_price=@fire_price,fire_issue=" + fire_issue + ",exemption='" + quote_text(ex) + "',fire_inout=@fire_inout where i_num=" + in_num;
                            }
                        }
                        else
                        {
                            Dbcomm.CommandText = "update inputs set class_num=" + cl_num + " where i_num=" + in_num;
                        }
                        // The same ExecuteNonQuery runs whichever update text was chosen. Its row
                        // count is not checked, so result becomes true once this step is reached.
                        Dbcomm.ExecuteNonQuery();
                        result = true;//최종결과를 true
                    }

                }
                // first_num keeps the key of the entry only when update is false, and it is
                // written even when in_num is -1.
                if (!update)
                    first_num = in_num;
            }
            catch (Exception aq)
            {
                // Any exception is handed to exception() and then swallowed. The method returns
                // result as it stood, which is already true if the insert had succeeded.
                exception(aq.ToString());

            }
            return result;//함수의 최종결과를 반환
        }




        /// <summary>
        /// Rewrites an existing entry input_num: its deceased row and u_count 0 users row are
        /// deleted and written again, the class row is replaced, and the cremation and exemption
        /// columns of inputs are updated, while the stored issue number is kept. i_date, i_class
        /// and class_num on inputs are not changed. Any exception returns false without calling
        /// exception(), and steps that already ran stay applied.
        /// </summary>
        public bool other_input_data(string[] deceased_datas, string[] user_datas, string[] datas, int input_num)
        {
            int d_num = -1;//고인번호
            int cl_num = -1;//장부번호
            int origin = -1;//발급번호
            string count = "0";
            string ex = "";
            int fire_issue = 0;//화장허가서 발급번호
            string[] fire_data = { "", "" };


            try
            {

                // These deletes run before the helpers write the new rows, so a failure between
                // them leaves the entry without these rows. Only users rows with u_count 0 are
                // deleted; rows with any other u_count remain.
                Dbcomm.CommandText = "delete from deceased where i_num=" + input_num;
                Dbcomm.ExecuteNonQuery();

                Dbcomm.CommandText = "delete from users where i_num=" + input_num + " and u_count=0";
                Dbcomm.ExecuteNonQuery();

                d_num = deceased_input(deceased_datas, input_num);//고인데이터 입력후 결과를 고인번호를 반환
                user_input(user_datas, input_num, d_num);//유족정보를 고인번호와 연동해서 입력및 수정


                // The p_type 0 park row is the one being replaced. Its key and p_count are saved
                // so the new row can take the same p_count afterwards. With several matching rows
                // the last one read wins; with none, cl_num stays -1 and no park row is deleted.
                Dbcomm.CommandText = "select p_num,p_count from park where p_type=0 and i_num=" + input_num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader["p_num"].ToString() != "")
                    {
                        cl_num = Convert.ToInt32(Dbreader["p_num"].ToString());
                        count = Dbreader["p_count"].ToString();
                    }
                }
                Dbreader.Close();

                // The old base park row is deleted only after its key and count were saved above.
                // park_input below then writes its replacement.
                if (cl_num != -1)
                {
                    Dbcomm.CommandText = "select MAX(p_count) from park where i_num=" + input_num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader[0].ToString() != "")
                        {
                            Convert.ToInt32(Dbreader[0].ToString());
                        }
                    }
                    Dbreader.Close();

                    Dbcomm.CommandText = "delete from park where p_num=" + cl_num;
                    Dbcomm.ExecuteNonQuery();


                }

                // The entry's stored issue number is reused for the new class row, so a rewrite
                // never takes a fresh number. origin stays -1 if the column is empty.
                Dbcomm.CommandText = "select issue from inputs where i_num=" + input_num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    if (Dbreader["issue"].ToString() != "")
                    {
                        origin = Convert.ToInt32(Dbreader["issue"].ToString());
                    }
                }
                Dbreader.Close();
                
                if (datas[1] == "1")
                {
                    park_input(datas, input_num, d_num, origin);
                    // park_input writes p_count 0; the rewritten row keeps its place behind the
                    // extension rows.
                    Dbcomm.Parameters.Clear();
                    // count is the p_count read before the old row was deleted, or "0" when there
                    // was no p_type 0 row.
                    Dbcomm.Parameters.Add("@p_count", count);
                    Dbcomm.Parameters.Add("@i_num", input_num);
                    Dbcomm.CommandText = "update park set p_count=@p_count where p_type=0 and i_num=@i_num";
                    Dbcomm.ExecuteNonQuery();

                }
                else if (datas[1] == "2")
                {
                    // For grave and outputs, all park rows of the entry are removed together with
                    // the old class row, so moving an entry away from class 1 clears its park
                    // rows. datas[14] is overwritten in the caller's own array before the helper
                    // reads it.
                    Dbcomm.CommandText = "delete from park where i_num=" + input_num;
                    Dbcomm.ExecuteNonQuery();
                    Dbcomm.CommandText = "delete from grave where i_num=" + input_num;
                    Dbcomm.ExecuteNonQuery();
                    datas[14] = "0";
                    grave_input(datas, input_num, d_num, origin);

                }
                else if (datas[1] == "3")
                {
                    Dbcomm.CommandText = "delete from park where i_num=" + input_num;
                    Dbcomm.ExecuteNonQuery();
                    Dbcomm.CommandText = "delete from outputs where i_num=" + input_num;
                    Dbcomm.ExecuteNonQuery();
                    datas[14] = "0";
                    output_input(datas, input_num, d_num, origin);

                }


                // fire_input runs again on every rewrite of a cremation entry. As in input_data, a
                // typed datas[5] takes priority over fire_data[1] for fire_issue, and whichever is
                // used must parse as an integer or the catch returns false.
                if (datas[2] == "1")//화장처리인 경우
                {
                    fire_data = fire_input();//화장데이터를 입력하고 배열에 담는다.
                }

                if (datas[5] == "")
                {
                    if (fire_data[1] != "")
                        fire_issue = Convert.ToInt32(fire_data[1]);
                }
                else
                {
                    fire_issue = Convert.ToInt32(datas[5]);
                }

                if (datas[10] !="")
                {
                    ex = datas[10];
                }

                Dbcomm.Parameters.Clear();//컨트롤 설정값 초기화

                // Without cremation, fire_choice, the exemption and fire_inout are updated; the
                // other cremation columns keep their old values.
                if (datas[2] == "0")//화장을 선택하지 않은 고인의 경우
                {
                    Dbcomm.Parameters.Add("@fire_inout", datas[15]);
                    Dbcomm.CommandText = "update inputs set fire_choice=0,exemption='" + quote_text(ex) + "',fire_inout=@fire_inout where i_num=" + input_num;
                }
                else
                {
                    Dbcomm.Parameters.Add("@fire_choice", datas[2]);
                    Dbcomm.Parameters.Add("@fire_place", fire_data[0]);//컨트롤 설정
                    Dbcomm.Parameters.Add("@fire_date", datas[3].Split(',')[0]);
                    Dbcomm.Parameters.Add("@fire_time", datas[3].Split(',')[1] + "," + datas[3].Split(',')[2]);
                    Dbcomm.Parameters.Add("@fire_price", datas[4]);
                    Dbcomm.Parameters.Add("@fire_inout", datas[15]);
                    Dbcomm.CommandText = "update inputs set fire_choice=@fire_choice,fire_place=@fire_place,fire_date=@fire_date,fire_time=@fire_time,fire_price=@fire_price,fire_issue=" + fire_issue + ",exemption='" + quote_text(ex) + "',fire_inout=@fire_inout where i_num=" + input_num;
                }
                Dbcomm.ExecuteNonQuery();




                // true is returned without checking any row counts; only an exception gives false.
                return true;//최종결과를 true

            }
            catch
            {
                return false;
            }


        }


        /// <summary>
        /// Deletes the entry i_num, or, for a park entry with several park rows (sub_type 1), only
        /// its base park row, moving the others down. flag becomes true when any checked delete
        /// removes exactly one row, so callers cannot tell from it which table changed. Exceptions
        /// go to exception(), and the flag is returned as it stood.
        /// </summary>
        public bool first_input_delete(int i_num)
        {

            bool flag = false;
            int i_class = 0;
            int sub_type = 0;
            int p_num = -1;
            int count = 0;
            int count2 = 0;




            try
            {

                // With no inputs row the loop never runs and i_class stays 0, which falls through
                // to the deceased, users and inputs deletes. An empty i_class or sub_type makes
                // Convert.ToInt32 throw into the catch before anything is deleted.
                Dbcomm.CommandText = "select i_class,issue,sub_type from inputs where i_num=" + i_num;
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    i_class = Convert.ToInt32(Dbreader["i_class"].ToString());
                    Convert.ToInt32(Dbreader["issue"].ToString());
                    sub_type = Convert.ToInt32(Dbreader["sub_type"].ToString());

                }
                Dbreader.Close();

                if (i_class == 1)//종류가 봉안인 경우
                {


                    // count is taken before any delete and later decides whether the deceased,
                    // users and inputs rows survive.
                    Dbcomm.CommandText = "select count(p_num) from park where i_num=" + i_num;
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        count = Convert.ToInt32(Dbreader[0].ToString());
                    }
                    Dbreader.Close();

                    Dbcomm.CommandText = "delete from park where p_count=0 and i_num=" + i_num;
                    if (Dbcomm.ExecuteNonQuery() == 1)
                        flag = true;
                    // For sub_type 1, each remaining park row moves down one p_count, and the row
                    // now at 0 becomes the base whose key goes into p_num. Example: rows at 0, 1
                    // and 2 (count 3) become 0 and 1, count2 is 2 and sub_type stays 1. Rows at 0
                    // and 1 (count 2) leave one row at 0, count2 is 1 and sub_type drops to 0.
                    if (sub_type == 1)
                    {
                        Dbcomm.CommandText = "update park set p_count=p_count-1 where i_num=" + i_num;
                        Dbcomm.ExecuteNonQuery();

                        Dbcomm.CommandText = "select p_num from park where i_num=" + i_num + " and p_count=0";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            if (Dbreader["p_num"].ToString() != "")
                            {
                                p_num = Convert.ToInt32(Dbreader["p_num"].ToString());
                            }
                        }
                        Dbreader.Close();

                        Dbcomm.CommandText = "select count(p_num) from park where i_num=" + i_num;
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            count2 = Convert.ToInt32(Dbreader[0].ToString());
                        }
                        Dbreader.Close();

                        if (count2==1)
                        {
                            // Resetting sub_type to 0 when one park row is left means a later call
                            // on this entry takes the full-delete path.
                            Dbcomm.CommandText = "update inputs set sub_type=0 where sub_type=1 and i_num=" + i_num;
                            Dbcomm.ExecuteNonQuery();
                        }
                    }
                }
                else if (i_class == 2 && sub_type == 0)//유택인 경우
                {

                    Dbcomm.CommandText = "delete from grave where i_num=" + i_num;
                    if (Dbcomm.ExecuteNonQuery() == 1)
                        flag = true;
                }
                else if (i_class == 3 && sub_type == 0)//반출인경우
                {
                    Dbcomm.CommandText = "delete from outputs where i_num=" + i_num;
                    if (Dbcomm.ExecuteNonQuery() == 1)
                        flag = true;
                }

                // The deceased and users rows are kept only for a class 1, sub_type 1 entry that
                // had more than one park row, since the entry itself survives in that case. The
                // users delete below does not change flag.
                if (i_class != 1 || sub_type != 1 || count <= 1)
                {
                    Dbcomm.CommandText = "delete from deceased where i_num=" + i_num;
                    if (Dbcomm.ExecuteNonQuery() == 1)
                        flag = true;
                }


                if (i_class != 1 || sub_type != 1 || count <= 1)
                {
                    Dbcomm.CommandText = "delete from users where i_num=" + i_num;
                    Dbcomm.ExecuteNonQuery();
                }

                // For a kept multi-row entry, class_num points at the new base park row found
                // above.
                if (i_class == 1 && sub_type == 1 && count>1)
                {
                    Dbcomm.CommandText = "update inputs set class_num=" + p_num + " where i_num=" + i_num;
                    Dbcomm.ExecuteNonQuery();
                }
                else
                {
                    Dbcomm.CommandText = "delete from inputs where i_num=" + i_num;
                    if (Dbcomm.ExecuteNonQuery() == 1)
                        flag = true;
                }

            }
            catch (Exception ex)
            {
                exception(ex.ToString());

            }
            return flag;


        }


        /// <summary>
        /// 입력번호로 고인정보를 불러옴
        /// </summary>
        /// <param name="i_num">입력번호</param>
        /// <returns>고인정보배열</returns>
        public string[] update_deceased_data(string i_num)
        {
            string[] up_data = { "", "", "", "", "", "", "", "","","","","","","","" };
            try
            {


                Dbcomm.Parameters.Clear();
                Dbcomm.Parameters.Add("@i_num", i_num);
                Dbcomm.CommandText = "select d_name,d_number,d_address1,d_address2,d_years,d_place,d_date,d_time,d_cause,d_kind,d_class,d_memo,d_type,open_place,i_date from deceased where i_num=@i_num";
                Dbreader = Dbcomm.ExecuteReader();
                // If several deceased rows share the i_num, each one overwrites the slots, so the
                // last row read is returned.
                while (Dbreader.Read())
                {
                    up_data[0] = Dbreader["d_name"].ToString();
                    if (Dbreader["d_number"].ToString() != "")
                    {
                        // d_number is split at hyphens: slot 1 gets the first piece and slot 2 the
                        // second. A non-empty value without a hyphen throws at index 1 and leaves
                        // the later slots empty.
                        up_data[1] = Dbreader["d_number"].ToString().Split('-')[0];
                        up_data[2] = Dbreader["d_number"].ToString().Split('-')[1];
                    }
                    up_data[3] = Dbreader["d_address1"].ToString();
                    up_data[4] = Dbreader["d_address2"].ToString();
                    up_data[5] = Dbreader["d_years"].ToString();
                    up_data[6] = Dbreader["d_place"].ToString();
                    // When d_time has exactly two comma-separated parts, slot 7 becomes the d_date
                    // day followed by d_time, as in "D,10,30". Otherwise the date is left out and
                    // the slot starts with a comma, as in ",10".
                    if (Dbreader["d_time"].ToString().Split(',').Length == 2)
                    {
                        up_data[7] = (Dbreader.GetDateTime(6)).ToString("u").Substring(0, 10) + "," + Dbreader["d_time"].ToString();
                    }
                    else
                    {
                        up_data[7] = "," + Dbreader["d_time"].ToString();
                    }
                    up_data[8] = Dbreader["d_cause"].ToString();
                    up_data[9] = Dbreader["d_kind"].ToString();
                    up_data[10] = Dbreader["d_class"].ToString();
                    up_data[11] = Dbreader["d_memo"].ToString();
                    up_data[12] = Dbreader["d_type"].ToString();
                    up_data[13] = Dbreader["open_place"].ToString();
                    // The "u" format begins with yyyy-MM-dd, so Substring(0, 10) keeps only the
                    // date. A null i_date makes GetDateTime throw after the other slots are
                    // filled.
                    up_data[14] = Dbreader.GetDateTime(14).ToString("u").Substring(0, 10);
                }
                Dbreader.Close();

            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }

            return up_data;
        }


        /// <summary>
        /// 입력번호로 유족정보를 불러옴
        /// </summary>
        /// <param name="type">받는쪽타입</param>
        /// <param name="i_num">입력번호</param>
        /// <returns>유족정보배열</returns>
        public string[] update_user_data(string type, string i_num)
        {
            string[] up_data = { "", "", "", "", "", "", "", "","","","","" };
            try
            {


                Dbcomm.Parameters.Clear();
                Dbcomm.Parameters.Add("@i_num", i_num);
                // Only the users row with u_count 0 is loaded, the same row other_input_data
                // deletes and writes again. Because of that filter, slot 8 reads "0" whenever a
                // row is found.
                Dbcomm.CommandText = "select u_name,u_number,u_address1,u_address2,u_relation,u_phone,u_mobile,u_count,u_date,u_type,u_issue from users where u_count=0 and i_num=@i_num";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    up_data[0] = Dbreader["u_name"].ToString();
                    if (Dbreader["u_number"].ToString() != "")
                    {
                        // Same hyphen split as for d_number. An empty u_number sets both slots to
                        // empty explicitly.
                        up_data[1] = Dbreader["u_number"].ToString().Split('-')[0];
                        up_data[2] = Dbreader["u_number"].ToString().Split('-')[1];
                    }
                    else
                    {
                        up_data[1] = "";
                        up_data[2] = "";
                    }
                    up_data[3] = Dbreader["u_address1"].ToString();
                    up_data[4] = Dbreader["u_address2"].ToString();
                    up_data[5] = Dbreader["u_relation"].ToString();
                    up_data[6] = Dbreader["u_phone"].ToString();
                    up_data[7] = Dbreader["u_mobile"].ToString();
                    up_data[8] = Dbreader["u_count"].ToString();

                    // u_date is read by column position 8. A null value throws and leaves slots 10
                    // and 11 empty.
                    up_data[9] = (Dbreader.GetDateTime(8)).ToString("u").Substring(0, 10);
                    up_data[10] = Dbreader["u_type"].ToString();
                    up_data[11] = Dbreader["u_issue"].ToString();
                }
                Dbreader.Close();

            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }


            return up_data;
        }




        /// <summary>
        /// 입력번호로 입력화면에 쓸 정보들을 불러옴
        /// </summary>
        /// <param name="i_num">입력번호</param>
        /// <returns>입력정보배열</returns>
        public string[] update_input_data(string i_num)
        {
            // up_infor is filled from the inputs row first and copied into up_data only
            // afterwards, so an exception while reading it returns all seventeen slots empty.
            string[] up_data = { "", "", "", "", "", "", "", "","","","","","","","","","" };
            string[] up_infor = { "", "", "", "", "", "", "", "0","" };
            try
            {
                Dbcomm.Parameters.Clear();
                Dbcomm.Parameters.Add("@i_num", i_num);
                Dbcomm.CommandText = "select i_date,i_class,class_num,fire_choice,fire_date,fire_time,fire_price,exemption,fire_issue,fire_inout from inputs where i_num=@i_num";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    up_infor[0] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                    up_infor[1] = Dbreader["i_class"].ToString();
                    up_infor[2] = Dbreader["class_num"].ToString();
                    up_infor[3] = Dbreader["fire_choice"].ToString();
                    // fire_date is read even for entries without cremation, so a null fire_date
                    // throws here. Slot 4 pairs that date with fire_time, giving the same
                    // "date,part,part" shape that input_data splits when saving.
                    up_infor[4] = (Dbreader.GetDateTime(4)).ToString("u").Substring(0, 10) + "," + Dbreader["fire_time"].ToString();
                    up_infor[5] = Dbreader["fire_price"].ToString();
                    up_infor[6] = Dbreader["exemption"].ToString();
                    up_infor[7] = Dbreader["fire_issue"].ToString();
                    up_infor[8] = Dbreader["fire_inout"].ToString();
                }
                Dbreader.Close();
                if (up_infor.Length != 0)
                {

                    up_data[0] = up_infor[0];
                    up_data[1] = up_infor[1];
                    // Cremation slots 2 to 4 are copied only when fire_choice is "1". Otherwise
                    // they stay empty, though fire_issue still reaches slot 14 below.
                    if (up_infor[3] == "1")
                    {
                        up_data[2] = up_infor[3];
                        up_data[3] = up_infor[4];
                        up_data[4] = up_infor[5];
                    }

                    if (up_infor[1] == "1")//종류가 봉안인 경우
                    {
                        up_data[6] = "";
                        // This query reuses the @i_num parameter added before the inputs query,
                        // since Parameters is not cleared between them. There is no ORDER BY, so
                        // the single-value slots keep the last park row the provider returns,
                        // while slot 6 collects every row.
                        Dbcomm.CommandText = "select p_number,p_price,period,period2,p_reason,set_date,p_issue,p_type,p_count,p_date from park where i_num=@i_num";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            up_data[5] = Dbreader["p_number"].ToString();
                            
                            // Every park row after the first is joined to slot 6 with "|".
                            // Example: two rows give "s1,e1|r1,d1|s2,e2|r2,d2",
                            // where s, e and d are "yyyy-MM-dd" dates and r is the reason.
                            if (up_data[6] != "")
                                up_data[6] += "|";
                            up_data[6] += Dbreader.GetDateTime(2).ToString("u").Substring(0, 10) + "," + Dbreader.GetDateTime(3).ToString("u").Substring(0, 10) + "|" + Dbreader["p_reason"].ToString() + "," + Dbreader.GetDateTime(5).ToString("u").Substring(0, 10);
                            if (Dbreader["p_price"].ToString() != "")
                                up_data[7] = Dbreader["p_price"].ToString();
                            else
                                up_data[7] = "0";
                            // Slot 9 repeats the p_reason of the last row read, separately from
                            // the reason pieces inside slot 6.
                            up_data[9] = Dbreader["p_reason"].ToString();
                            up_data[10] = Dbreader["p_issue"].ToString();
                            up_data[12] = Dbreader["p_type"].ToString();
                            up_data[13] = Dbreader["p_count"].ToString();
                            up_data[16] = Dbreader.GetDateTime(9).ToString("u").Substring(0, 10);
                        }
                        Dbreader.Close();
                    }

                    else if (up_infor[1] == "2")//종류가 유택인경우
                    {
                        // The price slot is fixed at "0" for grave entries. Rows with an empty
                        // g_issue are skipped, so slots 10, 11, 12 and 16 stay empty if no row has
                        // one.
                        up_data[7] = "0";
                        Dbcomm.CommandText = "select g_date,g_issue,g_type,input_date from grave where i_num=@i_num";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            if (Dbreader["g_issue"].ToString() != "")
                            {

                                up_data[10] = Dbreader["g_issue"].ToString();
                                up_data[11] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                                up_data[12] = Dbreader["g_type"].ToString();
                                up_data[16] = Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                            }
                        }
                        Dbreader.Close();
                    }
                    else if (up_infor[1] == "3")//종류가 반출인경우
                    {
                        up_data[7] = "0";
                        Dbcomm.CommandText = "select o_date,o_issue,o_type,input_date from outputs where i_num=@i_num";
                        Dbreader = Dbcomm.ExecuteReader();
                        while (Dbreader.Read())
                        {
                            if (Dbreader["o_issue"].ToString() != "")
                            {

                                up_data[10] = Dbreader["o_issue"].ToString();
                                up_data[11] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                                up_data[12] = Dbreader["o_type"].ToString();
                                up_data[16] = Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                            }
                        }
                        Dbreader.Close();
                    }

                    // Slots 8, 14 and 15 come from the inputs row for every class.
                    up_data[8] = up_infor[6];
                    up_data[14] = up_infor[7];
                    up_data[15] = up_infor[8];
                }
            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }

            return up_data;
        }


        /// <summary>
        /// Like update_input_data, but the class comes from the display text in type instead of
        /// the stored i_class.
        /// </summary>
        public string[] other_update_data(string i_num,string num,string type)
        {
            // Slots 4 and 7 start at "0", so the price fields hold a number even when no value is
            // read.
            string[] up_data = { "", "", "", "", "0", "", "", "0","","","","","","","","","" };
            try
            {
                Dbcomm.Parameters.Clear();
                Dbcomm.Parameters.Add("@i_num", i_num);
                // The @i_num added here is also used by the class queries further down, which rely
                // on no Parameters.Clear running in between.
                Dbcomm.CommandText = "select i_date,fire_choice,fire_date,fire_time,fire_price,exemption,fire_issue,fire_inout from inputs where i_num=@i_num";
                Dbreader = Dbcomm.ExecuteReader();
                while (Dbreader.Read())
                {
                    up_data[0] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                    // Cremation fields, including fire_issue in slot 14, are loaded only when
                    // fire_choice is "1". Unlike update_input_data, slot 14 otherwise stays empty,
                    // and fire_date is read only in this case, so a null fire_date on a
                    // non-cremation entry does not throw.
                    if (Dbreader["fire_choice"].ToString() == "1")
                    {
                        up_data[2] = Dbreader["fire_choice"].ToString();
                        up_data[3] = (Dbreader.GetDateTime(2)).ToString("u").Substring(0, 10) + "," + Dbreader["fire_time"].ToString();
                        // An empty fire_price keeps the default "0" in slot 4.
                        if (Dbreader["fire_price"].ToString() != "")
                            up_data[4] = Dbreader["fire_price"].ToString();
                        up_data[14] = Dbreader["fire_issue"].ToString();
                    }
                    up_data[8] = Dbreader["exemption"].ToString();
                    up_data[15] = Dbreader["fire_inout"].ToString();
                }
                Dbreader.Close();

                // Any text other than "봉안" or "유택" maps to class 3; outputs rows are loaded
                // below for "반출", the text the list gives.
                if (type == "봉안")
                {
                    up_data[1] = "1";
                }
                else if (type == "유택")
                {
                    up_data[1] = "2";
                }
                else
                {
                    up_data[1] = "3";
                }

                if (type == "봉안")//종류가 봉안인 경우
                {
                    // Only the p_type 0 row, the one other_input_data rewrites; extension rows
                    // have no set_date.
                    Dbcomm.CommandText = "select p_number,p_price,period,period2,p_reason,set_date,p_issue,p_type,p_count,p_date from park where p_type=0 and i_num=@i_num";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        // With a single p_type 0 row, slot 6 holds one "start,end|reason,set_date"
                        // group and no "|" between groups.
                        up_data[5] = Dbreader["p_number"].ToString();
                        if (up_data[6] != "")
                            up_data[6] += "|";
                        up_data[6] += Dbreader.GetDateTime(2).ToString("u").Substring(0, 10) + "," + Dbreader.GetDateTime(3).ToString("u").Substring(0, 10) + "|" + Dbreader["p_reason"].ToString() + "," + Dbreader.GetDateTime(5).ToString("u").Substring(0, 10);
                        if (Dbreader["p_price"].ToString() != "")
                            up_data[7] = Dbreader["p_price"].ToString();
                        else
                            up_data[7] = "0";
                        up_data[9] = Dbreader["p_reason"].ToString();
                        up_data[10] = Dbreader["p_issue"].ToString();
                        up_data[12] = Dbreader["p_type"].ToString();
                        up_data[13] = Dbreader["p_count"].ToString();
                        up_data[16] = Dbreader.GetDateTime(9).ToString("u").Substring(0, 10);
                    }
                    Dbreader.Close();
                }

                else if (type == "유택")//종류가 유택인경우
                {
                    up_data[7] = "0";
                    Dbcomm.CommandText = "select g_date,g_issue,g_type,input_date from grave where i_num=@i_num";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["g_issue"].ToString() != "")
                        {

                            up_data[10] = Dbreader["g_issue"].ToString();
                            up_data[11] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                            up_data[12] = Dbreader["g_type"].ToString();
                            up_data[16] = Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();
                }
                else if (type == "반출")//종류가 반출인경우
                {
                    // Slots 10, 11, 12 and 16 stay empty if no outputs row has an o_issue, and for
                    // any type text other than the three handled here no class table is read at
                    // all.
                    up_data[7] = "0";
                    Dbcomm.CommandText = "select o_date,o_issue,o_type,input_date from outputs where i_num=@i_num";
                    Dbreader = Dbcomm.ExecuteReader();
                    while (Dbreader.Read())
                    {
                        if (Dbreader["o_issue"].ToString() != "")
                        {

                            up_data[10] = Dbreader["o_issue"].ToString();
                            up_data[11] = Dbreader.GetDateTime(0).ToString("u").Substring(0, 10);
                            up_data[12] = Dbreader["o_type"].ToString();
                            up_data[16] = Dbreader.GetDateTime(3).ToString("u").Substring(0, 10);
                        }
                    }
                    Dbreader.Close();
                }

            }
            catch (Exception ex)
            {
                exception(ex.ToString());
            }

            return up_data;
        }
    }
}
