/*
 * Maps the t_website table onto a business object whose string properties mirror its columns; each
 * row holds a recruitment site's name, page paths, a proxy code, a picture folder and a
 * description. Retrieve, Update, Insert and Delete key on the websiteid held in the object's
 * state. QueryByCondition, GetCountByCondition and DeleteByCondition splice a caller-supplied
 * WHERE fragment into SQL text. UpdateRows and InsertRows push a DataView's rows in one
 * transaction opened through the shared DB access object. Most failures are caught, routed through
 * ProcessException to the FireBusinessError event and logged, so callers see only false, -1 or
 * null.
 */
using System;
using System.Data;
using System.Collections;
using etier.util;
using etier.db;
using etier.business;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
		/// <summary>
		/// 处理 t_website 表的业务逻辑类，程序自动生成
		/// </summary>
		public class DefaultWebsiteBO : DefaultWebsiteBI
		{
			private string websiteid;
			private string websitename;
			private string loginpage;
			private string resumepage;
			private string proxyname;
			private string getuserstatuspage;
			private string publishjobpage;
			private string publishjobsuccesspage;
			private string checkregisterpage;
			private string registerpage;
			private string getnewresumecountpage;
			private string getnewresumelistpage;
			private string getallresumelistpage;
			private string welcomeform;
			private string intervalsecondpage;
			private string picturefolder;
			private string description;
			/// <summary>
			/// One-shot key override read by NewID; null means the next read asks the database for
			/// a fresh key.
			/// </summary>
			private string newid;

			public event BusinessErrorEventHandler FireBusinessError;
			private bool bChinese = true;	//当取表头时是否采用中文,false 表示英文

            public DefaultWebsiteBO()
			{
				// Subscribing here gives the event a handler before any method can raise it, so
				// ProcessException never invokes a null delegate and every business error reaches
				// the log.
				FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			}

			/// <summary>
			/// 错误处理
			/// </summary>
			/// <param name="strOperateInfo"></param>
			/// <param name="strErrMsg"></param>
			protected void ProcessException(string strOperateInfo, string strErrMsg)
			{
				// The error message is passed first and the operation label second; handlers added
				// by callers run after the logging handler attached in the constructor.
				this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
			}

			/// <summary>
			/// 统一处理业务类中的异常（将错误信息写入文件）
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
			{
				// Only ErrMsg is written here, so the operation label given to ProcessException
				// does not reach the log through this handler.
				etier.business.Log.AddLog(e.ErrMsg);
			}

			#region Properties

			//招聘网编号
			public string WEBSITEID
			{
				get { return websiteid; }
				set { websiteid = value;}
			}

			//招聘网名称
			public string WEBSITENAME
			{
				get { return websitename; }
				set { websitename = value;}
			}

			//登陆页
			public string LOGINPAGE
			{
				get { return loginpage; }
				set { loginpage = value;}
			}

			//简历页路径
			public string RESUMEPAGE
			{
				get { return resumepage; }
				set { resumepage = value;}
			}

			//代理代码
			public string PROXYNAME
			{
				get { return proxyname; }
				set { proxyname = value;}
			}

			//用户状态页
			public string GETUSERSTATUSPAGE
			{
				get { return getuserstatuspage; }
				set { getuserstatuspage = value;}
			}

			//发布工作页
			public string PUBLISHJOBPAGE
			{
				get { return publishjobpage; }
				set { publishjobpage = value;}
			}

			//发布成功页
			public string PUBLISHJOBSUCCESSPAGE
			{
				get { return publishjobsuccesspage; }
				set { publishjobsuccesspage = value;}
			}

			//检测注册页
			public string CHECKREGISTERPAGE
			{
				get { return checkregisterpage; }
				set { checkregisterpage = value;}
			}

			//注册页
			public string REGISTERPAGE
			{
				get { return registerpage; }
				set { registerpage = value;}
			}

			//未读数量页
			public string GETNEWRESUMECOUNTPAGE
			{
				get { return getnewresumecountpage; }
				set { getnewresumecountpage = value;}
			}

			//新简历列表页
			public string GETNEWRESUMELISTPAGE
			{
				get { return getnewresumelistpage; }
				set { getnewresumelistpage = value;}
			}

			//所有简历页
			public string GETALLRESUMELISTPAGE
			{
				get { return getallresumelistpage; }
				set { getallresumelistpage = value;}
			}

			//欢迎页
			public string WELCOMEFORM
			{
				get { return welcomeform; }
				set { welcomeform = value;}
			}

			//查收简历间隔页
			public string INTERVALSECONDPAGE
			{
				get { return intervalsecondpage; }
				set { intervalsecondpage = value;}
			}

			//照片路径
			public string PICTUREFOLDER
			{
				get { return picturefolder; }
				set { picturefolder = value;}
			}

			//备注
			public string DESCRIPTION
			{
				get { return description; }
				set { description = value;}
			}
			/// <summary>
			/// 属性值，当取表头时是否采用中文,true 表示中文，false 表示英文
			/// </summary>
			public bool IsShowChineseColumnName
			{
                 get { return bChinese; }
                 set { bChinese = value;}
			}

		#endregion


		#region BusinessInterface 成员

			/// <summary>
			/// 获取当前业务类中主键字段值，表中没有业务主键而另有逻辑主键的时候，返回逻辑主键值
			/// </summary>
			public string  IDValue
			{
				// Shares the websiteid field with WEBSITEID, so setting either one changes the key
				// used by Retrieve, Delete and Update.
				get { return websiteid; }
				set{ websiteid = value; }
			}

			/// <summary>
			/// 获取当前主键字段值（比如是表主键，并且主键是自动增加的值，则设置属性后，直接调用Insert方法插入记录将会使用这个属性值而不是新构建一个值）
			/// </summary>
			public virtual string  NewID
			{
				get 
				{
					// With no override pending, the data layer supplies a new key for t_website;
					// nothing is cached, so every such read makes a separate call.
					if (newid == null)
					{
						return DBAccessFactory.GetDBAccess().GetNewId("t_website");
					}
					else
					{
						// A preset value is handed out once and then cleared, so the next read
						// falls back to the database; any read of NewID, even one made only to
						// inspect it, consumes the preset.
						string s = newid;
						newid = null;
						return s;
					}
				}
				set {newid = value; }
			}

			/// <summary>
			/// 获取根据条件查询出来的数据集
			/// </summary>
			/// <param name="strWhere">查询条件</param>
			/// <returns>数据集</returns>
			public virtual DataView   QueryByCondition(string strWhere)
			{
				DataView dv = null;
				try
				{
					string strSql = "SELECT websiteid,websitename,loginpage,resumepage,proxyname,getuserstatuspage,publishjobpage,publishjobsuccesspage,checkregisterpage,registerpage,getnewresumecountpage,getnewresumelistpage,getallresumelistpage,welcomeform,intervalsecondpage,picturefolder,description FROM t_website";
					// A null or empty condition drops the WHERE clause and returns every row; the
					// text is appended exactly as given, so it must already be valid SQL with its
					// literals quoted.
					if(strWhere != null && strWhere.Length > 0)
					{
						strSql += " WHERE " + strWhere;
					}
					dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_website");
					// Captions only change display headers; the column names stay in English, so
					// code that indexes the view by column name works either way.
					if(this.IsShowChineseColumnName)
					{
						dv.Table.Columns["websiteid"].Caption= "招聘网编号";
                        dv.Table.Columns["websitename"].Caption= "招聘网名称";
                        dv.Table.Columns["loginpage"].Caption= "登陆页";
                        dv.Table.Columns["resumepage"].Caption= "简历页路径";
                        dv.Table.Columns["proxyname"].Caption= "代理代码";
                        dv.Table.Columns["getuserstatuspage"].Caption= "用户状态页";
                        dv.Table.Columns["publishjobpage"].Caption= "发布工作页";
                        dv.Table.Columns["publishjobsuccesspage"].Caption= "发布成功页";
                        dv.Table.Columns["checkregisterpage"].Caption= "检测注册页";
                        dv.Table.Columns["registerpage"].Caption= "注册页";
                        dv.Table.Columns["getnewresumecountpage"].Caption= "未读数量页";
                        dv.Table.Columns["getnewresumelistpage"].Caption= "新简历列表页";
                        dv.Table.Columns["getallresumelistpage"].Caption= "所有简历页";
                        dv.Table.Columns["welcomeform"].Caption= "欢迎页";
                        dv.Table.Columns["intervalsecondpage"].Caption= "查收简历间隔页";
                        dv.Table.Columns["picturefolder"].Caption= "照片路径";
                        dv.Table.Columns["description"].Caption= "备注";
					}
				}
				catch(Exception ex)
				{
					// If the query itself fails, dv is still null here, so callers must check the
					// result before using it.
					this.ProcessException("检索数据集失败",ex.Message);
				}
				return dv;
			}
			
			/// <summary>
			/// 查询满足当前记录的记录，如果查询到记录，则对属性赋值，返回true；否则返回false
			/// </summary>
			public virtual bool Retrieve()
			{
				bool b = false;
				try
				{
					// The key comes from WEBSITEID, so set it or IDValue before calling; the
					// column order in this SELECT fixes the indexes 0 to 16 read below.
					string strSql = "SELECT websiteid,websitename,loginpage,resumepage,proxyname,getuserstatuspage,publishjobpage,publishjobsuccesspage,checkregisterpage,registerpage,getnewresumecountpage,getnewresumelistpage,getallresumelistpage,welcomeform,intervalsecondpage,picturefolder,description FROM t_website WHERE websiteid='" + StringConvert.ToSqlString(this.WEBSITEID) + "'";
					object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
					// When no row matches, every property keeps its previous value and the method
					// returns false.
					if(values != null)
					{
						WEBSITEID = values[0].ToString();
						WEBSITENAME = values[1].ToString();
						LOGINPAGE = values[2].ToString();
						RESUMEPAGE = values[3].ToString();
						PROXYNAME = values[4].ToString();
						GETUSERSTATUSPAGE = values[5].ToString();
						PUBLISHJOBPAGE = values[6].ToString();
						PUBLISHJOBSUCCESSPAGE = values[7].ToString();
						CHECKREGISTERPAGE = values[8].ToString();
						REGISTERPAGE = values[9].ToString();
						GETNEWRESUMECOUNTPAGE = values[10].ToString();
						GETNEWRESUMELISTPAGE = values[11].ToString();
						GETALLRESUMELISTPAGE = values[12].ToString();
						WELCOMEFORM = values[13].ToString();
						INTERVALSECONDPAGE = values[14].ToString();
						PICTUREFOLDER = values[15].ToString();
						DESCRIPTION = values[16].ToString();
						b = true; 
					}
				}
				catch(Exception ex)
				{
					ProcessException("检索单条记录失败",ex.Message);
				}
				return b;
			}

			/// <summary>
			/// 根据条件查询得到的查询的记录数
			/// </summary>
			/// <param name="strWhere">查询条件</param>
			/// <returns></returns>
			public virtual int GetCountByCondition(string strWhere)
			{
				try
				{
					string strSql = "SELECT COUNT(*) FROM t_website";
					if(strWhere != null && strWhere.Length > 0)
					{
						strSql += " WHERE " + strWhere;
					}
					object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
					if(values != null)
					{
						// Returns -1 both when the query fails and when no record comes back,
						// which callers can tell apart from a real count of 0.
						return Convert.ToInt32(values[0].ToString());
					}
				}
				catch(Exception ex)
				{
					this.ProcessException("根据条件查询记录数失败",ex.Message);
				}
				return -1;
			}

			/// <summary>
			/// 根据当前主键删除一行记录，如果删除成功则返回true，否则返回false
			/// </summary>
			public virtual bool Delete()
			{
				bool b = false;
				// A null or empty key skips the statement and returns false without raising an
				// error.
				if(this.WEBSITEID != null && this.WEBSITEID.Length > 0)
				{
					try
					{
						string strSql = "DELETE FROM t_website WHERE websiteid='" + StringConvert.ToSqlString(WEBSITEID) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						// True means the statement ran, not that a row existed; a key with no
						// matching row still returns true.
						b = true;
					}
					catch(Exception ex)
					{
						this.ProcessException("删除记录失败",ex.Message);
					}
				}
				return b;
			}
			
			/// <summary>
			/// 根据条件删除t_website表中记录，如果删除成功则返回true，否则返回false
			/// </summary>
			/// <param name="strWhere">查询条件</param>
			/// <returns></returns>
			public virtual bool DeleteByCondition(string strWhere)
			{
				bool b = false;
				try
				{
					string strSql = "DELETE FROM t_website";
					// With a null or empty condition the statement has no WHERE clause and removes
					// every row in t_website.
					if(strWhere != null && strWhere.Length > 0)
					{
						strSql += " WHERE " + strWhere;
					}
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					b = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("根据条件删除记录失败",ex.Message);
				}
				return b;
			}
			
			/// <summary>
			/// 更新当前行（主键值在表中不存在则插入记录），如果更新记录成功则返回true，否则返回false
			/// </summary>
			public virtual bool Update()
			{
				bool b = false;
				// A non-blank key updates that row, and a blank key falls through to Insert, which
				// takes its key from NewID. A key with no row in the table is not inserted here:
				// the UPDATE matches nothing and still returns true.
				if(WEBSITEID != null && WEBSITEID.Trim().Length > 0)
				{
					string strSql = "UPDATE t_website SET ";
					if(this.WEBSITEID != null && this.WEBSITEID.Trim().Length > 0)
					{
						// websiteid is always written first, so every later column can simply be
						// prefixed with a comma.
						strSql += "websiteid='" + StringConvert.ToSqlString(this.WEBSITEID) + "'";
					}
					// Null properties are left out and keep their stored values; an empty string
					// is written as '' rather than null.
					if(WEBSITENAME != null)
					{
						strSql += Convert.ToString(",");
						strSql += "websitename='" + StringConvert.ToSqlString(WEBSITENAME) + "'";
					}
					if(LOGINPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "loginpage='" + StringConvert.ToSqlString(LOGINPAGE) + "'";
					}
					if(RESUMEPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "resumepage='" + StringConvert.ToSqlString(RESUMEPAGE) + "'";
					}
					if(PROXYNAME != null)
					{
						strSql += Convert.ToString(",");
						strSql += "proxyname='" + StringConvert.ToSqlString(PROXYNAME) + "'";
					}
					if(GETUSERSTATUSPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "getuserstatuspage='" + StringConvert.ToSqlString(GETUSERSTATUSPAGE) + "'";
					}
					if(PUBLISHJOBPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "publishjobpage='" + StringConvert.ToSqlString(PUBLISHJOBPAGE) + "'";
					}
					if(PUBLISHJOBSUCCESSPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "publishjobsuccesspage='" + StringConvert.ToSqlString(PUBLISHJOBSUCCESSPAGE) + "'";
					}
					if(CHECKREGISTERPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "checkregisterpage='" + StringConvert.ToSqlString(CHECKREGISTERPAGE) + "'";
					}
					if(REGISTERPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "registerpage='" + StringConvert.ToSqlString(REGISTERPAGE) + "'";
					}
					if(GETNEWRESUMECOUNTPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "getnewresumecountpage='" + StringConvert.ToSqlString(GETNEWRESUMECOUNTPAGE) + "'";
					}
					if(GETNEWRESUMELISTPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "getnewresumelistpage='" + StringConvert.ToSqlString(GETNEWRESUMELISTPAGE) + "'";
					}
					if(GETALLRESUMELISTPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "getallresumelistpage='" + StringConvert.ToSqlString(GETALLRESUMELISTPAGE) + "'";
					}
					if(WELCOMEFORM != null)
					{
						strSql += Convert.ToString(",");
						strSql += "welcomeform='" + StringConvert.ToSqlString(WELCOMEFORM) + "'";
					}
					if(INTERVALSECONDPAGE != null)
					{
						strSql += Convert.ToString(",");
						strSql += "intervalsecondpage='" + StringConvert.ToSqlString(INTERVALSECONDPAGE) + "'";
					}
					if(PICTUREFOLDER != null)
					{
						strSql += Convert.ToString(",");
						strSql += "picturefolder='" + StringConvert.ToSqlString(PICTUREFOLDER) + "'";
					}
					if(DESCRIPTION != null)
					{
						strSql += Convert.ToString(",");
						strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
					}
					
					// Example: with key 5 and only WEBSITENAME set to A, the text becomes UPDATE
					// t_website SET websiteid='5',websitename='A' WHERE websiteid='5'.
					strSql = strSql + " WHERE websiteid='" + StringConvert.ToSqlString(WEBSITEID) + "'";
					try
					{
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						b = true;
					}
					catch(Exception ex)
					{
						this.ProcessException("更新记录失败",ex.Message);
					}
				}
				else
				{
					b = this.Insert();
				}
				return b;
			}

			/// <summary>
			/// 批量更新数据集
			/// </summary>
			/// <param name="dv">数据集</param>
			/// <returns></returns>
			public virtual bool UpdateRows(DataView dv)
			{
				bool b = false;
				try
				{
                      // Columns to write are those in WebsiteEnColumn.Columns that also exist in
                      // the view's table, minus the key, which each statement handles separately.
                      ArrayList columnList = new ArrayList();
                      for(int i = 0;i < WebsiteEnColumn.Columns.Length; i++)
					  {
						if(WebsiteEnColumn.Columns[i] != "websiteid" && dv.Table.Columns[WebsiteEnColumn.Columns[i]] != null)
						{
							columnList.Add(WebsiteEnColumn.Columns[i]);
						}
					  }
				    // Everything up to EndTransaction runs in one transaction; any exception,
				    // including a failed Delete, rolls back all three passes together.
				    DBAccessFactory.GetDBAccess().BeginTransaction();

					// update modified recordset
					dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
					// Modified rows are handled first, then added rows, then deleted ones; each
					// RowStateFilter change alters what dv.Count and dv[i] refer to, so each loop
					// must follow its own filter assignment.
					for(int i = 0; i < dv.Count; i++)
					{
						// Modified rows with a blank key are skipped without notice.
						if(dv[i]["websiteid"].ToString().Trim().Length > 0)
						{
							string strSql = "UPDATE t_website SET ";
							for(int j = 0; j < columnList.Count; j++)
							{
								if(j > 0)
								{
									strSql += ",";
								}
								// Blank or whitespace-only cells are stored as null; other values
								// are trimmed before quoting, so ' x ' is stored as 'x'.
								if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
								{
									strSql += columnList[j] + "=null";
								}
								else
								{
									strSql += columnList[j] + "='" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString().Trim()) + "'";
								}
							}
							strSql += " WHERE websiteid='" + StringConvert.ToSqlString(dv[i]["websiteid"].ToString()) + "'";
							DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}
					}

					// insert added recordset
					dv.RowStateFilter = DataViewRowState.Added;
					for(int i = 0; i < dv.Count; i++)
					{
						// Added rows always list websiteid first, followed by the same columns as
						// the update pass.
						string strSql = "INSERT INTO t_website (websiteid";
						for(int j = 0; j < columnList.Count; j++)
						{
							strSql += ",";
							strSql += columnList[j];
						}
						// A missing key is filled from NewID and written back into the row, so the
						// caller's table holds the generated key after the call.
						if(dv[i]["websiteid"].ToString().Length == 0)
						{
							dv[i]["websiteid"] = NewID;
						}
						strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["websiteid"].ToString()) + "'";
						
						for(int j = 0; j < columnList.Count; j++)
						{
							strSql += ",";
							if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								// Unlike the update pass, inserted values are not trimmed; only
								// whitespace-only cells become null.
								strSql += "'" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString()) + "'";
							}
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}

					// delete deleted recordset
					dv.RowStateFilter = DataViewRowState.Deleted;
					// Under the Deleted filter the view exposes each row's original values, which
					// is why the key of a removed row can still be read.
					for(int i = 0; i < dv.Count; i++)
					{
						// Reuses Delete through this object's key, so afterwards WEBSITEID holds
						// the last deleted key.
						this.IDValue = dv[i]["websiteid"].ToString();
						// Delete returns false on an empty key or a failed statement; throwing
						// here turns either case into a rollback of the whole batch.
						if(!Delete()) throw new Exception("删除记录失败") ;
					}

					DBAccessFactory.GetDBAccess().EndTransaction(true);
					// AcceptChanges runs only after the commit, so after a rollback the rows keep
					// their Added, Modified and Deleted states.
					dv.Table.AcceptChanges();
					b = true;
				}
				catch(Exception ex)
				{
					DBAccessFactory.GetDBAccess().EndTransaction(false);
					this.ProcessException("更新多条记录失败",ex.Message);
				}
				// Runs after success and failure alike, so the view shows current rows again.
				dv.RowStateFilter = DataViewRowState.CurrentRows;
				return b;
			}

			/// <summary>
			/// 插入当前记录，如果插入成功则返回true，否则返回false
			/// </summary>
			public virtual bool Insert()
			{
				bool b = false;

				// Any key already in WEBSITEID is replaced by NewID, which is the preset value if
				// one was set and otherwise a database-generated key; to insert under a chosen
				// key, assign NewID rather than WEBSITEID.
				WEBSITEID = NewID;

				string strSql = "INSERT INTO t_website(";
				string strValues = ") VALUES (";
				
				if(this.WEBSITEID != null && this.WEBSITEID.Trim().Length > 0)
				{
					strSql += "websiteid";
					strValues += "'" + StringConvert.ToSqlString(this.WEBSITEID) + "'";
				}
				// As in Update, null properties are left out of the column list, and empty strings
				// are inserted as ''.
				if(WEBSITENAME != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "websitename";
					strValues += "'" + StringConvert.ToSqlString(WEBSITENAME) + "'";
				}
				if(LOGINPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "loginpage";
					strValues += "'" + StringConvert.ToSqlString(LOGINPAGE) + "'";
				}
				if(RESUMEPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "resumepage";
					strValues += "'" + StringConvert.ToSqlString(RESUMEPAGE) + "'";
				}
				if(PROXYNAME != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "proxyname";
					strValues += "'" + StringConvert.ToSqlString(PROXYNAME) + "'";
				}
				if(GETUSERSTATUSPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "getuserstatuspage";
					strValues += "'" + StringConvert.ToSqlString(GETUSERSTATUSPAGE) + "'";
				}
				if(PUBLISHJOBPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "publishjobpage";
					strValues += "'" + StringConvert.ToSqlString(PUBLISHJOBPAGE) + "'";
				}
				if(PUBLISHJOBSUCCESSPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "publishjobsuccesspage";
					strValues += "'" + StringConvert.ToSqlString(PUBLISHJOBSUCCESSPAGE) + "'";
				}
				if(CHECKREGISTERPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "checkregisterpage";
					strValues += "'" + StringConvert.ToSqlString(CHECKREGISTERPAGE) + "'";
				}
				if(REGISTERPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "registerpage";
					strValues += "'" + StringConvert.ToSqlString(REGISTERPAGE) + "'";
				}
				if(GETNEWRESUMECOUNTPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "getnewresumecountpage";
					strValues += "'" + StringConvert.ToSqlString(GETNEWRESUMECOUNTPAGE) + "'";
				}
				if(GETNEWRESUMELISTPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "getnewresumelistpage";
					strValues += "'" + StringConvert.ToSqlString(GETNEWRESUMELISTPAGE) + "'";
				}
				if(GETALLRESUMELISTPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "getallresumelistpage";
					strValues += "'" + StringConvert.ToSqlString(GETALLRESUMELISTPAGE) + "'";
				}
				if(WELCOMEFORM != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "welcomeform";
					strValues += "'" + StringConvert.ToSqlString(WELCOMEFORM) + "'";
				}
				if(INTERVALSECONDPAGE != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "intervalsecondpage";
					strValues += "'" + StringConvert.ToSqlString(INTERVALSECONDPAGE) + "'";
				}
				if(PICTUREFOLDER != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "picturefolder";
					strValues += "'" + StringConvert.ToSqlString(PICTUREFOLDER) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSql += ",";
					strValues += ",";
					strSql += "description";
					strValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// Example: with key 9 and only DESCRIPTION set to d, the text becomes INSERT INTO
				// t_website(websiteid,description) VALUES ('9','d').
				strSql = strSql + strValues + ")";
				
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					b = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("插入记录失败",ex.Message);
				}
				return b;
			}

			/// <summary>
			/// 批量新增数据集
			/// </summary>
			/// <param name="dv">数据集</param>
			/// <returns></returns>
			public virtual bool InsertRows(DataView dv)
			{
				bool b = false;
				try
				{
						// Here websiteid stays in the column list when the table has it, so the
						// key is written in the same loop as the other columns.
						ArrayList columnList = new ArrayList();
						for(int i = 0;i < WebsiteEnColumn.Columns.Length; i++)
						{
							if(dv.Table.Columns[WebsiteEnColumn.Columns[i]] != null)
							{
								columnList.Add(WebsiteEnColumn.Columns[i]);
							}
						}
						DBAccessFactory.GetDBAccess().BeginTransaction();

						// Rows come from dv under its current RowStateFilter, whatever their
						// state, so the caller chooses which rows are inserted by how the view is
						// filtered.
						for(int i = 0; i < dv.Count; i++)
						{
							string strSql = "INSERT INTO t_website (";
							for(int j = 0; j < columnList.Count; j++)
							{
								if(j > 0)
								{
									strSql += ",";
								}
								strSql += columnList[j] ;
							}
							strSql += ") VALUES (";
							// A blank key is filled from NewID before the values are built, so the
							// generated key goes into the statement and stays in the caller's row.
							if(dv[i]["websiteid"] == null || dv[i]["websiteid"].ToString().Length == 0)
							{
								dv[i]["websiteid"] = NewID;
							}

							for(int j = 0; j < columnList.Count; j++)
							{
								if(j > 0)
								{
									strSql += ",";
								}
								// Whitespace-only cells become null, while other values are quoted
								// as they are, without trimming.
								if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
								{
									strSql += "null";
								}
								else
								{
								strSql += "'" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString()) + "'";
								}
							}
							strSql += ")";
							DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}

					DBAccessFactory.GetDBAccess().EndTransaction(true);
					// After the commit every row is marked unchanged, so a later UpdateRows on the
					// same table does not insert these rows again.
					dv.Table.AcceptChanges();
						b = true;
				}
				catch(Exception ex)
				{
					// A rollback leaves the rows' states untouched, but keys already filled from
					// NewID stay in the rows.
					DBAccessFactory.GetDBAccess().EndTransaction(false);
					this.ProcessException("新增多条记录失败",ex.Message);
				}
				return b;
			}

			#endregion

		}
}
