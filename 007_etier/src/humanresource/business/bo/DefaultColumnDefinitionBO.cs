/*
 * Holds one t_columndefinition row in string fields and reads and writes that table through
 * DBAccessFactory. Each SQL statement is built by concatenating strings, with values passed
 * through StringConvert.ToSqlString. Retrieve, Update and Delete act on the current property
 * values, so COLUMNDEFINITIONID (or IDValue, the same field) must be set first; Update falls back
 * to Insert when the key is blank. UpdateRows and InsertRows push a whole DataView inside one
 * transaction, keeping only the view columns listed in ColumnDefinitionEnColumn.Columns. Failures
 * are caught and passed to ProcessException, which raises FireBusinessError, and the method then
 * reports false, null or -1.
 */
namespace humanresource.business.bo
{
    #region Using Directives
	using System;
	using System.Data;
	using System.Collections;
	using etier.util; 
	using etier.db;
	using etier.business;
	using humanresource.business.bi;
    #endregion
    /// <summary>
    /// DefaultColumnDefinitionBO 的摘要说明。
    /// </summary>
    public class DefaultColumnDefinitionBO:DefaultColumnDefinitionBI,BusinessInterface
    {
		/// <summary>
		/// 实现接口<see cref="humanresource.business.bi.DefaultColumnDefinitionBI"/>
		/// </summary>
		#region public fields
		/// <summary>
		/// 构造函数
		/// </summary> 
		public DefaultColumnDefinitionBO()
		{
			// Wiring the handler in the constructor means each error passed to ProcessException is
			// written to the log, in addition to any handlers that callers add.
			FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// DefaultColumnDefinitionBO的实例成员
		/// </summary>
		private string columndefinitionid;
		/// <summary>
		/// Each field mirrors one table column; null means "not set", and Update and Insert then
		/// leave that column out of their SQL.
		/// </summary>
		private string dbobjectname;
		private string dbcolumnname;
		private string datatype;
		private string datalength;
		private string kindname;
		private string defaultvalue;
		private string iskey;
		private string description;
		private string chinesename;
		/// <summary>
		/// Holds a one-shot key for NewID: when set, the next NewID read returns it and clears it.
		/// </summary>
		private string newid;
		/// <summary>
		/// 是否显示列名的中文说明
		/// </summary>
		private bool bChinese=true;

		#endregion

		#region private protected property, field and method

	 
		/// <summary>
		/// BusinessInterface的成员
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		 
		/// <summary>
		/// 处理异常
		/// </summary>
		/// <param name="strOperateInfo">当前操作过程的描述</param>
		/// <param name="strErrMsg">系统的出错信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event synchronously, so logging finishes before the failing method
			// returns its failure value.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		 
		/// <summary>
		/// 异常事件的处理委托方法
		/// </summary>
		/// <param name="sender">发出异常事件的对象</param>
		/// <param name="e">异常事件的参数</param>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
 			// Logs only the system message; the operation description carried in the event is not
 			// written.
 			Log.AddLog(e.ErrMsg);//记录出错信息	
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.COLUMNDEFINITIONID"/>
		/// </summary>
		public string COLUMNDEFINITIONID
		{
			// IDValue reads and writes the same field, so setting either property changes the key
			// used by Retrieve, Delete and Update.
			get
			{
				return this.columndefinitionid;
			}
			set
			{
				this.columndefinitionid=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DBOBJECTNAME"/>
		/// </summary>
		public string DBOBJECTNAME
		{
			get
			{
				return this.dbobjectname;
			}
			set
			{
				this.dbobjectname=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DBCOLUMNNAME"/>
		/// </summary>
		public string DBCOLUMNNAME
		{
			get
			{
				return this.dbcolumnname;
			}
			set
			{
				this.dbcolumnname=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DATATYPE"/>
		/// </summary>
		public string DATATYPE
		{
			get
			{
				return this.datatype;
			}
			set
			{
				this.datatype=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DATALENGTH"/>
		/// </summary>
		public string DATALENGTH
		{
			get
			{
				return this.datalength;
			}
			set
			{
				this.datalength=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.KINDNAME"/>
		/// </summary>
		public string KINDNAME
		{
			get
			{
				return this.kindname;
			}
			set
			{
				this.kindname=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DEFAULTVALUE"/>
		/// </summary>
		public string DEFAULTVALUE
		{
			get
			{
				return this.defaultvalue;
			}
			set
			{
				this.defaultvalue=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.ISKEY"/>
		/// </summary>
		public string ISKEY
		{
			get
			{
				return this.iskey;
			}
			set
			{
				this.iskey=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.DESCRIPTION"/>
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description=value;
			}
		}

		/// <summary>
		/// <see cref="humanresource.business.bi.DefaultColumnDefinitionBI.CHINESENAME"/>
		/// </summary>
		public string CHINESENAME
		{
			get
			{
				return this.chinesename;
			}
			set
			{
				this.chinesename=value;
			}
		}
		#endregion

		#region public property method
		/// <returns>
		///	<see cref="humanresource.business.bi.DefaultColumnDefinitionBI.IsShowChineseColumnName"/>
		/// </returns>
		public bool IsShowChineseColumnName
		{
			get
			{
				// Defaults to true, so QueryByCondition sets Chinese captions unless a caller
				// turns this off.
				return this.bChinese;
			}
			set
			{
				this.bChinese=value;
			}
		}
		#endregion 

		#region BusnessInterface的实现
	 
		/// <summary>
		///<see cref="BusinessInterface.IDValue"/>
		/// </summary>
		public string IDValue
		{
			get
			{
				// UpdateRows sets this property before calling Delete, so Delete removes that row
				// by its key.
				return this.columndefinitionid;
			}
			set
			{
				this.columndefinitionid=value;
			}
		}
 
		/// <summary>
		/// <see cref="BusinessInterface.NewID"/>
		/// </summary>
		public virtual string NewID
		{
		    get
		    {
		        // Example: after NewID = "K1", the first read returns "K1" and the next read asks
		        // the database for a fresh key for t_columndefinition.
		        if(newid==null)
		        {
		            // GetNewId is called on every read that has no preset value, so store the
		            // result instead of reading NewID twice.
		            return DBAccessFactory.GetDBAccess().GetNewId("t_columndefinition");
		        }
		        else
		        {
		            string sTemp=newid;
		            // Clearing the field before returning makes the preset key usable only once.
		            newid=null;
		            return sTemp;
		        }

		    }
		    set
		    {
		        newid=value;
		    }
		}
		#endregion

		#region BusinessInterface method 
		/// <summary>
		///<see cref="BusinessInterface.QueryByCondition"/>
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null when the query throws, so callers get null instead of an exception.
			DataView dvQuery=null;
			try 
			{
				//配置查询语句
				string sql="SELECT columndefinitionid,dbobjectname,dbcolumnname,datatype,datalength,kindname,defaultvalue,iskey,description,chinesename FROM t_columndefinition";
				// strWhere is appended as-is after WHERE; null or empty selects the whole table.
				// For example, "iskey='1'" gives "... FROM t_columndefinition WHERE iskey='1'".
				if((strWhere!=null)&&(strWhere.Length!=0)) 
				{
					sql+=" WHERE "+strWhere;
				}
				dvQuery = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_columndefinition");
				//显示列中文标题
				if(this.IsShowChineseColumnName==true)
				{
					// Only the display captions change; code that indexes columns still uses the
					// lower-case names in ColumnDefinitionEnColumn.
					dvQuery.Table.Columns["columndefinitionid"].Caption="列定义编号";
					dvQuery.Table.Columns["dbobjectname"].Caption="所属对象名";
					dvQuery.Table.Columns["dbcolumnname"].Caption="列名";
					dvQuery.Table.Columns["datatype"].Caption="数据类型";
					dvQuery.Table.Columns["datalength"].Caption="数据长度";
					dvQuery.Table.Columns["kindname"].Caption="大类名称";
					dvQuery.Table.Columns["defaultvalue"].Caption="默认值";
					dvQuery.Table.Columns["iskey"].Caption="是否主键";
					dvQuery.Table.Columns["description"].Caption="备注";
					dvQuery.Table.Columns["chinesename"].Caption="中文名称";
 				}

			} 
		
			catch(Exception e)
			{
				//错误处理
				ProcessException("检索数据集失败",e.Message);
			}
			return dvQuery;
	
		}

		/// <summary>
		///<see cref="BusinessInterface.Retrieve"/>
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRetrieve=false;
			try
			{
				string sql="SELECT columndefinitionid,dbobjectname,dbcolumnname,datatype,datalength,kindname,defaultvalue,iskey,description,chinesename FROM t_columndefinition WHERE "; 
				// The lookup uses whatever key is currently in COLUMNDEFINITIONID, so set it
				// before calling.
				sql+="columndefinitionid='"+StringConvert.ToSqlString(COLUMNDEFINITIONID)+"'";
				object[] objRetrieve=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				// A null result means no matching row, and every property then keeps its previous
				// value.
				if (objRetrieve!=null)
				{
					//给成员变量赋值
					this.COLUMNDEFINITIONID=objRetrieve[0].ToString();
					// Indexes follow the SELECT column order. A DBNull field becomes "" through
					// ToString, not null, so a later Update writes '' for it instead of skipping
					// it.
					this.DBOBJECTNAME=objRetrieve[1].ToString();
					this.DBCOLUMNNAME=objRetrieve[2].ToString();
					this.DATATYPE=objRetrieve[3].ToString();
					this.DATALENGTH=objRetrieve[4].ToString();
					this.KINDNAME=objRetrieve[5].ToString();
					this.DEFAULTVALUE=objRetrieve[6].ToString();
					this.ISKEY=objRetrieve[7].ToString();
					this.DESCRIPTION=objRetrieve[8].ToString();
					this.CHINESENAME=objRetrieve[9].ToString();
					
					// False covers both "no row found" and "query failed"; only the log tells the
					// two apart.
					bRetrieve=true;
				}

			}
			catch(Exception e)
			{
				//错误处理
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRetrieve;

		}

		/// <summary>
		///<see cref="BusinessInterface.GetCountByCondition"/>
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//配置查询符合条件的记录数的语句
				string sql="SELECT COUNT(*) FROM t_columndefinition";
				// The same rule as QueryByCondition applies: a null or empty condition counts
				// every row.
				if ((strWhere!=null)&&(strWhere.Length!=0)) 
				{
					sql+=" WHERE "+strWhere;
				}
				object[] objRetrieve=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if (objRetrieve!=null)
				{
					// COUNT(*) comes back as an object and is converted through its string form.
					return System.Convert.ToInt32(objRetrieve[0].ToString());
				}
			} 
			catch(Exception e)
			{
				//错误处理
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 marks failure or a missing result, so it cannot be mistaken for a real count of
			// 0.
			return -1;
		}

		/// <summary>
		///<see cref="BusinessInterface.Delete"/>
		/// </summary>
		public virtual bool Delete()
		{
			bool bDelete=false;
			// An empty or null key returns false without touching the database; a key of only
			// spaces is not trimmed here and does reach the DELETE.
			if((COLUMNDEFINITIONID!=null)&&(COLUMNDEFINITIONID.Length!=0))
			{
				try
				{
					string sql="DELETE FROM t_columndefinition WHERE "; 
					sql+="columndefinitionid='"+StringConvert.ToSqlString(COLUMNDEFINITIONID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					// True means the statement ran, not that a matching row existed.
					bDelete=true;
				} 
				catch(Exception e)
				{
					//错误处理
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bDelete;  	

		}

		/// <summary>
		///<see cref="BusinessInterface.DeleteByCondition"/>
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDelete=false;
			try 
			{
				string sql="DELETE FROM t_columndefinition";
				// A null or empty strWhere deletes every row in t_columndefinition.
				if((strWhere!=null)&&(strWhere.Length!=0)) 
				{
					sql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bDelete=true;
			} 
			catch(Exception e)
			{
				//错误处理
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bDelete; 
		}

		/// <summary>
		///<see cref="BusinessInterface.Update"/>
		/// </summary>
		public virtual bool Update()
		{
			//判断记入主键
			//判断是否需要增加
			bool bUpdate=false;
			// A null or whitespace-only key sends control to Insert, which assigns a fresh key
			// from NewID.
			if(COLUMNDEFINITIONID!=null&&COLUMNDEFINITIONID.Trim().Length!=0)
			{
				string sql="UPDATE t_columndefinition SET ";
				//生成关键字的UPDATE 
				if((COLUMNDEFINITIONID!=null) && (COLUMNDEFINITIONID.Trim().Length!=0))
				{
					// The key is always written first, so every later column can start with a
					// comma and the SET list is valid even when no other property is set.
					sql+="columndefinitionid='"+StringConvert.ToSqlString(COLUMNDEFINITIONID)+"'";
				}
				//生成其它属性的UPDATE
				if((DBOBJECTNAME!=null))
				{
					// Null properties are skipped and keep their stored value. Example: with only
					// DATATYPE = "int" and key K, the statement is "UPDATE t_columndefinition SET
					// columndefinitionid='K',datatype='int' WHERE columndefinitionid='K'".
					sql+=",";
					sql+="dbobjectname='"+StringConvert.ToSqlString(DBOBJECTNAME)+"'";
				}
				if((DBCOLUMNNAME!=null))
				{
					sql+=",";
					sql+="dbcolumnname='"+StringConvert.ToSqlString(DBCOLUMNNAME)+"'";
				}
				if((DATATYPE!=null))
				{
					sql+=",";
					sql+="datatype='"+StringConvert.ToSqlString(DATATYPE)+"'";
				}
				if((DATALENGTH!=null))
				{
					sql+=",";
					sql+="datalength='"+StringConvert.ToSqlString(DATALENGTH)+"'";
				}
				if((KINDNAME!=null))
				{
					sql+=",";
					sql+="kindname='"+StringConvert.ToSqlString(KINDNAME)+"'";
				}
				if((DEFAULTVALUE!=null))
				{
					sql+=",";
					sql+="defaultvalue='"+StringConvert.ToSqlString(DEFAULTVALUE)+"'";
				}
				if((ISKEY!=null))
				{
					sql+=",";
					sql+="iskey='"+StringConvert.ToSqlString(ISKEY)+"'";
				}
				if((DESCRIPTION!=null))
				{
					sql+=",";
					sql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				if((CHINESENAME!=null))
				{
					sql+=",";
					sql+="chinesename='"+StringConvert.ToSqlString(CHINESENAME)+"'";
				}
				sql+=" WHERE "; 
				sql+="columndefinitionid='"+StringConvert.ToSqlString(COLUMNDEFINITIONID)+"'";
				try
				{
					// True once the statement executes, whether or not a row matched the key.
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                
					bUpdate=true;
				} 
				catch(Exception e)
				{
					//错误处理
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				//一般的情况下主键应该存在，为适应特殊情况，增加以下判断
				bUpdate=this.Insert();			
			}
			return bUpdate; 
		}

		/// <summary>
		///<see cref="BusinessInterface.UpdateRows"/>
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{

			bool bUpdate=false;
			try
			{
				//获取与数据库一致的列名
				ArrayList alColumns=new ArrayList();
				int j;
				// The kept columns follow the order of ColumnDefinitionEnColumn.Columns, and extra
				// view columns are ignored. The view still needs a columndefinitionid column,
				// because it is read by name below.
				for(j=0;j<ColumnDefinitionEnColumn.Columns.Length;j++)
				{
					if(dv.Table.Columns[ColumnDefinitionEnColumn.Columns[j]]!=null)
					{
						//列名是与数据库一致的成分
						alColumns.Add(ColumnDefinitionEnColumn.Columns[j]);
					}
				}

				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//循环更新
				//修改过的行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string sql;
				int i=0;
				// Under the ModifiedCurrent filter, dv.Count and dv[i] cover only edited rows,
				// shown with their current values.
				for(;i<dv.Count;i++)
				{
					// Edited rows with a blank key are skipped silently instead of being inserted.
					if(dv[i]["columndefinitionid"].ToString().Trim().Length!=0)
					{
						//修改过的行可以更新
						sql="UPDATE t_columndefinition SET ";
						//逐个字段拼成update语句

						for(j=0;j<alColumns.Count;j++)
						{
							if (j>0)
							{
								sql+=",";
							}
							// A cell that is blank after trimming becomes SQL NULL, so "  " and ""
							// are both stored as NULL.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
							{
								//当为空串时，更新为NULL
								sql+=alColumns[j]+"=null";
							}
							else
							{
								// Edited values are trimmed before writing, while the insert
								// branch below writes values untrimmed.
								sql+=alColumns[j]+"='"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim())+"'";
							}
						}
						//限定不修改主键
						sql+=" WHERE columndefinitionid='"+StringConvert.ToSqlString(dv[i]["columndefinitionid"].ToString())+"'"; 
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}

				//新增加的行，进行AddNew的处理
				dv.RowStateFilter=DataViewRowState.Added;
				// Switching the filter to Added resets dv.Count to the rows created since the last
				// AcceptChanges.
				i=0;
				for(;i<dv.Count;i++)
				{
					//新增加的数据，插入到数据库中

					sql="INSERT INTO t_columndefinition (";
					//逐个字段拼成insert语句
					for(j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColumns[j];
					}
					sql+=") VALUES (";
					//对于AddNew的情况，如果主键字段为空，则应生成新主键
					if(dv[i]["columndefinitionid"].ToString().Length==0)
					{
						// The generated key is written into the row before the value list is
						// built, so the INSERT uses it whenever the view has a columndefinitionid
						// column.
						dv[i]["columndefinitionid"]=this.NewID; 
					}
		
					for(j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
                        if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
						{
							//当为空串时，更新为NULL
							sql+="null";
						}
						else
						{
							sql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}

					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}

				//对被删除的行进行删除处理
				dv.RowStateFilter=DataViewRowState.Deleted;
				// A view filtered to Deleted rows shows their original values, which is how the
				// key of a removed row can still be read.
				for(i=0;i<dv.Count;i++)
				{
					//直接删除
					//这里要求必须是有主键
					IDValue=dv[i]["columndefinitionid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what sends
					// a failed delete to the rollback, and the error is logged twice.
					if(!this.Delete())
					{
						throw new Exception("删除记录失败");
					}
				}

				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//将所有的更新应用到内存中
				dv.Table.AcceptChanges();
            
				// AcceptChanges runs only after the commit; on failure the rows keep their pending
				// states, and any keys generated above stay in them.
				bUpdate=true;
			}
			catch(Exception e)
			{
				//中断事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				//错误处理
				ProcessException("更新多条记录失败",e.Message);
			}
			//恢复缺省视图
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			// The filter is reset after the catch, so the view goes back to showing current rows
			// on both success and failure.
			return bUpdate;
		}

		/// <summary>
		///<see cref="BusinessInterface.Insert"/>
		/// </summary>
		public virtual  bool  Insert()
		{

			// Insert always replaces COLUMNDEFINITIONID with NewID, so a key set through the
			// property is discarded; use the NewID setter to choose the key.
			bool bInset=false;
			//生成store Id  对主键进行重新赋值
			COLUMNDEFINITIONID=this.NewID;  
			string sqlInsert="INSERT INTO t_columndefinition(";
			string sqlValues=") VALUES (";
			// The key comes first so that each optional column after it can be joined with a
			// leading comma.
			if((COLUMNDEFINITIONID!=null) && (COLUMNDEFINITIONID.Trim().Length!=0))
			{
				sqlInsert+="columndefinitionid";
				sqlValues+="'"+StringConvert.ToSqlString(COLUMNDEFINITIONID)+"'";
			}
			// A null property leaves its column out of both the column list and the value list; an
			// empty string is inserted as ''.
			if((DBOBJECTNAME!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="dbobjectname";
				sqlValues+="'"+StringConvert.ToSqlString(DBOBJECTNAME)+"'";
			}
			//增加不需要处理null值
			//一个null值不增加该列
			if((DBCOLUMNNAME!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="dbcolumnname";
				sqlValues+="'"+StringConvert.ToSqlString(DBCOLUMNNAME)+"'";
			}
			if((DATATYPE!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="datatype";
				sqlValues+="'"+StringConvert.ToSqlString(DATATYPE)+"'";
			}
			if((DATALENGTH!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="datalength";
				sqlValues+="'"+StringConvert.ToSqlString(DATALENGTH)+"'";
			}
			if((KINDNAME!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="kindname";
				sqlValues+="'"+StringConvert.ToSqlString(KINDNAME)+"'";
			}
			if((DEFAULTVALUE!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="defaultvalue";
				sqlValues+="'"+StringConvert.ToSqlString(DEFAULTVALUE)+"'";
			}
			if((ISKEY!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="iskey";
				sqlValues+="'"+StringConvert.ToSqlString(ISKEY)+"'";
			}
			if((DESCRIPTION!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="description";
				sqlValues+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if((CHINESENAME!=null))
			{
				sqlInsert+=",";
				sqlValues+=",";
				sqlInsert+="chinesename";
				sqlValues+="'"+StringConvert.ToSqlString(CHINESENAME)+"'";
			}
			// The two halves are joined into a single statement, "INSERT INTO
			// t_columndefinition(cols) VALUES (vals)".
			sqlInsert+=sqlValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sqlInsert);
				// The generated key stays in COLUMNDEFINITIONID, so the caller can read it after a
				// successful insert.
				bInset=true;

			} 
			catch(Exception e)
			{
				//错误处理
				ProcessException("插入记录失败",e.Message);
			}
			return bInset;

		}
	 
		/// <summary>
		///<see cref="BusinessInterface.InsertRows"/>
		/// </summary>
		public virtual bool  InsertRows(DataView dv)
		{
			bool bInsert=false;
			try
			{
				ArrayList alColumns=new ArrayList();
				int j;
				for(j=0;j<ColumnDefinitionEnColumn.Columns.Length;j++)
				{
					if(dv.Table.Columns[ColumnDefinitionEnColumn.Columns[j]]!=null)
					{
						//列名是与数据库一致的成分
						alColumns.Add(ColumnDefinitionEnColumn.Columns[j]);
					}
				}

				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string sql;
				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state, so a view that already holds stored rows would insert them again.
				for(int i=0;i<dv.Count;i++)
				{
					//新增加的数据，插入到数据库中

					sql="INSERT INTO t_columndefinition (";
					//逐个字段拼成insert语句
					for(j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColumns[j];
					}
					sql+=") VALUES (";
					//对于AddNew的情况，如果主键字段为空，则应生成新主键
					if((dv[i]["columndefinitionid"]==null) || (dv[i]["columndefinitionid"].ToString().Length==0))
					{
						dv[i]["columndefinitionid"]=this.NewID; 
					}
		
					for(j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
                        // As in UpdateRows, a cell that is blank after trimming becomes NULL, but
                        // other values are written untrimmed.
                        if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
						{
							//当为空串时，更新为NULL
							sql+="null";
						}
						else
						{
							sql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}

					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}


				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//将所有的更新应用到内存中
				dv.Table.AcceptChanges();
            
				// Set only after every INSERT has run and the transaction has committed; any
				// failure rolls back all rows of this call.
				bInsert=true;
			}
			catch(Exception e)
			{
				//中断事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				//错误处理
				ProcessException("新增多条记录失败",e.Message);
			}

			return bInsert;

		}
 
		#endregion
	}
}
