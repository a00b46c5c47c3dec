/*
 * Maps one row of the t_adjustprice table onto a business object, with the same query, write and
 * batch methods as the other business objects here. The single-row methods work on the three
 * properties keyed by ADJUSTPRICEID. Condition methods append a raw WHERE fragment, and UpdateRows
 * and InsertRows apply a DataView in one transaction. Failures are reported through
 * ProcessException and the FireBusinessError event, never thrown to the caller. Unlike the other
 * columns, a blank ADJUSTPRICE is left out of both single-row UPDATE and INSERT.
 */
using System;
using System.Collections;
using System.Data;
using etier.business;
using etier.business.common;
using etier.util;
using salary.business.bi;
using etier.db;

namespace salary.business.bo
{
	
	public class DefaultAdjustPriceBO : DefaultAdjustPriceBI
	{
		#region private member variable
		
		/// <summary>
		/// A null field counts as unset and is left out of Update and Insert; for adjustprice, a
		/// whitespace-only value is left out as well.
		/// </summary>
		private string    adjustpriceid;
		private string    adjustcause;
		private string    adjustprice;

		
		/// <summary>
		/// One-shot preset key; it is cleared the first time NewID is read.
		/// </summary>
		private string newid=null;
		#endregion

        #region BusinessInterface Member
        public event BusinessErrorEventHandler FireBusinessError;
        #endregion

		private bool bChinese=true;

		public DefaultAdjustPriceBO()
		{
			// Ensures the event has a subscriber before ProcessException raises it.
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}		

		#region method
		/// <summary>
		/// Passes the message and the operation text to BusinessErrorEventArgs in swapped order
		/// relative to this method's parameters.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// Logs only the error message.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}


		public  string  ADJUSTPRICEID
		{
			get
			{
				return this.adjustpriceid;
			}
			set
			{
				this.adjustpriceid = value;
			}
		}

		public  string  ADJUSTCAUSE
		{
			get
			{
				return this.adjustcause;
			}
			set
			{
				this.adjustcause = value;
			}
		}

		public  string  ADJUSTPRICE
		{
			get
			{
				return this.adjustprice;
			}
			set
			{
				this.adjustprice = value;
			}
		}
		public bool IsShowChineseColumnName
		{
			get{return this.bChinese;}
			set{this.bChinese=value;}
		}

		/// <summary>
		/// Alias for ADJUSTPRICEID; UpdateRows sets it so that Delete targets each removed row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.adjustpriceid;
			}
			set
			{
				this.adjustpriceid=value;
			}
		}

		/// <summary>
		/// Hands out the preset key once, then requests generated keys for t_adjustprice from the
		/// data access.
		/// </summary>
		public string NewID
		{
			get
			{
				if (newid==null) //不是预先设定的ID值
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_adjustprice");
				}
				else
				{
					string retStr=newid;
					newid=null;  //只能用一次
					return retStr;
				}
			}
			set
			{
				newid=value;
			}
		}

		/// <summary>
		/// Null or empty strWhere selects the whole table. Returns null when the query fails.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{	
			DataView	dvTemp=null;
			try
			{			
				string strSql="SELECT adjustpriceid,adjustcause,adjustprice FROM t_adjustprice";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				
				dvTemp = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_adjustprice");

				if(IsShowChineseColumnName)
				{
					dvTemp.Table.Columns["adjustpriceid"].Caption="调整编号";
					dvTemp.Table.Columns["adjustcause"].Caption="调整原因";
					dvTemp.Table.Columns["adjustprice"].Caption="调整价格";
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索数据集失败",ex.Message);
			}
			return dvTemp;
		}


		/// <summary>
		/// Fills the three properties by column position from the record keyed by ADJUSTPRICEID.
		/// Returns false when nothing is found.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult=false;
			try
			{				
				string  strSql="SELECT adjustpriceid,adjustcause,adjustprice FROM t_adjustprice WHERE adjustpriceid='"+StringConvert.ToSqlString(this.ADJUSTPRICEID)+"'";

				object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objTemp != null)
				{
					this.ADJUSTPRICEID=objTemp[0].ToString();
					this.ADJUSTCAUSE=objTemp[1].ToString();
					this.ADJUSTPRICE=objTemp[2].ToString();
					bResult=true;
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索单条记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Returns -1 both on failure and when no record comes back.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{			
			try
			{
				string	strSql="SELECT COUNT(*) FROM t_adjustprice";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				
				object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				if (objTemp!=null)
				{
					return Convert.ToInt32(objTemp[0].ToString());
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;			
		}
		/// <summary>
		/// Returns false without touching the database when ADJUSTPRICEID is null or empty.
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;
			if (this.ADJUSTPRICEID != null && this.ADJUSTPRICEID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_adjustprice WHERE adjustpriceid='"+StringConvert.ToSqlString(this.ADJUSTPRICEID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);	
					bResult = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("删除记录失败",ex.Message);
				}
			}
			return bResult;
		}
		
		/// <summary>
		/// With no condition, every row of t_adjustprice is deleted.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSql="DELETE FROM t_adjustprice";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				bResult = true;
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Updates by key when ADJUSTPRICEID is non-blank; otherwise Insert creates the row under a
		/// new key.
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;

			if (ADJUSTPRICEID != null && this.ADJUSTPRICEID.Trim().Length>0)
			{
				string strSql="UPDATE t_adjustprice SET ";

				//更新本对象的字段
				if (ADJUSTPRICEID!=null && this.ADJUSTPRICEID.Trim().Length>0) //主键非空
				{strSql = strSql+"adjustpriceid='"+StringConvert.ToSqlString(this.ADJUSTPRICEID)+"'";}
				if (ADJUSTCAUSE !=null)
				{
					strSql = strSql+",";
					strSql = strSql+"adjustcause='"+StringConvert.ToSqlString(ADJUSTCAUSE)+"'";
				}
				// A blank price leaves the stored price unchanged instead of writing ''. A null or
				// empty ADJUSTCAUSE, by contrast, is written whenever it is non-null.
				if (ADJUSTPRICE!=null && this.ADJUSTPRICE .Trim().Length>0) //有修改项
				{
					strSql = strSql+",";
					strSql = strSql+"adjustprice='"+StringConvert.ToSqlString(this.ADJUSTPRICE)+"'";
				}
				strSql = strSql + " WHERE adjustpriceid='" +StringConvert.ToSqlString(this.ADJUSTPRICEID)+"'";

				//执行数据库修改
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);			
					bResult = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("更新记录失败",ex.Message);
				}
			}
			else //没有传入ID值，则进行Insert
			{
				bResult=Insert();
			}
			return bResult;
		}
		/// <summary>
		/// Runs the view's updates, inserts and deletes in that order inside one transaction; any
		/// exception rolls back everything.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult=false;
			try
			{				
				ArrayList alComs = new ArrayList();   //num of com columns
				// Builds the column list from the known columns present in the view's table;
				// UPDATE and INSERT use only these columns.
				for (int i=0;i<AdjustPriceEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AdjustPriceEnColumn.Columns[i]]!=null)
						alComs.Add(AdjustPriceEnColumn.Columns[i]);
				}	
						
				//开启事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
		
				//先Update
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i=0;i<dv.Count;i++)
				{
					if (dv[i]["adjustpriceid"].ToString().Trim().Length>0) //主键非空
					{
						string strSql="UPDATE t_adjustprice SET ";
						for (int j=0;j<alComs.Count;j++)
						{
							if (j>0) strSql+=",";
							// Blank values become SQL null, and other values are trimmed.
							if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
							{
								strSql = strSql+alComs[j]+"=null";
							}
							else
							{
								strSql = strSql+alComs[j]+"='"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString().Trim())+"'";  //去空格,防注入
							}
						}
						//增加WHERE子句
						strSql = strSql+" WHERE adjustpriceid='"+StringConvert.ToSqlString(dv[i]["adjustpriceid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);		
					}
				}

				//再Insert
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_adjustprice (";
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						strSql = strSql+alComs[j];
					}
					strSql = strSql+") VALUES (";	
	
					// Empty keys on added rows are filled from NewID and written back to the view.
					if (dv[i]["adjustpriceid"].ToString().Length==0)  //主键为空
					{
						dv[i]["adjustpriceid"]=NewID;
					}
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
						{
							strSql = strSql+"null";
						}
						else
						{
							strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString())+"'";
						}
					}
					strSql = strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}

				//最后Delete
				dv.RowStateFilter = DataViewRowState.Deleted;  //时序很重要，因为执行后无法恢复
				for (int i=0;i<dv.Count;i++)
				{
					//删除只需要一个主键
					IDValue=dv[i]["adjustpriceid"].ToString();
					// Converts a failed Delete into an exception so that the batch rolls back.
					if (!Delete()) throw new Exception("删除记录失败");	
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);	
				this.ProcessException("更新多条记录失败",ex.Message);
			}
			return bResult;
		}	


		/// <summary>
		/// Always assigns NewID to ADJUSTPRICEID first, so a key set by the caller beforehand is
		/// replaced.
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult=false;
					
			this.ADJUSTPRICEID=NewID;

			string strFirst ="INSERT INTO t_adjustprice(";
			string strSecond=") VALUES (";	
	
			if (ADJUSTPRICEID!=null && this.ADJUSTPRICEID.Trim().Length>0) //主键非空
			{
				strFirst=strFirst+"adjustpriceid";
				strSecond=strSecond+"'"+StringConvert.ToSqlString(ADJUSTPRICEID)+"'";
			}
			if (ADJUSTCAUSE !=null)
			{
				strFirst = strFirst+",";
				strSecond = strSecond+",";
		
				strFirst = strFirst+"adjustcause";
				strSecond = strSecond+"'"+StringConvert.ToSqlString(ADJUSTCAUSE)+"'";
			}
			// A blank price is left out of the column list, so the database applies its own value
			// for that column.
			if (ADJUSTPRICE !=null && this.ADJUSTPRICE .Trim().Length>0) 
			{
				strFirst = strFirst+",";
				strSecond = strSecond+",";
		
				strFirst = strFirst+"adjustprice";
				strSecond = strSecond+"'"+StringConvert.ToSqlString(this.ADJUSTPRICE)+"'";
			}
						string strSql=strFirst+strSecond+")";
				
			//执行数据库插入
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);			
				bResult = true;
			}
			catch(Exception ex)
			{
				this.ProcessException("插入记录失败",ex.Message);
			}

			return bResult;
		}


		/// <summary>
		/// Inserts whichever rows the view's current filter exposes, in one transaction.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult=false;
			try
			{
					
				ArrayList alComs = new ArrayList();   //num of com columns
				for (int i=0;i<AdjustPriceEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AdjustPriceEnColumn.Columns[i]]!=null)
						alComs.Add(AdjustPriceEnColumn.Columns[i]);
				}
						
				//开启事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//Insert 只根据RowState为新增的Row进行插入
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_adjustprice (";
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						strSql = strSql+alComs[j];
					}
					strSql = strSql+") VALUES (";	
	
					// Missing keys are generated and stored back into the row.
					if (dv[i]["adjustpriceid"] ==null || dv[i]["adjustpriceid"].ToString().Length==0)  //主键为空
					{
						dv[i]["adjustpriceid"]=NewID;
					}
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
						{
							strSql = strSql+"null";
						}
						else
						{
							strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString())+"'";
						}
					}
					strSql = strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bResult = true;
			}
			catch(Exception ex)
			{
				// Undoes all inserts from this call before reporting the failure.
				DBAccessFactory.GetDBAccess().EndTransaction(false);	
				this.ProcessException("新增多条记录失败",ex.Message);
			}
			return bResult;

		}

		#endregion



	}
}
