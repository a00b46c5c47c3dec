/*
 * Reads and writes s_version rows (versionid, softid, versionno, description) by concatenating SQL
 * and running it through the IDataAccess from DBAccessFactory. Retrieve, Delete and Update act on
 * the key held in VERSIONID, and Update switches to Insert when that key is blank. UpdateRows and
 * InsertRows save a DataView in one transaction, writing only the VersionEnColumn names the table
 * has, and call AcceptChanges after commit. Errors are caught and sent through ProcessException to
 * FireBusinessError, which the constructor wires to Log; callers see only false, null or -1.
 */
using etier.db;
using etier.util;
using System;
using System.Collections;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// s_version 的摘要说明。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public class DefaultVersionBO : etier.business.bi.DefaultVersionBI, BusinessInterface
	{
		/// <summary>
		/// Raised only from ProcessException. The constructor adds the logging handler, so raising
		/// it does not hit a null delegate unless that handler is removed.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Controls whether QueryByCondition sets Chinese captions. Lookups by column name stay
		/// English either way.
		/// </summary>
		private bool bChinese = true;

		#region  成员

		/// <summary>
		/// A null field means "not set", and Update and Insert leave it out. softid is also left
		/// out when blank or whitespace.
		/// </summary>
		private string versionid;
		private string softid;
		private string versionno;
		private string description;
		/// <summary>
		/// A preset id used for the next NewID read only, and cleared once returned.
		/// </summary>
		private string newid = null;

		#endregion

		#region  构造函数

		public DefaultVersionBO()
		{
			// Wires the logging handler before any method can raise the event.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#endregion

		#region  处理异常

		protected void ProcessException (string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region  公共属性

		/// <summary>
		/// versionid Property 
		/// 版本编号
		/// </summary>
		public string VERSIONID
		{
			get
			{
				return versionid;
			}
			set
			{
				versionid =value;
			}
		}

		/// <summary>
		/// softid Property 
		/// 软件编号
		/// </summary>
		public string SOFTID
		{
			get
			{
				return softid;
			}
			set
			{
				softid =value;
			}
		}

		/// <summary>
		/// versionno Property 
		/// 版本号
		/// </summary>
		public string VERSIONNO
		{
			get
			{
				return versionno;
			}
			set
			{
				versionno =value;
			}
		}

		/// <summary>
		/// description Property 
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description =value;
			}
		}

		/// <summary>
		/// 显示数据集时采用中文还是英文字段名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}

		#endregion

		#region  公共方法

		/// <summary>
		/// Alias of VERSIONID. UpdateRows sets it for each deleted row before calling Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return versionid;
			}
			set
			{
				versionid  = value;
			}
		}

		/// <summary>
		/// Virtual, so an override changes the ids used by Insert, UpdateRows and InsertRows.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With no preset, each read calls GetNewId("s_version") again; nothing is cached.
				if (newid == null)
				{
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					return ida.GetNewId("s_version");
				}
				else
				{
					string nstr = newid;
					newid = null;
					return nstr;
				}
			}

			set
			{
				this.newid = value;
			}
		}

		/// <summary>
		/// 用条件检索数据集，用SQLWhere部分指定条件，为空则检索所有数据
		/// </summary>
		/// <param name="strWhere">SQLWhere部分的条件语句</param>
		/// <returns>检索的数据集对象</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataview = null;
			try
			{
				string strSql = "SELECT versionid,softid,versionno,description FROM s_version";
				// strWhere is used verbatim; null or empty returns every row.
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				dataview = ida.QueryDataView(strSql, "s_version");
				// Sets captions only. UpdateRows still finds columns by their English names.
				if (IsShowChineseColumnName)
				{
				      dataview.Table.Columns["versionid"].Caption = "版本编号";
				      dataview.Table.Columns["softid"].Caption = "软件编号";
				      dataview.Table.Columns["versionno"].Caption = "版本号";
				      dataview.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				// If the query fails, null is returned. If a caption assignment fails, the view
				// already fetched is returned.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dataview;
		}

		/// <summary>
		/// retrieve ,根据主键检索。
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// Success overwrites all four fields from the row. Values go through ToString, so
				// a DBNull column becomes "", which Update later writes as '' instead of skipping
				// it.
				string strSql = "SELECT versionid,softid,versionno,description FROM s_version WHERE versionid='" + StringConvert.ToSqlString(VERSIONID) + "'";
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				Object[] row = ida.QueryOneRecord(strSql);
				// When no row comes back, the fields are untouched and false is returned.
				if (row != null)
				{
					VERSIONID = row[0].ToString();
					SOFTID = row[1].ToString();
					VERSIONNO = row[2].ToString();
					DESCRIPTION = row[3].ToString();
					bResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Gets the count by condition.
		/// </summary>
		/// <param name="strWhere">The STR where.</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM s_version";
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				Object[] row = ida.QueryOneRecord(strSql);
				// -1 marks no row or a failure, which keeps it apart from a real count of 0.
				if (row != null)
					return System.Convert.ToInt32(row[0].ToString());
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return -1;
		}

		/// <summary>
		/// delete ,根据主键删除记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;
			// A null or empty VERSIONID returns false without an error event. Whitespace is not
			// trimmed here, as it is in Update.
			if (VERSIONID != null && VERSIONID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM s_version WHERE versionid='" + StringConvert.ToSqlString(VERSIONID) + "'";
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					ida.ExecNonQuery(strSql);
					// True means the statement ran; zero matched rows still count as success.
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bResult;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				// With no condition, every s_version row is deleted.
				string strSql = "DELETE FROM s_version";
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				ida.ExecNonQuery(strSql);
				bResult = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// update ,根据主键更新记录
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;
			// A blank key makes the record be inserted instead, under a fresh id from NewID.
			if (VERSIONID != null && VERSIONID.Trim().Length > 0 )
			{
				string strSql="UPDATE s_version SET ";
				if (VERSIONID != null && VERSIONID.Trim().Length > 0)
				{
					strSql += "versionid='" + StringConvert.ToSqlString(VERSIONID) + "'";
				}

				// A blank SOFTID is skipped, so Update cannot set softid to an empty value.
				// VERSIONNO and DESCRIPTION are skipped only when null, so "" is written for them.
				// Each column opens with a comma because versionid always comes first in this
				// branch.
				if (SOFTID != null && SOFTID.Trim().Length > 0)
				{
					strSql += ",";
					strSql += "softid='" + StringConvert.ToSqlString(SOFTID) + "'";
				}

				if (VERSIONNO != null)
				{
					strSql += ",";
					strSql += "versionno='" + StringConvert.ToSqlString(VERSIONNO) + "'";
				}

				if (DESCRIPTION != null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}

				strSql += " WHERE versionid='" + StringConvert.ToSqlString(VERSIONID) + "'";
				try
				{
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					ida.ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bResult = Insert();
			}
			return bResult;
		}

		/// <summary>
		/// Saves pending view changes in one transaction: edited rows as UPDATE, added rows as
		/// INSERT, and deleted rows through Delete. Columns come from VersionEnColumn.Columns,
		/// filtered to those the table has, in that array's order.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList list = new ArrayList();
				for (int i =0; i < etier.business.bi.VersionEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[etier.business.bi.VersionEnColumn.Columns[i]] != null)
						list.Add(etier.business.bi.VersionEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// ModifiedCurrent shows edited rows with their current values. Rows whose
				// versionid is blank are skipped.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql = null;
				for (int i = 0; i < dv.Count; i++)
				{
					if(dv[i]["versionid"].ToString().Trim().Length > 0)
					{
						strSql = "UPDATE s_version SET ";
						for (int j = 0; j < list.Count; j++)
						{
							if (j>0)
							{
								strSql += ",";
							}
							// Blank values become SQL null; others are trimmed, then quoted. For
							// example, a versionno of "  " gives versionno=null.
							if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += list[j] + "=null";
							}
							else
							{
								strSql += list[j] + "='" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim()) +"'";
							}
						}
						strSql += " WHERE versionid='"+StringConvert.ToSqlString(dv[i]["versionid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i = 0; i < dv.Count; i++)
				{
					strSql = "INSERT INTO s_version (";
					for (int j = 0; j < list.Count; j++)
					{
						if (j>0)
						{
							strSql += ",";
						}
						strSql += list[j];
					}
					strSql += ") VALUES (";

					// New rows without a key get NewID, which is stored back in the row so the
					// caller can read it.
					if (dv[i]["versionid"].ToString().Length == 0)
					{
						dv[i]["versionid"] = NewID;
					}
					for (int j = 0; j < list.Count; j++)
					{
						if (j>0)
						{
							strSql += ",";
						}
						if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							// Insert values are quoted without trimming.
							strSql += "'" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) +"'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Deleted rows are read through their original values, and Delete changes this
				// object's VERSIONID. A false from Delete, including one caused by an empty key,
				// becomes an exception so everything rolls back; that failure is logged once
				// inside Delete and once in the catch below.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i = 0; i < dv.Count; i++)
				{
					IDValue = dv[i]["versionid"].ToString();
					if (!Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after commit. AcceptChanges marks added and modified rows Unchanged
				// and drops deleted rows from the table, so a repeat call sends nothing.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				// Rolls back every statement of this batch and leaves the view's changes pending,
				// since AcceptChanges was not reached.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Runs on both paths, restoring the view to current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}

		/// <summary>
		/// insert ,插入记录
		/// </summary>
		/// <returns>插入成功则返回true；插入不成功则返回false</returns>
		public virtual bool Insert()
		{
			// Insert always takes its key from NewID, discarding any VERSIONID set earlier. To
			// choose a key, preset it through the NewID setter.
			bool bResult = false;
			//ID 自动产生
			VERSIONID = NewID;

			string strSql1 = "INSERT INTO s_version(";
			string strSql2 = ") VALUES (";
			if (VERSIONID != null && VERSIONID.Trim().Length > 0)
			{
				strSql1 += "versionid";
				strSql2 += "'" + StringConvert.ToSqlString(VERSIONID) + "'";
			}

			if (SOFTID != null && SOFTID.Trim().Length > 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "softid";
				strSql2 += "'" + StringConvert.ToSqlString(SOFTID) + "'";
			}

			if (VERSIONNO != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "versionno";
				strSql2 += "'" + StringConvert.ToSqlString(VERSIONNO) + "'";
			}

			if (DESCRIPTION != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "description";
				strSql2 += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// For example, a blank SOFTID, VERSIONNO 1.0 and a null DESCRIPTION yield INSERT INTO
			// s_version(versionid,versionno) VALUES ('id','1.0'), with each value passed through
			// ToSqlString.
			string strSql = strSql1 + strSql2 + ")";
			try
			{
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				ida.ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// Inserts every row the view currently exposes, whatever its state, in one transaction.
		/// Blank values become SQL null.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList list = new ArrayList();
				for (int i =0; i < etier.business.bi.VersionEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[etier.business.bi.VersionEnColumn.Columns[i]] != null)
						list.Add(etier.business.bi.VersionEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					for (int i = 0; i < dv.Count; i++)
					{
						string strSql = "INSERT INTO s_version (";
						{
							for (int j = 0; j < list.Count; j++)
							{
								if (j>0)
								{
									strSql += ",";
								}
								strSql += list[j];
							}
						}
						strSql += ") VALUES (";
						// DBNull is not null but has an empty ToString, so the length test catches
						// it and the row gets NewID.
						if (dv[i]["versionid"] == null || dv[i]["versionid"].ToString().Length == 0)
						{
							dv[i]["versionid"] = NewID;
						}
						for (int j = 0; j < list.Count; j++)
						{
							if (j>0)
							{
								strSql += ",";
							}
							if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) +"'";
							}
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after commit. On failure the rows stay Added, so the same view can be
				// saved again.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bResult;
		}

		#endregion
	}
}
