/*
 * Opens an Access .mdb database over OLE DB, finding it through config.xml beside the executable,
 * and runs the insert, delete and lookup queries for the records. The constructor reads the DB경로
 * and stamp elements, and default_xml rebuilds config.xml when it is missing or unreadable. It
 * then loops until a file opens and its admin table can be read, with default_setting asking the
 * user for another file after each failure. Every query shares one connection, one command and one
 * reader field, so each method resets Dbcomm.Parameters and CommandText and closes Dbreader before
 * the next query. The insert helpers read string arrays by fixed index and use select @@IDENTITY
 * results as keys for the rows that follow.
 */
namespace Cremation
{
	using System;
	using System.Data; 
	using System.Data.OleDb;
	using System.Windows.Forms;
	using System.Xml;
	
	/// <summary>
	/// DBCONN에 대한 요약 설명입니다.
	/// </summary>
	public partial class DBCONN //데이터베이스 함수들////////////////////
	{ 
		/// <summary>
		/// Opened once by the constructor and left open; every query method below reuses this
		/// connection with the single Dbcomm and Dbreader, so a reader must be closed before Dbcomm
		/// runs another command.
		/// </summary>
		public OleDbConnection Dbconn;
		public OleDbCommand Dbcomm;
		public OleDbDataAdapter Dbadapter;
		public OleDbDataReader Dbreader;
		/// <summary>
		/// Path of the database file, taken from DB경로 or chosen in default_setting; the constructor
		/// builds the connection string from it on each pass.
		/// </summary>
		private string point;
		private string stamp;
		private DataSet ds_datas;
		private DataTable dt_datas1;
		private DataTable dt_datas2;
		private DataTable dt_datas3;
		private DataTable dt_datas4;
		private DataColumn dt_columns;
		private DataRow dr;
		/// <summary>
		/// stamp 불러오기
		/// </summary>
		private void load_stamp()
		{
			// Scans config.xml for a stamp element and keeps its text only when non-blank; when
			// the file is missing, stamp keeps whatever value it had before.
			try
			{
				System.IO.FileInfo FI;
				FI=new System.IO.FileInfo(Application.StartupPath+@"\config.xml");
				XmlTextReader ReadXml = new XmlTextReader(Application.StartupPath+@"\config.xml");
				if(FI.Exists)
				{
					//파일이 존재합니다.
					while(ReadXml.Read())
					{
						if((ReadXml.NodeType == System.Xml.XmlNodeType.Element) && (ReadXml.Name == "stamp"))
						{
							// Read() after the start tag moves to the element's text node, so
							// Value is the element text; for an element with no text the next node
							// is read instead, and a blank Value is skipped by the Trim check.
							ReadXml.Read();
							if(ReadXml.Value.Trim()!="")
							{
								stamp=ReadXml.Value;
							}
						}
					}
					ReadXml.Close();
				}
				else
				{
					//파일이 존재하지 않습니다.
				}
			}
			catch(Exception e)
			{
				exception(e.ToString());
			}
		}
		#region "존재하는 i_num 입력 받아오기"
		/// <summary>
		/// 존재하는 i_num 입력 받아오기
		/// </summary>
		private int i_number=-1;
		public int first_num=-1;
		#endregion 
		
		public DBCONN() //생성자
		{
			XmlTextReader ReadXml=null;
			try
			{
				// Reset first so a config lacking either element leaves an empty string rather
				// than null.
				point="";
				stamp="";
				System.String startupPath = Application.StartupPath + @"\";
				System.IO.FileInfo FI;
				FI=new System.IO.FileInfo(Application.StartupPath.ToString()+@"\config.xml");
				if(FI.Exists)
				{
					//파일이 존재합니다.
					ReadXml = new XmlTextReader(Application.StartupPath.ToString()+@"\config.xml");
					while(ReadXml.Read())
					{
						if(ReadXml.NodeType == System.Xml.XmlNodeType.Element)
						{
							if(ReadXml.Name == "DB경로")
							{
								// Same read-the-next-node step as in load_stamp: Value becomes the
								// DB경로 text.
								ReadXml.Read();
								if(ReadXml.Value.ToString().Trim()!="")
								{
									point=ReadXml.Value.ToString();
								}
							}  
							if(ReadXml.Name == "stamp")
							{
								ReadXml.Read();
								if(ReadXml.Value.ToString().Trim()!="")
								{
									stamp=ReadXml.Value.ToString();
								}
							}
						}
					}
					ReadXml.Close();
				}
				else
				{
					// default_xml either writes a fresh config.xml and points point at
					// Cremation.mdb in the startup folder, or ends the process.
					default_xml();
					//파일이 존재하지 않습니다.
				}
			}     
			catch
			{
				// A config.xml that fails to parse is closed and treated like a missing one.
				if(ReadXml!=null)ReadXml.Close();
				default_xml();
			}

			try    //프로그램에 대한 경로
			{
				string startupPath = Application.StartupPath.ToString()+@"\";
				System.IO.FileInfo FI;
				// Leaves only through break once a file passes the admin check; otherwise
				// default_setting either replaces point or ends the process, so the loop does not
				// end while a file keeps failing.
				while(true)
				{
					FI=new System.IO.FileInfo(point);
					// A path that does not exist, including the empty string left by a config
					// without DB경로, sends the user to the file dialog before the connection is
					// built.
					if(!FI.Exists)default_setting();  
			
					try
					{
						string P = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ point;

						Dbconn=new OleDbConnection(P);
						Dbcomm=new OleDbCommand();
						Dbadapter=new OleDbDataAdapter();
			
						Dbcomm.Connection=Dbconn;
						Dbconn.Open(); //DataBase Open //

						// Treats the file as a valid database only if an admin table with column
						// aaa can be read. A row with an empty aaa prompts for another file, which
						// the next pass opens and checks.
						Dbcomm.CommandText="select aaa from admin"; 
						Dbreader=Dbcomm.ExecuteReader();
						bool valid=true;
						// Reads every admin row. With rows whose aaa values are "x" and "", the
						// second row clears valid and prompts once; the prompt is shown again for
						// each further empty row.
						while(Dbreader.Read())
						{
							if(Dbreader["aaa"].ToString()=="")
							{
								MessageBox.Show("올바른 자료파일이 아닙니다.\n다시 확인해주세요.");
								default_setting();
								valid=false;
							}
						}
						Dbreader.Close();
						// On success the connection stays open for the query methods.
						if(valid)break;
						// Closed before the next pass builds a new connection for the newly chosen
						// path.
						Dbconn.Close();
					} 
					catch  
					{   
						// Any failure in opening or reading, such as a file without an admin
						// table, closes what was opened and asks for another file.
						if(Dbreader!=null)Dbreader.Close();
						if(Dbconn!=null)Dbconn.Close();
						MessageBox.Show("올바른 자료파일이 아닙니다.\n다시 확인해주세요.");
						default_setting();
					}  
				}

			} 
			catch
			{
				// Reached only by an exception that escapes the loop itself.
				MessageBox.Show("데이터베이스를 찾을수 없습니다."); 
				Application.Exit();
			} 
		} 
		/// <summary>
		/// xml불러오기실패시
		/// </summary>
		private void default_xml()
		{
			DialogResult Check;
			// Yes rebuilds config.xml from defaults; No ends the process with exit code 0.
			Check=MessageBox.Show("환경설정을 읽을 수 없습니다.\n초기화 하시겠습니까?","정보", MessageBoxButtons.YesNo , MessageBoxIcon.Information); 
			if(Check == DialogResult.Yes) 
			{ 
				// Set before the file is written, so the constructor's next check uses this
				// default path.
				point = Application.StartupPath.ToString() + @"\Cremation.mdb";
				//모든 자료를 초기화
				System.Xml.XmlTextWriter Writer = new System.Xml.XmlTextWriter(Application.StartupPath + @"\config.xml",null);
				//들여쓰기 설정
				Writer.Formatting = System.Xml.Formatting.Indented;

				//문서의 시작
				Writer.WriteStartDocument();
				//루트 엘리먼트의 시작
				Writer.WriteStartElement("config");
				//자식엘리먼트 <DB경로 />
				Writer.WriteElementString("DB경로",point);
				// The backup folder defaults to the startup folder.
				Writer.WriteElementString("백업위치",Application.StartupPath);
				// Written empty, so load_stamp and the constructor keep stamp as "".
				Writer.WriteElementString("stamp","");
				////장소
				Writer.WriteStartElement("사망장소");
				Writer.WriteElementString("place","주택내");
				Writer.WriteElementString("place","의료기관");
				Writer.WriteElementString("place","시설기관(양로원,고아원등");
				Writer.WriteElementString("place","D.O.A");
				Writer.WriteElementString("place","산업장");
				Writer.WriteElementString("place","공로(도로,차로)");
				Writer.WriteEndElement();
				//원인
				Writer.WriteStartElement("사망원인");
				Writer.WriteElementString("cause","병사");
				Writer.WriteElementString("cause","외인사");
				Writer.WriteElementString("cause","기타");
				Writer.WriteEndElement();
				//면제사유
				Writer.WriteStartElement("면제사유");
				Writer.WriteElementString("exemption","장애인");
				Writer.WriteElementString("exemption","유공자");
				Writer.WriteElementString("exemption","수급자");
				Writer.WriteElementString("exemption","행려자");
				Writer.WriteEndElement();
				//루트 엘리먼트의 마침표
				Writer.WriteEndElement();
				//문서의 마침표
				Writer.Close();
			}
			else
			{
				Environment.Exit(0);
			} 
		}
		/// <summary>
		/// 딤비 불러오기 실패시 
		/// </summary>
		private void default_setting()
		{
			try
			{
				System.IO.FileInfo FI;
				FI=new System.IO.FileInfo(point);

				OpenFileDialog Open = new OpenFileDialog();
				Open.Multiselect = false;
				Open.Filter = "DB Files (*.mdb)|*.mdb";

				// Cancel ends the process; OK rewrites config.xml so the chosen file is used on
				// the next start as well.
				if(Open.ShowDialog() == DialogResult.OK)
				{
					DataSet ds_xml = new DataSet("config");
					// Depends on ReadXml inferring a config table whose first row has a DB경로
					// column; any failure here, including a missing config.xml, lands in the catch
					// and ends the process.
					ds_xml.ReadXml(Application.StartupPath.ToString()+@"\config.xml");
					ds_xml.Tables["config"].Rows[0]["DB경로"] = Open.FileName;
					point=Open.FileName;

					// WriteXml rewrites the whole file from the DataSet, so the new file follows
					// the inferred table layout.
					ds_xml.WriteXml(Application.StartupPath.ToString()+@"\config.xml");
				}
				else
				{
					Environment.Exit(0);
				}
			}
			catch 
			{
				Environment.Exit(0);
			}
		} 
		/// <summary>
		/// Oledb를 OPEN/CLOSE 합니다
		/// </summary>
		public void Oledb_Open()
		{
			try
			{  
				// The constructor has already opened Dbconn, so calling this on an open connection
				// throws InvalidOperationException, which is passed to exception.
				Dbconn.Open(); 
			}
			catch (Exception e) 
			{
				exception(e.ToString());
			}
		}
		public void Oledb_Close()
		{
			try
			{ 
				// Compares the state's name, so only an open connection is closed and a closed one
				// is left as is.
				if(Dbconn.State.ToString()=="Open")Dbconn.Close();
			}
			catch (Exception e) 
			{
				exception(e.ToString());
			}
		}
		#region "우편번호 받아오기"
		/// <summary>
		/// 우편번호 받아오기
		/// </summary>
		/// <param name="dong">
		/// 검색할 동 명
		/// </param>
		/// <returns>
		/// 검색된 동명
		/// </returns>
		public DataTable dbzip(string dong)
		{
			// The result table has one string column holding a formatted line per match.
			DataColumn column=new DataColumn("zipcode",Type.GetType("System.String"));
			DataTable dt=new DataTable("zip");
			dt.Columns.Add(column);
			try
			{
				Dbcomm.Parameters.Clear();
				// OLE DB binds parameters by position, not by name; this query has one, and in the
				// insert methods the Add order must follow the order of the placeholders in q.
				Dbcomm.Parameters.Add("@dong",dong);
				// The pattern matches the given text anywhere in Dong.
				string q = "SELECT Zip1,Zip2,Sido,Gugun,Dong,Bunji FROM post WHERE Dong Like '%'+@dong+'%'";
				Dbcomm.CommandText=q;
				Dbreader=Dbcomm.ExecuteReader();
				while(Dbreader.Read()) 
				{	
					// A null first column stops the scan with a message; a query with no rows
					// returns the empty table without one.
					if(Dbreader.IsDBNull(0)==true)
					{   
						MessageBox.Show("검색 결과가 없습니다.\n다시 확인하고 입력해 주십시요.");
						break;
					}

					DataRow dr=dt.NewRow();
					// For example, columns 123, 456, A, B, C, D produce "(123-456)  A B C D".
					dr["zipcode"] = "(" + Dbreader[0].ToString()+"-"+Dbreader[1].ToString() + ")  " + Dbreader[2].ToString()+" "+Dbreader[3].ToString()+" "+Dbreader[4].ToString()+" "+Dbreader[5].ToString();
					dt.Rows.Add(dr);
				}
				Dbreader.Close();
			} 
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return dt;
		}
		#endregion
		#region "지자체 명칭 불러오기"
		/// <summary> /// 지자체 명칭 불러오기  /// </summary>
		/// <returns>지자체명칭 string으로 반환</returns>
		public string get_title()
		{   
			string title="";
			try
			{
				Dbcomm.CommandText="select a_place from admin"; 
				Dbreader=Dbcomm.ExecuteReader();
				// Reads every admin row, so the last non-empty a_place wins; the result is "" when
				// there is none or when the query fails.
				while(Dbreader.Read())
				{
					if(Dbreader["a_place"].ToString()!="")
					{
						title=Dbreader["a_place"].ToString();
					}
				}
				Dbreader.Close();
			}
			catch (Exception e)
			{
				exception(e.ToString());
			}

			return title;
		}
		#endregion
		#region "기간 시작/끝 만들기"
		/// <summary> /// 기간의 시작 시각 (cdate용 yyyy-MM-dd HH:mm:ss) /// </summary>
		/// <param name="type">day, month, year</param>
		public string make_start(DateTime date, string type)
		{
			DateTime start = date.Date;
			// Any type other than month or year acts as day. For a date in year Y and month M,
			// month gives Y-M-01 00:00:00 and year gives Y-01-01 00:00:00.
			if(type == "month") start = new DateTime(date.Year, date.Month, 1);
			if(type == "year") start = new DateTime(date.Year, 1, 1);
			return start.ToString("yyyy-MM-dd HH:mm:ss");
		}
		/// <summary> /// 기간의 끝 시각 (그날 또는 그해의 23:59:59) /// </summary>
		/// <param name="type">day, year</param>
		public string make_end(DateTime date, string type)
		{
			DateTime end = date.Date;
			// Only year moves to 12-31; day and month both end at 23:59:59 of the given date.
			if(type == "year") end = new DateTime(date.Year, 12, 31);
			return end.ToString("yyyy-MM-dd") + " 23:59:59";
		}
		#endregion
		#region "데이터 입력하기"
		/// <summary>/// 망인 정보 입력하기  /// </summary>
		/// <param name="deceased_datas">[0]=망인성함[1]=주민번호[2]=현본적지1[3]=현본적지2[4]=사망일[5]=장례식장[6]=사망시간[7]=사망원인[8]=장법[9]=비고[10]=망인종류[11]=화장종류 </param>
		/// <returns>입력된 망인의 id값을 int로 반환</returns>
		private int deceased_input(string[] deceased_datas,int i_num)
		{
			int d_num=-1;
			string q="";
			try
			{
				// Age text that does not parse as a number is replaced with "0": "82" stays, while
				// "abc" and "" become "0". This writes into the caller's array.
				if(deceased_datas[4]!="")
				{
					try
					{
						Convert.ToDouble(deceased_datas[4]);
					}
					catch
					{
						deceased_datas[4]="0";
					}
				}
				else
				{
					deceased_datas[4]="0";
				}
				Dbcomm.Parameters.Clear();
				Dbcomm.Parameters.Add("@d_name",deceased_datas[0]);
				Dbcomm.Parameters.Add("@d_number",deceased_datas[1]);
				Dbcomm.Parameters.Add("@d_address1",deceased_datas[2]);
				Dbcomm.Parameters.Add("@d_address2",deceased_datas[3]);
				Dbcomm.Parameters.Add("@d_years",deceased_datas[4]);
				// For the 개장유골 type the place is the two address parts joined by a space instead
				// of [5].
				if(deceased_datas[10]!="개장유골")
				{
					Dbcomm.Parameters.Add("@place",deceased_datas[5]);
				}
				else
				{
					Dbcomm.Parameters.Add("@place",deceased_datas[2]+" "+deceased_datas[3]);
				}
				// A value with exactly two commas is split: "d,t1,t2" stores d_date "d" and d_time
				// "t1,t2". Otherwise d_date is the current time as a string and d_time is the
				// whole value.
				if(deceased_datas[6].Split(',').Length==3)
				{
					Dbcomm.Parameters.Add("@d_date",deceased_datas[6].Split(',')[0]);
					Dbcomm.Parameters.Add("@d_time",deceased_datas[6].Split(',')[1]+","+deceased_datas[6].Split(',')[2]);
				}
				else
				{
					Dbcomm.Parameters.Add("@d_date",DateTime.Now.ToString());
					Dbcomm.Parameters.Add("@d_time",deceased_datas[6]);
				}
				Dbcomm.Parameters.Add("@cause",deceased_datas[7]);
				Dbcomm.Parameters.Add("@kind",deceased_datas[8]);
				Dbcomm.Parameters.Add("@d_class",deceased_datas[11]);
				Dbcomm.Parameters.Add("@d_memo",deceased_datas[9]);
				Dbcomm.Parameters.Add("@d_type",deceased_datas[10]);		
				// Indices 12 and 13 are read as well, so the array needs 14 entries; a shorter
				// array throws, goes to the catch, and -1 is returned.
				Dbcomm.Parameters.Add("@i_date",deceased_datas[12]);
				Dbcomm.Parameters.Add("@o_place",deceased_datas[13]);///////////////////화장장위치
			
				
				// i_num is an int concatenated into the text; every other value is a bound
				// parameter.
				q="insert into deceased(i_num,d_name,d_number,d_address1,d_address2,d_years,d_place,d_date,d_time,d_cause,d_kind,d_class,d_memo,d_type,i_date,open_place) values(";
				q+=i_num+",@d_name,@d_number,@d_address1,@d_address2,@d_years,@place,@d_date,@d_time,@cause,@kind,@d_class,@d_memo,@d_type,@i_date,@o_place)";
				Dbcomm.CommandText=q;
				// The new id is read only when exactly one row was inserted; @@IDENTITY gives the
				// last autonumber created on this connection. d_num stays -1 on any failure.
				if(Dbcomm.ExecuteNonQuery()==1)
				{
					Dbcomm.CommandText = "select @@IDENTITY"; 
					d_num= Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
				}
			} 
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return d_num;
		}
		/// <summary>     ///  사망자정보 입력하기      ///</summary>
		/// <param name="user_datas">[0]=신고인[1]=주민번호[2]=현본적지1[3]=현본적지2[4]=신고인관계[5]=신고자전화[6]=휴대폰[7]=화장건수[8]=신고일[9]=발행시임의입력숫자 </param>
		/// <returns>입력된 사망자의 id값을 int로 반환</returns>
		private int user_input(string[] user_datas,int i_num,int d_num)
		{      
			int u_num=-1;    
			string q="";  
			int issue= 0;
			try
			{
				// [11] is parsed and embedded as u_issue; text that is not a number throws, so
				// nothing is inserted and -1 is returned.
				if(user_datas[11]!="")
				{
					issue=Convert.ToInt32(user_datas[11]);
				}
				Dbcomm.Parameters.Clear();
				Dbcomm.Parameters.Add("@u_name",user_datas[0]);
				Dbcomm.Parameters.Add("@u_number",user_datas[1]);
				Dbcomm.Parameters.Add("@u_address1",user_datas[2]);
				Dbcomm.Parameters.Add("@u_address2",user_datas[3]);
				// [4] is skipped: the relation comes from [5], and the later fields shift by one
				// against the param list, through [10] for u_type.
				Dbcomm.Parameters.Add("@u_relation",user_datas[5]);
				Dbcomm.Parameters.Add("@u_phone",user_datas[6]);
				Dbcomm.Parameters.Add("@u_mobile",user_datas[7]);
				Dbcomm.Parameters.Add("@u_count",user_datas[8]);
				Dbcomm.Parameters.Add("@date",user_datas[9]);
				Dbcomm.Parameters.Add("@u_type",user_datas[10]);
				q = "insert into users(i_num,u_name,u_number,u_address1,u_address2,d_num,u_relation,u_phone,u_mobile,u_count,u_date,u_type,u_issue) values("+i_num+",@u_name,@u_number,@u_address1,@u_address2,"+d_num+",@u_relation,@u_phone,@u_mobile,@u_count,@date,@u_type,"+issue+")";
				Dbcomm.CommandText=q;
				if(Dbcomm.ExecuteNonQuery()==1)
				{
					Dbcomm.CommandText = "select @@IDENTITY"; 
					u_num= Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
				}
			}
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return u_num;
		}
		/// <summary>
		/// Same insert as user_input except that u_type is the literal 0 and [10] is not read.
		/// </summary>
		private int other_user_input(string[] user_datas,int i_num,int d_num)
		{      
			int u_num=-1;    
			string q="";  
			int issue= 0;
			try
			{
				if(user_datas[11]!="")
				{
					issue=Convert.ToInt32(user_datas[11]);
				}
				Dbcomm.Parameters.Clear();
				Dbcomm.Parameters.Add("@u_name",user_datas[0]);
				Dbcomm.Parameters.Add("@u_number",user_datas[1]);
				Dbcomm.Parameters.Add("@u_address1",user_datas[2]);
				Dbcomm.Parameters.Add("@u_address2",user_datas[3]);
				Dbcomm.Parameters.Add("@u_relation",user_datas[5]);
				Dbcomm.Parameters.Add("@u_phone",user_datas[6]);
				Dbcomm.Parameters.Add("@u_mobile",user_datas[7]);
				Dbcomm.Parameters.Add("@u_count",user_datas[8]);
				Dbcomm.Parameters.Add("@date",user_datas[9]);
				q = "insert into users(i_num,u_name,u_number,u_address1,u_address2,d_num,u_relation,u_phone,u_mobile,u_count,u_date,u_type,u_issue) values("+i_num+",@u_name,@u_number,@u_address1,@u_address2,"+d_num+",@u_relation,@u_phone,@u_mobile,@u_count,@date,0,"+issue+")";
				Dbcomm.CommandText=q;
				if(Dbcomm.ExecuteNonQuery()==1)
				{
					Dbcomm.CommandText = "select @@IDENTITY"; 
					u_num= Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
				}
			}
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return u_num;
		}
		/// <summary>
		///  분향정보 입력하기 
		/// </summary>
		/// <param name="datas">[0]=등록일[1]=비고[2]=분향소설치장소[3]=관리사무소[4]=승인권자[5]=면제사유[6]=인가번호[7]=설치기간[8]=기간,금액</param>
		/// <returns>입력된 분향정보의 id값을 int로 반환</returns>
		private int park_input(string[] datas,int i_num,int d_num,int issue)
		{    
			int p_num=-1;
			string q="";
			try
			{   
				// When [11] is blank, the issue argument becomes p_issue and is written straight
				// into the SQL, 1 when there is none (-1), as grave_input does. When [11] is
				// filled it is bound as a parameter.
				if(datas[11]=="")
				{
					p_num=issue != -1 ? issue : 1;
				}

				// Each row uses a pair of '|' parts, "period,period2" then "p_reason,set_date".
				// For "a,b|c,d" the first row gets period a, period2 b, p_reason c and set_date d;
				// each part needs at least one comma or indexing [1] throws.
				string[] str0=datas[8].Split('|');///string으로 구분
				//0 젯째기간,날짜
				//1 첫째기간,기간
				//2 첫째기간,금액
				//3 둘째기간,날짜
				//4 둘째기간,기간
				//5 둘째기간,금액
				if(str0.Length >= 2)
				{
					string[] str1=str0[0].Split(',');//등록일=str1[1] 기간=str1[0];
					string[] str1_1=str0[1].Split(',');//금액
					Dbcomm.Parameters.Clear();
					q="insert into park(p_issue,i_num,p_date,d_num,p_number,p_price,set_date,period,period2,p_reason,p_type,p_count) values(";
					if(datas[11] != "")
					{
						Dbcomm.Parameters.Add("@p_issue",datas[11]);
						q += "@p_issue";//면제사유
					}
					else
					{
						if(p_num != -1)
						{
							q += p_num;//면제사유
						}
					}
					q+=","+i_num;//i_num
					Dbcomm.Parameters.Add("@p_date",datas[0]);
					q+=",@p_date";//등록일
					q+=","+d_num;//d_num
					Dbcomm.Parameters.Add("@p_number",datas[6]);
					q+=",@p_number";//인가번호
					Dbcomm.Parameters.Add("@p_price",datas[7]);
					q+=",@p_price";//금액
					Dbcomm.Parameters.Add("@set_date",str1_1[1]);
					q+=",@set_date";//검색일
					Dbcomm.Parameters.Add("@period",str1[0]);
					q+=",@period";//기간
					Dbcomm.Parameters.Add("@period2",str1[1]);
					q+=",@period2";//기간2
					Dbcomm.Parameters.Add("@p_reason",str1_1[0]);
					q+=",@p_reason";//날짜
					// The first row gets p_type 0 and p_count 0, the current term that the
					// extension and its lookups read. Later rows get p_type 1 with p_count 2 and 3.
					q+=",0,0)";///분향소
					Dbcomm.CommandText=q;
					if(Dbcomm.ExecuteNonQuery()==1)
					{
						Dbcomm.CommandText = "select @@IDENTITY"; 
						// The identity is read but not kept; the method returns i_num whether or
						// not rows were inserted.
						Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
					}
				}
				if(str0.Length >= 4)
				{
					string[] str2=str0[2].Split(',');
					string[] str2_1=str0[3].Split(',');
					Dbcomm.Parameters.Clear();
					q="insert into park(p_issue,i_num,p_date,d_num,p_number,p_price,set_date,period,period2,p_reason,p_type,p_count) values(";
					if(datas[11] != "")
					{
						Dbcomm.Parameters.Add("@p_issue",datas[11]);
						q += "@p_issue";//면제사유
					}
					else
					{
						if(p_num != -1)
						{
							q += p_num;//면제사유
						}
					}
					q+=","+i_num;//i_num
					Dbcomm.Parameters.Add("@p_date",datas[0]);
					q+=",@p_date";//등록일
					q+=","+d_num;//d_num
					Dbcomm.Parameters.Add("@p_number",datas[6]);
					q+=",@p_number";//인가번호
					Dbcomm.Parameters.Add("@p_price",datas[7]);
					q+=",@p_price";//금액
					Dbcomm.Parameters.Add("@set_date",str2_1[1]);
					q+=",@set_date";//검색일
					Dbcomm.Parameters.Add("@period",str2[0]);
					q+=",@period";//기간
					Dbcomm.Parameters.Add("@period2",str2[1]);
					q+=",@period2";//기간2
					Dbcomm.Parameters.Add("@p_reason",str2_1[0]);
					q+=",@p_reason";//날짜
					q+=",1,2)";///분향소
					Dbcomm.CommandText=q;
					if(Dbcomm.ExecuteNonQuery()==1)
					{
						Dbcomm.CommandText = "select @@IDENTITY"; 
						Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
					}
				}
				if(str0.Length >= 6)
				{
					string[] str3=str0[4].Split(',');
					string[] str3_1=str0[5].Split(',');
					Dbcomm.Parameters.Clear();
					q="insert into park(p_issue,i_num,p_date,d_num,p_number,p_price,set_date,period,period2,p_reason,p_type,p_count) values(";
					if(datas[11] != "")
					{
						Dbcomm.Parameters.Add("@p_issue",datas[11]);
						q += "@p_issue";//면제사유
					}
					else
					{
						if(p_num != -1)
						{
							q += p_num;//면제사유
						}
					}
					q+=","+i_num;//i_num
					Dbcomm.Parameters.Add("@p_date",datas[0]);
					q+=",@p_date";//등록일
					q+=","+d_num;//d_num
					Dbcomm.Parameters.Add("@p_number",datas[6]);
					q+=",@p_number";//인가번호
					Dbcomm.Parameters.Add("@p_price",datas[7]);
					q+=",@p_price";//금액
					Dbcomm.Parameters.Add("@set_date",str3_1[1]);
					q+=",@set_date";//검색일
					Dbcomm.Parameters.Add("@period",str3[0]);
					q+=",@period";//기간
					Dbcomm.Parameters.Add("@period2",str3[1]);
					q+=",@period2";//기간2
					Dbcomm.Parameters.Add("@p_reason",str3_1[0]);
					q+=",@p_reason";//날짜
					q+=",1,3)";///분향소
					Dbcomm.CommandText=q;
					if(Dbcomm.ExecuteNonQuery()==1)
					{
						Dbcomm.CommandText = "select @@IDENTITY"; 
						Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
					}
				}
			} 
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return i_num;
		}
		/// <summary> /// 매장정보 입력하기</summary>
		/// <param name="datas">[0]=발생일[2]=설치장소[9]=화장건수연배[10]=면제사유[12]=비고[14]=d_num</param>
		/// <returns>입력된 매장정보의 id값을 int로 반환</returns>
		private int grave_input(string[] datas,int i_num,int d_num,int issue)
		{      
			int g_num=-1;                             
			string q="";
			try
			{   
				// With [11] blank, the issue argument becomes g_issue. With a known issue, g_date
				// gets [12] and input_date gets [0]. With issue -1, g_issue is 1 and those two
				// values trade places.
				if(datas[11]=="")
				{
					g_num=issue;
				}
				Dbcomm.Parameters.Clear();
				q="insert into grave(g_issue,i_num,g_date,d_num,g_type,input_date) values(";
				if(datas[11]=="")
				{
					if(g_num != -1)
					{
						Dbcomm.Parameters.Add("@g_date",datas[12]);
						Dbcomm.Parameters.Add("@g_type",datas[14]);
						Dbcomm.Parameters.Add("@input_date",datas[0]);
						q+=g_num+",";//연번
						q+=i_num+",";//i_num   
						q+="@g_date,";//비고
						q+=d_num+",";//d_num
						q+="@g_type,@input_date)";//화장
					}
					else
					{
						Dbcomm.Parameters.Add("@g_date",datas[0]);
						Dbcomm.Parameters.Add("@g_type",datas[14]);
						Dbcomm.Parameters.Add("@input_date",datas[12]);
						q+="1,";//연번
						q+=i_num+",";//i_num   
						q+="@g_date,";//비고
						q+=d_num+",";//d_num
						q+="@g_type,@input_date)";//화장

					}
				}
				else
				{
					Dbcomm.Parameters.Add("@g_issue",datas[11]);
					Dbcomm.Parameters.Add("@g_date",datas[12]);
					Dbcomm.Parameters.Add("@g_type",datas[14]);
					Dbcomm.Parameters.Add("@input_date",datas[0]);
					q+="@g_issue,";//연번
					q+=i_num+",";//i_num   
					q+="@g_date,";//비고
					q+=d_num+",";//d_num
					q+="@g_type,@input_date)";//화장
				}
				Dbcomm.CommandText=q;
				if(Dbcomm.ExecuteNonQuery()==1)
				{
					Dbcomm.CommandText = "select @@IDENTITY"; 
					// i_num is overwritten with the new grave row's id, so the return is that id
					// on success and the original i_num otherwise.
					i_num=Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
				}
			}
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return i_num;
		}
		/// <summary>
		/// Mirrors grave_input for the outputs table, with the same index rules and the same swap
		/// of [0] and [12].
		/// </summary>
		private int output_input(string[] datas,int i_num,int d_num,int issue)
		{      
			int o_num=-1;                             
			string q="";
			try
			{   
				if(datas[11]=="")
				{
					o_num=issue;
				}
				Dbcomm.Parameters.Clear();
				q="insert into outputs(o_issue,i_num,o_date,d_num,o_type,input_date) values(";
				if(datas[11]=="")
				{
					if(o_num != -1)
					{
						Dbcomm.Parameters.Add("@o_date",datas[12]);
						Dbcomm.Parameters.Add("@o_type",datas[14]);
						Dbcomm.Parameters.Add("@input_date",datas[0]);
						q+=o_num+",";//연번
						q+=i_num+",";//i_num   
						q+="@o_date,";//비고
						q+=d_num+",";//d_num
						q+="@o_type,@input_date)";//화장
					}
					else
					{
						Dbcomm.Parameters.Add("@o_date",datas[0]);
						Dbcomm.Parameters.Add("@o_type",datas[14]);
						Dbcomm.Parameters.Add("@input_date",datas[12]);
						q+="1,";//연번
						q+=i_num+",";//i_num   
						q+="@o_date,";//비고
						q+=d_num+",";//d_num
						q+="@o_type,@input_date)";//화장

					}
				}
				else
				{
					Dbcomm.Parameters.Add("@o_issue",datas[11]);
					Dbcomm.Parameters.Add("@o_date",datas[12]);
					Dbcomm.Parameters.Add("@o_type",datas[14]);
					Dbcomm.Parameters.Add("@input_date",datas[0]);
					q+="@o_issue,";//연번
					q+=i_num+",";//i_num   
					q+="@o_date,";//비고
					q+=d_num+",";//d_num
					q+="@o_type,@input_date)";//화장
				}
				Dbcomm.CommandText=q;
				if(Dbcomm.ExecuteNonQuery()==1)
				{
					Dbcomm.CommandText = "select @@IDENTITY"; 
					// As in grave_input, the return is the new outputs id on success and the
					// passed i_num otherwise.
					i_num=Convert.ToInt32(Dbcomm.ExecuteScalar().ToString());
				}
			}
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return i_num;
		}
		/// <summary>
		/// 발행기관 명칭과 다음 화장 발행번호를 불러옵니다.
		/// </summary>
		/// <returns>[0]=발행기관 [1]=발행번호</returns>
		private string[] fire_input()
		{      
			int f_issue=0;                             
			string[] reval = {"",""};
			try
			{   
				//발행인
				Dbcomm.CommandText="select a_place from admin"; 
				Dbreader=Dbcomm.ExecuteReader();
				// The last non-empty a_place across admin rows is used as the issuing body.
				while(Dbreader.Read())
				{
					if(Dbreader["a_place"].ToString()!="")
					{
						reval[0]=Dbreader["a_place"].ToString();
					}
				}
				Dbreader.Close();
				//발행번호 
				Dbcomm.CommandText="select MAX(fire_issue) from inputs where fire_choice=1"; 
				Dbreader=Dbcomm.ExecuteReader();
				while(Dbreader.Read())
				{
					// MAX over no matching rows yields null, which reads as "", so f_issue stays 0
					// and the first number is 1; a maximum of 41 gives "42". After an error, reval
					// keeps whatever was filled before it.
					if(Dbreader[0].ToString()!="")
					{
						f_issue=Convert.ToInt32(Dbreader[0].ToString());
					}
				}
				Dbreader.Close();
				reval[1] = (f_issue+1).ToString();
			}
			catch(Exception e) 
			{
				exception(e.ToString());
			}
			return reval;
		}
		#endregion
		#region "1월입력"
		public bool first_input_data(string[] deceased_datas,string[] user_datas,string[] datas)
		{
			bool t=false;
			try
			{
				// Passes false and -1 as the last two arguments, where update_input passes true
				// and the existing number; an exception returns false.
				t=input_data(deceased_datas,user_datas,datas,false,-1);
			}
			catch
			{
				return t;
			}
			return t;
		}
		#endregion
		#region "2월수정/삭제"
		/// <summary>
		/// 2월수정
		/// </summary>
		public bool update_input(string[] deceased_datas,string[] user_datas,string[] datas,int input_num)
		{   // 0 망인성함 [1]=주민번호 [2]=주소1 [3]=주소2 [4]=사망자나이 (미기재시 0) [5]=장례식장 [6]=성기재순VS기재순 [7]=사망원인 [8]=장법 [9]=비고  [10]=사망자종류 [11]={화장종류} [12]= {등록날짜} [13]={시신안치장소} [14]= {화장값}   
			// 신고인:[0]=성함 [1]=주민번호 [2]=주소1 [3]=주소2 [4]=관계 [5]=전화번호 [6]=휴대폰 [7]=화장건수 [8]=신고일
			//분향[0]=등록일[1]=비고[2]=분향소설치장소[3]=관리사무소[4]=승인권자[5]=면제사유[6]=인가번호[7]=설치기간[8]=기간,금액 
			//매장[0]=발생일 [2]=설치장소 [9]=화장건수연배 [10]=면제사유
			//화장[0]=발생일 [9]=입장시간 [10]=퇴장시간 [11]=면제사유[14]={화장값}[16]=봉안료[17]=기본화장료[20]=추가화장료

			bool t=false;             
			try
			{
				// The delete result is overwritten, so the return reflects only input_data, which
				// runs even when delete_data returned false.
				t=delete_data(input_num);
				t=input_data(deceased_datas,user_datas,datas,true,input_num);
			}
			catch
			{
				return t;
			}
			return t;
		}
		/// <summary> /// 자료 삭제하기/// </summary>
		public bool delete_data(int input_num)
		{   
			bool t=false;
			int c=-1;

			try
			{
				// input_num is concatenated as an int. The last non-empty i_class wins, and c
				// stays -1 when no inputs row exists, so nothing is deleted and false is returned.
				Dbcomm.CommandText="select i_class from inputs where i_num="+input_num; 
				Dbreader=Dbcomm.ExecuteReader();
				while(Dbreader.Read())
				{   
					if(Dbreader["i_class"].ToString() != "")
					{
										c = Convert.ToInt32(Dbreader["i_class"].ToString());
					}
				}
				Dbreader.Close();

				if(c!=-1)
				{
					Dbcomm.CommandText="delete from deceased where i_num="+input_num; 
					Dbcomm.ExecuteNonQuery();

					// Only users rows with u_count 0 are removed; other users rows for this number
					// stay.
					Dbcomm.CommandText="delete from users where i_num="+input_num+" and u_count=0"; 
					Dbcomm.ExecuteNonQuery();

					// The class picks the detail table: 1 park, 2 grave, 3 outputs. For any other
					// class, CommandText still holds the users delete, which runs a second time.
					if(c == 1)
					{
						Dbcomm.CommandText="delete from park where i_num="+input_num;
					}
					else if(c == 2)
					{
						Dbcomm.CommandText="delete from grave where i_num="+input_num; 
					}
					else if(c == 3)
					{
						Dbcomm.CommandText="delete from outputs where i_num="+input_num;
					}

					Dbcomm.ExecuteNonQuery();

					// Set even when no rows matched; the inputs row itself is not deleted here.
					t =true;
				}
			}
			catch (Exception e) 
			{
				exception(e.ToString());
			}
			return t;
		}
		#endregion
	}
}
