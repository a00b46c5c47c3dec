/*
 * Reads and writes rows of the Dept table through BusinessParams.BeldeViaDBAccess, with
 * single-record operations driven by the six column properties and batch operations driven by a
 * DataView's row states. Retrieve, Update, Insert and Delete key on DEPTNO. UpdateRows and
 * InsertRows group their statements in one transaction. Every method catches its own exceptions
 * and routes them through ProcessException to the FireBusinessError event, which logs by default.
 * Failure is reported as false, null or -1 instead of a thrown exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
	/// <summary>
	/// 说明：ZKaDeptBO的默认实现类。在实际应用中，基本上大多数情况下均可采用此默认实现类完成持久化操作。
	/// 当然，对于ZKaDeptBI有特殊的持久化需求时(如：需通过复杂的存储过程或DataAdapter来获取数据或更新数据时)，
	/// 亦可自定义一个ZKaDeptBO子类去实现该接口。
	///</summary>
	public class DefaultZKaDeptBO : DefaultZKaDeptBI
	{
        /// <summary>
        /// Raised by ProcessException with the operation description and the exception message;
        /// callers can subscribe to react to data-access failures.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Starts true, so QueryByCondition assigns column captions unless a caller turns it off
        /// through IsShowChineseColumnName.
        /// </summary>
        private bool bChinese =true;

        public DefaultZKaDeptBO()
        {
            // Subscribing the logging handler here means every reported error is written to the
            // log, and the event is not null when ProcessException raises it unless the handler is
            // removed.
            FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
        }

        #region 异常处理
        /// <summary>
        /// 数据访问异常信息处理
        /// </summary>
        /// <param name="strOperateInfo">操作信息</param>
        /// <param name="strErrMsg">错误信息</param>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // Messages pass in swapped order relative to this method's parameters: error text
            // first, operation text second, matching the BusinessErrorEventArgs constructor call.
            this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }
        #endregion

        #region 成员变量

		private string deptno;
		private string pxno;
		private string deptname;
		private string parentno;
		private string deptno2;
		private string edittag;
		/// <summary>
		/// Holds an id assigned through NewID that has not yet been consumed; null means the next
		/// read generates a fresh id.
		/// </summary>
		private string newid;

		#endregion //成员变量

        #region BusinessInterface成员

		/// <summary>
        /// 该表DEPTNO字段
		/// </summary>
		public string DEPTNO
		{
			get
			{
				return deptno;
			}
			set
			{
				deptno = value;
			}
		}

		/// <summary>
        /// 该表PXNO字段
		/// </summary>
		public string PXNO
		{
			get
			{
				return pxno;
			}
			set
			{
				pxno = value;
			}
		}

		/// <summary>
        /// 该表DEPTNAME字段
		/// </summary>
		public string DEPTNAME
		{
			get
			{
				return deptname;
			}
			set
			{
				deptname = value;
			}
		}

		/// <summary>
        /// 该表PARENTNO字段
		/// </summary>
		public string PARENTNO
		{
			get
			{
				return parentno;
			}
			set
			{
				parentno = value;
			}
		}

		/// <summary>
        /// 该表DEPTNO2字段
		/// </summary>
		public string DEPTNO2
		{
			get
			{
				return deptno2;
			}
			set
			{
				deptno2 = value;
			}
		}

		/// <summary>
        /// 该表EDITTAG字段
		/// </summary>
		public string EDITTAG
		{
			get
			{
				return edittag;
			}
			set
			{
				edittag = value;
			}
		}

		public bool IsShowChineseColumnName
		{
            get{return bChinese;}
            set{bChinese=value;}
		}

		/// <summary>
		/// Aliases DEPTNO as the record key, so setting it selects which row Retrieve, Update and
		/// Delete act on; UpdateRows uses it to drive Delete.
		/// </summary>
		public string IDValue
		{
            get{return this.DEPTNO;}
            set{this.DEPTNO=value;}
		}

		#endregion //BusinessInterface成员

        #region DefaultBO附加函数

        /// <summary>
        /// A preset value is returned once and then cleared: after NewID = "D01", the first read
        /// yields "D01" and the next read asks GetNewId("Dept") for a generated id.
        /// </summary>
        public virtual string NewID
        {
            get
            {
                if ( newid != null )
                {
                    string tmpId = newid ;
                    newid = null;
                    return tmpId ;
                }
                else
                {
                    return BusinessParams.BeldeViaDBAccess.GetNewId("Dept");
                }
            }
            set{newid = value;}
        }

        /// <summary>
        /// Builds the full-column SELECT, appends strWhere verbatim after WHERE when it is
        /// non-empty, and returns null if the query or caption step throws.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv=null;
            try
            {
                string strSQL = "SELECT DEPTNO,PXNO,DEPTNAME,PARENTNO,DEPTNO2,EDITTAG FROM Dept";
                if( strWhere!=null && strWhere.Length>0)
                {
                    strSQL+=" WHERE "+strWhere ;
                }
            dv = BusinessParams.BeldeViaDBAccess.QueryDataView( strSQL , "Dept");
                if(IsShowChineseColumnName)
                {
                    // Each caption is set to the column's own name; any missing column throws here
                    // and the whole view is discarded as null.
                    dv.Table.Columns["DEPTNO"].Caption = "DEPTNO";
       dv.Table.Columns["PXNO"].Caption = "PXNO";
       dv.Table.Columns["DEPTNAME"].Caption = "DEPTNAME";
       dv.Table.Columns["PARENTNO"].Caption = "PARENTNO";
       dv.Table.Columns["DEPTNO2"].Caption = "DEPTNO2";
       dv.Table.Columns["EDITTAG"].Caption = "EDITTAG";
                }
            }
            catch( Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
            }
            return dv;
        }

		/// <summary>
		/// Looks up the row whose DEPTNO equals the current key and copies the six values into the
		/// properties in SELECT order; returns false with the properties unchanged when no row
		/// matches or the query fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool blRetValue = false;
			try 
			{
				string strSQL = "SELECT DEPTNO,PXNO,DEPTNAME,PARENTNO,DEPTNO2,EDITTAG FROM Dept WHERE DEPTNO='" + StringConvert.ToSqlString(DEPTNO) + "'";
				object[] obData = BusinessParams.BeldeViaDBAccess.QueryOneRecord( strSQL );

				if( obData != null )
				{
					// Indexes follow the SELECT column order, so changing the column list requires
					// changing these positions too.
					DEPTNO = obData[0].ToString();
					PXNO = obData[1].ToString();
					DEPTNAME = obData[2].ToString();
					PARENTNO = obData[3].ToString();
					DEPTNO2 = obData[4].ToString();
					EDITTAG = obData[5].ToString();
					blRetValue = true;
				}
			}
            catch( Exception e)
            {
                ProcessException("检索单条记录失败",e.Message);
            }
			return blRetValue;
		}

		/// <summary>
		/// Returns the row count matching strWhere, or all rows when strWhere is null or empty; -1
		/// signals a failed query or no result record.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
            try 
			{
				string strSQL = "SELECT COUNT(*) FROM Dept";
                if( strWhere!=null && strWhere.Length>0)
                {
                    strSQL+=" WHERE "+strWhere ;
                }
				object[] obData = BusinessParams.BeldeViaDBAccess.QueryOneRecord( strSQL );
				if( obData != null )
				{
                    return Convert.ToInt32(obData[0].ToString());
				}
			}
            catch( Exception e)
            {
                ProcessException("根据条件查询记录数失败",e.Message);
            }
			return -1;
		}

		/// <summary>
		/// Needs a non-empty DEPTNO; true means the DELETE executed, even if no row matched.
		/// </summary>
		public virtual bool Delete()
		{
			bool blRetValue = false;

			if(DEPTNO != null && DEPTNO.Length>0)
			{
				try
				{
					string strSQL = "DELETE FROM Dept WHERE DEPTNO='" + StringConvert.ToSqlString(DEPTNO) + "'";
					BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
					blRetValue = true;
				}
				catch( Exception e)
				{
                    ProcessException("删除记录失败",e.Message);
				}
			}

			return blRetValue;
		}

        /// <summary>
        /// An empty or null condition deletes every row in Dept.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool blRetValue = false;
            try 
            {
                string strSQL = "DELETE FROM Dept";
                if( strWhere!=null && strWhere.Length>0)
                {
                    strSQL+=" WHERE "+strWhere ;
                }
                BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
                blRetValue = true;
            }
            catch( Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return blRetValue;
        }

		/// <summary>
		/// With a non-blank DEPTNO this updates that row; otherwise it falls through to Insert,
		/// which assigns a new key.
		/// </summary>
		public virtual bool Update()
		{
			bool blRetValue = false;

			if(DEPTNO != null && DEPTNO.Trim().Length>0)
			{
				string strSQL = "UPDATE Dept SET " ;
				// DEPTNO is always written first, so every later column can safely prefix a comma.
				// Example: DEPTNO "D1" and DEPTNAME "HR", with the rest null, gives UPDATE Dept
				// SET DEPTNO='D1',DEPTNAME='HR' WHERE DEPTNO='D1'.
				if(DEPTNO != null && DEPTNO.Trim().Length>0)
				{
					strSQL = strSQL + "DEPTNO='" + StringConvert.ToSqlString(DEPTNO) + "'" ;
				}
				// Null properties are left out of SET and keep their stored values, while empty
				// strings are written as ''.
				if(PXNO != null )
				{
                    strSQL+=",";strSQL = strSQL + "PXNO='" + StringConvert.ToSqlString(PXNO) + "'" ;
				}
				if(DEPTNAME != null )
				{
                    strSQL+=",";strSQL = strSQL + "DEPTNAME='" + StringConvert.ToSqlString(DEPTNAME) + "'" ;
				}
				// PARENTNO alone also skips blank values, so it cannot be cleared through this
				// method.
				if(PARENTNO != null && PARENTNO.Trim().Length>0)
				{
                    strSQL+=",";strSQL = strSQL + "PARENTNO='" + StringConvert.ToSqlString(PARENTNO) + "'" ;
				}
				if(DEPTNO2 != null )
				{
                    strSQL+=",";strSQL = strSQL + "DEPTNO2='" + StringConvert.ToSqlString(DEPTNO2) + "'" ;
				}
				if(EDITTAG != null )
				{
                    strSQL+=",";strSQL = strSQL + "EDITTAG='" + StringConvert.ToSqlString(EDITTAG) + "'" ;
				}
				strSQL = strSQL + " WHERE DEPTNO='" + StringConvert.ToSqlString(DEPTNO) + "'" ;
				try
				{
					BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
					blRetValue = true;
				}
				catch( Exception e)
				{
                    ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				blRetValue = Insert();
			}

			return blRetValue;
		}

        /// <summary>
        /// Applies a view's pending edits in one transaction: modified rows become UPDATEs, added
        /// rows become INSERTs, and deleted rows go through Delete. Rows are then accepted and true
        /// is returned; on any failure the transaction is rolled back and false is returned.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool blRetValue = false;
            try
            {
                ArrayList alUpdateCol = new ArrayList();
                // Collects the columns listed in ZKaDeptEnColumn.Columns that exist in the view's
                // table, excluding DEPTNO, which serves as the key in UPDATE and is written
                // separately in INSERT.
                for(int i=0;i<ZKaDeptEnColumn.Columns.Length;i++)
                {
                    if( ZKaDeptEnColumn.Columns[i] != "DEPTNO" && dv.Table.Columns[ZKaDeptEnColumn.Columns[i]] != null )
                    {
                        alUpdateCol.Add(ZKaDeptEnColumn.Columns[i]);
                    }
                }
                BusinessParams.BeldeViaDBAccess.BeginTransaction();
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for(int i=0;i<dv.Count;i++)
                {
                    // Modified rows with a blank key are skipped rather than updated.
                    if( dv[i]["DEPTNO"].ToString().Trim().Length>0 )
                    {
                       string strSQL = "UPDATE Dept SET ";
                        for(int j=0;j<alUpdateCol.Count;j++)
                        {
                            if( j>0 )
                            {
                                strSQL += "," ;
                            }
                            // Blank or whitespace values are written as SQL null; other values are
                            // trimmed before quoting.
                            if( dv[i][alUpdateCol[j].ToString()].ToString().Trim().Length == 0 )
                            {
                              strSQL += alUpdateCol[j] + "=null";
                            }
                            else
                            {
                              strSQL += alUpdateCol[j] + "='"+StringConvert.ToSqlString(dv[i][alUpdateCol[j].ToString()].ToString().Trim())+"'" ;
                            }
                        }
                        strSQL += " WHERE DEPTNO='" + StringConvert.ToSqlString(dv[i]["DEPTNO"].ToString()) + "'" ;
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
                    }
                }

                dv.RowStateFilter = DataViewRowState.Added;
                if( dv.Count>0 )
                {
                    // Reserves one id per added row up front; strIds[i] is used only when row i
                    // has an empty DEPTNO, so supplied keys leave their reserved id unused.
                    string[] strIds = BusinessParams.BeldeViaDBAccess.GetNewIds("Dept",dv.Count);
                    for(int i=0;i<dv.Count;i++)
                    {
                        string strSQL = "INSERT INTO Dept (DEPTNO" ;
                        for(int j=0;j<alUpdateCol.Count;j++)
                        {
                            strSQL += "," ;
                            strSQL += alUpdateCol[j];
                        }
                        if( dv[i]["DEPTNO"].ToString().Length == 0  )
                        {
                            // Writing the generated key back into the row makes it visible to the
                            // caller after AcceptChanges.
                            dv[i]["DEPTNO"] = strIds[i];
                        }
                        strSQL += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["DEPTNO"].ToString()) +"'";
                        for(int j=0;j<alUpdateCol.Count;j++)
                        {
                            strSQL += "," ;
                            if( dv[i][alUpdateCol[j].ToString()].ToString().Trim().Length == 0 )
                            {
                                strSQL += "null";
                            }
                            else
                            {
                                // Unlike the UPDATE branch, non-blank values are inserted without
                                // trimming.
                                strSQL += "'"+StringConvert.ToSqlString( dv[i][alUpdateCol[j].ToString()].ToString() ) + "'";
                            }
                        }
                        strSQL += ")";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
                    }
                }

                dv.RowStateFilter = DataViewRowState.Deleted;
                for(int i=0;i<dv.Count;i++)
                {
                    // Reusing this object's key and Delete overwrites DEPTNO on the instance. In a
                    // Deleted-filtered view, the row values read are the original ones.
                    this.IDValue = dv[i]["DEPTNO"].ToString();
                    // Delete swallows its own exceptions and returns false, so this throw is what
                    // forces the rollback below.
                    if(!this.Delete()) throw new Exception("删除记录失败");
                }

                BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                // Runs only after commit, so a failed batch leaves the row states in place for a
                // retry.
                dv.Table.AcceptChanges();
                blRetValue = true;
            }
            catch( Exception e)
            {
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("更新多条记录失败",e.Message);
            }
            // Restores a view of current rows whether the batch succeeded or failed.
            dv.RowStateFilter = DataViewRowState.ModifiedCurrent|DataViewRowState.Added|DataViewRowState.Unchanged;
            return blRetValue;
        }

		/// <summary>
		/// Always replaces DEPTNO with NewID before building the statement. Example: NewID "D05"
		/// and DEPTNAME "HR", with the rest null, gives INSERT INTO Dept(DEPTNO,DEPTNAME) VALUES
		/// ('D05','HR').
		/// </summary>
		public virtual bool Insert()
		{
			bool blRetValue = false;

            DEPTNO = NewID;

            string strSQL = "INSERT INTO Dept(";
			string strValue = ") VALUES (";
			if(DEPTNO != null && DEPTNO.Trim().Length >0)
			{
				strSQL+="DEPTNO";
				strValue = strValue + "'" + StringConvert.ToSqlString(DEPTNO) + "'" ;
			}
			if(PXNO != null)
			{
				strSQL+=",";strValue+=",";
				strSQL+="PXNO";
				strValue = strValue + "'"+StringConvert.ToSqlString(PXNO) + "'" ;
			}
			if(DEPTNAME != null)
			{
				strSQL+=",";strValue+=",";
				strSQL+="DEPTNAME";
				strValue = strValue + "'"+StringConvert.ToSqlString(DEPTNAME) + "'" ;
			}
			// Blank PARENTNO is omitted, leaving the column to its database default.
			if(PARENTNO != null && PARENTNO.Trim().Length >0)
			{
				strSQL+=",";strValue+=",";
				strSQL+="PARENTNO";
				strValue = strValue + "'" + StringConvert.ToSqlString(PARENTNO) + "'" ;
			}
			if(DEPTNO2 != null)
			{
				strSQL+=",";strValue+=",";
				strSQL+="DEPTNO2";
				strValue = strValue + "'"+StringConvert.ToSqlString(DEPTNO2) + "'" ;
			}
			if(EDITTAG != null)
			{
				strSQL+=",";strValue+=",";
				strSQL+="EDITTAG";
				strValue = strValue + "'"+StringConvert.ToSqlString(EDITTAG) + "'" ;
			}
			strSQL = strSQL+strValue + ")";
			try 
			{
				BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
				blRetValue = true;
			}
			catch( Exception e)
			{
                ProcessException("插入记录失败",e.Message);
			}

            if( !blRetValue )
            {
                // Clearing the key after a failed insert prevents a later Update from targeting an
                // id that was never stored.
                IDValue=null;
            }

			return blRetValue;
		}

        /// <summary>
        /// Inserts every row visible in the view as given, including DEPTNO when the table has it;
        /// no ids are generated, and an empty or null view returns false without opening a
        /// transaction.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool blRetValue = false;
            if(dv == null || dv.Count ==0)
            {
                return false;
            }
            try 
            {
                ArrayList alUpdateCol = new ArrayList();
                for(int i=0;i<ZKaDeptEnColumn.Columns.Length;i++)
                {
                    if( dv.Table.Columns[ZKaDeptEnColumn.Columns[i]] != null )
                    {
                        alUpdateCol.Add(ZKaDeptEnColumn.Columns[i]);
                    }
                }
                BusinessParams.BeldeViaDBAccess.BeginTransaction();
                for(int i=0;i<dv.Count;i++)
                {
                   string strSQL = "INSERT INTO Dept (" ;
                    for(int j=0;j<alUpdateCol.Count;j++)
                    {
                        if( j>0 )
                        {
                            strSQL += "," ;
                        }
                        strSQL += alUpdateCol[j];
                    }
                    strSQL += ") VALUES (";
                    for(int j=0;j<alUpdateCol.Count;j++)
                    {
                        if( j>0 )
                        {
                            strSQL += "," ;
                        }
                        // Blank values become SQL null, so a row with an empty DEPTNO is inserted
                        // with a null key.
                        if( dv[i][alUpdateCol[j].ToString()].ToString().Trim().Length == 0 )
                        {
                           strSQL += "null";
                        }
                        else
                        {
                           strSQL += "'"+StringConvert.ToSqlString(dv[i][alUpdateCol[j].ToString()].ToString())+"'" ;
                        }
                    }
                    strSQL += ")";
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery( strSQL );
                }
                BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                dv.Table.AcceptChanges();
                blRetValue = true;
            }
            catch( Exception e)
            {
                // Any failed row rolls back the rows already inserted in this batch and leaves the
                // view's changes unaccepted.
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("新增多条记录失败",e.Message);
            }
            return blRetValue;
        }
			    
        #endregion //ZKaDeptBO附加函数
	}
}
