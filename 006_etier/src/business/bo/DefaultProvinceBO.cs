/*
 * Reads and writes rows of the d_province table, mapping a row onto two string properties,
 * PROVINCEID and PROVINCENAME. Single-row calls act on those properties. UpdateRows and InsertRows
 * instead walk a DataView and issue one statement per row inside a transaction. Keys for new rows
 * come from NewID, which returns a caller-set value once and otherwise asks the database. Errors
 * are caught in every method and passed to ProcessException, which logs through FireBusinessError.
 * Callers receive only false, null or -1.
 */
namespace etier.business.bo{
    using System;
    using System.Data;
    using System.Collections;
    using etier.util;
    using etier.db;
    using etier.business.bi;

    /// <summary>
    /// Class DefaultProvinceBO.
    /// </summary>
    public class DefaultProvinceBO : DefaultProvinceBI, BusinessInterface
    {
        private string provinceid;
        private string provincename;
        /// <summary>
        /// Holds a key supplied ahead of time. It is consumed by the first read of NewID.
        /// </summary>
        private string newid;

        public event BusinessErrorEventHandler	FireBusinessError;
        /// <summary>
        /// When true, the default, QueryByCondition sets Chinese captions on the returned columns.
        /// </summary>
        private bool bChinese=true;
        public DefaultProvinceBO()
        {
            // Attaching the logging handler at construction keeps FireBusinessError non-null
            // whenever ProcessException raises it.
            FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
        }
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
        {
            // Only ErrMsg is written to the log. The operation description is not logged here.
            Log.AddLog(e.ErrMsg);
        }
		 /// <summary>
        ///	省份编号
        /// </summary>
        public string PROVINCEID 
        {
            get {return provinceid;}
            set {provinceid = value;}
        }

		/// <summary>
        ///	省份名称
        /// </summary>
        public string PROVINCENAME 
        {
            get {return provincename;}
            set {provincename = value;}
        }

		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}

		//BusinessInterface member

		public string IDValue
		{
			// This is the same field as PROVINCEID. UpdateRows uses it to target Delete at each
			// removed row.
			get {return provinceid;}
			set {provinceid=value;}
		}

		public string NewID
		{
			get
			{
				// If a caller sets NewID to "P1", one read returns "P1" and resets the field. The
				// next read gets a new key from the database for d_province.
				if (this.newid!=null)
				{
					string s=this.newid;
					this.newid=null;
					return s;
				}
				else
				{
					return DBAccessFactory.GetDBAccess().GetNewId("d_province");
				}
			}
			set{this.newid=value;}
		}


		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvSet = null;
			try
			{
				//construct sql string here
				string strSql="SELECT provinceid,provincename FROM d_province";
				// The condition text is inserted as given after WHERE. Null or empty means no
				// filter.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				dvSet=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"d_province");
				if (IsShowChineseColumnName)
				{
					dvSet.Table.Columns["provinceid"].Caption="省份编号";
					dvSet.Table.Columns["provincename"].Caption="省份名称";
				}
			}
			catch (Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			// The result is null when the query raised an exception.
			return dvSet;
		}

        public virtual bool Retrieve()
        {
            bool bResult = false;
            try
            {
                //construct sql string here
                string strSql = "SELECT provinceid,provincename FROM d_province WHERE provinceid='"+(this.PROVINCEID==null ? "" : StringConvert.ToSqlString(this.PROVINCEID))+"'";
                object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                if (objResult != null)
                {
                  	// Positions 0 and 1 correspond to provinceid and provincename in the SELECT
                  	// list.
                  	this.PROVINCEID=objResult[0].ToString();
                	this.PROVINCENAME=objResult[1].ToString();
					bResult=true;
                }
            }
            catch (Exception e)
            {
                this.ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;
        }

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql="SELECT COUNT(*) FROM d_province";
				if (strWhere != null && strWhere.Length != 0)
				{
					sql = sql +" WHERE "+strWhere;
				}
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if (objResult!=null)
				{
					// The value returned here can be 0. -1 is reserved for a failed query or no
					// result record.
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
        public virtual bool Delete()
        {
            bool bResult=false;
			// No statement is issued for a null or empty key, and the result is false.
			if(this.PROVINCEID!=null && this.PROVINCEID.Length!=0)
			{
				try
				{
					//construct sql string here
                	string strSql = "DELETE FROM d_province WHERE provinceid='"+StringConvert.ToSqlString(this.PROVINCEID)+"'";
                	DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch (Exception e)
				{
					this.ProcessException("删除记录失败",e.Message);
				}
			}
            return bResult;
        }

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult=false;
			try
			{
				//construct sql string here
				string strSql="DELETE FROM d_province";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult=true;
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return bResult;
		}

        public virtual bool Update()
        {
          	bool bResult = false;
			// A key that is null or only whitespace falls through to Insert, which assigns a new
			// key.
			if (this.PROVINCEID!=null && this.PROVINCEID.Trim().Length!=0)
			{
				string sql="UPDATE d_province SET ";
				if (this.PROVINCEID!= null)
				{
					// The key column is always written first in this branch, which keeps the
					// following comma well-formed.
					sql=sql+"provinceid='"+StringConvert.ToSqlString(this.PROVINCEID)+"'";
				}
				if (this.PROVINCENAME!= null)
				{
					sql+=",";
					sql=sql+"provincename='"+StringConvert.ToSqlString(this.PROVINCENAME)+"'";
				}
				sql=sql+" WHERE provinceid='"+StringConvert.ToSqlString(this.PROVINCEID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bResult=true;
				}
				catch (Exception e)
				{
					this.ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				// After this call, PROVINCEID holds the key that Insert took from NewID.
				bResult=this.Insert();
			}
            return bResult;
        }

		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList alColName = new ArrayList();
				// The statement columns are those in ProvinceEnColumn.Columns that also exist in
				// the view's table.
				for(int i=0;i<ProvinceEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ProvinceEnColumn.Columns[i]]!=null)
					{
						alColName.Add(ProvinceEnColumn.Columns[i]);
					}
				}
				// The modified, added and deleted passes share one transaction. It is committed
				// only after all three succeed.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int i=0;i<dv.Count;i++)
				{
					// Modified rows without a key are left out, since they could not be matched by
					// the WHERE clause.
					if (dv[i]["provinceid"].ToString().Trim().Length!=0)
					{
						string sql="UPDATE d_province SET ";
						for (int j=0;j<alColName.Count;j++)
						{
							if (j>0)
							{
								sql+=",";
							}
							// An empty or whitespace cell becomes NULL. Other cells are trimmed
							// and quoted.
							if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
							{
								sql+=alColName[j]+"=null";
							}
							else
							{
								sql=sql+alColName[j]+"='"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString().Trim())+"'";
							}
						}
						sql=sql+" WHERE provinceid='"+StringConvert.ToSqlString(dv[i]["provinceid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO d_province (";
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColName[j];
					}
					sql+=") VALUES (";
					// Added rows with an empty key get a NewID value stored back into the row, and
					// that value is also inserted.
					if (dv[i]["provinceid"].ToString().Length==0)
					{
						dv[i]["provinceid"]=this.NewID;
					}
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				dv.RowStateFilter=DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++)
				{
					// For deleted rows, the view returns the original values, so this is the key
					// the row had before removal.
					this.IDValue=dv[i]["provinceid"].ToString();
					// A Delete failure aborts the batch only when the key is non-empty. Deleted
					// rows without a key are skipped rather than rolling everything back.
					if (!this.Delete() && this.PROVINCEID.Length!=0)
					{
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// The view filter is restored whether the batch committed or rolled back.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}

        public virtual bool Insert()
        {
            bool bResult = false;
			// The key always comes from NewID, so any PROVINCEID set beforehand is overwritten.
			this.PROVINCEID=this.NewID;
            string sql1 = "INSERT INTO d_province(";
            string sql2=") VALUES (";
            if (this.PROVINCEID!= null)
            {
            	sql1=sql1+"provinceid";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.PROVINCEID)+"'";
            }
            // A null name is left out of the INSERT, so the column takes whatever the database
            // supplies.
            if (this.PROVINCENAME!= null)
            {
                sql1+=",";
                sql2+=",";
                sql1=sql1+"provincename";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.PROVINCENAME)+"'";
            }
            sql1=sql1+sql2+")";
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql1);
                bResult=true;
            }
            catch (Exception e)
            {
                this.ProcessException("插入记录失败",e.Message);
            }
            return bResult;
        }

		
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList alColName = new ArrayList();
				// The same column matching as UpdateRows. The rows inserted are those the view's
				// current RowStateFilter shows.
				for(int i=0;i<ProvinceEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ProvinceEnColumn.Columns[i]]!=null)
					{
						alColName.Add(ProvinceEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO d_province (";
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColName[j];
					}
					sql+=") VALUES (";
					// DBNull cells read as an empty string, so the length check also catches them
					// and assigns a generated key.
					if (dv[i]["provinceid"]==null || dv[i]["provinceid"].ToString().Length==0)
					{
						dv[i]["provinceid"]=this.NewID;
					}
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult=true;
			}
			catch (Exception e)
			{
				// A failure on any row rolls back all rows inserted in this call.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bResult;
		}
		
    }
}
