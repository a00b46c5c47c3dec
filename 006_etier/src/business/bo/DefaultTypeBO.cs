/*
 * Maps rows of the u_type table to and from an object with eight string properties: a key, a name,
 * two linking ids, three free attributes and a description. SQL text is built by concatenation and
 * run through the object returned by DBAccessFactory.GetDBAccess(). Retrieve, Delete, Update and
 * Insert key on TYPEID. QueryByCondition, GetCountByCondition and DeleteByCondition take a raw
 * WHERE fragment, while UpdateRows and InsertRows write a DataView in one transaction. Exceptions
 * from the database calls are raised as FireBusinessError, which the constructor wires to
 * Log.AddLog, and callers see only false, -1 or a null view.
 */
using System;
using System.Data;
using System.Collections;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	/// <summary> 
	/// DefaultTypeBO 业务逻辑类
	/// </summary>
	public class DefaultTypeBO : DefaultTypeBI,BusinessInterface
	{
		#region private variables
		/// <summary>
		/// Backing field for both TYPEID and IDValue, so setting either one changes the key used by
		/// Retrieve, Delete and Update.
		/// </summary>
		private string typeid;
		private string typename;
		private string kindid;
		private string parenttypeid;
		private string attr1;
		private string attr2;
		private string attr3;
		private string description;
		/// <summary>
		/// One-shot key override read by NewID: once a value is set here, the next read returns it
		/// and clears this field.
		/// </summary>
		private string newid;
		#endregion

		/// <summary> 
		/// 方法事件：当业务层处理出错时引发
		/// </summary>
 		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the column captions unless
		/// IsShowChineseColumnName is turned off.
		/// </summary>
		private bool bChinese = true;

		#region DefaultTypeBO 类的构造函数
		public DefaultTypeBO()
		{
			// Subscribing here means ProcessException always has at least this handler when it
			// raises the event.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);            
		}
		#endregion

		#region 业务逻辑类私有函数
		/// <summary> 
		/// 业务逻辑类的异常处理（采用事件引发方式进行处理）
		/// </summary>
		/// <param name="strOperateInfo"></param> 关于异常的补充信息
		/// <param name="strErrMsg"></param> 异常的实际错误信息
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The operation text and the exception message go to the handler together, and the
			// calling method then returns its failure value.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		#region 处理对业务异常的捕获情况
		/// <summary> 
		/// 接收异常信息的方法
		/// </summary>
		/// <param name="sender"></param> 事件引发者自身
		/// <param name="e"></param> 事件传输的自定义消息类
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only e.ErrMsg is logged; the operation text in the same argument is dropped by this
			// handler.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#endregion

		#region 公用属性
		/// <summary>
		/// 属性说明：TYPEID(typeid)
		/// </summary>
		public string TYPEID
		{
			set
			{
				typeid = value;
			}
			get
			{
				return typeid;
			}
		}

		/// <summary>
		/// 属性说明：TYPENAME(typename)
		/// </summary>
		public string TYPENAME
		{
			set
			{
				typename = value;
			}
			get
			{
				return typename;
			}
		}

		/// <summary>
		/// 属性说明：KINDID(kindid)
		/// </summary>
		public string KINDID
		{
			set
			{
				kindid = value;
			}
			get
			{
				return kindid;
			}
		}

		/// <summary>
		/// 属性说明：PARENTTYPEID(parenttypeid)
		/// </summary>
		public string PARENTTYPEID
		{
			set
			{
				parenttypeid = value;
			}
			get
			{
				return parenttypeid;
			}
		}

		/// <summary>
		/// 属性说明：ATTR1(attr1)
		/// </summary>
		public string ATTR1
		{
			set
			{
				attr1 = value;
			}
			get
			{
				return attr1;
			}
		}

		/// <summary>
		/// 属性说明：ATTR2(attr2)
		/// </summary>
		public string ATTR2
		{
			set
			{
				attr2 = value;
			}
			get
			{
				return attr2;
			}
		}

		/// <summary>
		/// 属性说明：ATTR3(attr3)
		/// </summary>
		public string ATTR3
		{
			set
			{
				attr3 = value;
			}
			get
			{
				return attr3;
			}
		}

		/// <summary>
		/// 属性说明：DESCRIPTION(description)
		/// </summary>
		public string DESCRIPTION
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}

		/// <summary>
		/// 用于指定是否需要显示中文的列标题
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}

		/// <summary>
		/// 主键对应的数据库列名的值
		/// </summary>
		public string IDValue
		{
			set
			{
				// Alias for TYPEID used by UpdateRows when it deletes rows, which leaves the last
				// deleted row's id in this object.
				typeid = value;
			}
			get
			{
				return typeid;
			}
		}
		#endregion

		#region ID的属性设置和读取
		public string NewID
		{
			set
			{
				newid =  value;
			}
			get
			{
				// With no preset value, every read asks the database layer for a new u_type id, so
				// reading twice gives two different ids.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_type");
				}
				else
				{
					string id = newid;
					newid = null;
					return id;
				}
			}
		}
		#endregion

		#region 公用方法
		/// <summary> 
		/// 按条件检索，返回用于界面显示的数据视图
		/// </summary>
		/// <param name="strWhere"></param> 检索条件
		/// <returns>返回DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				// Column order here fixes the column order of the returned view and matches the
				// index order used in Retrieve.
				string strSql="SELECT typeid,typename,kindid,parenttypeid,attr1,attr2,attr3,description FROM "
					+"u_type";

				// A null or empty condition drops the WHERE clause and returns every row.
				if (strWhere != null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_type");

				//转换列标题为中文，仅当参数被设置时才进行
				if (IsShowChineseColumnName)
				{
					// Only captions change; code that indexes the view by column name still uses
					// typeid, kindid and so on.
					dv.Table.Columns["typeid"].Caption = "小类编号";
					dv.Table.Columns["typename"].Caption = "小类名称";
					dv.Table.Columns["kindid"].Caption = "大类编号";
					dv.Table.Columns["parenttypeid"].Caption = "上级小类编号";
					dv.Table.Columns["attr1"].Caption = "自定义属性一";
					dv.Table.Columns["attr2"].Caption = "自定义属性二";
					dv.Table.Columns["attr3"].Caption = "自定义属性三";
					dv.Table.Columns["description"].Caption = "描述";
				}
			}
			catch (Exception dbe)
			{
				ProcessException("检索数据集失败",dbe.Message);
			}
			// Stays null when the query or the caption step throws, so callers must check for
			// null.
			return dv;
		}

		/// <summary> 
		/// 根据对象本身的属性进行操作，通过检查主键进行检索
		/// </summary>
		/// <returns>如果检索的记录存在，返回true，否则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bExist = false;
			try
			{
				// The key is the current TYPEID. On a match, all eight properties are overwritten
				// from indexes 0 to 7, in this SELECT's order.
				string strSql="SELECT typeid,typename,kindid,parenttypeid,attr1,attr2,attr3,description FROM "
					+"u_type WHERE typeid='" + StringConvert.ToSqlString(TYPEID) + "'";
				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// With no row found, the properties are left unchanged and false is returned.
				if (obj != null)
				{
					// A database NULL turns into an empty string through DBNull.ToString(), so
					// none of the eight properties ends up null.
					TYPEID= obj[0].ToString();
					TYPENAME= obj[1].ToString();
					KINDID= obj[2].ToString();
					PARENTTYPEID= obj[3].ToString();
					ATTR1= obj[4].ToString();
					ATTR2= obj[5].ToString();
					ATTR3= obj[6].ToString();
					DESCRIPTION= obj[7].ToString();
					bExist = true;
				}
			}
			catch (Exception dbe)
			{
				ProcessException("检索单条记录失败",dbe.Message);
			}
			return bExist;
		}	

		/// <summary>
		/// 按条件进行统计计算
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Returns the count read from the single result row, or -1 when there is no row or
				// the query throws.
				string strSql="SELECT COUNT(*) FROM u_type";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql=strSql + " WHERE "+strWhere;
				}
				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (obj != null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch (Exception dbe)
			{
				ProcessException("根据条件删除记录失败",dbe.Message);
			}
			return -1;
		}

		/// <summary> 
		/// 根据对象的主键删除记录
		/// </summary>
		/// <returns>如果成功则返回true，否则返回false</returns>
		public virtual bool Delete()
		{
			bool bSuc = false;
			// A null or empty key returns false without touching the database.
			if (TYPEID != null && TYPEID.Length > 0)
			{
				try
				{
					string strSql="DELETE FROM u_type WHERE "
						+"typeid='" + StringConvert.ToSqlString(TYPEID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSuc = true;
				}
				catch (Exception dbe)
				{
					ProcessException("删除记录失败",dbe.Message);
				}
			}
			return bSuc;
		}

		/// <summary> 
		/// 按条件删除多条记录
		/// </summary>
		/// <param name="strWhere"></param> 删除条件
		/// <returns>如果成功则返回true，否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuc = false;
			try
			{				
				string strSql="DELETE FROM u_type";
				// A null or empty condition drops the WHERE clause, so every row of u_type is
				// deleted.
				if (strWhere != null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuc = true;
			}
			catch (Exception dbe)
			{
				ProcessException("根据条件删除记录失败",dbe.Message);
			}
			return bSuc;
		}

		/// <summary> 
		/// 保存或更新对象属性值
		/// </summary>
		/// <returns>新增或更新成功返回true,否则返回false</returns>
		public virtual bool Update()
		{
			bool bSuc = false;
			// A blank TYPEID sends the call to Insert instead, so this one method both creates and
			// updates records.
			if(TYPEID!=null && TYPEID.Trim().Length>0)
			{
				string strUpdate="UPDATE u_type SET ";
				if(TYPEID!=null && TYPEID.Trim().Length>0)
				{
					strUpdate=strUpdate+"typeid="+"'"+StringConvert.ToSqlString(TYPEID)+"'";
				}
				// Null properties are left out of SET, so their columns keep their stored values.
				// An empty TYPENAME, ATTR1, ATTR2, ATTR3 or DESCRIPTION is still written as an
				// empty string.
				if(TYPENAME!=null)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"typename="+"'"+StringConvert.ToSqlString(TYPENAME)+"'";
				}
				// KINDID and PARENTTYPEID are also skipped when they are blank after trimming. For
				// example, with KINDID set to a single space the statement keeps the stored
				// kindid.
				if(KINDID!=null && KINDID.Trim().Length>0)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"kindid="+"'"+StringConvert.ToSqlString(KINDID)+"'";
				}
				if(PARENTTYPEID!=null && PARENTTYPEID.Trim().Length>0)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"parenttypeid="+"'"+StringConvert.ToSqlString(PARENTTYPEID)+"'";
				}
				if(ATTR1!=null)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"attr1="+"'"+StringConvert.ToSqlString(ATTR1)+"'";
				}
				if(ATTR2!=null)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"attr2="+"'"+StringConvert.ToSqlString(ATTR2)+"'";
				}
				if(ATTR3!=null)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"attr3="+"'"+StringConvert.ToSqlString(ATTR3)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strUpdate+=",";
					strUpdate=strUpdate+"description="+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				// The row is matched on the same TYPEID that the SET clause writes first.
				strUpdate=strUpdate+" WHERE typeid='"+StringConvert.ToSqlString(TYPEID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					bSuc = true;
				}
				catch (Exception dbe)
				{
					ProcessException("更新记录失败",dbe.Message);
				}
			}
			else
			{
				bSuc = Insert();
			}
			return bSuc;
		}

		/// <summary> 
		/// 更新多条记录
		/// </summary>
		/// <param name="dv"></param> 保存数据的DataView
		/// <returns>成功则返回true,否则返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSuc = false;
			try
			{
				//获取所有的列存储于ArrayList中
				ArrayList al = new ArrayList();
				// Only names from TypeEnColumn.Columns that exist in the view's table are used,
				// and this list fixes the column order of every statement below.
				for(int i=0;i<TypeEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[TypeEnColumn.Columns[i]]!=null)
					{
						al.Add(TypeEnColumn.Columns[i]);
					}
				}

				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//将DataTable中被修改的数据批量更新（操作数据库）
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;  
				string strSql;
				// Under the ModifiedCurrent filter only edited rows are visible, with their
				// current values. Rows with a blank typeid produce no statement.
				for (int x=0;x<dv.Count;x++)
				{
					if (dv[x]["typeid"].ToString().Trim().Length > 0)
					{
						#region 构造SQL语句（修改）
						strSql="UPDATE u_type SET ";
						for (int y=0;y<al.Count;y++)
						{
							if (y>0)
							{
								strSql+=",";
							}
							// Blank values become SQL null, and others are trimmed. Here the blank
							// check applies to kindid and parenttypeid like any other column,
							// unlike the single-record Update.
							if (dv[x][al[y].ToString()].ToString().Trim().Length == 0)
							{
								strSql =strSql+ al[y]+"=null";
							}
							else
							{
								strSql =strSql+ al[y]+"='"+StringConvert.ToSqlString(dv[x][al[y].ToString()].ToString().Trim()) +"'";
							}
						}
						// The key used is the row's current typeid value.
						strSql+=" WHERE typeid='" + StringConvert.ToSqlString(dv[x]["typeid"].ToString())+"'";
						#endregion

						//执行SQL语句
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
	
				}

				//将DataTable中新增的数据批量插入到数据库中去（操作数据库）
				dv.RowStateFilter = DataViewRowState.Added;  
				// With the Added filter only new rows are visible. Blank values become null, and
				// non-blank values are written untrimmed.
				for (int x=0;x<dv.Count;x++)
				{
					#region 构造SQL语句（插入）
					strSql="INSERT INTO u_type (";
					for (int y=0;y<al.Count;y++)
					{
						if (y>0)
						{
							strSql+=",";
						}
						strSql+=al[y];
					}
					strSql+=") VALUES (";
					// A new row without a typeid gets one from NewID, written back into the
					// DataRow so the caller sees the saved key.
					if (dv[x]["typeid"].ToString().Length==0)
					{
						dv[x]["typeid"]=NewID;
					}
					for(int y=0;y<al.Count;y++)
					{
						if (y>0)
						{
							strSql+=",";
						}
						if (dv[x][al[y].ToString()].ToString().Trim().Length == 0)
						{
							strSql+="null";
						}
						else
						{
							strSql=strSql+"'"+ StringConvert.ToSqlString(dv[x][al[y].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					#endregion

					//执行SQL语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				//将DataTable中删除的数据批量删除（操作数据库）
				dv.RowStateFilter = DataViewRowState.Deleted;  
				for (int x=0;x<dv.Count;x++)
				{
					// With the Deleted filter, the row view gives the deleted row's original
					// values, so the old typeid is still readable.
					IDValue=dv[x]["typeid"].ToString(); 
					// There is no empty-id check here. A deleted row with a blank typeid makes
					// Delete return false, and the throw below then rolls back the whole batch.
					if (!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
					
				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Reached only after the commit; any exception in the three passes leads to the
				// rollback instead.
				bSuc = true;
			}
			catch (Exception dbe)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",dbe.Message);
			}
			//过滤不改变的数据
			dv.RowStateFilter = DataViewRowState.CurrentRows; 
			// Both paths have reset the filter to CurrentRows, so the caller's view again shows
			// all live rows.
			return bSuc;
		}
		#endregion

		#region 实现私有方法
		/// <summary> 
		/// 将对象存储到数据库中（新增加的记录）
		/// </summary>
		/// <returns>新增成功返回true,否则返回false</returns>
		public virtual bool Insert()
		{
			bool bSuc = false;
			// Always replaces TYPEID with a value from NewID, so any key the caller set is
			// overwritten unless a value was preset through NewID.
			TYPEID=NewID;
			string strInsert="INSERT INTO u_type(";
			string strValue=") VALUES (";
			// The typeid column appears only for a non-blank key. Every later column is prefixed
			// with a comma, null properties are left out, and blank KINDID or PARENTTYPEID values
			// are left out too.
			if(TYPEID!=null && TYPEID.Trim().Length>0)
			{
				strInsert+="typeid";
				strValue=strValue+"'"+StringConvert.ToSqlString(TYPEID)+"'";
			}
			if(TYPENAME!=null)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="typename";
				strValue=strValue+"'"+StringConvert.ToSqlString(TYPENAME)+"'";
			}
			if(KINDID!=null && KINDID.Trim().Length>0)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="kindid";
				strValue=strValue+"'"+StringConvert.ToSqlString(KINDID)+"'";
			}
			if(PARENTTYPEID!=null && PARENTTYPEID.Trim().Length>0)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="parenttypeid";
				strValue=strValue+"'"+StringConvert.ToSqlString(PARENTTYPEID)+"'";
			}
			if(ATTR1!=null)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="attr1";
				strValue=strValue+"'"+StringConvert.ToSqlString(ATTR1)+"'";
			}
			if(ATTR2!=null)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="attr2";
				strValue=strValue+"'"+StringConvert.ToSqlString(ATTR2)+"'";
			}
			if(ATTR3!=null)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="attr3";
				strValue=strValue+"'"+StringConvert.ToSqlString(ATTR3)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strInsert+=",";
				strValue+=",";
				strInsert+="description";
				strValue=strValue+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// This joins the two lists, giving INSERT INTO u_type(typeid,…) VALUES ('…',…).
			strInsert=strInsert+strValue+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strInsert);
				bSuc = true;
			}
			catch (Exception dbe)
			{
				ProcessException("插入记录失败",dbe.Message);
			}
			return bSuc;
		}		

		/// <summary> 
		/// 新增多条记录
		/// </summary>
		/// <param name="dv"></param> 需要新增的记录载体
		/// <returns>新增成功则返回true,否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuc = false;
			try
			{
				//获取所有的列存储于ArrayList中
				ArrayList al = new ArrayList();
				// The column list is built as in UpdateRows, from the names in
				// TypeEnColumn.Columns that exist in the table.
				for(int i=0;i<TypeEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[TypeEnColumn.Columns[i]]!=null)
					{
						al.Add(TypeEnColumn.Columns[i]);
					}
				}

				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//将DataTable中新增的数据批量插入到数据库中去（操作数据库）
				string strSql;
				// No RowStateFilter is set, so every row the view currently shows is inserted,
				// whatever its state.
				for (int x=0;x<dv.Count;x++)
				{
					#region 构造SQL语句（插入）
					strSql="INSERT INTO u_type (";
					for (int y=0;y<al.Count;y++)
					{
						if (y>0)
						{
							strSql+=",";
						}
						strSql+=al[y];
					}
					strSql+=") VALUES (";
					// A missing or empty typeid is filled from NewID before the VALUES list is
					// built. The id is stored in the row, so it goes into the statement and back
					// to the caller.
					if (dv[x]["typeid"]== null || dv[x]["typeid"].ToString().Length==0)
					{
						dv[x]["typeid"]=NewID;
					}
					for(int y=0;y<al.Count;y++)
					{
						if (y>0)
						{
							strSql+=",";
						}
						if (dv[x][al[y].ToString()].ToString().Trim().Length == 0)
						{
							strSql+="null";
						}
						else
						{
							strSql=strSql+"'"+ StringConvert.ToSqlString(dv[x][al[y].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					#endregion

					//执行SQL语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
					
				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuc = true;
			}
			catch (Exception dbe)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// Any failure rolls back all inserts from this call, so the view's rows are saved
				// together or not at all.
				ProcessException("新增多条记录失败",dbe.Message);
			}
			return bSuc;
		}
		#endregion
	}
}
