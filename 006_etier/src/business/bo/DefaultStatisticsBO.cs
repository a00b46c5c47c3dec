/*
 * Reads and writes rows of the u_statistics table through five string properties keyed by
 * statisticsid, sending SQL text built by concatenation to the DBAccess object from
 * DBAccessFactory. Retrieve, Update, Insert and Delete act on the properties of one record. The
 * ByCondition methods take a raw WHERE condition. UpdateRows and InsertRows take a DataView and
 * run one statement per row inside a transaction. The newid field is shared by Insert, UpdateRows
 * and InsertRows, so a preset key is used once before keys come from GetNewId again.
 */
using System;
using System.Collections;
using System.Data;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	/// <summary>
	/// Class for DefaultStatistics Business Object.
	/// </summary>
	public class DefaultStatisticsBO : DefaultStatisticsBI, BusinessInterface
	{
		/// <summary>
		/// 统计编号
		/// </summary>
		private string statisticsid;
		/// <summary>
		/// 统计名称
		/// </summary>
		private string statname;
		/// <summary>
		/// 查询名称
		/// </summary>
		private string queryname;
		/// <summary>
		/// 表名
		/// </summary>
		private string tablename;
		/// <summary>
		/// 描述
		/// </summary>
		private string description;

		/// <summary>
		/// Holds a key preset through NewID until it is read once; null means the next key is
		/// requested from the database.
		/// </summary>
		private string newid=null;

		/// <summary>
		/// Business Error Event
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;


		private bool bChinese=true;

		public DefaultStatisticsBO()
		{
			// Without this subscription the event would be null, and the call in ProcessException
			// would throw inside each catch block that reports an error.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Fire a business error event
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The default handler logs only ErrMsg; the operation label reaches only handlers that
			// a caller adds.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}


        /// <summary>
        /// register event
        /// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
           Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// Format an id value as a SQL literal
		/// </summary>
		private static string SqlId(string id)
		{
			// Key values in WHERE clauses, Insert and Update pass through
			// StringConvert.ToSqlString and are quoted, so statisticsid is compared as a string
			// literal.
			return "'"+StringConvert.ToSqlString(id)+"'";
		}

		/// <summary>
		/// 统计编号
		/// </summary>
		public string STATISTICSID
		{
			set
			{
				statisticsid= value;
			}
			get
			{
				return statisticsid;
			}
		}
		/// <summary>
		/// 统计名称
		/// </summary>
		public string STATNAME
		{
			set
			{
				statname= value;
			}
			get
			{
				return statname;
			}
		}
		/// <summary>
		/// 查询名称
		/// </summary>
		public string QUERYNAME
		{
			set
			{
				queryname= value;
			}
			get
			{
				return queryname;
			}
		}
		/// <summary>
		/// 表名
		/// </summary>
		public string TABLENAME
		{
			set
			{
				tablename= value;
			}
			get
			{
				return tablename;
			}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string DESCRIPTION
		{
			set
			{
				description= value;
			}
			get
			{
				return description;
			}
		}

		/// <summary>
		/// Is show chinese column name. When BO return DataView,whether show chinese column Caption or not.
		/// default is show
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				this.bChinese=value;
			}
			get
			{
				return this.bChinese;
			}
		}

		/// <summary>
		/// Same field as STATISTICSID; UpdateRows writes each deleted row's key here before calling
		/// Delete, which leaves the last one in place afterwards.
		/// </summary>
		public string IDValue
		{
			set
			{
				this.statisticsid=value;
			}
			get
			{
				return this.statisticsid;
			}
		}


		/// <summary>
		/// Get a new ID
		/// </summary>
		public string NewID
		{
			set
			{
				this.newid=value;
			}

			get
			{
				// Reading consumes a preset value: after setting "A", the first read returns "A"
				// and the next read calls GetNewId("u_statistics").
				if (this.newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_statistics");
				else
				{
					string ret= this.newid;
					this.newid=null;
					return ret;
				}
			}
		}


		/// <summary>
		/// Query records by condition.
		/// </summary>
		/// <returns>data view</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSQL="SELECT statisticsid,statname,queryname,tablename,description FROM u_statistics";
				// The condition is inserted as raw SQL; null or empty selects the whole table.
				if(strWhere!=null && strWhere.Length>0)strSQL+=" WHERE "+strWhere;

				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"u_statistics");
				// Captions change only the display text; ColumnName keeps the field names that
				// UpdateRows and InsertRows look for.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["statisticsid"].Caption="统计编号";
					dv.Table.Columns["statname"].Caption="统计名称";
					dv.Table.Columns["queryname"].Caption="查询名称";
					dv.Table.Columns["tablename"].Caption="表名";
					dv.Table.Columns["description"].Caption="描述";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}


		/// <summary>
		/// Retreive a record
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool Retrieve()
		{
			bool bRet=false;
			try
			{
				// Requires STATISTICSID to be set; the five obj indices below follow this SELECT's
				// column order.
				string strSQL="SELECT statisticsid,statname,queryname,tablename,description FROM u_statistics WHERE statisticsid="+SqlId(this.STATISTICSID);
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// When no row matches, the properties keep their values and false is returned;
				// NULL columns come back as empty strings through DBNull.ToString.
				if (obj!=null)				{					
					this.STATISTICSID=obj[0].ToString();
					this.STATNAME=obj[1].ToString();
					this.QUERYNAME=obj[2].ToString();
					this.TABLENAME=obj[3].ToString();
					this.DESCRIPTION=obj[4].ToString();
					bRet=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Calculate the records count
		/// </summary>
		/// <returns>Record's Count</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL="SELECT COUNT(*) FROM u_statistics";
				if(strWhere!=null && strWhere.Length>0)strSQL+=" WHERE "+strWhere;
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);							
				if (obj!=null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 marks both an empty result and a caught error, distinct from a count of 0.
			return -1;

		}


		/// <summary>
		/// Delete a record
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool Delete()
		{
			bool bRet=false;
			// Returns false without running a statement when the key is missing, which lets
			// UpdateRows pass over deleted rows that have none.
			if(this.STATISTICSID==null || this.STATISTICSID.Length==0) return bRet;

			try
			{
				string strSQL="DELETE FROM u_statistics WHERE statisticsid="+SqlId(STATISTICSID);
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("删除记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Delete records by condition
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			try
			{
				string strSQL="DELETE FROM u_statistics";
				// Without a condition this empties u_statistics.
				if(strWhere!=null && strWhere.Length>0)strSQL+=" WHERE "+strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Update a record.
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool Update()
		{
			bool bRet=false;
			// With no usable key the record is treated as new, so Insert runs and assigns a key
			// from NewID.
			if ( (this.STATISTICSID==null||this.STATISTICSID.Trim().Length==0) )
			{
				return this.Insert();
			}
			string strSQL="UPDATE u_statistics SET ";

			// Writing the key first gives each following column a leading comma; null properties
			// are skipped and empty ones stored as ''.
			if (this.STATISTICSID!=null && this.STATISTICSID.Trim().Length>0) strSQL+="statisticsid="+SqlId(this.STATISTICSID);
			if (this.STATNAME!=null) {strSQL+=",";strSQL+="statname='"+StringConvert.ToSqlString(this.STATNAME)+"'";};
			if (this.QUERYNAME!=null) {strSQL+=",";strSQL+="queryname='"+StringConvert.ToSqlString(this.QUERYNAME)+"'";};
			if (this.TABLENAME!=null) {strSQL+=",";strSQL+="tablename='"+StringConvert.ToSqlString(this.TABLENAME)+"'";};
			if (this.DESCRIPTION!=null) {strSQL+=",";strSQL+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";};
			strSQL+=" WHERE statisticsid="+SqlId(this.STATISTICSID);

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}

			return bRet;
		}

		/// <summary>
		/// Update multiple rows.
		/// The column name which is in DataView must by the operate row's column name
		/// </summary>
		/// <param name="dv">update's data</param>
		/// <returns>if success return true</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				ArrayList list=new ArrayList();
				// Only names from StatisticsEnColumn.Columns that are present in the view are
				// used, in that array's order.
				for(int i=0;i<StatisticsEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[StatisticsEnColumn.Columns[i]]!=null)
					{
						list.Add(StatisticsEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				//should update data
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				int j;
				// dv.Count now counts only rows in the ModifiedCurrent state; each filter change
				// below re-scopes the loop that follows.
				for(int i=0;i<dv.Count;i++)
				{
					// A modified row without a key is left out; blank cells become null and other
					// cells are trimmed before quoting.
					if (dv[i]["statisticsid"].ToString().Trim().Length>0)//update
					{
						string strSQL="UPDATE u_statistics SET ";
						for(j=0;j<list.Count;j++)
						{
							if (j>0)strSQL+=",";

							if (dv[i][list[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=list[j]+"=null";
							}
							else
							{
								strSQL+=list[j]+"='"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSQL+=" WHERE statisticsid="+SqlId(dv[i]["statisticsid"].ToString());
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				//should insert data
				dv.RowStateFilter=DataViewRowState.Added;
				// Added rows are inserted with their values as stored, untrimmed, and blank cells
				// as null.
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO u_statistics (";
					for(j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						strSQL+=list[j];
					}
					strSQL+=") VALUES (";

					// Missing keys are generated here and stored back into the row.
					if (dv[i]["statisticsid"].ToString().Length==0)
					{
						dv[i]["statisticsid"]=this.NewID;
					}
					for(j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						if (dv[i][list[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL+="'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

                // Deleted rows expose their original values, so each key is still readable and can
                // be passed to Delete.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Only a failed Delete with a non-empty key throws; the catch then ends the
                    // transaction with false.
                    IDValue = dv[i]["statisticsid"].ToString();
                    if (!Delete() && IDValue.Length > 0) throw new Exception("删除记录失败");
                }

				// Changes in dv are not accepted, so after this commit its row states still show
				// the edits as pending.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRet=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			return bRet;
		}


		/// <summary>
		/// Insert a record.
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool Insert()
		{
			bool bRet=false;
			// The key is always replaced by NewID; a caller that needs a specific key presets
			// NewID.
			this.STATISTICSID=this.NewID;
			string strSQL="INSERT INTO u_statistics(";
			string values=") VALUES (";
			if (this.STATISTICSID!=null && this.STATISTICSID.Trim().Length>0) 
			{
				strSQL+="statisticsid";
				values+=SqlId(this.STATISTICSID);
			}
			if (this.STATNAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="statname";
				values+="'"+StringConvert.ToSqlString(this.STATNAME)+"'";
			}
			if (this.QUERYNAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="queryname";
				values+="'"+StringConvert.ToSqlString(this.QUERYNAME)+"'";
			}
			if (this.TABLENAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="tablename";
				values+="'"+StringConvert.ToSqlString(this.TABLENAME)+"'";
			}
			if (this.DESCRIPTION!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="description";
				values+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			// The column and value lists grow in step, so this yields INSERT INTO
			// u_statistics(cols) VALUES (vals) with matching positions.
			strSQL+=values+")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet=true;
			}
			catch(Exception e)
			{
                ProcessException("插入记录失败", e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Insert multiple rows.
		/// </summary>
		/// <param name="dv">insert's data</param>
		/// <returns>if success return true</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				ArrayList list=new ArrayList();
				for(int i=0;i<StatisticsEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[StatisticsEnColumn.Columns[i]]!=null)
					{
						list.Add(StatisticsEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Inserts every row the view currently shows, regardless of row state; the
				// caller's RowStateFilter controls which rows are included.
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO u_statistics (";
					for(int j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						strSQL+=list[j];
					}
					strSQL+=") VALUES (";

					// A DBNull cell reads as an empty string, so it also gets a generated key,
					// written back into the row.
					if (dv[i]["statisticsid"]==null||dv[i]["statisticsid"].ToString().Length==0)
					{
						dv[i]["statisticsid"]=this.NewID;
					}
					for(int j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						if (dv[i][list[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL+="'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				// Closes all the inserts at once; the first failing INSERT jumps to the catch,
				// which ends the transaction with false and returns false.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRet=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败", e.Message);
			}
			return bRet;
		}

	}
}
