/*
 * Manages the custom-attribute table t_customercolumn_piecepaycard, which holds one row per
 * piece-pay card keyed by customercolumn_piecepaycardid. It changes the table's columns with ALTER
 * TABLE and reads and writes its rows by building SQL text, using QuoteName for identifiers and
 * StringConvert.ToSqlString for values. Writes call FillCustomColumn first, which adds rows for
 * cards in t_piecepaycard that have none yet. Each column's default value from the column
 * definitions is then run as an SQL expression by RecalculateByCondition. Failures are caught and
 * reported through FireBusinessError, which the constructor routes to the log, and the methods
 * return false or null.
 */
using System;
using System.Data;
using System.Collections;
using etier.util;
using etier.db;
using etier.business.common;
using etier.business;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
namespace salary.business.bo
{
	/// <summary>
	/// 计件卡自定义属性的业务对象。
	/// </summary>
	public class PiecepayCardCustomerColumnBO : CustomerColumnBI
	{
		/// <summary>
		/// Raised by ProcessException with the message and the operation text; the constructor's
		/// own handler is always subscribed first.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Column-definition lookup for this table; each definition's defaultvalue is the formula
		/// RecalculateByCondition runs.
		/// </summary>
		private ColumnDefinitionBI _dbcolumnbi = BusinessFactory.CreateColumnDefinitionBI();
		public PiecepayCardCustomerColumnBO()
		{
			this.FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// Central error path for every catch block here: it raises FireBusinessError only when a
		/// handler is attached, so with none it does nothing.
		/// </summary>
		public void ProcessException(string strOperateInfo,string strErrMsg) 
		{
			if(FireBusinessError!=null)
			{
				FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
			}
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		/// <summary>
		/// Wraps a column name in brackets and doubles any closing bracket so the name stays one
		/// identifier; for example "a]b" becomes "[a]]b]". A null name throws, and the caller's
		/// catch reports it.
		/// </summary>
		private static string QuoteName(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			return "[" + name.Replace("]", "]]") + "]";
		}
		#region IPiecepayCardCustomerColumnBO 成员
		public string TableName
		{
			get
			{
				return "t_customercolumn_piecepaycard";
			}
		}
        /// <summary>
        /// Adds a column of the default type, varchar(1000), because a null type matches none of
        /// the names in the type mapping.
        /// </summary>
        public bool ADDColumn(string colnames, string defaultvalue)
        {
            return this.ADDColumn(colnames, null, defaultvalue);
        }
		/// <summary>
		/// Maps the type name to SQL: "数字类型" gives decimal(18,2), "整数类型" gives int, "长文本" gives
		/// varchar(5000), and any other value, null included, gives varchar(1000). The new column
		/// is always nullable.
		/// </summary>
		public bool ADDColumn(string colnames,string etierdatatype, string defaultvalue)
		{
			bool bl = false;
			try
			{
                //EtierDataType
                string realetierdatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    realetierdatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    realetierdatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    realetierdatatype = "varchar(5000)";
                }

                string strSQL = string.Empty;
                // A non-empty default is always written as a quoted string literal, even for
                // numeric types, and is escaped with ToSqlString.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    strSQL = " alter table t_customercolumn_piecepaycard add " +
                        QuoteName(colnames) + " " + realetierdatatype + " null DEFAULT '" +
                        StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    strSQL = "  alter table t_customercolumn_piecepaycard add " +
                        QuoteName(colnames) + " " + realetierdatatype + " null ";
                }
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bl = true;
			}
			catch(Exception e)
			{
				ProcessException("添加自定义属性失败",e.Message);
			}
			return bl;

		}

		public bool RenameColumn(string oldName, string newName)
		{
			bool returnValue = false;
			try
			{
				// Relies on the access object being a SqlServerAccess; any other kind makes the
				// cast throw, and the failure is reported like any other and returns false.
				returnValue = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_piecepaycard",oldName,newName);
			}
			catch(Exception e)
			{
				ProcessException("修改自定义属性名称",e.Message);
			}
			return returnValue;
		}
		#endregion

		#region ICustomerColumnBO 成员


		public bool DeleteColumn(string colnames)
		{
			bool bl = false;
			try
			{
				string strSQL = " alter table t_customercolumn_piecepaycard drop column " + QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bl = true;
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败 ",e.Message);
			}
			return bl;
		
		}

		/// <summary>
		/// Uses the same type-name mapping as ADDColumn, so an unknown name also turns the column
		/// into varchar(1000).
		/// </summary>
		public bool ChangeColumnType(string columnname, string etierdatatype)
		{
			bool bl = false;
			try
			{
                //EtierDataType
                string realetierdatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    realetierdatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    realetierdatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    realetierdatatype = "varchar(5000)";
                }

				string strSQL = string.Empty;
				strSQL = "  alter table t_customercolumn_piecepaycard modify column " + 
					QuoteName(columnname) + " " + realetierdatatype;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bl = true;
			}
			catch(Exception e)
			{
				ProcessException("修改字段类型失败 ",e.Message);
			}
			return bl;

		}

		/// <summary>
		/// Deletes rows in batches of at most 100 ids per IN list. For example, 250 ids gives
		/// 250/100 = 2 plus 1 for the remainder of 50, so three statements cover 100, 100 and 50
		/// ids. An empty array runs no statement and returns true. No transaction is opened here.
		/// </summary>
		public bool DeleteByIDs(string[] ids)
		{
			bool bl = true;
			try
			{
				int cou = ids.Length / 100;
				if (ids.Length % 100 != 0) {
					cou++;
				}
				
				int idIndex = 0;
				for (int i = 1; i <= cou; i++) {
					string values = "";
					for (int j = 0; j < 100; j++) {
						if (idIndex < ids.Length) {
							values = values + "'" + StringConvert.ToSqlString(ids[idIndex]) + "',";
							idIndex++;
						}
					}
					// Drops the trailing comma left by the loop above.
					values = values.Remove(values.Length - 1, 1).ToString();//去掉最后一个逗号
					string strSQL = "delete from t_customercolumn_piecepaycard where customercolumn_piecepaycardid in (" + values + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败",e.Message);
				bl = false;
			}
			return bl;
		}

		/// <summary>
		/// Saves only the first row of the view. It updates that row if it is Modified, inserts it
		/// if it is Added, and runs no SQL for any other state. GetTableValue supplies such a row,
		/// either an existing one or a new Added one.
		/// </summary>
		public bool UpdateValue(DataView dv)
		{
			bool bl = false;
			try
			{
				if (dv == null || dv.Count == 0) {
					this.ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				if (dv[0]["customercolumn_piecepaycardid"].ToString().Length == 0) {
					this.ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}
				string strSQL;
				string tempvalue;
				string strSQL2;
				if (dv.Table.Rows[0].RowState == System.Data.DataRowState.Modified) 
				{
					strSQL = "update t_customercolumn_piecepaycard set  ";
					
					for (int k = 0; k < dv.Table.Columns.Count; k++) {
						tempvalue = "";
						// Blank or whitespace-only values are stored as SQL null, and every table
						// column is written, the key included.
						if (dv[0][k].ToString().Trim().Length == 0) {
							tempvalue = "null";
						}
						else {
							tempvalue = "'" + StringConvert.ToSqlString(dv[0][k].ToString()) + "'";
						}
						strSQL = strSQL + QuoteName(dv.Table.Columns[k].ColumnName) + "=" + tempvalue + ",";
					}
					strSQL = strSQL.Remove(strSQL.Length - 1, 1);
					strSQL = strSQL + " where customercolumn_piecepaycardid='" + StringConvert.ToSqlString(dv[0]["customercolumn_piecepaycardid"].ToString()) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				else if (dv.Table.Rows[0].RowState == System.Data.DataRowState.Added) {
					strSQL2 = "insert into t_customercolumn_piecepaycard (";
					for (int l = 0; l < dv.Table.Columns.Count; l++) {
						if (l > 0) {
							strSQL2 += ",";
						}
						strSQL2 += QuoteName(dv.Table.Columns[l].ColumnName);
					}
					strSQL2 += ") VALUES (";
					for (int m = 0; m < dv.Table.Columns.Count; m++) {
						if (m > 0) {
							strSQL2 += ",";
						}
						if (dv[0][m].ToString().Trim().Length == 0) {
							strSQL2 += "null";
						}
						else {
							strSQL2 = strSQL2 + "'" + StringConvert.ToSqlString(dv[0][m].ToString()) + "'";
						}
					}
					strSQL2 += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL2);
				}
				// Marks the row unchanged so a second call does not insert it again, then
				// recomputes the formula columns for just this card.
				dv.Table.AcceptChanges();
				this.RecalculateByCondition("customercolumn_piecepaycardid='" + StringConvert.ToSqlString(dv[0]["customercolumn_piecepaycardid"].ToString()) + "'");
				return true;
			}
			catch(Exception e)
			{
				ProcessException("更新值失败 ",e.Message);
			}
			return bl;
		}
		public DataView GatTableStructure()
		{
			DataView dv = this._dbcolumnbi.QueryByDBObjectname("t_customercolumn_piecepaycard");
			return dv;
		}
		/// <summary>
		/// Always asks for at most one card. An empty or null id uses "where 1=2" to get only the
		/// schema. When nothing is found, a new row is added with the id filled in if one was
		/// given, so the caller gets a row to edit that UpdateValue will insert.
		/// </summary>
		public DataView GetTableValue(string idvalue)
		{
			DataView dv = null;
			try
			{
				string strSQL = "select * from t_customercolumn_piecepaycard ";
				if (idvalue != null && idvalue.Length > 0) {
					strSQL = strSQL + " where customercolumn_piecepaycardid='" + StringConvert.ToSqlString(idvalue) + "'";
				}
				else {
					strSQL += " where 1=2";
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_customercolumn_piecepaycard");
				if (dv != null) {
					if (dv.Count == 0) {
						DataRowView newRow = dv.AddNew();
						if (idvalue != null && idvalue.Length > 0) {
							newRow["customercolumn_piecepaycardid"] = idvalue;
						}
						// EndEdit commits the new row to the table in the Added state.
						newRow.EndEdit();
					}
				}
			}
			catch(Exception e)
			{
				ProcessException("得到表记录失败 ",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Builds the column list by keeping only the table's database columns that also exist in
		/// the view, so extra view columns are ignored. All rows go in one transaction that is
		/// rolled back on the first failure; the reported index counts from zero.
		/// </summary>
		public bool InsertRows(DataView dv)
		{
			int rowIndex = 0;
			bool returnValue = false;
			try
			{
				DataView dv1 = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_piecepaycard");
				ArrayList als = new ArrayList();
				for (int i = 0; i < dv1.Count; i++) {
					if (dv.Table.Columns[dv1[i]["ColumnName"].ToString()] != null) {
						als.Add(dv1[i]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (rowIndex = 0; rowIndex < dv.Count; rowIndex++) {
					string strSQL = "INSERT INTO t_customercolumn_piecepaycard (";
					for (int j = 0; j < als.Count; j++) {
						if (j > 0) {
							strSQL += ",";
						}
						strSQL += QuoteName(als[j].ToString());
					}
					strSQL += ") VALUES (";
					
					// Every row must carry a card id; a missing id aborts and rolls back the whole
					// batch.
					if (dv[rowIndex]["customercolumn_piecepaycardid"] == null || dv[rowIndex]["customercolumn_piecepaycardid"].ToString().Length == 0) {
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					}
					for (int k = 0; k < als.Count; k++) {
						if (k > 0) {
							strSQL += ",";
						}
						if (dv[rowIndex][als[k].ToString()].ToString().Trim().Length == 0) {
							strSQL += "null";
						}
						else {
							strSQL = strSQL + "'" + StringConvert.ToSqlString(dv[rowIndex][als[k].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				returnValue = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				returnValue = false;
				ProcessException("插入多行失败",e.Message + ":第" + rowIndex + "条记录");
			}
			return returnValue;
		}
		/// <summary>
		/// Runs FillCustomColumn first so every card has a row to update. It then matches columns
		/// the same way as InsertRows, but skips rows with a blank id and trims values before
		/// saving. The same transaction and rollback rules apply.
		/// </summary>
		public bool UpdateRows(DataView dv)
		{
			int rowIndex = 0;
			bool returnValue = false;
			try
			{
                this.FillCustomColumn();
				DataView dv1 = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_piecepaycard");
				ArrayList als = new ArrayList();
				for (int i = 0; i < dv1.Count; i++) 
				{
					if (dv.Table.Columns[dv1[i]["ColumnName"].ToString()] != null) 
					{
						als.Add(dv1[i]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (rowIndex = 0; rowIndex < dv.Count; rowIndex++) 
				{
					if (dv[rowIndex]["customercolumn_piecepaycardid"].ToString().Trim().Length != 0) 
					{
						string strSQL = "UPDATE t_customercolumn_piecepaycard SET ";
						for (int j = 0; j < als.Count; j++) 
						{
							if (j > 0) 
							{
								strSQL += ",";
							}
							if (dv[rowIndex][als[j].ToString()].ToString().Trim().Length == 0) 
							{
								strSQL = strSQL + QuoteName(als[j].ToString()) + "=null";
							}
							else 
							{
								strSQL = strSQL + QuoteName(als[j].ToString()) + "='" + StringConvert.ToSqlString(dv[rowIndex][als[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL = strSQL + " WHERE customercolumn_piecepaycardid='" + StringConvert.ToSqlString(dv[rowIndex]["customercolumn_piecepaycardid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				returnValue = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				returnValue = false;
				ProcessException("插入多行失败",e.Message + ":第" + rowIndex + "条记录");
			}
			return returnValue;
		}
		public bool UpdateSalaryView()
		{
			try
			{
				// Asks the database to recompile objects that depend on the table. Failure is
				// raised straight to the event handlers.
				DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_piecepaycard')");
				return true;
			}
			catch(Exception e)
			{
				FireBusinessError(this,new BusinessErrorEventArgs(e.Message,"更新视图失败"));
				return false;
			}
		}

        /// <summary>
        /// 把计价卡表里面的记录同步一下，主要是把新记录加进来
        /// </summary>
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // Aliases the card id to this table's key name, so InsertRows matches it as the
                // one shared column and inserts only ids, leaving the other columns null.
                string strSQL = "SELECT piecepaycardid as customercolumn_piecepaycardid FROM t_piecepaycard where piecepaycardid not in" +
                    "(select customercolumn_piecepaycardid from t_customercolumn_piecepaycard)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_customercolumn_piecepaycard");
                if (dv != null && dv.Count > 0)
                {
                    // Any failure inside InsertRows is reported there; other exceptions here are
                    // dropped silently, so callers carry on without the sync.
                    this.InsertRows(dv);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 执行默认公式
        /// </summary>
        /// <param name="condition"></param>
        public bool RecalculateByCondition(string condition)
        {
            bool bl = false;
            try
            {
                // Each column definition with a non-empty defaultvalue is used as the right-hand
                // side of an UPDATE, in parentheses, so it may be any SQL expression, including a
                // subquery. A null or empty condition recomputes every row; otherwise the
                // condition is added as a raw WHERE clause.
                DataView dv = this.GatTableStructure();
                // Syncs new cards before recomputing, so newly added cards also get their computed
                // values.
                this.FillCustomColumn();
                for (int i = 0; i < dv.Count; i++)
                {
                    string strSQL = dv[i]["defaultvalue"].ToString();
                    if (strSQL.Length > 0)
                    {
                        strSQL = "update t_customercolumn_piecepaycard set " + QuoteName(dv[i]["dbcolumnname"].ToString()) + "=(" + strSQL + ")";
                        if (condition != null && condition.Length > 0)
                        {
                            strSQL = strSQL + " where " + condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }
                bl = true;
            }
            catch (Exception e)
            {
                ProcessException("重新计算失败 ", e.Message);
            }
            return bl;

        }
		#endregion


	}
}
