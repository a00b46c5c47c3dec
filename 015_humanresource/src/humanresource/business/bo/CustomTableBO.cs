/*
 * Provides data access for a runtime-defined table whose name, key column and module label are set
 * through TableName. Setting TableName derives the key column name and loads the module label, so
 * it has to be set before any query, schema change or row update. Row writes build SQL text from
 * DataView rows. Inserts get their keys from NewID when none is given, and single-row updates then
 * re-run formula columns through RecalculateByCondition. Every failure goes through
 * ProcessException, which raises FireBusinessError; the constructor hooks that event to the log.
 */
using System;
using System.Collections;
using System.Data;
using humanresource.business.bi;
using etier.business.common;
using etier.business;
using etier.business.bo;
using etier.business.bi;
using etier.db;
using etier.util;
namespace humanresource.business.bo {
	/// <summary>
	/// 自定义表BO类
	/// </summary>
	public class CustomTableBO : CustomTableBI {
		/// <summary>
		/// Never null once constructed, because the constructor subscribes OnFireBusinessError;
		/// ProcessException and UpdateSalaryView rely on that.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError; 
		/// <summary>
		/// Supplies the column metadata that GatTableStructure returns and RecalculateByCondition
		/// reads formulas from.
		/// </summary>
		ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
		/// <summary>
		/// Stores the module label as a system parameter whose name is the table name; it is read
		/// by the TableName setter and written by the ModuleName setter.
		/// </summary>
		SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		#region 参数
		/// <summary>
		/// 自定义表名
		/// </summary>
		private string _tablename = "";
		/// <summary>
		/// 自定义表主键名
		/// </summary>
		private string _keyname = "";
		/// <summary>
		/// 模块名称
		/// </summary>
		private string _modulename = "";
		#endregion
		#region properties
		/// <summary>
		/// 自定义表名
		/// </summary>
		public string TableName {
			// The key name is the table name without its first two characters plus "id". For
			// example, "xxabc" gives "abcid". A name shorter than two characters makes Substring
			// throw. Setting KeyName afterwards overrides the derived value; setting it before is
			// overwritten here.
			set {
				_tablename = value;
				_keyname = _tablename.Substring(2) + "id";
				_modulename = _parambi.QueryValueByName(_tablename);
			}
			get {
				return _tablename;
			}
		}
		/// <summary>
		/// Brackets an identifier and doubles any closing bracket, so "a]b" becomes "[a]]b]".
		/// </summary>
		private static string QuoteName(string name) {
			return "[" + name.Replace("]", "]]") + "]";
		}
		/// <summary>
		/// 自定义表主键名
		/// </summary>
		public string KeyName {
			set {
				_keyname = value;
			}
			get {
				return _keyname;
			}
		}
		/// <summary>
		/// 模块名称
		/// </summary>
		public string ModuleName {
			// Persists the label under the current table name, so TableName must already be set.
			set {
				_modulename = value;
				_parambi.UpdateValue(_tablename,value);
			}
			get {
				return _modulename;
			}
		}
		#endregion
		#region properties
		/// <summary>
		/// A one-shot override for the next id; null means "ask the database".
		/// </summary>
		string newid = null;
		/// <summary>
		/// 新Id
		/// </summary>
		public virtual string NewID {
			// A set value is returned once and then cleared, so the following read falls back to
			// GetNewId for TableName.
			get {
				if(newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId(TableName);
				else {
					String s = newid;
					newid = null;
					return s;
				}
			}
			set {
				newid = value;
			}
		}
		#endregion
		#region constructor
		/// <summary>
		/// BO构造函数
		/// </summary>
		public CustomTableBO() {
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		/// <summary>
		/// 处理异常
		/// </summary>
		/// <param name="strOperateInfo"></param>
		/// <param name="strErrMsg"></param>
		public void ProcessException(string strOperateInfo, string strErrMsg) {
			// Arguments are swapped into BusinessErrorEventArgs' order (message first, then
			// operation).
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		/// <summary>
		/// 处理异常
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) {
			// Only the error message is logged; the operation description is not.
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#region CustomTableBI 成员
		/// <summary>
		/// 根据条件检索dataview
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public DataView QueryByCondition(string strWhere){
			// Returns null on failure, unless the query succeeded and only the caption step threw,
			// in which case the fetched view is still returned.
			DataView dv = null;
			try{
				string sql="select * from " + TableName;
				if(strWhere!=null && strWhere.Length!=0){
					// The condition is appended verbatim, so callers must supply valid,
					// already-escaped SQL.
					sql = sql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,TableName);
				// Throws if the result has no column named KeyName; the catch below then reports
				// it.
				dv.Table.Columns[KeyName].Caption = _modulename + "编号";
			} catch (Exception ex) {
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}
		/// <summary>
		/// 添加字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <param name="defaultvalue"></param>
		/// <returns></returns>
		public bool ADDColumn(string colnames, string defaultvalue) {
			// A null type falls through to the varchar(1000) default in the overload.
			return ADDColumn(colnames, null, defaultvalue);
		}
		/// <summary>
		/// 添加字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <param name="defaultvalue"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		public bool ADDColumn(string colnames, string etierdatatype, string defaultvalue) {
			bool ok = false;
			try {
				// Any type label other than the three matched below, including null, maps to
				// varchar(1000).
				string type="varchar(1000)";
				if(etierdatatype == "数字类型")
					type="decimal(18,2)";
				else if(etierdatatype == "整数类型")
					type = "int";
				else if(etierdatatype == "长文本")
					type = "varchar(5000)";
				string sql = string.Empty;
				// The column is always added as nullable. A default clause is emitted only for a
				// non-empty value, which is passed through StringConvert.ToSqlString and quoted as
				// a string literal.
				if (defaultvalue != null && defaultvalue.Length > 0){
					sql = " alter table " + TableName + " add " + QuoteName(colnames) + " " +
						type + " null DEFAULT '" +
						StringConvert.ToSqlString(defaultvalue) + "'";
				} else {
					sql = "  alter table " + TableName + " add " + QuoteName(colnames) + " " +
						type + " null ";
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				ok = true;
			} catch (Exception ex) {
				ProcessException("添加自定义属性失败",ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// 修改字段名
		/// <param name="oldName">老字段名</param>
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName">新字段名</param>
		/// <returns></returns>
		public bool RenameColumn(string oldName,string newName){
			bool ok = false;
			try {
				// The cast throws InvalidCastException for any other access type; the catch
				// reports it and false is returned.
				ok = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn(TableName,oldName,newName);
			} catch(Exception ex){
				ProcessException("修改自定义属性名称",ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// 删除字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <returns></returns>
		public bool DeleteColumn(string colnames) {
			bool ok = false;
			try {
				string sql=" alter table "+TableName+" drop column "+QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				ok = true;
			} catch (Exception ex) {
				ProcessException("删除自定义属性失败 ",ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// 修改字段类型
		/// </summary>
		/// <param name="columnname"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		public bool ChangeColumnType(string columnname, string etierdatatype) {
			bool ok = false;
			try {
				// Uses the same label-to-type mapping as ADDColumn.
				string type="varchar(1000)";
				if(etierdatatype == "数字类型")
					type="decimal(18,2)";
				else if(etierdatatype == "整数类型")
					type = "int";
				else if(etierdatatype == "长文本")
					type = "varchar(5000)";
				string sql = string.Empty;
				sql = "  alter table " + TableName + " modify column " + QuoteName(columnname) + " " +
					type;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				ok = true;
			} catch (Exception ex) {
				ProcessException("修改字段类型失败 ",ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// 删除多行数据
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		public bool DeleteByIDs(string[] ids) {
			bool ok = true;
			try {
				// Keys are deleted in batches of at most 100 per statement. For example, 250 ids
				// give n = 2 plus 1 for the remainder of 50, so three statements of 100, 100 and
				// 50 keys. An empty array gives n = 0 and returns true without touching the
				// database.
				int n = ids.Length / 100;
				if (ids.Length % 100 != 0)
					n = n + 1;
				int k = 0;
				for (int i = 1; i <= n; i++) {
					string sql = "";
					for (int j = 0; j < 100; j++) {
						if (k < ids.Length) {
							// A null id becomes an empty string through the concatenation, and
							// single quotes are doubled.
							sql = sql + "'" + (ids[k] + "").Replace("'", "''") + "',";
							k++;
						}
					}
					// Drops the trailing comma left by the last key.
					sql = sql.Remove(sql.Length - 1, 1).ToString();
					string del = "delete from " + TableName + " where " + KeyName + " in (" + sql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(del);
				}
			} catch (Exception ex) {
				ProcessException("删除自定义属性失败", ex.Message);
				// Statements already executed for earlier batches are not undone here.
				ok = false;
			}
			return ok;
		}
		/// <summary>
		/// 修改自定义表值
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateValue(DataView dv) {
			bool ok = false;
			try {
				// Only the first row of the view is written; any other rows are ignored.
				if(dv == null || dv.Count == 0) {
					ProcessException("更新值失败 ", "更新的记录为空!");
					return false;
				}
				// Requires an "empid" column; if it is missing, the lookup throws and the catch
				// returns false.
				if(dv[0]["empid"].ToString().Length == 0) {
					ProcessException("更新值失败 ", "员工编号不能为空!");
					return false;
				}
				// Rows in neither Modified nor Added state issue no SQL but still reach
				// AcceptChanges and the recalculation below.
				if (dv.Table.Rows[0].RowState == DataRowState.Modified) {
					string sql = "update " + TableName + " set  ";
					for(int i=0;i<dv.Table.Columns.Count;i++) {
						string val="";
						// A value that is empty or all whitespace is written as SQL null; every
						// other value is quoted as a string, whatever the column type.
						if(dv[0][i].ToString().Trim().Length==0) {
							val="null";
						} else {
							val = "'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						sql= sql + QuoteName(dv.Table.Columns[i].ColumnName)+ "=" + val + ","; 
					}
					sql = sql.Remove(sql.Length-1,1);
					sql = sql + " where "+ KeyName +"='" + dv[0][KeyName].ToString().Replace("'", "''")+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				} else if (dv.Table.Rows[0].RowState == DataRowState.Added) {
					if (dv[0][KeyName] == null || dv[0][KeyName].ToString().Length==0){
						// Writes the generated key back into the row so the recalculation filter
						// below can use it.
						dv[0][KeyName] = NewID;
					} 
					string sql = "insert into " + TableName + " (";
					for(int i=0;i<dv.Table.Columns.Count;i++) {
						if (i > 0)
							sql = sql + ",";
						sql = sql + QuoteName(dv.Table.Columns[i].ColumnName);
					}
					sql = sql + ") VALUES (";
					for (int i=0;i<dv.Table.Columns.Count; i++) {
						if (i > 0)
							sql = sql + ",";
						if(dv[0][i].ToString().Trim().Length==0) {
							sql = sql + "null";
						} else {
							sql = sql +  "'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
					}
					sql = sql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				// Clears row states so the same view is not written twice.
				dv.Table.AcceptChanges();
				// The recalculation result is ignored; if it fails, it reports through
				// ProcessException, but ok still becomes true.
				RecalculateByCondition(KeyName +"='" + dv[0][KeyName].ToString().Replace("'", "''")+"'"); //重新计算
				ok=true;
			} catch (Exception ex) {
				ProcessException("更新值失败 ", ex.Message);
			}
			return ok;
		}
		/// <summary>
		/// 得到表结构
		/// </summary>
		/// <returns></returns>
		public DataView GatTableStructure() {
			// Has no try block, so exceptions propagate to the caller.
			DataView dv = _dbcolumnbi.QueryByDBObjectname(TableName);
			return dv;
		}
		/// <summary>
		/// 得得表中数据
		/// </summary>
		/// <param name="idvalue"></param>
		/// <returns></returns>
		public DataView GetTableValue(string idvalue) {
			DataView dv = null;
			try {
				string sql="select * from " + TableName;
				if(idvalue != null && idvalue.Length > 0){
					sql = sql + " where "+ KeyName +"='" + idvalue.Replace("'", "''")+"'";
				}
				else{
					// An empty id yields a view with the table's schema but no rows.
					sql = sql + " where 1=2";
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,TableName);
			} catch (Exception ex) {
				ProcessException("得到表记录失败 ", ex.Message);
			}
			return dv;
		}
		/// <summary>
		/// 插入多行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool InsertRows(DataView dv) {
			int i = 0;
			bool ok = false;
			//获取表中列名,只处理存在的列
			try {
				// Only columns present both in the database table and in the view are written, in
				// the database's column order.
				DataView dbdv = DBAccessFactory.GetDBAccess().QueryFieldDataView(TableName);
				ArrayList list = new ArrayList();
				for (int j = 0; j < dbdv.Count; j++) {
					if(dv.Table.Columns[dbdv[j]["ColumnName"].ToString()]!=null){
						list.Add(dbdv[j]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (i = 0; i < dv.Count; i++) {
					string sql = "INSERT INTO " + TableName + " (";
					for (int j = 0; j < list.Count; j++) {
						if (j > 0)
							sql = sql + ",";
						sql = sql + QuoteName(list[j].ToString());
					}
					sql = sql + ") VALUES (";
					// A blank key is filled from NewID and written back into the caller's row. The
					// value is inserted only if the key column is among the matched columns.
					if (dv[i][KeyName]==null || dv[i][KeyName].ToString().Length==0){
						dv[i][KeyName] = NewID;
					} 
					for (int j = 0; j < list.Count; j++) {
						if (j > 0)
							sql = sql + ",";
						if(dv[i][list[j].ToString()].ToString().Trim().Length==0){
							sql = sql + "null";
						} else {
							sql = sql +  "'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
					}
					sql = sql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				// All rows commit together; any failure rolls back the whole batch.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				ok = true;
			} catch (Exception ex) {
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ok = false;
				// The reported index is zero-based and names the row being built when the failure
				// occurred.
				ProcessException("插入多行失败", ex.Message + ":第" + i + "条记录");
			}
			return ok;
		}
		/// <summary>
		/// 更新多行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateRows(DataView dv) {
			bool ok = false;
			int i = 0;
			try {
				//获取所有列
				DataView dbdv = DBAccessFactory.GetDBAccess().QueryFieldDataView(TableName);
				ArrayList list = new ArrayList();
				for (int j = 0; j < dbdv.Count; j++) {
					if(dv.Table.Columns[dbdv[j]["ColumnName"].ToString()]!=null){
						list.Add(dbdv[j]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//更新的行
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (i = 0; i < dv.Count; i++) {
					if(dv[i][KeyName].ToString().Trim().Length!=0){
						string sql = "UPDATE " + TableName + " SET ";
						for (int j = 0; j < list.Count; j++) {
							if (j > 0)
								sql = sql + ",";
							if(dv[i][list[j].ToString()].ToString().Trim().Length==0){
								sql = sql + QuoteName(list[j].ToString()) + "=null";
							} else {
								// Update values are trimmed before escaping, while insert values
								// below are not.
								sql = sql + QuoteName(list[j].ToString()) + "='" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim()) + "'";
							}
						}
						sql = sql + " WHERE " + KeyName + "='" + dv[i][KeyName].ToString().Replace("'", "''") + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				//插入的行
				dv.RowStateFilter = DataViewRowState.Added;
				for (i = 0; i < dv.Count; i++) {
					string sql = "INSERT INTO " + TableName + " (";
					for (int j = 0; j < list.Count; j++) {
						if (j > 0)
							sql = sql + ",";
						sql = sql + QuoteName(list[j].ToString());
					}
					sql = sql + ") VALUES (";
					if (dv[i][KeyName].ToString().Length == 0){
						dv[i][KeyName] = NewID;
					} 
					for (int j = 0; j < list.Count; j++) {
						if (j > 0)
							sql = sql + ",";
						if(dv[i][list[j].ToString()].ToString().Trim().Length==0){
							sql = sql + "null";
						} else {
							sql = sql +  "'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
					}
					sql = sql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				//删除的行
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(i=0;i<dv.Count;i++){
					// Through the Deleted filter, the row view exposes the original key value.
					string[] ids ={dv[i][KeyName].ToString()};
					// DeleteByIDs catches its own errors and returns false; throwing here turns
					// that into a rollback of the whole batch. The error is then reported twice.
					if (!DeleteByIDs(ids))
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after a commit. After a rollback, row states stay pending, so the same
				// view can be retried.
				dv.Table.AcceptChanges();
				ok = true;
			} catch (Exception ex) {
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ok = false;
				ProcessException("插入多行失败", ex.Message + ":第" + i + "条记录");
			}
			// Restores the view filter on both success and failure.
			dv.RowStateFilter = DataViewRowState.Added|DataViewRowState.CurrentRows;
			return ok;
		}
		/// <summary>
		/// 更新视图
		/// </summary>
		/// <returns></returns>
		public bool UpdateSalaryView() {
			try{
				DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('"+TableName+"')");
				return true;
			}catch(Exception ex){
				// Raises the event directly rather than through ProcessException; the effect is
				// the same.
				FireBusinessError(this, new BusinessErrorEventArgs(ex.Message, "更新视图失败"));
				return false;
			}
		}
		/// <summary>
		/// 重新计算
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool RecalculateByCondition(string condition) {
			bool ok = false;
			try {
				//获取要计算的列
				DataView dvcolumn=GatTableStructure();
				for(int i=0;i<dvcolumn.Count;i++){
					string sql=dvcolumn[i]["defaultvalue"].ToString();
					if(sql.Length>0){
						// Each non-empty defaultvalue in the column metadata is treated as an SQL
						// expression. For example, "a+b" gives "update T set [col]=(a+b)",
						// restricted by the condition when one is given. An empty condition
						// updates every row.
						sql = "update "+TableName+" set "+QuoteName(dvcolumn[i]["dbcolumnname"].ToString())+"=("+sql+")";
						if(condition!=null && condition.Length>0){
							sql=sql+" where "+condition;
						}
						// No transaction wraps these updates. A failure stops the remaining
						// columns, but earlier columns stay updated.
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				ok = true;
			} catch (Exception ex) {
				ProcessException("重新计算失败 ", ex.Message);
			}
			return ok;
		}
		#endregion
	}
}
