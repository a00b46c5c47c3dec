/*
 * Maps one row of table t_piecepaydetail to a set of string properties, and reads and writes that
 * row with SQL text built by concatenation and run through DBAccessFactory.GetDBAccess().
 * Single-row work is keyed on PIECEPAYDETAILID: Retrieve fills the properties from it, Update
 * rewrites that row or falls back to Insert when there is no key, and Delete removes it.
 * UpdateRows and InsertRows send a whole DataView in one transaction, drawing fresh keys from
 * NewID and reusing Delete for removed rows. Most failures are caught, reported through
 * ProcessException to a logging handler, and show up only as a false, null or -1 return value.
 */
using System;
using System.Collections;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using salary.business.bi;
namespace salary.business.bo
{
	/// <summary>
	/// 计件明细业务对象。
	/// </summary>
	public class DefaultPiecepayDetailBO:salary.business.bi.DefaultPiecepayDetailBI
	{
		/// <summary>
		/// Every column value is held as a string, whatever its type in the table; the SQL methods
		/// quote each one, and Retrieve fills them with ToString of each column.
		/// </summary>
		private string piecepaydetailid;
		private string piecepaycardid;
		private string piecepaydetaildate;
		private string productprocedureid;
		private string unitprice;
		private string badprice;
		private string quantity;
		private string badquantity;
		private string adjustcause;
		private string adjustprice;
		private string total;
		private string description;
		/// <summary>
		/// A key handed in through the NewID setter; the NewID getter returns it once and then
		/// clears it, so it serves a single insert.
		/// </summary>
		private string newid;

		/// <summary>
		/// Raised by ProcessException; the constructor attaches OnFireBusinessError, so the logging
		/// handler is on the event from construction on.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless the caller turns this
		/// off.
		/// </summary>
		private bool bChinese=true;

		//定义构造函数

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public DefaultPiecepayDetailBO()
		{
			//添加错误处理函数
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 异常处理
		/// </summary>
		/// <param name="strOperateInfo">操作说明</param>
		/// <param name="strErrMsg">详细出错信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Hands the detail message and the operation label to the handlers of
			// FireBusinessError; the methods call this from their catch blocks instead of
			// rethrowing.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}	

		/// <summary>
		/// 缺省异常处理模块，将错误信息写到日志中
		/// </summary>
		/// <param name="sender">触发事件对象</param>
		/// <param name="e">事件状态</param>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// Only e.ErrMsg is written to the log.
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// 计件明细编号
		/// </summary>
		public string PIECEPAYDETAILID
		{
			set
			{
				piecepaydetailid=value;
			}
			get
			{
				return piecepaydetailid;
			}
		}

		/// <summary>
		/// 计件卡编号
		/// </summary>
		public string PIECEPAYCARDID
		{
			set
			{
				piecepaycardid=value;
			}
			get
			{
				return piecepaycardid;
			}
		}

		/// <summary>
		/// 计件明细日期
		/// </summary>
		public string PIECEPAYDETAILDATE
		{
			set
			{
				piecepaydetaildate=value;
			}
			get
			{
				return piecepaydetaildate;
			}
		}

		/// <summary>
		/// 产品工序编号
		/// </summary>
		public string PRODUCTPROCEDUREID
		{
			set
			{
				productprocedureid=value;
			}
			get
			{
				return productprocedureid;
			}
		}

		/// <summary>
		/// 计件单价
		/// </summary>
		public string UNITPRICE
		{
			set
			{
				unitprice=value;
			}
			get
			{
				return unitprice;
			}
		}

		/// <summary>
		/// 损坏单价
		/// </summary>
		public string BADPRICE
		{
			set
			{
				badprice=value;
			}
			get
			{
				return badprice;
			}
		}

		/// <summary>
		/// 计件数量
		/// </summary>
		public string QUANTITY
		{
			set
			{
				quantity=value;
			}
			get
			{
				return quantity;
			}
		}

		/// <summary>
		/// 损坏数量
		/// </summary>
		public string BADQUANTITY
		{
			set
			{
				badquantity=value;
			}
			get
			{
				return badquantity;
			}
		}

		/// <summary>
		/// 调整原因
		/// </summary>
		public string ADJUSTCAUSE
		{
			set
			{
				adjustcause=value;
			}
			get
			{
				return adjustcause;
			}
		}

		/// <summary>
		/// 调整金额
		/// </summary>
		public string ADJUSTPRICE
		{
			set
			{
				adjustprice=value;
			}
			get
			{
				return adjustprice;
			}
		}

		/// <summary>
		/// 金额
		/// </summary>
		public string TOTAL
		{
			set
			{
				total=value;
			}
			get
			{
				return total;
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			set
			{
				description=value;
			}
			get
			{
				return description;
			}
		}

		/// <summary>
		/// 获取设置是否显示为中文的列名。
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get	{ return bChinese;}
			set	{ bChinese=value;}
		}

		/// <summary>
		/// 获取或设置主键的值。
		/// </summary>
		public string IDValue
		{
			// Reads and writes the same field as PIECEPAYDETAILID, so setting either one changes
			// the key that Retrieve, Update and Delete use.
			set{piecepaydetailid=value;}
			get{return piecepaydetailid;}
		}

		/// <summary>
		/// 获取下一个ID值的建议值。
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With no preset value, each read asks the database layer for a new id for
				// t_piecepaydetail, so two reads make two separate requests.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_piecepaydetail");
				}
				else
				{
					string s=newid;
					// Clearing after the read means a preset key goes to one caller only; the next
					// read goes back to the database layer.
					newid=null;
					return s;
				}
			}
			set
			{
				newid=value;
			}
		}

		/// <summary>
		/// 根据条件检索数据。
		/// </summary>
		/// <param name="strWhere">检索条件。</param>
		/// <returns>检索到的DataView对象。</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//构造查询命令语句
				string strSelect="SELECT piecepaydetailid,piecepaycardid,piecepaydetaildate,productprocedureid,unitprice,badprice,quantity,badquantity,adjustcause,adjustprice,total,description FROM t_piecepaydetail";

				//加入条件
				if (strWhere!=null && strWhere.Length>0)
				{
					// strWhere is appended as raw SQL text; a null or empty condition returns
					// every row of the table.
					strSelect +=" WHERE " + strWhere;
				}
		
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSelect,"t_piecepaydetail");
				// Only Caption changes; ColumnName stays the English field name, which the lookups
				// by name here and in UpdateRows rely on.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["piecepaydetailid"].Caption="计件明细编号";
					dv.Table.Columns["piecepaycardid"].Caption="计件卡编号";
					dv.Table.Columns["piecepaydetaildate"].Caption="计件明细日期";
					dv.Table.Columns["productprocedureid"].Caption="产品工序编号";
					dv.Table.Columns["unitprice"].Caption="计件单价";
					dv.Table.Columns["badprice"].Caption="损坏单价";
					dv.Table.Columns["quantity"].Caption="计件数量";
					dv.Table.Columns["badquantity"].Caption="损坏数量";
					dv.Table.Columns["adjustcause"].Caption="调整原因";
					dv.Table.Columns["adjustprice"].Caption="调整金额";
					dv.Table.Columns["total"].Caption="金额";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception ex)
			{
				// On failure dv is returned as it stood: null if the query threw, or the view
				// already fetched if a caption lookup threw.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
            
		}

		/// <summary>
		/// 根据主键属性检索单个实体。
		/// </summary>
		/// <returns>检索到或者不予检索到。</returns>
		public virtual bool Retrieve()
		{
			bool retrievd=false;

			try
			{
				//构造查询命令语句
				string strSelect="SELECT piecepaydetailid,piecepaycardid,piecepaydetaildate,productprocedureid,unitprice,badprice,quantity,badquantity,adjustcause,adjustprice,total,description FROM t_piecepaydetail WHERE piecepaydetailid='" + StringConvert.ToSqlString(PIECEPAYDETAILID) + "'";

				object[] roles;
				// A null result leaves every property untouched and the method returns false.
				roles=DBAccessFactory.GetDBAccess().QueryOneRecord(strSelect);
				if (roles!=null)
				{
					// The indexes follow the column order of the SELECT above: index 0 is
					// piecepaydetailid and index 11 is description, so both lists must change
					// together.
					PIECEPAYDETAILID=roles[0].ToString();
						
					PIECEPAYCARDID=roles[1].ToString();
						
					PIECEPAYDETAILDATE=roles[2].ToString();
						
					PRODUCTPROCEDUREID=roles[3].ToString();
						
					UNITPRICE=roles[4].ToString();
						
					BADPRICE=roles[5].ToString();
						
					QUANTITY=roles[6].ToString();
						
					BADQUANTITY=roles[7].ToString();
						
					ADJUSTCAUSE=roles[8].ToString();
						
					ADJUSTPRICE=roles[9].ToString();
						
					TOTAL=roles[10].ToString();
						
					DESCRIPTION=roles[11].ToString();
						
					retrievd=true;
				}

			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			// false covers both a missing record and an exception.
			return retrievd;
		}

		/// <summary>
		/// 根据条件找到记录的总数。
		/// </summary>
		/// <param name="strWhere">条件。</param>
		/// <returns>总数。</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//构造命令语句
				string strSql="SELECT COUNT(*) FROM t_piecepaydetail";
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}

				//执行检索.
				object[] o;
				o=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (o!=null)
				{
					// The count is read as text from the first column and parsed; a count of 12
					// comes back as "12" and returns 12.
					return Convert.ToInt32(o[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 stands for failure, either an exception or no row returned, so callers must tell
			// it apart from a real count of 0.
			return -1;
		}

		/// <summary>
		/// 根据主键属性，删除一条记录。
		/// </summary>
		/// <returns>成功或者失败。</returns>
		public virtual bool Delete()
		{
			bool delete=false;

			// Without a key nothing runs and false is returned; the check is only against the
			// empty string, so a key of spaces still reaches the DELETE, while Update trims before
			// testing.
			if(PIECEPAYDETAILID!=null && PIECEPAYDETAILID!="" )
			{
				try
				{
					//构造命令语句
					string sqldelete="DELETE FROM t_piecepaydetail WHERE piecepaydetailid='" + StringConvert.ToSqlString(PIECEPAYDETAILID) + "'";
		
					//执行删除.
					DBAccessFactory.GetDBAccess().ExecNonQuery(sqldelete);
					// true means the statement ran without an exception; nothing from ExecNonQuery
					// is read, so it is also true when no row had that key.
					delete=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}

			return delete;

		}
		/// <summary>
		/// 根据条件,删除记录。
		/// </summary>
		/// <param name="strWhere">条件。</param>
		/// <returns>成功或者失败。</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool delete=false;

			try
			{
				//构造命令语句
				string sqldelete="DELETE FROM t_piecepaydetail";
				// With a null or empty strWhere no WHERE is added, and the statement removes every
				// row of t_piecepaydetail.
				if (strWhere!=null && strWhere.Length>0)
				{
					sqldelete += " WHERE " + strWhere;
				}			
				//执行删除.
				DBAccessFactory.GetDBAccess().ExecNonQuery(sqldelete);
				delete=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return delete;

		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <returns>成功或者失败</returns>
		public virtual bool Update()
		{
			bool update=false;

			// A key with non-blank text means an existing row to rewrite; a null or blank key
			// sends the call to Insert, which draws a new key.
			if(PIECEPAYDETAILID != null && PIECEPAYDETAILID.Trim().Length > 0)
			{
					//构造命令语句
					string strUpdate="UPDATE t_piecepaydetail SET ";
					if(PIECEPAYDETAILID != null && PIECEPAYDETAILID.Trim().Length > 0)
					{
						// The key is always the first SET item, which lets each later item add its
						// leading comma without tracking whether one came before; the key is
						// written back unchanged.
						strUpdate +="piecepaydetailid='"+StringConvert.ToSqlString(PIECEPAYDETAILID)+"'";
					}
					// Null or blank fields are left out of the SET list, so those columns keep
					// their stored values; with key "K", PIECEPAYCARDID "C1" and the rest null,
					// and ToSqlString returning both as they are, this builds UPDATE
					// t_piecepaydetail SET piecepaydetailid='K',piecepaycardid='C1' WHERE
					// piecepaydetailid='K'.
					if(PIECEPAYCARDID != null && PIECEPAYCARDID.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="piecepaycardid='"+StringConvert.ToSqlString(PIECEPAYCARDID)+"'";
					}
					// The date, ADJUSTCAUSE and DESCRIPTION are tested only for null, so an empty
					// string is written and sets the stored value to ''.
					if(PIECEPAYDETAILDATE!=null)
					{
						strUpdate +=",";
						strUpdate +="piecepaydetaildate='"+StringConvert.ToSqlString(PIECEPAYDETAILDATE)+"'";
					}
					if(PRODUCTPROCEDUREID != null && PRODUCTPROCEDUREID.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="productprocedureid='"+StringConvert.ToSqlString(PRODUCTPROCEDUREID)+"'";
					}
					if(UNITPRICE != null && UNITPRICE.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="unitprice='"+StringConvert.ToSqlString(UNITPRICE)+"'";
					}
					if(BADPRICE != null && BADPRICE.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="badprice='"+StringConvert.ToSqlString(BADPRICE)+"'";
					}
					if(QUANTITY != null && QUANTITY.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="quantity='"+StringConvert.ToSqlString(QUANTITY)+"'";
					}
					if(BADQUANTITY != null && BADQUANTITY.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="badquantity='"+StringConvert.ToSqlString(BADQUANTITY)+"'";
					}
					if(ADJUSTCAUSE!=null)
					{
						strUpdate +=",";
						strUpdate +="adjustcause='"+StringConvert.ToSqlString(ADJUSTCAUSE)+"'";
					}
					if(ADJUSTPRICE != null && ADJUSTPRICE.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="adjustprice='"+StringConvert.ToSqlString(ADJUSTPRICE)+"'";
					}
					if(TOTAL != null && TOTAL.Trim().Length > 0)
					{
						strUpdate +=",";
						strUpdate +="total='"+StringConvert.ToSqlString(TOTAL)+"'";
					}
					if(DESCRIPTION!=null)
					{
						strUpdate +=",";
						strUpdate +="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
					}
					strUpdate +=" WHERE piecepaydetailid='"+StringConvert.ToSqlString(PIECEPAYDETAILID)+"'";
					try
					{
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
						// Set without checking how many rows changed, so it is also true when no
						// row has this key.
						update=true;
					}			
					catch(Exception ex)
					{
						ProcessException("更新记录失败",ex.Message);
					}
			}
			else
			{
				// Insert replaces PIECEPAYDETAILID with a fresh key, so after this call the object
				// carries the key of the new row.
				update=Insert();
			}
			return update;
		}

		/// <summary>
		/// 批量保存数据。
		/// </summary>
		/// <param name="dv">DataView对象</param>
		/// <returns>成功或者失败。</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool update=false;
			try
			{
				//构造命令语句
				//找出实际包含在表中的列
				ArrayList columnArray=new ArrayList();
				// columnArray keeps only the names from PiecepayDetailEnColumn.Columns that the
				// view's table has; a missing name gives null from the Columns indexer and is
				// skipped, so a table with fewer columns writes only its own.
				for(int i=0;i<PiecepayDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PiecepayDetailEnColumn.Columns[i]]!=null)
					{
						columnArray.Add(PiecepayDetailEnColumn.Columns[i]);
					}


				}
				// The updates, inserts and deletes below all run in this one transaction; any
				// exception rolls all of them back in the catch block.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//更新所有的已经被修改的记录
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strUpdate;
				for(int i=0;i<dv.Count;i++)
				{
					// ModifiedCurrent shows only changed rows, with their current values; rows
					// among them with a blank key are skipped, not updated.
					if(dv[i]["piecepaydetailid"].ToString().Trim().Length>0)
					{
						

						strUpdate="UPDATE t_piecepaydetail SET ";
						for(int j=0;j<columnArray.Count;j++)
						{

							if(j>0) strUpdate +=",";
							// Blank or whitespace-only cells are written as SQL null, and other
							// values are trimmed and quoted; a quantity cell of " 5 " becomes
							// quantity='5' and an empty adjustcause becomes adjustcause=null.
							if(dv[i][columnArray[j].ToString()].ToString().Trim().Length==0)
							{
								strUpdate += columnArray[j] + "=null";
							}
							else
							{
								strUpdate += columnArray[j] + "='" + StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString().Trim()) +"'";
							}
						}
						// The WHERE uses the row's current key, so a row whose key was edited in
						// the view is looked up by its new value.
						strUpdate += " WHERE piecepaydetailid='" + StringConvert.ToSqlString(dv[i]["piecepaydetailid"].ToString())+"'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					}
				}

				//处理所有新增的记录
				dv.RowStateFilter=DataViewRowState.Added;			
				// Added rows are inserted with every column in columnArray and blanks as null;
				// unlike the update loop, non-blank values are quoted without trimming.
				for(int i=0;i<dv.Count;i++)
				{
					strUpdate="INSERT INTO t_piecepaydetail (";
					for(int j=0;j<columnArray.Count;j++)
					{
						if(j>0) strUpdate +=",";
						strUpdate +=columnArray[j];
					}
					strUpdate +=") VALUES (";
					// An added row with an empty key gets one from NewID before its values are
					// read, so the new key goes into the INSERT and stays in the table; assigning
					// it keeps the row Added, so the filtered view does not shift under the loop
					// index.
					if (dv[i]["piecepaydetailid"].ToString().Length==0) dv[i]["piecepaydetailid"]=NewID;
					for(int j=0;j<columnArray.Count;j++)
					{	
						if(j>0) strUpdate +=",";
						if(dv[i][columnArray[j].ToString()].ToString().Trim().Length==0)
						{
							strUpdate +="null";
						}
						else
						{
							strUpdate += "'" + StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) +"'";
						}
					}
					strUpdate +=")";			
					DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
				}

				//批量删除记录
				dv.RowStateFilter=DataViewRowState.Deleted;
				// With the Deleted filter each row shows its original values, so the key read here
				// is the one stored in the database.
				for(int i=0;i<dv.Count;i++)
				{
					// Going through Delete sets this object's key as a side effect, so afterwards
					// it holds the last deleted row's key; a false from Delete is turned into an
					// exception so the whole batch rolls back.
					IDValue=dv[i]["piecepaydetailid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}

				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//接受改变
				dv.Table.AcceptChanges();
				
				update=true;
			}
			catch(Exception ex)
			{
				// The rollback undoes only the database side: keys that NewID wrote into added
				// rows stay in the table, and row states are left as they were because
				// AcceptChanges was not reached, so the same view can be sent again.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
            // The filter goes back to CurrentRows on success and failure alike, because the loops
            // above leave it on Deleted or partway through.
            dv.RowStateFilter=DataViewRowState.CurrentRows;
			return update;
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		/// <returns>成功或者失败</returns>
		public virtual bool Insert()
		{
			// Any key already in PIECEPAYDETAILID is overwritten next by NewID, so a caller who
			// wants a chosen key must pass it through the NewID setter before calling.
			bool insert=false;

			//处理缺省值
			PIECEPAYDETAILID=NewID;

			//构造命令语句
			string sqlinsert="INSERT INTO t_piecepaydetail(";
			// Column names and values are built side by side in two strings and joined at the end,
			// so each field adds its name and its value at the same position.
			string sqlValues=") VALUES (";
			// The key leads both lists, so each later field can prepend its comma.
			if(PIECEPAYDETAILID != null && PIECEPAYDETAILID.Trim().Length > 0)
			{
				sqlinsert+="piecepaydetailid";
				sqlValues+="'"+StringConvert.ToSqlString(PIECEPAYDETAILID)+"'";
			}
			// Null or blank fields are left out and get whatever the table gives omitted columns;
			// the date, ADJUSTCAUSE and DESCRIPTION need only be non-null, so an empty string
			// inserts ''.
			if(PIECEPAYCARDID != null && PIECEPAYCARDID.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="piecepaycardid";
				sqlValues+="'"+StringConvert.ToSqlString(PIECEPAYCARDID)+"'";
			}
			if(PIECEPAYDETAILDATE!=null)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="piecepaydetaildate";
				sqlValues+="'"+StringConvert.ToSqlString(PIECEPAYDETAILDATE)+"'";
			}
			if(PRODUCTPROCEDUREID != null && PRODUCTPROCEDUREID.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="productprocedureid";
				sqlValues+="'"+StringConvert.ToSqlString(PRODUCTPROCEDUREID)+"'";
			}
			if(UNITPRICE != null && UNITPRICE.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="unitprice";
				sqlValues+="'"+StringConvert.ToSqlString(UNITPRICE)+"'";
			}
			if(BADPRICE != null && BADPRICE.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="badprice";
				sqlValues+="'"+StringConvert.ToSqlString(BADPRICE)+"'";
			}
			if(QUANTITY != null && QUANTITY.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="quantity";
				sqlValues+="'"+StringConvert.ToSqlString(QUANTITY)+"'";
			}
			if(BADQUANTITY != null && BADQUANTITY.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="badquantity";
				sqlValues+="'"+StringConvert.ToSqlString(BADQUANTITY)+"'";
			}
			if(ADJUSTCAUSE!=null)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="adjustcause";
				sqlValues+="'"+StringConvert.ToSqlString(ADJUSTCAUSE)+"'";
			}
			if(ADJUSTPRICE != null && ADJUSTPRICE.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="adjustprice";
				sqlValues+="'"+StringConvert.ToSqlString(ADJUSTPRICE)+"'";
			}
			if(TOTAL != null && TOTAL.Trim().Length > 0)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="total";
				sqlValues+="'"+StringConvert.ToSqlString(TOTAL)+"'";
			}
			if(DESCRIPTION!=null)
			{
				sqlinsert += ","; 
				sqlValues +=",";
				sqlinsert+="description";
				sqlValues+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// For key "K" and card "C1" alone, with ToSqlString returning both as they are, this
			// gives INSERT INTO t_piecepaydetail(piecepaydetailid,piecepaycardid) VALUES
			// ('K','C1').
			sqlinsert +=sqlValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sqlinsert);
				insert=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return insert;

		}

		/// <summary>
		/// 批量新增记录。
		/// </summary>
		/// <param name="dv">DataView对象</param>
		/// <returns>成功或者失败。</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool insert=false;

			try
			{
				//构造命令语句
				//找出实际包含在表中的列
				ArrayList columnArray=new ArrayList();
				// Same column matching as in UpdateRows: only names the view's table has are used.
				for(int i=0;i<PiecepayDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PiecepayDetailEnColumn.Columns[i]]!=null)
					{
						columnArray.Add(PiecepayDetailEnColumn.Columns[i]);
					}


				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				
				
				//处理所有新增的记录
	
				string strInsert;
				// No RowStateFilter is set here, so every row the view currently shows is
				// inserted, whatever its row state; the caller's filter decides what goes in.
				for(int i=0;i<dv.Count;i++)
				{
					strInsert="INSERT INTO t_piecepaydetail (";
					for(int j=0;j<columnArray.Count;j++)
					{
						if(j>0) strInsert +=",";
						strInsert +=columnArray[j];
					}
					strInsert +=") VALUES (";
					// A missing or empty key is filled from NewID before the values are read, so
					// the drawn key is part of the INSERT and stays in the table even if the
					// transaction later rolls back.
					if (dv[i]["piecepaydetailid"]==null || dv[i]["piecepaydetailid"].ToString().Length==0) dv[i]["piecepaydetailid"]=NewID;
					for(int j=0;j<columnArray.Count;j++)
					{	
						if(j>0) strInsert +=",";
						// Blank cells become SQL null; other values are quoted without trimming.
						if(dv[i][columnArray[j].ToString()].ToString().Trim().Length==0)
						{
							strInsert +="null";
						}
						else
						{
							strInsert += "'" + StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) +"'";
						}
					}
					strInsert +=")";			
					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsert);
				}

				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//接受改变
				dv.Table.AcceptChanges();
				
				// AcceptChanges has just marked every row Unchanged, so a later UpdateRows on the
				// same table will not insert them again.
				insert=true;
			}
			catch(Exception ex)
			{
				// On any failure every insert of the batch rolls back and false is returned.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return insert;
		}

    }
}
