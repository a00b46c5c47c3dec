/*
 * Maps rows of the t_evaluationitem table to and from an object whose string properties mirror its
 * ten columns. Each method builds SQL text by concatenation and runs it through the object
 * returned by DBAccessFactory.GetDBAccess(). Retrieve, Delete, Update and Insert work on the
 * property fields and are keyed on EVALUATIONITEMID. UpdateRows and InsertRows walk a DataView and
 * run all their statements inside one transaction. Every method catches its own exceptions and
 * passes the message to ProcessException, so callers see only false, -1 or a null view, and the
 * message goes to the log.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier.business;
using etier.util;
using salary.business.bi;
using etier.db;
using etier.business.common;
namespace salary.business.bo{
	#region DefaultEvaluationItemBO 的业务逻辑实现
	/// <summary>
	/// 类DefaultEvaluationItemBO封装了数据表 t_evaluationitem的基本的增、查、删、改 业务逻辑。
	/// 继承：DefaultEvaluationItemBI
	/// </summary>
	public class DefaultEvaluationItemBO : DefaultEvaluationItemBI
	{
		#region 私有成员变量
		private string evaluationitemid;
		private string evaluationaccountid;
		private string itemname;
		private string parentitemname;
		private string itemtype;
		private string displayformular;
		private string dbformular;
		/// <summary>
		/// Weight and order id are held as text like every other column, but Insert and Update skip
		/// them when blank or whitespace, whereas name, type, formulas and description are written
		/// whenever they are non-null, even when empty.
		/// </summary>
		private string weight;
		private string description;
		private string orderid;
		/// <summary>
		/// One-shot key set through NewID; the NewID getter clears it after handing it out once.
		/// </summary>
		private string newid;
		#endregion
		#region 定义操作错误的业务事件
		/// <summary>
		/// 对象网关异常处理事件
		/// 类型：BusinessErrorEventHandler（委托）
		/// 类型的定义参见：etier.business.common.BusinessErrorEvent
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions on the returned columns
		/// unless a caller turns this off.
		/// </summary>
		private bool bChinese=true;
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultEvaluationItemBO()
		{
			// Subscribing here gives the event a handler before any method can raise it, so
			// ProcessException reaches the log instead of invoking an empty delegate.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region 本类使用的私有方法
		/// <summary>
		/// 处理异常,抛出业务事件
		/// </summary>
		///<param name="strOperateInfo">操作信息</param>
		///<param name="strErrMsg">操作异常信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// BusinessErrorEventArgs receives the error message first and the operation text
			// second, the reverse of this method's parameter order.
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the exception message is written to the log; the operation text carried in the
			// args is not.
			Log.AddLog(e.ErrMsg) ;
		}

		#endregion

		#region 属性

		/// <summary>
		/// 属性：EVALUATIONITEMID
		///考核项目编号
		/// </summary>
		public string EVALUATIONITEMID
		{
			get
			{
				return evaluationitemid;
			}
			set
			{
				evaluationitemid=value;
			}
		}
		/// <summary>
		/// 属性：EVALUATIONACCOUNTID
		///考核帐套编号
		/// </summary>
		public string EVALUATIONACCOUNTID
		{
			get
			{
				return evaluationaccountid;
			}
			set
			{
				evaluationaccountid=value;
			}
		}
		/// <summary>
		/// 属性：ITEMNAME
		///考核项目名称
		/// </summary>
		public string ITEMNAME
		{
			get
			{
				return itemname;
			}
			set
			{
				itemname=value;
			}
		}
		/// <summary>
		/// 属性：PARENTITEMNAME
		///父项目名称
		/// </summary>
		public string PARENTITEMNAME
		{
			get
			{
				return parentitemname;
			}
			set
			{
				parentitemname=value;
			}
		}
		/// <summary>
		/// 属性：ITEMTYPE
		///考核项目类型
		/// </summary>
		public string ITEMTYPE
		{
			get
			{
				return itemtype;
			}
			set
			{
				itemtype=value;
			}
		}
		/// <summary>
		/// 属性：DISPLAYFORMULAR
		///显示公式
		/// </summary>
		public string DISPLAYFORMULAR
		{
			get
			{
				return displayformular;
			}
			set
			{
				displayformular=value;
			}
		}
		/// <summary>
		/// 属性：DBFORMULAR
		///数据库公式
		/// </summary>
		public string DBFORMULAR
		{
			get
			{
				return dbformular;
			}
			set
			{
				dbformular=value;
			}
		}
		/// <summary>
		/// 属性：WEIGHT
		///权重
		/// </summary>
		public string WEIGHT
		{
			get
			{
				return weight;
			}
			set
			{
				weight=value;
			}
		}
		/// <summary>
		/// 属性：DESCRIPTION
		///备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		/// <summary>
		/// 属性：ORDERID
		///序号
		/// </summary>
		public string ORDERID
		{
			get
			{
				return orderid;
			}
			set
			{
				orderid=value;
			}
		}
		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese=value;
			}
		}
		/// <summary>
		/// 标识符
		/// </summary>
		public string IDValue
		{
			// Alias for EVALUATIONITEMID; UpdateRows sets it for each deleted row before calling
			// Delete, which reads the key from this property.
			get
			{
				return this.EVALUATIONITEMID ;
			}
			set
			{
				this.EVALUATIONITEMID =value ;
			}
		}

		/// <summary>
		/// 返回新的标识
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A preset value is returned once and then cleared, so the next read asks the data
				// layer again. Example: after NewID = "A", the first read returns "A" and the
				// second read returns a freshly generated id for t_evaluationitem.
				if ( newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_evaluationitem") ;
				string str = newid;
				newid=null;
				return str ;
			}
			set
			{
				newid=value;
			}
		}
		#endregion
		#region DefaultEvaluationItemBI 成员

		/// <summary>
		/// 根据条件检所数据
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			
			DataView dv = null;
			try
			{
				string strSql = "SELECT evaluationitemid,evaluationaccountid,itemname,parentitemname,itemtype,displayformular,dbformular,weight,description,orderid FROM t_evaluationitem";
				// strWhere is appended verbatim after WHERE, so it must be a complete SQL
				// condition; null or empty returns every row.
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_evaluationitem") ;
				// Captions are looked up by the EvaluationItemEnColumn names, so those names must
				// match the column names produced by the SELECT above.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns[EvaluationItemEnColumn.EVALUATIONITEMID].Caption="考核项目编号";
					dv.Table.Columns[EvaluationItemEnColumn.EVALUATIONACCOUNTID].Caption="考核帐套编号";
					dv.Table.Columns[EvaluationItemEnColumn.ITEMNAME].Caption="考核项目名称";
					dv.Table.Columns[EvaluationItemEnColumn.PARENTITEMNAME].Caption="父项目名称";
					dv.Table.Columns[EvaluationItemEnColumn.ITEMTYPE].Caption="考核项目类型";
					dv.Table.Columns[EvaluationItemEnColumn.DISPLAYFORMULAR].Caption="显示公式";
					dv.Table.Columns[EvaluationItemEnColumn.DBFORMULAR].Caption="数据库公式";
					dv.Table.Columns[EvaluationItemEnColumn.WEIGHT].Caption="权重";
					dv.Table.Columns[EvaluationItemEnColumn.DESCRIPTION].Caption="备注";
					dv.Table.Columns[EvaluationItemEnColumn.ORDERID].Caption="序号";
				}
			}
			catch(Exception exp)
			{
				// On failure dv is still null when it is returned, so callers must check for null
				// before using the view.
				ProcessException("检索数据集失败",exp.Message);
			}
			return dv ;
		}

		/// <summary>
		/// 查询单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Retrieve()
		{
			bool bln = false ;
			try
			{
				// The key comes from the current EVALUATIONITEMID, so set it (or IDValue) before
				// calling.
				string strSql = "SELECT evaluationitemid,evaluationaccountid,itemname,parentitemname,itemtype,displayformular,dbformular,weight,description,orderid FROM t_evaluationitem WHERE evaluationitemid='"+StringConvert.ToSqlString(this.EVALUATIONITEMID)+"'";
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result counts as no match: the properties stay unchanged and false is
				// returned. On a match every property is overwritten, and database nulls become
				// empty strings through ToString.
				if (objs!=null)
				{
					this.EVALUATIONITEMID = objs[0].ToString() ;
					this.EVALUATIONACCOUNTID = objs[1].ToString() ;
					this.ITEMNAME = objs[2].ToString() ;
					this.PARENTITEMNAME = objs[3].ToString() ;
					this.ITEMTYPE = objs[4].ToString() ;
					this.DISPLAYFORMULAR = objs[5].ToString() ;
					this.DBFORMULAR = objs[6].ToString() ;
					this.WEIGHT = objs[7].ToString() ;
					this.DESCRIPTION = objs[8].ToString() ;
					this.ORDERID = objs[9].ToString() ;
					bln = true ;
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return bln ;
		}

		/// <summary>
		/// 查询数据集的记录条数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据表的记录条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			// -1 marks a failure or a missing result, so it can be told apart from a real count of
			// 0.
			int intRc=-1 ;
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_evaluationitem";
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objs!=null)
				{
					// The count is parsed from its string form, so a value outside the int range
					// throws and is reported like any other failure.
					intRc = Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件查询记录数失败",exp.Message);
			}
			return intRc;
		}

		/// <summary>
		/// 删除单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Delete()
		{
			bool bln = false ;
			// A null or empty key skips the statement entirely and returns false without raising
			// the error event.
			if (this.EVALUATIONITEMID!=null && this.EVALUATIONITEMID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM t_evaluationitem WHERE evaluationitemid='"+StringConvert.ToSqlString(this.EVALUATIONITEMID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);                 
					bln = true ;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}
			return bln;
		}

		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>是否成功标志</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bln = false ;
			try
			{
				// With a null or empty condition no WHERE is added, so every row in the table is
				// deleted.
				string strSql = "DELETE FROM t_evaluationitem";
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);                 
				bln = true ;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bln;
		}

		/// <summary>
		/// 更新数据库记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Update()
		{
			bool bln = false ;
			// A blank key means the object is treated as a new record, so control goes to Insert,
			// which assigns a key from NewID.
			if (this.EVALUATIONITEMID!=null && this.EVALUATIONITEMID.Trim().Length>0)
			{
				string strSql = "UPDATE t_evaluationitem SET ";
				if (this.EVALUATIONITEMID!=null && this.EVALUATIONITEMID.Trim().Length>0)
				{
					// The key is assigned to itself first so that each later field can be appended
					// with a leading comma.
					strSql+="evaluationitemid='"+StringConvert.ToSqlString(this.EVALUATIONITEMID)+"'";
				}
				// Account id, weight and order id are written only when non-blank, so clearing one
				// of them on the object leaves the stored value unchanged.
				if (this.EVALUATIONACCOUNTID!=null && this.EVALUATIONACCOUNTID.Trim().Length>0)
				{
					strSql+=",";
					strSql+="evaluationaccountid='"+StringConvert.ToSqlString(this.EVALUATIONACCOUNTID)+"'";
				}
				if (this.ITEMNAME!=null)
				{
					strSql+=",";
					strSql+="itemname='"+StringConvert.ToSqlString(this.ITEMNAME)+"'";                
				}
				if (this.PARENTITEMNAME!=null)
				{
					strSql+=",";
					strSql+="parentitemname='"+StringConvert.ToSqlString(this.PARENTITEMNAME)+"'";                
				}
				if (this.ITEMTYPE!=null)
				{
					strSql+=",";
					strSql+="itemtype='"+StringConvert.ToSqlString(this.ITEMTYPE)+"'";                
				}
				if (this.DISPLAYFORMULAR!=null)
				{
					strSql+=",";
					strSql+="displayformular='"+StringConvert.ToSqlString(this.DISPLAYFORMULAR)+"'";                
				}
				if (this.DBFORMULAR!=null)
				{
					strSql+=",";
					strSql+="dbformular='"+StringConvert.ToSqlString(this.DBFORMULAR)+"'";                
				}
				if (this.WEIGHT!=null && this.WEIGHT.Trim().Length>0)
				{
					strSql+=",";
					strSql+="weight='"+StringConvert.ToSqlString(this.WEIGHT)+"'";
				}
				if (this.DESCRIPTION!=null)
				{
					strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";                
				}
				if (this.ORDERID!=null && this.ORDERID.Trim().Length>0)
				{
					strSql+=",";
					strSql+="orderid='"+StringConvert.ToSqlString(this.ORDERID)+"'";
				}
				// Example result: UPDATE t_evaluationitem SET evaluationitemid='k',itemname='n'
				// WHERE evaluationitemid='k' when only the key and ITEMNAME are set, shown with
				// the values before ToSqlString.
				strSql += " WHERE evaluationitemid='"+StringConvert.ToSqlString(this.EVALUATIONITEMID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);     
					bln = true ;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else
			{
				bln=Insert();
			}
			return bln;
		}

		/// <summary>
		/// 更新多行数据，更新完后接受全部行的修改
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bln = false ;
			try
			{
				ArrayList arlCol = new ArrayList() ;
				// Collects every known column present in the view's table except the key, which
				// appears only in the WHERE clause of updates and is prepended to the column list
				// of inserts.
				for (int i=0;i<EvaluationItemEnColumn.Columns.Length;i++)
				{
					if ( !EvaluationItemEnColumn.Columns[i].Equals(EvaluationItemEnColumn.EVALUATIONITEMID) && dv.Table.Columns[EvaluationItemEnColumn.Columns[i]]!=null)
					{
						arlCol.Add(EvaluationItemEnColumn.Columns[i]) ;
					}
				}
				// All statements below share one transaction: any exception jumps to the catch,
				// which rolls back.
				DBAccessFactory.GetDBAccess().BeginTransaction() ;
				// Rows are processed in three passes over the same view, switching RowStateFilter
				// between them: modified rows first, then added rows, then deleted rows.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;
				for (int i=0;i < dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped, because the UPDATE could not
					// find them.
					if (dv[i][EvaluationItemEnColumn.EVALUATIONITEMID].ToString().Trim().Length>0)
					{
						string strSql = "UPDATE t_evaluationitem SET ";
						for (int j=0;j<arlCol.Count;j++)
						{
							if (j>0)
							{
								strSql+=",";
							}
							// A blank or whitespace value becomes SQL null; any other value is
							// trimmed and quoted. The insert pass below quotes values without
							// trimming.
							if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
								strSql+=arlCol[j] +"=null";
							else
								strSql+=arlCol[j] +"='"+StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString().Trim())+"'";
						}
						strSql+=" WHERE evaluationitemid='"+StringConvert.ToSqlString(dv[i][EvaluationItemEnColumn.EVALUATIONITEMID].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added ;
				for (int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_evaluationitem (";
					strSql+="evaluationitemid" ;
					for (int j=0;j<arlCol.Count;j++)
					{
						strSql+=",";
						strSql+=arlCol[j];
					}
					if (dv[i][EvaluationItemEnColumn.EVALUATIONITEMID].ToString().Length==0)
					{
						// An added row with an empty key gets a key from NewID, written back into
						// the row so the view holds that key after the commit.
						dv[i][EvaluationItemEnColumn.EVALUATIONITEMID] = this.NewID;
					}
					strSql+=") VALUES ('";
					strSql+=StringConvert.ToSqlString(dv[i][EvaluationItemEnColumn.EVALUATIONITEMID].ToString())+"'";
                
					for (int j=0;j<arlCol.Count;j++)
					{
						strSql+=",";
						if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Under the Deleted filter the view exposes the original row values, so the key
				// can still be read. Delete reports errors by returning false rather than
				// throwing, so the explicit throw turns a false into a rollback. The loop also
				// overwrites this object's EVALUATIONITEMID.
				dv.RowStateFilter = DataViewRowState.Deleted ;
				for (int k=0;k<dv.Count;k++)
				{
					this.IDValue = dv[k][EvaluationItemEnColumn.EVALUATIONITEMID].ToString() ;
					if (!this.Delete()) throw new Exception("删除记录失败") ;
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting changes only after the commit resets the row states, so calling again
				// does not resend the same rows; after a rollback the rows keep their states.
				dv.Table.AcceptChanges() ;
				bln = true ;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Restores the default filter on both success and failure, so the caller's view shows
			// its current rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows; 
			return bln ;
		}

		/// <summary>
		/// 插入单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Insert()
		{
			bool bln = false ;
			// Any key set beforehand through EVALUATIONITEMID is replaced; only a value preset
			// through NewID survives into the insert.
			this.EVALUATIONITEMID=this.NewID ;
			string strSql = "INSERT INTO t_evaluationitem(";
			string strValues=") VALUES (";
			// The key column always comes first, which is why every later column and value is
			// preceded by a comma.
			if (this.EVALUATIONITEMID!=null && this.EVALUATIONITEMID.Trim().Length>0)
			{
				strSql+="evaluationitemid";
				strValues+="'"+StringConvert.ToSqlString(this.EVALUATIONITEMID)+"'";
			}
			if (this.EVALUATIONACCOUNTID!=null && this.EVALUATIONACCOUNTID.Trim().Length>0)
			{
				strSql+=",";
				strValues+=",";
				strSql+="evaluationaccountid";
				strValues+="'"+StringConvert.ToSqlString(this.EVALUATIONACCOUNTID)+"'";
			}
			if (this.ITEMNAME!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="itemname";
				strValues+="'"+StringConvert.ToSqlString(this.ITEMNAME)+"'";             
			}
			if (this.PARENTITEMNAME!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="parentitemname";
				strValues+="'"+StringConvert.ToSqlString(this.PARENTITEMNAME)+"'";             
			}
			if (this.ITEMTYPE!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="itemtype";
				strValues+="'"+StringConvert.ToSqlString(this.ITEMTYPE)+"'";             
			}
			if (this.DISPLAYFORMULAR!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="displayformular";
				strValues+="'"+StringConvert.ToSqlString(this.DISPLAYFORMULAR)+"'";             
			}
			if (this.DBFORMULAR!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="dbformular";
				strValues+="'"+StringConvert.ToSqlString(this.DBFORMULAR)+"'";             
			}
			if (this.WEIGHT!=null && this.WEIGHT.Trim().Length>0)
			{
				strSql+=",";
				strValues+=",";
				strSql+="weight";
				strValues+="'"+StringConvert.ToSqlString(this.WEIGHT)+"'";
			}
			if (this.DESCRIPTION!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="description";
				strValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";             
			}
			if (this.ORDERID!=null && this.ORDERID.Trim().Length>0)
			{
				strSql+=",";
				strValues+=",";
				strSql+="orderid";
				strValues+="'"+StringConvert.ToSqlString(this.ORDERID)+"'";
			}
			// Example shape with only ITEMNAME set: INSERT INTO
			// t_evaluationitem(evaluationitemid,itemname) VALUES ('id','name').
			strSql+=strValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln = true ;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return bln;
		}

		/// <summary>
		/// 插入多行数据
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bln = false ;
			try
			{
				ArrayList arlCol = new ArrayList() ;
				// Unlike UpdateRows, this list includes the key column when the table has one, so
				// the key is inserted in its normal position.
				for (int i=0;i<EvaluationItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[EvaluationItemEnColumn.Columns[i]]!=null)
					{
						arlCol.Add(EvaluationItemEnColumn.Columns[i]) ;
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction() ;
				// Iterates over whatever rows the view's current RowStateFilter shows, regardless
				// of whether they are new.
				for (int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_evaluationitem (";
					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
						strSql+=arlCol[j];
					}
					strSql+=") VALUES (";
					// A missing key is filled from NewID and stored back into the row before the
					// values are read, so the generated key is both inserted and kept in the view.
					if (dv[i][EvaluationItemEnColumn.EVALUATIONITEMID]==null ||dv[i][ EvaluationItemEnColumn.EVALUATIONITEMID ].ToString().Length==0)
					{
						dv[i][ EvaluationItemEnColumn.EVALUATIONITEMID ] = this.NewID;
					}                    
					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}                        
						// A blank or whitespace value is inserted as null; any other value is
						// quoted as it stands, without trimming.
						if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Changes are accepted only after a successful commit; after a rollback the rows
				// keep their states, so the call can be retried.
				dv.Table.AcceptChanges() ;
				bln = true ;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bln;
		}
		#endregion
	}	
	#endregion
}
