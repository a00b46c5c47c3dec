/*
 * Maps rows of the t_familymember table to and from this object and to DataViews, building each
 * SQL statement as a string and running it through the DBAccess object returned by
 * DBAccessFactory.GetDBAccess. The single-record methods Retrieve, Update, Insert and Delete work
 * on the twelve string fields, keyed by familymemberid. The batch methods UpdateRows and
 * InsertRows walk a DataView inside one transaction and commit or roll back as a whole. New keys
 * come from NewID, which hands out a caller-set value once and otherwise asks the table's id
 * generator. Exceptions caught by these methods become a false, null or -1 result and are reported
 * through the FireBusinessError event, which the constructor wires to the log.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using humanresource.business.bi;
using etier.db;
using etier.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// 员工家属信息业务对象，实现 DefaultFamilyMemberBI 接口。
	/// </summary>
	public class DefaultFamilyMemberBO : DefaultFamilyMemberBI
	{
		#region 自动生成的类

        #region Private 实体属性定义

		private string familymemberid;
        
		private string employeeid;
        
		private string membername;
        
		private string relationship;
        
		private string workplace;
        
		private string postion;
        
		private string telephone;
        
		private string description;
        
		private string membertype;
        
		private string sex;
        
		private string birthday;
        
		private string address;
        
		/// <summary>
		/// One-shot override for the next key: NewID returns it once and resets it to null, so
		/// later reads go back to the table's id generator.
		/// </summary>
		private string newid = null;

		#endregion

		#region BusinessError事件定义

		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly, so it
		/// relies on the handler that the constructor adds.
		/// </summary>
		private BusinessErrorEventHandler __fireEventHandler;

		/// <summary>
		/// 抛出业务错误事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError
		{
			add
			{
				__fireEventHandler += value;
			}
			remove
			{
				__fireEventHandler -= value;
			}
		}
		#endregion

        /// <summary>
        /// Raises the business error with the message and a description of the failed operation;
        /// every subscriber runs, including the logging handler added in the constructor.
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            __fireEventHandler(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
		
		public DefaultFamilyMemberBO()
		{
			// Subscribing here means every error reported through ProcessException is written to
			// the log by OnFireBusinessError.
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		#region BusinessError业务错误事件

		/// <summary>
		/// 业务错误处理
		/// </summary>
		protected void OnFireBusinessError( object sender, BusinessErrorEventArgs e )
		{
			Log.AddLog(e.ErrMsg);
		}

		#endregion

        
		/// <summary>
		/// 自动生成的属性
		/// </summary>
        public string FAMILYMEMBERID
        {
            get { return this.familymemberid; }
            set { this.familymemberid = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string EMPLOYEEID
        {
            get { return this.employeeid; }
            set { this.employeeid = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string MEMBERNAME
        {
            get { return this.membername; }
            set { this.membername = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string RELATIONSHIP
        {
            get { return this.relationship; }
            set { this.relationship = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string WORKPLACE
        {
            get { return this.workplace; }
            set { this.workplace = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string POSTION
        {
            get { return this.postion; }
            set { this.postion = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string TELEPHONE
        {
            get { return this.telephone; }
            set { this.telephone = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string DESCRIPTION
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string MEMBERTYPE
        {
            get { return this.membertype; }
            set { this.membertype = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string SEX
        {
            get { return this.sex; }
            set { this.sex = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string BIRTHDAY
        {
            get { return this.birthday; }
            set { this.birthday = value; }
        }
        /// <summary>
		/// 自动生成的属性
		/// </summary>
        public string ADDRESS
        {
            get { return this.address; }
            set { this.address = value; }
        }

        /// <summary>
        /// Defaults to true, so QueryByCondition sets the display captions unless a caller turns
        /// this off.
        /// </summary>
        private bool bChinese = true;

		/// <summary>
		/// 显示中文列名。应用实例：检索数据集之后，如果bChinese=true 那么会把数据表的
		/// Column的列名换为人看得懂的中文名称。此功能方便显示。
		/// 如果是要更新，则不能显示中文名，而是数据表中存在的英文列的名称。所以
		/// 在显示时更改为中文名称，在更新前改回英文名称。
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

		#region 自动生成的成员函数
    
		/// <summary>
		/// 设置和读取数据表的ID所对应的那个列的值。
		/// </summary>
        public string IDValue
        {
            set
            {
                // Same field as FAMILYMEMBERID; UpdateRows sets the key through this before each
                // Delete.
                this.familymemberid=value;
            }
            get
            {
				return this.familymemberid;
            }
        }//end IDValue

		/// <summary>
		/// 得到新增ID。如果用户没有设定，则返回由DBAccess内部的数据表新增ID算法(NewId)中计算的Id值。
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Without an override, each read asks DBAccess for a fresh id for t_familymember,
				// so reading twice calls the generator twice.
				if(this.newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_familymember");
				}
				else 
				{
					// Example: after NewID = "A", the first read returns "A" and clears the field,
					// and the second read comes from GetNewId.
					string strTmp = newid;
					this.newid = null;
					return strTmp;
				}
			}
			set
			{
				this.newid = value;
			}
		}//end NewID
	
		/// <summary>
		/// 根据指定的条件检索员工家属信息表，并把查询的结果返回到DataView。
		/// </summary>
		/// <param name="strWhere">SQL语句 Where部分</param>
		/// <returns>获取查询结果的DataView</returns>
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv =null;

			try
			{
	
				String aSQL;
				
				aSQL = "SELECT familymemberid,employeeid,membername,relationship,workplace,postion,telephone,description,membertype,sex,birthday,address FROM t_familymember";
		
				// A null or empty condition leaves out the WHERE clause and returns every row of
				// the table.
				if(strWhere != null && strWhere.Length !=0)
				{
					aSQL +=" WHERE "+strWhere;
				}
			
				dv = DBAccessFactory.GetDBAccess().QueryDataView(aSQL,"t_familymember");			

				// Only each column's Caption changes; ColumnName keeps the names from the SELECT
				// list, so lookups by column name still work.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["familymemberid"].Caption = "编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["membername"].Caption = "家属姓名";
					dv.Table.Columns["relationship"].Caption = "关系";
					dv.Table.Columns["workplace"].Caption = "工作单位";
					dv.Table.Columns["postion"].Caption = "职务";
					dv.Table.Columns["telephone"].Caption = "电话";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["membertype"].Caption = "关系类型";
					dv.Table.Columns["sex"].Caption = "性别";
					dv.Table.Columns["birthday"].Caption = "出生日期";
					dv.Table.Columns["address"].Caption = "地址";
				}
			}
			catch(Exception e)
			{ 	
				// On failure the view stays null, so callers must check the result before using
				// it.
				this.ProcessException("检索数据集失败",e.Message);
			}

			return dv;
		}//end QueryByCondition


		/// <summary>
		/// 根据主键检索员工家属信息。
		/// </summary>
		/// <returns>是否检索成功</returns>
		public virtual bool Retrieve()
		{
			bool bResult =false;

			try
			{

				String aSQL;
				
				aSQL = "SELECT familymemberid,employeeid,membername,relationship,workplace,postion,telephone,description,membertype,sex,birthday,address FROM t_familymember WHERE familymemberid=";
				// The key comes from FAMILYMEMBERID, so set it or IDValue before calling; the
				// value is passed through StringConvert.ToSqlString and wrapped in single quotes.
				aSQL +="'"+StringConvert.ToSqlString(this.FAMILYMEMBERID)+"'";
			
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(aSQL);

				// A null result means no row matched; the fields are left as they were and the
				// method returns false.
				if(objs != null)
				{
					// Indexes follow the order of the SELECT list above. Each value goes through
					// ToString, and DBNull.ToString returns an empty string, so a database NULL
					// arrives as empty text and a later Update writes '' for it instead of
					// skipping the column.
					this.FAMILYMEMBERID = objs[0].ToString();
					this.EMPLOYEEID = objs[1].ToString();
					this.MEMBERNAME = objs[2].ToString();
					this.RELATIONSHIP = objs[3].ToString();
					this.WORKPLACE = objs[4].ToString();
					this.POSTION = objs[5].ToString();
					this.TELEPHONE = objs[6].ToString();
					this.DESCRIPTION = objs[7].ToString();
					this.MEMBERTYPE = objs[8].ToString();
					this.SEX = objs[9].ToString();
					this.BIRTHDAY = objs[10].ToString();
					this.ADDRESS = objs[11].ToString();
					bResult = true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			
			return bResult;

		}//end retrieve

		/// <summary>
		/// 根据指定的条件得到员工家属信息表的记录数。
		/// </summary>
		/// <param name="strWhere">SQL语句 Where部分</param>
		/// <returns>获取查询结果的记录数</returns>
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{

				String aSQL;
				
				aSQL = "SELECT COUNT(*) FROM t_familymember";
		
				if(strWhere != null && strWhere.Length !=0)
				{
					aSQL +=" WHERE "+strWhere;
				}
			
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(aSQL);
                // The single value is the COUNT(*) result, whose text is parsed back to an int.
                if (objs != null)
                {
                    return System.Convert.ToInt32(objs[0].ToString());
                }
			}
			catch(Exception e)
			{ 	
				this.ProcessException("根据条件查询记录数失败",e.Message);
			}

			// -1 stands for a failure or no row returned, which keeps it distinct from a genuine
			// count of 0.
			return -1;
		}//end GetCountByCondition

		/// <summary>
		/// 根据主键删除员工家属信息表的一条记录。
		/// </summary>
		/// <returns>删除记录是否成功</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// A missing key returns false without touching the database or raising the error
			// event.
			if(this.FAMILYMEMBERID == null || this.FAMILYMEMBERID.Length ==0)
				return bResult;
	
			try
			{
				String aSQL;

				aSQL = "DELETE FROM t_familymember WHERE familymemberid=";
				aSQL +="'"+StringConvert.ToSqlString(this.FAMILYMEMBERID)+"'";
				DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);
				// True means the statement ran without error, not that a row was found; the
				// affected-row count is not checked.
				bResult = true;
			}
			catch(Exception e)
			{
				this.ProcessException("删除记录失败",e.Message);
			}
			
			return bResult;
		}//end delete

		/// <summary>
		/// 根据指定的条件删除员工家属信息表的记录。
		/// </summary>
		/// <param name="strWhere">SQL语句的Where部分</param>
		/// <returns>删除记录是否成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
	
			try
			{
				String aSQL;

				aSQL = "DELETE FROM t_familymember";
				
				// With a null or empty condition the statement has no WHERE clause and removes
				// every row of the table.
				if(strWhere != null && strWhere.Length !=0)
				{
					aSQL +=" WHERE "+strWhere;
				}
			
				DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);
				bResult = true;
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			
			return bResult;

		}//end DeleteByCondition

		/// <summary>
		/// 根据指定的ID值修改员工家属信息表的一行记录。
		/// 如果没有指定ID值，则会新增一条记录到数据表中。
		/// </summary>
		/// <returns>修改或新增的成功与失败</returns>
		public virtual bool Update()
		{
			bool bResult = false;

			// No key means the record is new: Insert assigns a key from NewID and adds the row
			// instead.
			if ( this.FAMILYMEMBERID == null || this.FAMILYMEMBERID.Trim().Length == 0 )
			{
				return this.Insert();
			}

			String aSQL = "UPDATE t_familymember SET ";
		
			if(this.FAMILYMEMBERID != null && this.FAMILYMEMBERID.Trim().Length !=0)
			{
				// The key is written first so every later column can be prefixed with a comma.
				// Example: key '7' with only MEMBERNAME set to 'x' gives UPDATE t_familymember SET
				// familymemberid='7',membername='x' WHERE familymemberid='7'.
				aSQL +="familymemberid='"+StringConvert.ToSqlString(this.FAMILYMEMBERID)+"'";
			}
		
			// Null fields are left out and keep their database values; an empty string is not null
			// and is written as ''.
			if(this.EMPLOYEEID != null)
			{
				aSQL +=",";
				aSQL +="employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if(this.MEMBERNAME != null)
			{
				aSQL +=",";
				aSQL +="membername='"+StringConvert.ToSqlString(this.MEMBERNAME)+"'";
			}
			if(this.RELATIONSHIP != null)
			{
				aSQL +=",";
				aSQL +="relationship='"+StringConvert.ToSqlString(this.RELATIONSHIP)+"'";
			}
			if(this.WORKPLACE != null)
			{
				aSQL +=",";
				aSQL +="workplace='"+StringConvert.ToSqlString(this.WORKPLACE)+"'";
			}
			if(this.POSTION != null)
			{
				aSQL +=",";
				aSQL +="postion='"+StringConvert.ToSqlString(this.POSTION)+"'";
			}
			if(this.TELEPHONE != null)
			{
				aSQL +=",";
				aSQL +="telephone='"+StringConvert.ToSqlString(this.TELEPHONE)+"'";
			}
			if(this.DESCRIPTION != null)
			{
				aSQL +=",";
				aSQL +="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			if(this.MEMBERTYPE != null)
			{
				aSQL +=",";
				aSQL +="membertype='"+StringConvert.ToSqlString(this.MEMBERTYPE)+"'";
			}
			if(this.SEX != null)
			{
				aSQL +=",";
				aSQL +="sex='"+StringConvert.ToSqlString(this.SEX)+"'";
			}
			if(this.BIRTHDAY != null)
			{
				aSQL +=",";
				aSQL +="birthday='"+StringConvert.ToSqlString(this.BIRTHDAY)+"'";
			}
			if(this.ADDRESS != null)
			{
				aSQL +=",";
				aSQL +="address='"+StringConvert.ToSqlString(this.ADDRESS)+"'";
			}

			aSQL +=" WHERE familymemberid='"+StringConvert.ToSqlString(this.FAMILYMEMBERID)+"'";
	
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);
				bResult = true;
			}
			catch(Exception e)
			{
				this.ProcessException("更新记录失败",e.Message);					
			}

			return bResult;
		}//end update

		/// <summary>
		/// 批量修改数据表的更新处理。
		/// </summary>
		/// <param name="dv">需要更新到数据库的DataView</param>
		/// <returns></returns>
		public virtual bool UpdateRows(DataView dv)
		{
			// Writes a view's pending changes in one transaction, first modified rows, then added
			// rows, then deleted rows, each pass found by switching RowStateFilter.
			bool bResult = false;
			try
			{
				ArrayList aList=new ArrayList();
				
				// The column list holds each name from FamilyMemberEnColumn.Columns that exists in
				// the view's table, minus familymemberid, which is handled on its own as the key.
				for(int i=0 ; i<FamilyMemberEnColumn.Columns.Length ; i++)
				{
					if (FamilyMemberEnColumn.Columns[i] != "familymemberid" && dv.Table.Columns[FamilyMemberEnColumn.Columns[i]] != null)
					{
						aList.Add(FamilyMemberEnColumn.Columns[i]);
					}
				}		

				DBAccessFactory.GetDBAccess().BeginTransaction();


				//Update 
				string aSQL;
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int j = 0 ; j < dv.Count ; j++)
				{
					// Modified rows whose key is empty or only whitespace are skipped rather than
					// updated.
					if (dv[j]["familymemberid"].ToString().Trim().Length != 0)
					{
						aSQL = "UPDATE t_familymember SET ";
						for(int i = 0 ; i < aList.Count ; i++)
						{
							if(i>0)
							{
								aSQL += ",";
							}
							// Blank or whitespace values become SQL null; other values are trimmed
							// before quoting, so leading and trailing spaces are not saved.
							if ( dv[j][aList[i].ToString()].ToString().Trim().Length == 0)
							{						
								aSQL+= aList[i] + "=null";
							}
							else
							{
								aSQL+= aList[i] + "='" +  StringConvert.ToSqlString(dv[j][aList[i].ToString()].ToString().Trim()) + "'";
							}
						}
						aSQL+=" WHERE familymemberid='"+StringConvert.ToSqlString(dv[j]["familymemberid"].ToString()) +"'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);		
					}	
	
				}
				dv.RowStateFilter = DataViewRowState.Added;
				//Insert 		
				for(int j = 0 ; j < dv.Count ; j++)
				{
						// familymemberid is listed first by hand because it was left out of the
						// column list.
						aSQL ="INSERT INTO t_familymember ("+"familymemberid" ; 
						for(int i = 0 ; i < aList.Count ; i++)
						{
							aSQL+=",";
							aSQL += aList[i] ;
						}
						if ( dv[j]["familymemberid"].ToString().Length == 0 ) //familymemberid is empty and not identity 
						{
							// The generated key is written back into the row, so after the commit
							// the caller's view shows the id the database received.
							dv[j]["familymemberid"] = NewID;
						}
						aSQL+=") VALUES ('"+StringConvert.ToSqlString(dv[j]["familymemberid"].ToString())+"'" ;
						for(int i = 0 ; i < aList.Count ; i++)
						{
							aSQL+= ",";
							// The blank test trims, but a non-blank value is stored untrimmed
							// here, unlike in the update pass.
							if ( dv[j][aList[i].ToString()].ToString().Trim().Length == 0)
							{						
								aSQL+= "null";
							}
							else
							{
								aSQL+= "'" +  StringConvert.ToSqlString(dv[j][aList[i].ToString()].ToString()) + "'";
							}
						}
						aSQL+=")";

						DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);					

				} //insert end		
				// Under this filter each row shows its original values, which is where the key of
				// a deleted row is read from.
				dv.RowStateFilter = DataViewRowState.Deleted;
				//delete
				for(int j = 0 ; j < dv.Count ; j++)
				{
					// This overwrites the object's own key, so after the call FAMILYMEMBERID holds
					// the last deleted id.
					this.IDValue = dv[j]["familymemberid"].ToString();
				
					// Delete catches its own errors and returns false; throwing here turns that
					// into a rollback of the whole batch.
					if(!this.Delete()) throw new Exception("删除记录失败");

				} //delete end
				
				// Commit comes before AcceptChanges so row states are cleared only once the
				// database holds every change; AcceptChanges then drops deleted rows from the
				// table and marks added and modified rows unchanged.
				DBAccessFactory.GetDBAccess().EndTransaction(true);						

				//All have been changed in database
				dv.Table.AcceptChanges();
				bResult = true;
				
			}
			catch(Exception e)
			{
				// Any failure rolls back every statement of this batch, and the view keeps its
				// pending row states because AcceptChanges was skipped.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);					
			}
			// Runs on both paths to put the filter back to current rows, since the passes above
			// leave it on Deleted or wherever they stopped.
			dv.RowStateFilter =DataViewRowState.CurrentRows;
			return bResult;
		}//end UpdateRows

		/// <summary>
		/// 新增一行记录到员工家属信息表。
		/// </summary>
		/// <returns>新增的成功与失败</returns>
		public virtual bool Insert()
		{
			bool bResult = false;
			
			//Before insert one record we must  get a id .
			this.FAMILYMEMBERID = this.NewID;

			// FAMILYMEMBERID was just replaced by NewID, so a key set before the call is discarded
			// unless it was given through the NewID setter; after the call FAMILYMEMBERID holds
			// the new key.
			String aSQL = "INSERT INTO t_familymember(" ;
			String aValue = ") VALUES (";


			if(this.FAMILYMEMBERID !=null && this.FAMILYMEMBERID.Trim().Length !=0)
			{
				aSQL +="familymemberid";
				aValue += "'"+StringConvert.ToSqlString(this.FAMILYMEMBERID)+"'";
			}
		
			// Example: key '12' with only SEX set to 'M' builds INSERT INTO
			// t_familymember(familymemberid,sex) VALUES ('12','M'); null fields are omitted,
			// leaving those columns to the database.
			if(this.EMPLOYEEID != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="employeeid";
				aValue +="'"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if(this.MEMBERNAME != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="membername";
				aValue +="'"+StringConvert.ToSqlString(this.MEMBERNAME)+"'";
			}
			if(this.RELATIONSHIP != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="relationship";
				aValue +="'"+StringConvert.ToSqlString(this.RELATIONSHIP)+"'";
			}
			if(this.WORKPLACE != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="workplace";
				aValue +="'"+StringConvert.ToSqlString(this.WORKPLACE)+"'";
			}
			if(this.POSTION != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="postion";
				aValue +="'"+StringConvert.ToSqlString(this.POSTION)+"'";
			}
			if(this.TELEPHONE != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="telephone";
				aValue +="'"+StringConvert.ToSqlString(this.TELEPHONE)+"'";
			}
			if(this.DESCRIPTION != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="description";
				aValue +="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			if(this.MEMBERTYPE != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="membertype";
				aValue +="'"+StringConvert.ToSqlString(this.MEMBERTYPE)+"'";
			}
			if(this.SEX != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="sex";
				aValue +="'"+StringConvert.ToSqlString(this.SEX)+"'";
			}
			if(this.BIRTHDAY != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="birthday";
				aValue +="'"+StringConvert.ToSqlString(this.BIRTHDAY)+"'";
			}
			if(this.ADDRESS != null)
			{
				aSQL +=",";
				aValue +=",";
				aSQL +="address";
				aValue +="'"+StringConvert.ToSqlString(this.ADDRESS)+"'";
			}

			aSQL +=aValue+")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);
				bResult =true;
			}
			catch(Exception e)
			{
				this.ProcessException("插入记录失败",e.Message);					
			}

			return bResult;
		}//end Insert

		/// <summary>
		/// 批量修改数据表的插入新增处理。
		/// </summary>
		/// <param name="dv">需要更新到数据库的DataView</param>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv)
		{
			// Inserts every row the view currently shows, whatever its row state, in one
			// transaction; unlike UpdateRows the column list keeps familymemberid, so the key is
			// written in its place in that list.
			bool bResult = false;
			try
			{
				ArrayList aList=new ArrayList();
				
				for(int i=0 ; i<FamilyMemberEnColumn.Columns.Length ; i++)
				{
					if (dv.Table.Columns[FamilyMemberEnColumn.Columns[i]] != null)
					{
						aList.Add(FamilyMemberEnColumn.Columns[i]);
					}
				}		

				DBAccessFactory.GetDBAccess().BeginTransaction();


				//Insert 
				string aSQL;
				for(int j = 0 ; j < dv.Count ; j++)
				{
						aSQL ="INSERT INTO t_familymember (";
						for(int i = 0 ; i < aList.Count ; i++)
						{
							if(i>0)
							{
								aSQL+=",";
							}
							aSQL += aList[i] ;
						}
						aSQL+=") VALUES (";
						// A missing key is filled from NewID before the values are built, so the
						// new id appears both in the statement and in the row.
						if ( dv[j]["familymemberid"]== null || dv[j]["familymemberid"].ToString().Length == 0) //if id is empty and not identity 
						{
							dv[j]["familymemberid"] = NewID;
						}		
				
						for(int i = 0 ; i < aList.Count ; i++)
						{
							if(i>0)
							{
								aSQL+= ",";
							}
							// Blank or whitespace values become SQL null; other values are quoted
							// untrimmed.
							if ( dv[j][aList[i].ToString()].ToString().Trim().Length == 0)
							{						
								aSQL+= "null";
							}
							else
							{
								aSQL+= "'" +  StringConvert.ToSqlString(dv[j][aList[i].ToString()].ToString()) + "'";
							}
						}
						aSQL+=")";

						DBAccessFactory.GetDBAccess().ExecNonQuery(aSQL);					

				} //insert end		
				
				DBAccessFactory.GetDBAccess().EndTransaction(true);						

				//All have been changed in database
				dv.Table.AcceptChanges();
				bResult = true;
				
			}
			catch(Exception e)
			{
				// A failure rolls back every insert of the batch and skips AcceptChanges, but keys
				// already filled in from NewID stay in the rows.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);					
			}
			return bResult;
		}//end InsertRows

		#endregion //end of 自动生成的成员函数
	}
}
