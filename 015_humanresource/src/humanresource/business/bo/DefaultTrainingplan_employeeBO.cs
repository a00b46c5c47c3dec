/*
 * Maps one row of table t_trainingplan_employee onto three string properties and reads and writes
 * it with SQL text built by concatenation, run through the access object from
 * DBAccessFactory.GetDBAccess(null). Retrieve, Delete and Update key on TRAININGPLAN_EMPLOYEEID,
 * so that property must be set first; Update falls back to Insert when it is blank. UpdateRows and
 * InsertRows walk a DataView inside one transaction and call AcceptChanges only after commit.
 * Database errors are caught and passed to ProcessException, which raises FireBusinessError so the
 * message gets logged, and the method returns false, -1 or null instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using etier;
using etier.business;
using etier.business.common;
using etier.db;
using DBAccess = etier.db.IDBAccess;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// Describe table TRAININGPLAN_EMPLOYEE
	/// </summary>
	public class DefaultTrainingplan_employeeBO :  DefaultTrainingplan_employeeBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// The constructor subscribes the logger here, so the event always has a handler when
		/// ProcessException raises it; extra subscribers run alongside the logger.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultTrainingplan_employeeBO()
		{
			this.FireBusinessError   += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		#region BusinessInterface implement :）

		//strOperateInfo : the business process when error
		//strErrMsg      : error message
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event args take the error message first and the operation text second, the
			// reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}


		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		
		#endregion

		#region BusinessBO property

		//
		// TRAININGPLAN_EMPLOYEEID
		// 
		private String  trainingplan_employeeid;
		public  String  TRAININGPLAN_EMPLOYEEID
		{
			get{return this.trainingplan_employeeid;}
			set{this.trainingplan_employeeid = value;}
		}


		//
		// TRAININGPLANID
		// 
		private String  trainingplanid;
		public  String  TRAININGPLANID
		{
			get{return this.trainingplanid;}
			set{this.trainingplanid = value;}
		}


		//
		// EMPLOYEEID
		// 
		private String  employeeid;
		public  String  EMPLOYEEID
		{
			get{return this.employeeid;}
			set{this.employeeid = value;}
		}


		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
		/// this off.
		/// </summary>
		private bool  bChinese=true;
		public bool  IsShowChineseColumnName
		{
			get{return this.bChinese;}
			set{this.bChinese = value;}
		}


		/// <summary>
		/// Second name for the key field; UpdateRows sets it before each Delete call.
		/// </summary>
		public string IDValue
		{
			get{ return this.trainingplan_employeeid; }
			set{ this.trainingplan_employeeid = value; }
		}


		//
		// returns a new id, or the assigned one once
		//
		private string newid = null;
		/// <summary>
		/// An assigned value is handed out once and then cleared, so later reads fetch fresh ids
		/// from GetNewId. Example: after NewID = "A", the first read gives "A" and the second a
		/// newly generated id.
		/// </summary>
		public virtual string NewID
		{
			get
			{ if(this.newid == null)
			  return DBAccessFactory.GetDBAccess(null).GetNewId("t_trainingplan_employee");
			  else
			  	{
			  	string strTemp = this.newid;
			  	this.newid     = null;
			  	return strTemp;
			  	}
			}
			set{this.newid=value;}
		}

		#endregion



		#region BusinessBO method

		//query by condition
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			
			try
			{	
				String strSql = "SELECT trainingplan_employeeid,trainingplanid,employeeid FROM t_trainingplan_employee";
				
				// strWhere is appended as raw SQL; null or empty selects the whole table.
				if (strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;

				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				dv = bao.QueryDataView(strSql, "t_trainingplan_employee");

				// Only Caption changes; column names stay in English for indexing.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["trainingplan_employeeid"].Caption  = "培训计划员工编号";
					dv.Table.Columns["trainingplanid"].Caption           = "培训计划编号";
					dv.Table.Columns["employeeid"].Caption               = "员工编号";
				}
			}
			catch(Exception bae)
			{
				// On failure dv stays null, so callers must check the result.
				ProcessException("检索数据集失败", bae.Message);
			}

			return dv;
		}


		//retrieve a object using assigned Key1
		public virtual bool Retrieve()
		{
			bool bValue = false;
			
			try
			{
				String strSql = "SELECT trainingplan_employeeid,trainingplanid,employeeid FROM t_trainingplan_employee WHERE trainingplan_employeeid='" + StringConvert.ToSqlString(TRAININGPLAN_EMPLOYEEID) + "'";
					
				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				Object[] objValues = bao.QueryOneRecord(strSql);

				// A null result means no row matched; the method returns false and the properties
				// keep their values. DBNull fields become empty strings through ToString.
				if (objValues != null)
				{
					TRAININGPLAN_EMPLOYEEID = objValues[0].ToString();
					TRAININGPLANID          = objValues[1].ToString();
					EMPLOYEEID              = objValues[2].ToString();
					bValue = true;
				}
			}
			catch(Exception bae)
			{
				ProcessException("检索单条记录失败", bae.Message);
			}			

			return bValue;
		}


		//get record count by condition
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{				
				String strsql = "SELECT COUNT(*) FROM t_trainingplan_employee";		

				if (strWhere != null && strWhere.Length > 0)
					strsql = strsql + " WHERE " + strWhere;	
				
				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				Object[] objValues = bao.QueryOneRecord(strsql);

				// -1 marks both "no row" and failure, so it is distinct from a real count of 0.
				if (objValues != null)						
					return System.Convert.ToInt32(objValues[0].ToString());
			}
			catch(Exception bae)
			{
				ProcessException("根据条件删除记录失败", bae.Message);
			}			

			return -1;
		}


		//Delete a record using assigned Key1
		public virtual bool Delete()
		{
			bool bValue = false;
			
			// A blank key makes this return false without running SQL or raising the error event.
			if(TRAININGPLAN_EMPLOYEEID != null && TRAININGPLAN_EMPLOYEEID.Length>0)
			{				
				try
				{
					String strSql = "DELETE FROM t_trainingplan_employee WHERE trainingplan_employeeid='" + StringConvert.ToSqlString(TRAININGPLAN_EMPLOYEEID) + "'";					
					DBAccess bao = DBAccessFactory.GetDBAccess(null);
					bao.ExecNonQuery(strSql);
					bValue = true;
				}
				catch(Exception bae)
				{
					ProcessException("删除记录失败", bae.Message);
				}
			}
			
			return bValue;
		}


		//delete by condition
		public virtual bool DeleteByCondition(String strWhere)
		{
			bool bValue = false;			
			try
			{
				String strSql = "DELETE FROM t_trainingplan_employee";		

				// With null or empty strWhere the DELETE has no WHERE and clears the whole table.
				if (strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;	
				
				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				bao.ExecNonQuery(strSql); 
				bValue = true;
			}
			catch(Exception bae)
			{
				ProcessException("根据条件删除记录失败", bae.Message);
			}			

			return bValue;
		}

	
		//update a record using assigned Key1
		public virtual bool Update()
		{
			bool bValue = false;
			
			// A blank key means a new record, so Insert runs and assigns the key from NewID.
			if(TRAININGPLAN_EMPLOYEEID != null && TRAININGPLAN_EMPLOYEEID.Trim().Length>0)
			{
				String strSql = "UPDATE t_trainingplan_employee SET ";
				
					// This check repeats the outer one, so SET always starts with the key column
					// and the later fields can prefix a comma. Example: key "7", plan "", employee
					// "E1" gives SET trainingplan_employeeid='7',employeeid='E1' WHERE
					// trainingplan_employeeid='7'.
					if(TRAININGPLAN_EMPLOYEEID != null && TRAININGPLAN_EMPLOYEEID.Trim().Length>0)
						strSql = strSql + "trainingplan_employeeid='" + StringConvert.ToSqlString(TRAININGPLAN_EMPLOYEEID) + "'";
						
					if(TRAININGPLANID != null && TRAININGPLANID.Trim().Length>0)
					{
						strSql = strSql + ",";
						strSql = strSql + "trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
					}
					
					// Only null is tested here, so an empty EMPLOYEEID is written as an empty
					// string, while a blank TRAININGPLANID leaves its column unchanged.
					if(EMPLOYEEID != null)
					{
						strSql = strSql + ",";
						strSql = strSql + "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
					}
					
				strSql = strSql + " WHERE trainingplan_employeeid='" + StringConvert.ToSqlString(TRAININGPLAN_EMPLOYEEID) + "'";					

				try
				{
					DBAccess bao = DBAccessFactory.GetDBAccess(null);
					bao.ExecNonQuery(strSql);
					bValue = true;
				}
				catch(Exception bae)
				{
					ProcessException("更新记录失败", bae.Message);
				}
			}
			else
				bValue = Insert();
			
			return bValue;
		}


		public virtual bool UpdateRows(DataView dv)
		{	
			bool bValue = false;			

			try
			{
				String strSql;
				ArrayList arrCol = new ArrayList();

				// Collects the names from Trainingplan_employeeEnColumn.Columns that exist in the
				// view's table; the DataColumnCollection indexer returns null for absent names.
				for(int i=0; i<Trainingplan_employeeEnColumn.Columns.Length; i++)
					if(dv.Table.Columns[Trainingplan_employeeEnColumn.Columns[i]] != null)
						arrCol.Add(Trainingplan_employeeEnColumn.Columns[i]);

				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				// All modified, added and deleted rows go in one transaction; EndTransaction(true)
				// commits and the catch block calls EndTransaction(false).
				bao.BeginTransaction();

				// Modified rows are read with their current values; rows with a blank key are
				// skipped, blank cells become SQL null and other cells are trimmed.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0; i<dv.Count; i++)
				{
					if(dv[i]["trainingplan_employeeid"].ToString().Trim().Length > 0)
					{
						strSql = "UPDATE t_trainingplan_employee SET ";						
						for(int j=0;j<arrCol.Count;j++)
						{
							if (j > 0)
								strSql += ",";

							if(dv[i][arrCol[j].ToString()].ToString().Trim().Length==0)
								strSql += arrCol[j] + "=null";
							else
								strSql += arrCol[j] + "='" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString().Trim()) + "'";
						}
						strSql += " WHERE trainingplan_employeeid='" + StringConvert.ToSqlString(dv[i]["trainingplan_employeeid"].ToString()) + "'";
						bao.ExecNonQuery(strSql);
					}
				}

				// Added rows with an empty key get one from NewID before the VALUES list is built,
				// so the generated key is written to the table and kept in the DataView.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_trainingplan_employee (";
					for(int j=0;j<arrCol.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						strSql += arrCol[j];						
					}
					strSql += ") VALUES (";
					
					if(dv[i]["trainingplan_employeeid"].ToString().Length == 0)
						dv[i]["trainingplan_employeeid"] = NewID;

					for(int j=0;j<arrCol.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						
						if(dv[i][arrCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";		
					}
					strSql += ")";
					bao.ExecNonQuery(strSql);
				}

				// Under the Deleted filter the view exposes original row values, so the key can
				// still be read. A false result from Delete is turned into an exception to force
				// the rollback.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					IDValue = dv[i]["trainingplan_employeeid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}

				bao.EndTransaction(true);
				// Clearing row states only after commit keeps a repeated call from sending the
				// same changes again.
				dv.Table.AcceptChanges();
				bValue = true;
			}
			catch(Exception bae)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", bae.Message);
			}

			// The filter is reset to CurrentRows whether the save succeeded or not.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bValue;
		}


		//insert a object
		public virtual bool Insert()
		{
			bool bValue = false;
			
			// Any key already set is replaced here unless it was handed in through the NewID
			// setter.
			this.TRAININGPLAN_EMPLOYEEID = this.NewID;
			
			String strSql   = "INSERT INTO t_trainingplan_employee(";
			String strValue = ") VALUES (";

			if(TRAININGPLAN_EMPLOYEEID != null && TRAININGPLAN_EMPLOYEEID.Trim().Length>0)
			{
				strSql   = strSql + "trainingplan_employeeid";
				strValue = strValue + "'" + StringConvert.ToSqlString(TRAININGPLAN_EMPLOYEEID) + "'";
			}

			if(TRAININGPLANID != null && TRAININGPLANID.Trim().Length>0)
			{
				strSql   = strSql + ",";
				strValue = strValue + ",";
				strSql   = strSql + "trainingplanid";
				strValue = strValue + "'" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
			}

			// As in Update, only null is tested, so an empty EMPLOYEEID is inserted as an empty
			// string.
			if(EMPLOYEEID != null)
			{			
				strSql   = strSql + ",";
				strValue = strValue + ",";
				strSql   = strSql + "employeeid";
				strValue = strValue + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			
			strSql = strSql + strValue + ")";

			try
			{
				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				bao.ExecNonQuery(strSql);
				bValue = true;
			}
			catch(Exception bae)
			{
				ProcessException("插入记录失败", bae.Message);
			}
			
			return bValue;
		}


		public virtual bool InsertRows(DataView dv)
		{
			bool bValue = false;			
			try
			{
				String   strSql;
				ArrayList arrCol = new ArrayList();
				for (int i = 0; i < Trainingplan_employeeEnColumn.Columns.Length; i++)
					if(dv.Table.Columns[Trainingplan_employeeEnColumn.Columns[i]] != null)
						arrCol.Add(Trainingplan_employeeEnColumn.Columns[i]);

				DBAccess bao = DBAccessFactory.GetDBAccess(null);
				bao.BeginTransaction();
				// Iterates whatever rows the view currently shows, whatever their row state,
				// inserting each one.
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_trainingplan_employee (";
					for(int j=0;j<arrCol.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						strSql += arrCol[j];						
					}
					strSql += ") VALUES (";
										
					// A DataRowView returns DBNull rather than null for an empty cell; its
					// ToString is empty, so the length test is what catches missing keys.
					if(dv[i]["trainingplan_employeeid"] == null || dv[i]["trainingplan_employeeid"].ToString().Length == 0)
						dv[i]["trainingplan_employeeid"] = this.NewID;

					for(int j=0;j<arrCol.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						
						// Blank cells are sent as SQL null; other values are quoted through
						// StringConvert.ToSqlString without trimming, unlike the UPDATE path.
						if(dv[i][arrCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";		
					}
					strSql += ")";
					bao.ExecNonQuery(strSql);
				}
				
				bao.EndTransaction(true);
				dv.Table.AcceptChanges();
				bValue = true;
			}
			catch(Exception bae)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", bae.Message);
			}
			
			return bValue;
		}

		#endregion
	}
}
