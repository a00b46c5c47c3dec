/*
 * Maps rows of the u_statitem table to thirteen string properties and back, building every SQL
 * statement as concatenated text and running it through the DBAccess object that DBAccessFactory
 * returns. Single-record methods read or write the properties, keyed by statitemid. The multi-row
 * methods take a DataView and use each row's state to choose INSERT, UPDATE or DELETE inside one
 * transaction. The newid field is shared state: it lets a caller preset the key for the next
 * insert, after which keys come from the database again. Exceptions from running statements are
 * caught, raised through FireBusinessError, and reported as a null, false or -1 result.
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
	/// Class for DefaultStatItem Business Object.
	/// </summary>
	public class DefaultStatItemBO : DefaultStatItemBI, BusinessInterface
	{
		/// <summary>
		/// 统计项目编号
		/// </summary>
		private string statitemid;
		/// <summary>
		/// 统计编号
		/// </summary>
		private string statisticsid;
		/// <summary>
		/// 统计项目名称
		/// </summary>
		private string statitemname;
		/// <summary>
		/// 字段名
		/// </summary>
		private string fieldname;
		/// <summary>
		/// sql脚本
		/// </summary>
		private string statsql;
		/// <summary>
		/// 备注
		/// </summary>
		private string description;
		/// <summary>
		/// 是否数字
		/// </summary>
		private string isnumber;
		/// <summary>
		/// 能否选择函数
		/// </summary>
		private string canselectfunction;
		/// <summary>
		/// 能否分组
		/// </summary>
		private string canselectgroup;
		/// <summary>
		/// 能否查询条件
		/// </summary>
		private string canselectcondition;
		/// <summary>
		/// 是否分组
		/// </summary>
		private string isgroup;
		/// <summary>
		/// 统计名称
		/// </summary>
		private string statname;
		/// <summary>
		/// 表名
		/// </summary>
		private string tablename;

		/// <summary>
		/// One-shot key override. When non-null, the next read of NewID returns it and resets it to
		/// null, so it applies to one insert only; while null, keys come from GetNewId.
		/// </summary>
		private string newid=null;

		/// <summary>
		/// Business Error Event
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;


		private bool bChinese=true;

		/// <summary>
		/// Subscribing the logging handler here keeps FireBusinessError non-null, so
		/// ProcessException can invoke it without a null check; without this line each handled
		/// error would throw a NullReferenceException from inside its catch block.
		/// </summary>
		public DefaultStatItemBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Fire a business error event
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event args take the message first and the operation label second; the default
			// handler logs only ErrMsg, so the label reaches only handlers that a caller adds.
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
			// Used for statitemid in every WHERE clause and for the key columns in Insert and
			// Update; the value passes through StringConvert.ToSqlString and is wrapped in single
			// quotes, so keys are always sent as string literals.
			return "'"+StringConvert.ToSqlString(id)+"'";
		}

		/// <summary>
		/// 统计项目编号
		/// </summary>
		public string STATITEMID
		{
			set
			{
				statitemid= value;
			}
			get
			{
				return statitemid;
			}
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
		/// 统计项目名称
		/// </summary>
		public string STATITEMNAME
		{
			set
			{
				statitemname= value;
			}
			get
			{
				return statitemname;
			}
		}
		/// <summary>
		/// 字段名
		/// </summary>
		public string FIELDNAME
		{
			set
			{
				fieldname= value;
			}
			get
			{
				return fieldname;
			}
		}
		/// <summary>
		/// sql脚本
		/// </summary>
		public string STATSQL
		{
			set
			{
				statsql= value;
			}
			get
			{
				return statsql;
			}
		}
		/// <summary>
		/// 备注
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
		/// 是否数字
		/// </summary>
		public string ISNUMBER
		{
			set
			{
				isnumber= value;
			}
			get
			{
				return isnumber;
			}
		}
		/// <summary>
		/// 能否选择函数
		/// </summary>
		public string CANSELECTFUNCTION
		{
			set
			{
				canselectfunction= value;
			}
			get
			{
				return canselectfunction;
			}
		}
		/// <summary>
		/// 能否分组
		/// </summary>
		public string CANSELECTGROUP
		{
			set
			{
				canselectgroup= value;
			}
			get
			{
				return canselectgroup;
			}
		}
		/// <summary>
		/// 能否查询条件
		/// </summary>
		public string CANSELECTCONDITION
		{
			set
			{
				canselectcondition= value;
			}
			get
			{
				return canselectcondition;
			}
		}
		/// <summary>
		/// 是否分组
		/// </summary>
		public string ISGROUP
		{
			set
			{
				isgroup= value;
			}
			get
			{
				return isgroup;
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
		/// Alias for STATITEMID that UpdateRows sets before each Delete call, so after UpdateRows
		/// has deleted rows, the object's key holds the last deleted row's id.
		/// </summary>
		public string IDValue
		{
			set
			{
				this.statitemid=value;
			}
			get
			{
				return this.statitemid;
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
				// Example: after NewID="A", the first read returns "A" and clears the field, and a
				// second read asks GetNewId("u_statitem") for a fresh key; reading the getter
				// therefore changes state and can consume a preset value.
				if (this.newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_statitem");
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
				string strSQL="SELECT statitemid,statisticsid,statitemname,fieldname,statsql,description,isnumber,canselectfunction,canselectgroup,canselectcondition,isgroup,statname,tablename FROM u_statitem";
				// strWhere is appended verbatim after " WHERE ", so it must be a complete SQL
				// condition over u_statitem's column names; null or "" returns every row.
				if(strWhere!=null && strWhere.Length>0)strSQL+=" WHERE "+strWhere;

				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"u_statitem");
				// Captions are display labels only; ColumnName keeps the English field name, which
				// is what UpdateRows and InsertRows match against.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["statitemid"].Caption="统计项目编号";
					dv.Table.Columns["statisticsid"].Caption="统计编号";
					dv.Table.Columns["statitemname"].Caption="统计项目名称";
					dv.Table.Columns["fieldname"].Caption="字段名";
					dv.Table.Columns["statsql"].Caption="sql脚本";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["isnumber"].Caption="是否数字";
					dv.Table.Columns["canselectfunction"].Caption="能否选择函数";
					dv.Table.Columns["canselectgroup"].Caption="能否分组";
					dv.Table.Columns["canselectcondition"].Caption="能否查询条件";
					dv.Table.Columns["isgroup"].Caption="是否分组";
					dv.Table.Columns["statname"].Caption="统计名称";
					dv.Table.Columns["tablename"].Caption="表名";
				}
			}
			catch(Exception e)
			{
				// dv is assigned before the captions are set, so a failure while captioning is
				// logged and the loaded view is still returned; only a failed query returns null.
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
				// The caller must set STATITEMID first; this SELECT's column order fixes the obj
				// indices read below, so a column added or moved here must be mirrored in the
				// assignments.
				string strSQL="SELECT statitemid,statisticsid,statitemname,fieldname,statsql,description,isnumber,canselectfunction,canselectgroup,canselectcondition,isgroup,statname,tablename FROM u_statitem WHERE statitemid="+SqlId(this.STATITEMID);
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// When no row matches, every property is left untouched and false is returned;
				// values pass through ToString, so a database NULL arrives as an empty string,
				// which a later Update writes as '' instead of skipping.
				if (obj!=null)				{					
					this.STATITEMID=obj[0].ToString();
					this.STATISTICSID=obj[1].ToString();
					this.STATITEMNAME=obj[2].ToString();
					this.FIELDNAME=obj[3].ToString();
					this.STATSQL=obj[4].ToString();
					this.DESCRIPTION=obj[5].ToString();
					this.ISNUMBER=obj[6].ToString();
					this.CANSELECTFUNCTION=obj[7].ToString();
					this.CANSELECTGROUP=obj[8].ToString();
					this.CANSELECTCONDITION=obj[9].ToString();
					this.ISGROUP=obj[10].ToString();
					this.STATNAME=obj[11].ToString();
					this.TABLENAME=obj[12].ToString();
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
				string strSQL="SELECT COUNT(*) FROM u_statitem";
				if(strWhere!=null && strWhere.Length>0)strSQL+=" WHERE "+strWhere;
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);							
				if (obj!=null)
				{
					// The count arrives as the first field of the single result row and is parsed
					// from its string form.
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 is returned both when no row comes back and when the query throws, which keeps it
			// apart from a genuine count of 0.
			return -1;

		}


		/// <summary>
		/// Delete a record
		/// </summary>
		/// <returns>if success return true</returns>
		public virtual bool Delete()
		{
			bool bRet=false;
			// A null or empty key returns false without touching the database; UpdateRows relies
			// on this to pass over deleted rows that never had an id.
			if(this.STATITEMID==null || this.STATITEMID.Length==0) return bRet;

			try
			{
				string strSQL="DELETE FROM u_statitem WHERE statitemid="+SqlId(STATITEMID);
				// The affected-row count is not checked, so true means the statement ran, even if
				// no row had that key.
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
				string strSQL="DELETE FROM u_statitem";
				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row of u_statitem.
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
			// A blank or whitespace-only key turns Update into Insert, which assigns a generated
			// key to STATITEMID.
			if ( (this.STATITEMID==null||this.STATITEMID.Trim().Length==0) )
			{
				return this.Insert();
			}
			string strSQL="UPDATE u_statitem SET ";

			// The key is always written first, set to its own value, so each later column can
			// start with a comma; this depends on the early return above guaranteeing a non-blank
			// key.
			if (this.STATITEMID!=null && this.STATITEMID.Trim().Length>0) strSQL+="statitemid="+SqlId(this.STATITEMID);
			if (this.STATISTICSID!=null && this.STATISTICSID.Trim().Length>0) {strSQL+=",";strSQL+="statisticsid="+SqlId(this.STATISTICSID);}
			// Properties left null are omitted and keep their stored value, while an empty string
			// is written as ''; STATISTICSID alone also skips whitespace-only values.
			if (this.STATITEMNAME!=null) {strSQL+=",";strSQL+="statitemname='"+StringConvert.ToSqlString(this.STATITEMNAME)+"'";};
			if (this.FIELDNAME!=null) {strSQL+=",";strSQL+="fieldname='"+StringConvert.ToSqlString(this.FIELDNAME)+"'";};
			if (this.STATSQL!=null) {strSQL+=",";strSQL+="statsql='"+StringConvert.ToSqlString(this.STATSQL)+"'";};
			if (this.DESCRIPTION!=null) {strSQL+=",";strSQL+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";};
			if (this.ISNUMBER!=null) {strSQL+=",";strSQL+="isnumber='"+StringConvert.ToSqlString(this.ISNUMBER)+"'";};
			if (this.CANSELECTFUNCTION!=null) {strSQL+=",";strSQL+="canselectfunction='"+StringConvert.ToSqlString(this.CANSELECTFUNCTION)+"'";};
			if (this.CANSELECTGROUP!=null) {strSQL+=",";strSQL+="canselectgroup='"+StringConvert.ToSqlString(this.CANSELECTGROUP)+"'";};
			if (this.CANSELECTCONDITION!=null) {strSQL+=",";strSQL+="canselectcondition='"+StringConvert.ToSqlString(this.CANSELECTCONDITION)+"'";};
			if (this.ISGROUP!=null) {strSQL+=",";strSQL+="isgroup='"+StringConvert.ToSqlString(this.ISGROUP)+"'";};
			if (this.STATNAME!=null) {strSQL+=",";strSQL+="statname='"+StringConvert.ToSqlString(this.STATNAME)+"'";};
			if (this.TABLENAME!=null) {strSQL+=",";strSQL+="tablename='"+StringConvert.ToSqlString(this.TABLENAME)+"'";};
			// Example: with STATITEMID="5", STATNAME="x" and the rest null, the text becomes
			// UPDATE u_statitem SET statitemid='5',statname='x' WHERE statitemid='5', given
			// ToSqlString leaves those values unchanged.
			strSQL+=" WHERE statitemid="+SqlId(this.STATITEMID);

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
				// Only the names in StatItemEnColumn.Columns that also exist in the view's table
				// take part, in that array's order; the DataColumnCollection string indexer
				// returns null for absent names.
				for(int i=0;i<StatItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[StatItemEnColumn.Columns[i]]!=null)
					{
						list.Add(StatItemEnColumn.Columns[i]);
					}
				}

				// Opened before any statement so that the updates, inserts and deletes below are
				// closed together by EndTransaction(true), or by EndTransaction(false) in the
				// catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//should update data
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				int j;
				// Setting RowStateFilter re-filters the view, so dv.Count and dv[i] cover only
				// modified rows here, and the later filters cover only added rows and then deleted
				// rows.
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped, since no WHERE clause could
					// address them.
					if (dv[i]["statitemid"].ToString().Trim().Length>0)//update
					{
						string strSQL="UPDATE u_statitem SET ";
						for(j=0;j<list.Count;j++)
						{
							if (j>0)strSQL+=",";

							// A blank or whitespace-only cell is written as SQL null rather than
							// ''; non-blank values are trimmed before quoting.
							if (dv[i][list[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=list[j]+"=null";
							}
							else
							{
								strSQL+=list[j]+"='"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSQL+=" WHERE statitemid="+SqlId(dv[i]["statitemid"].ToString());
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				//should insert data
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO u_statitem (";
					for(j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						strSQL+=list[j];
					}
					strSQL+=") VALUES (";

					if (dv[i]["statitemid"].ToString().Length==0)
					{
						// A blank key is filled from NewID and written back into the row, so the
						// caller's view shows the generated key; a key preset through NewID goes
						// to the first such row only.
						dv[i]["statitemid"]=this.NewID;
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
							// Unlike the update pass, inserted values keep their surrounding
							// whitespace; only the blank test trims.
							strSQL+="'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

                // Under the Deleted filter the DataRowView reads the row's original values, which
                // is how a removed row's key can still be read.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    IDValue = dv[i]["statitemid"].ToString();
                    // Delete returns false both for a blank key and for a logged failure; only the
                    // second case, with a non-empty key, throws and so reaches the rollback below.
                    if (!Delete() && IDValue.Length > 0)
                        throw new Exception("删除记录失败");
                }

				// Row states in dv are not accepted here, so passing the same view again would
				// send the same statements again.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRet=true;
			}
			catch(Exception ex)
			{
				// Any exception, including the one thrown for a failed delete, ends the
				// transaction with false and is logged; keys already written back into added rows
				// stay in the view.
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
			// Any key set before Insert is replaced by NewID, so a caller that needs a chosen key
			// presets NewID rather than STATITEMID.
			this.STATITEMID=this.NewID;
			string strSQL="INSERT INTO u_statitem(";
			string values=") VALUES (";
			if (this.STATITEMID!=null && this.STATITEMID.Trim().Length>0) 
			{
				strSQL+="statitemid";
				values+=SqlId(this.STATITEMID);
			}
			if (this.STATISTICSID!=null && this.STATISTICSID.Trim().Length>0)
			{
				strSQL+=",";values+=",";
				strSQL+="statisticsid";
				values+=SqlId(this.STATISTICSID);
			}
			// As in Update, null properties are left out of both the column list and the value
			// list; the two lists grow in step, so their positions match.
			if (this.STATITEMNAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="statitemname";
				values+="'"+StringConvert.ToSqlString(this.STATITEMNAME)+"'";
			}
			if (this.FIELDNAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="fieldname";
				values+="'"+StringConvert.ToSqlString(this.FIELDNAME)+"'";
			}
			if (this.STATSQL!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="statsql";
				values+="'"+StringConvert.ToSqlString(this.STATSQL)+"'";
			}
			if (this.DESCRIPTION!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="description";
				values+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			if (this.ISNUMBER!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="isnumber";
				values+="'"+StringConvert.ToSqlString(this.ISNUMBER)+"'";
			}
			if (this.CANSELECTFUNCTION!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="canselectfunction";
				values+="'"+StringConvert.ToSqlString(this.CANSELECTFUNCTION)+"'";
			}
			if (this.CANSELECTGROUP!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="canselectgroup";
				values+="'"+StringConvert.ToSqlString(this.CANSELECTGROUP)+"'";
			}
			if (this.CANSELECTCONDITION!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="canselectcondition";
				values+="'"+StringConvert.ToSqlString(this.CANSELECTCONDITION)+"'";
			}
			if (this.ISGROUP!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="isgroup";
				values+="'"+StringConvert.ToSqlString(this.ISGROUP)+"'";
			}
			if (this.STATNAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="statname";
				values+="'"+StringConvert.ToSqlString(this.STATNAME)+"'";
			}
			if (this.TABLENAME!=null)
			{
				strSQL+=",";values+=",";
				strSQL+="tablename";
				values+="'"+StringConvert.ToSqlString(this.TABLENAME)+"'";
			}
			// values already begins with ") VALUES (", so this joins the halves into INSERT INTO
			// u_statitem(cols) VALUES (vals).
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
				for(int i=0;i<StatItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[StatItemEnColumn.Columns[i]]!=null)
					{
						list.Add(StatItemEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state; the caller's filter decides which rows go.
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO u_statitem (";
					for(int j=0;j<list.Count;j++)
					{
						if (j>0)strSQL+=",";
						strSQL+=list[j];
					}
					strSQL+=") VALUES (";

					// A database-null cell reads as DBNull, whose string is empty, so it also
					// receives a NewID.
					if (dv[i]["statitemid"]==null||dv[i]["statitemid"].ToString().Length==0)
					{
						dv[i]["statitemid"]=this.NewID;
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
				// All inserts are closed together here; the first failing INSERT skips the
				// remaining rows and ends the transaction with false.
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
