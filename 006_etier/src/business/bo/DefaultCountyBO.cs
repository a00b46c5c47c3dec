/*
 * Reads and writes rows of the d_county table, which holds a county id and a county name. COUNTYID
 * and COUNTYNAME mirror one row. Retrieve loads them by key, Update, Insert and Delete build SQL
 * from them, and every statement runs through DBAccessFactory.GetDBAccess(). QueryByCondition,
 * GetCountByCondition and DeleteByCondition accept raw WHERE text, while UpdateRows and InsertRows
 * push a DataView's changes in one transaction. Each method catches its own errors and passes them
 * to ProcessException, which raises FireBusinessError, and the handler added by the constructor
 * logs them. Callers see only null, false or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	/// <summary>
	///		d_county业务对象默认实现
	/// </summary>
	public class DefaultCountyBO : DefaultCountyBI, BusinessInterface
	{
		//成员变量与属性声明
		//县市编号
		private string countyid;
		
		/// <summary>
		///		获取或者设置县市编号
		/// </summary>
		public string COUNTYID
		{
			set { countyid = value; }
			get { return countyid; }
		}
		
		//县市名称
		private string countyname;
		
		/// <summary>
		///		获取或者设置县市名称
		/// </summary>
		public string COUNTYNAME
		{
			set { countyname = value; }
			get { return countyname; }
		}

		//临时新编号
		private string newid;
		
		// 是否以中文显示
		private bool bChinese=true;
		/// <summary>
		///		当输出检索表的列名时，可以显示为原英文列名，也可以显示为中文列名，默认为中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set { bChinese = value; }
			get { return bChinese; }
		}
		/// <summary>
		///		获取或者设置关键字值
		/// </summary>
		public string IDValue
		{
			// Shares the countyid field with COUNTYID. UpdateRows sets it for each deleted row, so
			// afterwards it holds the last deleted key.
			get { return countyid; }
			set { countyid = value; }
		}

		/// <summary>
		///		获取或者设置新编号
		/// </summary>
		public string NewID
		{
			get 
			{ 
				// A preset value is returned once and then cleared. Otherwise GetNewId supplies a
				// key for d_county, so two reads without a preset make two database calls.
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("d_county"); 
				else
				{
					string nid=newid;
					newid=null;	//清除临时新编号
					return nid;
				}
			}
			set { newid = value; }
		}
		//异常处理
		private BusinessErrorEventHandler errorHandler;
		/// <summary>
		///		异常处理事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError
		{
			// The synchronized accessors lock the instance while the handler list changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				errorHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				errorHandler -= value;
			}
		}

		/// <summary>
		///		构造方法
		/// </summary>
		public DefaultCountyBO()
		{
			// 处理错误事件
			errorHandler += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		///		处理异常
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Raises the event, and the constructor's subscription makes each report reach
			// Log.AddLog.
			errorHandler(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		///		处理异常
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		///		根据SQL语句的Where字句检索数据集
		/// </summary>
		/// <param name="strWhere">检索的Where字句</param>
		/// <returns>检索所得的数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;

			try
			{
				//检索的SQL语句 不使用 distinct是为了防止取得时间过长。
				string strSQL="SELECT countyid,countyname FROM d_county";
				// A null or empty condition selects all counties, and any other text is inserted
				// after WHERE unchanged.
				if (strWhere!=null && strWhere.Length>0)
					strSQL+=" WHERE "+strWhere; //添加判断条件

				//检索得到数据集
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"d_county");

				// Chinese captions are on by default in this class, so the captions hold the
				// Chinese names unless the flag is cleared.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["countyid"].Caption="县市编号";
					dv.Table.Columns["countyname"].Caption="县市名称";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// This is null when the query failed.
			return dv;
		}

		/// <summary>
		///		检索单条记录
		/// </summary>		
		/// <returns>是否检索成功，true表示成功，false表示失败</returns>
		public virtual bool Retrieve()
		{
			bool retVal=false;

			try
			{
				//检索的SQL语句
				string strSQL="SELECT countyid,countyname FROM d_county WHERE countyid='"+StringConvert.ToSqlString(COUNTYID)+"'";

				//检索得到记录
				object[] arrData = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// The fields are read by position, countyid then countyname, matching the SELECT
				// list.
				if (arrData !=null)
				{
					COUNTYID= arrData[0].ToString();
					COUNTYNAME= arrData[1].ToString();
					retVal=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return retVal;
		}

		/// <summary>
		///		根据条件检索记录数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//不使用 distinct是为了防止取得时间过长。
				string strSQL="SELECT COUNT(*) FROM d_county";
				if (strWhere!=null && strWhere.Length>0)
					strSQL+=" WHERE "+strWhere;

				//检索得到记录
				object[] arrData = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// The -1 below stands for no result or an error, and it is never a count.
				if (arrData !=null)
					return Convert.ToInt32(arrData[0].ToString());
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;	//数据异常
		}

		/// <summary>
		///		删除单条记录
		/// </summary>
		/// <returns>是否删除成功，true表示成功，false表示失败</returns>
		public virtual bool Delete()
		{
			bool retVal=false;

			//检查是否有足够的信息可以供删除，只使用关键字
			if (COUNTYID==null || COUNTYID.Length==0)
				return retVal;	//删除条件错误

			// A blank key has already returned false above without a query. Here, success only
			// means that the statement ran, not that a row was removed.
			try
			{
				//删除的SQL语句
				string strSQL="DELETE FROM d_county WHERE countyid='"+StringConvert.ToSqlString(COUNTYID)+"'";

				//执行删除
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				retVal=true;
			}
			catch(Exception e)
			{
				ProcessException("删除记录失败",e.Message);
			}
			return retVal;
		}

		/// <summary>
		///		根据条件删除记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>是否删除成功，true表示成功，false表示失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool retVal=false;

			try
			{
				string strSQL="DELETE FROM d_county";
				// With no condition, every county row is deleted.
				if (strWhere!=null && strWhere.Length>0)
					strSQL+=" WHERE "+strWhere;

				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				retVal=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return retVal;
		}

		/// <summary>
		///		更新单条记录
		/// </summary>
		/// <returns>是否更新成功，true表示成功，false表示失败</returns>
		public virtual bool Update()
		{
			bool retVal=false;

			// A blank key sends the call to Insert instead, which assigns a new key.
			if (COUNTYID!=null && COUNTYID.Trim().Length>0)
			{
				//更新的SQL语句
				string strSQL="UPDATE d_county SET ";
				if (COUNTYID!=null)
					strSQL+="countyid='"+StringConvert.ToSqlString(COUNTYID)+"'";
				// countyid is always first in the SET list, so the name can follow after a comma.
				// A null name leaves the column unchanged, while an empty name writes an empty
				// string.
				if (COUNTYNAME!=null)
				{
					strSQL+=",";
					strSQL+="countyname='"+StringConvert.ToSqlString(COUNTYNAME)+"'";
				}
				strSQL+=" WHERE countyid='"+StringConvert.ToSqlString(COUNTYID)+"'";

				//执行更新
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					retVal=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else //调用插入记录方法
			{
				retVal=Insert();
			}

			return retVal;
		}

		/// <summary>
		///		更新数据集多条记录
		/// </summary>
		/// <param name="dv">查询所得的数据集</param>
		/// <returns>是否查询成功，true表示成功，false表示失败</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool retVal=false;
			
			try
			{
				//为防止列顺序在数据集与表之间不一致
				//应单独保存每列名称
				ArrayList saCol = new ArrayList();
				// Keeps the column names from CountyEnColumn.Columns that exist in the view, in
				// that array's order, and the statements use only these.
				for(int i=0;i<CountyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[CountyEnColumn.Columns[i]]!=null)
						saCol.Add(CountyEnColumn.Columns[i]);
				}
                
				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//修改的记录
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string sqlUpdate;
				// For modified rows, a blank current key skips the row, blank values become null
				// and the other values are trimmed.
				for(int i = 0; i < dv.Count; i ++)
				{
					//关键字为空的记录不更新
					if (dv[i]["countyid"].ToString().Trim().Length==0)
						continue;
					
					sqlUpdate = "UPDATE d_county SET ";
					for(int j = 0; j < saCol.Count; j++)
					{
						if (j>0)
							sqlUpdate += ",";

						//检查列的值是否合法
						if (dv[i][saCol[j].ToString()].ToString().Trim().Length==0)
							sqlUpdate += saCol[j]+"=null";
						else
							sqlUpdate += saCol[j]+"='"+StringConvert.ToSqlString(dv[i][saCol[j].ToString()].ToString().Trim())+"'";
					}
					// The WHERE uses the key's original version, so an edited key still finds its
					// row. For example, a row loaded as "01" and changed to "02" yields SET
					// countyid='02' ... WHERE countyid='01'.
					sqlUpdate += " WHERE countyid='" + StringConvert.ToSqlString(dv[i].Row["countyid", DataRowVersion.Original].ToString()) + "'";

					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlUpdate);
				}

				//添加的记录
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i = 0; i < dv.Count; i ++)
				{
					sqlUpdate = "INSERT INTO d_county (";
					for(int j = 0; j < saCol.Count; j++)
					{
						if (j > 0)
							sqlUpdate += ",";
						sqlUpdate +=  saCol[j];
					}
					sqlUpdate += ") VALUES (";
					// An added row with an empty key gets NewID stored in the row before its
					// values are read.
					if (dv[i]["countyid"].ToString().Length==0)
					{
						dv[i]["countyid"]=NewID;
					}
					for(int j = 0; j < saCol.Count; j++)
					{
						if (j > 0)
							sqlUpdate += ",";
						//检查列的值是否合法
						if (dv[i][saCol[j].ToString()].ToString().Trim().Length==0)
							sqlUpdate +="null";
						else
							sqlUpdate += "'"+StringConvert.ToSqlString(dv[i][saCol[j].ToString()].ToString())+"'";
					}
					sqlUpdate += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlUpdate);
				}
				
				//删除的记录
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows expose their original values through the view. A failed Delete on a
				// non-empty key throws, so the catch rolls the whole batch back.
				for(int i = 0; i < dv.Count; i ++)
				{
					IDValue = dv[i]["countyid"].ToString();
					if (!Delete() && IDValue.Length>0)
						throw new Exception("删除记录失败");
				}

				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				retVal=true;
			}
			catch(Exception e)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}

			// Restores the default filter after both success and failure.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return retVal;
		}

		/// <summary>
		///		插入单条记录
		/// </summary>
		/// <returns>是否插入成功，true表示成功，false表示失败</returns>
		public virtual bool Insert()
		{
			bool retVal=false;
	
			// The key is overwritten by NewID, so only a value preset through NewID is kept.
			COUNTYID=NewID;

			//插入的SQL语句
			string strSQL="INSERT INTO d_county(";
			string strPara=") VALUES (";
			// countyid is included whenever it is not null. The names and values are built in two
			// strings and joined at the end.
			if (COUNTYID!=null)
			{
				strSQL+="countyid";
				strPara+="'"+StringConvert.ToSqlString(COUNTYID) +"'";
			}
			if (COUNTYNAME!=null)
			{
				strSQL+=",";
				strPara+=",";
				strSQL+="countyname";
				strPara+="'"+StringConvert.ToSqlString(COUNTYNAME) +"'";
			}
			strSQL=strSQL+strPara+")";

			//插入记录
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				retVal=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return retVal;
		}

		/// <summary>
		///		新增数据集多条记录
		/// </summary>
		/// <param name="dv">DataView数据集</param>
		/// <returns>是否新增成功，true表示成功，false表示失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool retVal=false;
			
			try
			{
				//为防止列顺序在数据集与表之间不一致
				//应单独保存每列名称
				ArrayList saCol = new ArrayList();
				for(int i=0;i<CountyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[CountyEnColumn.Columns[i]]!=null)
						saCol.Add(CountyEnColumn.Columns[i]);
				}
                
				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//插入数据集
				string sqlUpdate;
				// Inserts every row the view currently shows, whatever its state. Missing keys are
				// filled from NewID and written back into the row, blank values become null, and
				// any failure ends the transaction with false.
				for(int i = 0; i < dv.Count; i ++)
				{
					sqlUpdate = "INSERT INTO d_county (";
					for(int j = 0; j < saCol.Count; j++)
					{
						if (j > 0)
							sqlUpdate += ",";
						sqlUpdate +=  saCol[j];
					}
					sqlUpdate += ") VALUES (";
					if (dv[i]["countyid"]==null || dv[i]["countyid"].ToString().Length==0)
					{
						dv[i]["countyid"]=NewID;
					}
					for(int j = 0; j < saCol.Count; j++)
					{
						if (j > 0)
							sqlUpdate += ",";
						//检查列的值是否合法
						if (dv[i][saCol[j].ToString()].ToString().Trim().Length==0)
							sqlUpdate +="null";
						else
							sqlUpdate += "'"+StringConvert.ToSqlString(dv[i][saCol[j].ToString()].ToString())+"'";
					}
					sqlUpdate += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlUpdate);
				}

				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				retVal=true;
			}
			catch(Exception e)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return retVal;
		}
	}
}
