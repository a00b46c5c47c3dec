/*
 * Keeps monthly payroll rows: an open month's rows live in t_salary, are computed by running
 * per-item SQL expressions through the v_salary view, and move to t_salaryhistory when settled and
 * back when reopened. Item values sit in positional columns, so the n-th item of an account's item
 * list is stored in colNN, and every query, calculation and pivot here relies on that mapping.
 * Opening a month inserts zeroed rows through InsertRows, then CalculateSalary runs computed items
 * and copies inherited items from history. Failures go through ProcessException and become false
 * or null.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

using salary.business.bi;
using etier.db;
using etier.util;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
using static etier.business.ABusinessFactory;
using etier.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// SalaryBO 对象
	/// </summary>
	public class SalaryBO:DefaultSalaryBO,SalaryBI
	{
		/// <summary>构造函数（缺省）</summary>
		public SalaryBO()
		{
			// Field initializers run before this body, so the collaborators already exist here.
			// Business errors from these three are routed to bi_FireBusinessError and reported
			// like this object's own errors. The other collaborators are not subscribed, so their
			// errors are not forwarded.
			_itembi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			_accountbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			_employeeaccountbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
		}

		#region 变量

		/// <summary>
		/// 工资项目接口
		/// </summary>
		SalaryItemBI _itembi=ABOFactory.BOFactory.GetSalaryItemBI();
		
		/// <summary>
		/// 员工的账户接口
		/// </summary>
		EmployeeAccountBI _employeeaccountbi=ABOFactory.BOFactory.GetEmployeeAccountBI();
		
		/// <summary>
		/// 工资帐套接口
		/// </summary>
		AccountBI _accountbi=ABOFactory.BOFactory.GetAccountBI();

		/// <summary>
		/// 工资发放接口
		/// </summary>
		PayedItemFormatBI _payeditemformatbi=ABOFactory.BOFactory.GetPayedItemFormatBI();

		/// <summary>
		/// 组织机构接口
		/// </summary>
		OrgLevelBI _orglevelbi=etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
		
		/// <summary>
		/// 工资结算，未发工资记录接口
		/// </summary>
		TempSalaryBI _tempsalarybi=ABOFactory.BOFactory.GetTempSalaryBI();
		
		/// <summary>
		/// 当前工资表列定义接口
		/// </summary>
		ColumnDefinitionBI _dbcolumnbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
				
		/// <summary>
		/// 自定义字段接口
		/// </summary>
		humanresource.business.bi.CustomerColumnBI _customercolumnbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
		#endregion
		#region 基本接口
		/// <summary>
		/// 更新多行记录
		/// </summary>
		/// <param name="dv">要更新的数据视图</param>
		/// <returns>true成功，false失败</returns>
		public override bool UpdateRows(DataView dv)
		{
			// Writes every pending change in the view to t_salary inside one transaction, in the
			// order modified, added, deleted. It switches RowStateFilter so the same view exposes
			// each group in turn. Any exception rolls back all three phases, reports the message
			// and returns false. The filter is reset to CurrentRows on both paths.
			bool ret=false;
			try
			{
				//获取要更新的字段列表
				ArrayList list=new ArrayList();
				// Only columns that are listed in SalaryEnColumn.Columns and also present in the
				// view's table are written. salaryid is left out because it is the key of the
				// WHERE clause and is written separately on insert. Columns of the view that are
				// not in SalaryEnColumn.Columns are ignored.
				for(int i=0;i<SalaryEnColumn.Columns.Length;i++)
				{
					if(SalaryEnColumn.Columns[i]!="salaryid" && dv.Table.Columns[SalaryEnColumn.Columns[i]]!=null)
					{
						list.Add(SalaryEnColumn.Columns[i]);
					}
				}

				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//修改数据
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string SQL;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with an empty salaryid are skipped, because there is no key to
					// match them against.
					if(dv[i]["salaryid"].ToString().Trim().Length>0)
					{
						SQL="UPDATE t_salary SET ";
						for(int j=0;j<list.Count;j++)
						{
							if(j>0)
								SQL+=",";
							// Each value is trimmed, and an empty or whitespace-only value is
							// written as SQL null. A cell holding only spaces therefore clears the
							// column instead of storing the spaces.
							if(dv[i][list[j].ToString()].ToString().Trim().Length==0)
								SQL+=list[j] +"=null";
							else
								SQL+=list[j] +"='"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim())+"'";
						}
						// The affected row count is not checked, so a salaryid with no matching
						// record changes nothing and the batch still succeeds.
						SQL+=" WHERE salaryid='"+StringConvert.ToSqlString(dv[i]["salaryid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(SQL);
					}

				}

				//插入数据
				dv.RowStateFilter=DataViewRowState.Added;
				if(dv.Count>0)
				{
					// IDs are fetched once for the whole batch and handed out by position among
					// the added rows, so the third added row may receive ids[2]. Rows that already
					// carry a salaryid keep it, and their slot goes unused. Writing the id keeps
					// the row Added, so the filtered view's count and order do not shift during
					// the loop.
					string[] ids=GetNewIDs(dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						SQL="INSERT INTO t_salary (salaryid";
						for(int j=0;j<list.Count;j++)
						{
							SQL+=",";
							SQL+=list[j];
						}
						if(dv[i]["salaryid"].ToString().Length==0)
						{
							dv[i]["salaryid"]=ids[i];
						}
						// Unlike the update path, inserted values are tested for emptiness after
						// trimming but are written untrimmed.
						SQL+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["salaryid"].ToString())+"'";
						for(int j=0;j<list.Count;j++)
						{
							SQL+=",";
							if(dv[i][list[j].ToString()].ToString().Trim().Length==0)
								SQL+="null";
							else
								SQL+="'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
						SQL+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(SQL);
					}
				}

				//删除数据
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Under the Deleted filter each DataRowView exposes the row's original values,
				// which is how a deleted row's salaryid can still be read. Deletion goes through
				// the inherited Delete using IDValue. A false result is turned into an exception
				// so the whole batch rolls back.
				for(int i=0;i<dv.Count;i++)
				{
					IDValue=dv[i]["salaryid"].ToString(); 
					if(!Delete()) throw new Exception("删除记录失败");
				}


				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				//调用此函数，否则DataView仍然有被删除的数据
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception ex)
			{			
				// The rollback undoes the statements already run in this call. AcceptChanges was
				// not reached, so the DataTable keeps its pending changes and the caller can
				// retry. Ids already written into added rows stay in their salaryid cells.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return ret;
		}

		/// <summary>
		/// 插入多行记录
		/// </summary>
		/// <param name="dv">要插入的数据视图</param>
		/// <returns>true成功，false失败</returns>
		public override bool InsertRows(DataView dv)
		{
			bool ret=false;
			// Inserts every row visible in the view as a new t_salary record in one transaction,
			// whatever its row state, which is why callers pass freshly built views. A null or
			// empty view returns false without touching the database.
			if(dv==null || dv.Count==0)
				return false;
			try
			{
				//获取要更新的字段列表
				ArrayList list=new ArrayList();
				string[] newids=GetNewIDs(dv.Count);
				// salaryid stays in the column list here, so the view's table must contain a
				// salaryid column, or the lookup below throws and the call fails through the
				// catch. AddMonth adds that column to its temporary-salary views for this reason.
				for(int i=0;i<SalaryEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[SalaryEnColumn.Columns[i]]!=null)
					{
						list.Add(SalaryEnColumn.Columns[i]);
					}
				}
						
				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//插入数据
				{
					string SQL;
					for(int i=0;i<dv.Count;i++)
					{
						SQL="INSERT INTO t_salary (";
						for(int j=0;j<list.Count;j++)
						{
							if(j>0)
								SQL+=",";
							SQL+=list[j];
						}
						SQL+=") VALUES (";
						// Blank ids are filled from the batch fetched before the transaction
						// began. With a largest existing id of 200, a four-row view receives 201
						// to 204 by position. The id is set before the VALUES list is built, so
						// the loop below picks it up as the salaryid value.
						if(dv[i]["salaryid"]==null || dv[i]["salaryid"].ToString().Length==0)
							dv[i]["salaryid"]=newids[i];
						for(int j=0;j<list.Count;j++)
						{
							if(j>0)
								SQL+=",";
							// Empty or whitespace cells become SQL null. All other values are sent
							// as quoted strings through StringConvert.ToSqlString, and the
							// database does the type conversion.
							if(dv[i][list[j].ToString()].ToString().Trim().Length==0)
								SQL+="null";
							else
								SQL+="'"+StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString())+"'";
						}
						SQL+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(SQL);
					}
				}
				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				//调用此函数，否则DataView仍然有被删除的数据
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception ex)
			{			
				// A failure rolls back every row inserted by this call. Ids already written into
				// the view's rows are not cleared.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// 获取新的编号
		/// </summary>
		/// <param name="nNum">获取个数</param>
		/// <returns></returns>
		public string[] GetNewIDs(int nNum)
		{
			try
			{
				// The next id is one more than the larger of the maximum salaryid in t_salary and
				// in t_salaryhistory, with ifnull turning an empty table into 0. This keeps ids
				// unique across open and settled rows after BalanceMonth moves them. Example:
				// maxima 120 and 135 give a start of 136, and nNum 3 returns "136", "137" and
				// "138". With both tables empty the first id is "1".
				object[] values=DBAccessFactory.GetDBAccess().QueryOneRecord("select (case when(sid>hid) then sid else hid end) from (select (select ifnull(max(salaryid),0) from t_salary) as sid,(select ifnull(max(salaryid),0) from t_salaryhistory) as hid) a");
				// The value is unboxed directly as int, so the query must return a 32-bit integer.
				// Any other runtime type throws and lands in the catch below.
				int nStart=(int)values[0]+1;
				string[] ids=new string[nNum];
				for(int i=0;i<nNum;i++)
					ids[i]=(nStart+i).ToString();
				return ids;
			}
			catch(Exception ex)
			{
				// On any failure the error is reported and the ids come from the data-access
				// layer's GetNewIds for t_salary, so the caller still receives nNum ids. Which
				// numbers those are depends on GetNewIds, not on the query above.
				ProcessException("生成新编号失败",ex.Message);
				return DBAccessFactory.GetDBAccess().GetNewIds("t_salary",nNum);
			}
			
		}
		/// <summary>新的ID </summary>
		override public string NewID
		{
			get
			{
				// Each read recomputes from the current maxima, so two reads with no insert
				// between them return the same id.
				return GetNewIDs(1)[0];
			}
			set
			{
				 base.NewID = value;
			}
		}
		#endregion
		
		#region 计算常规月份工资显示

		/// <summary>
		/// 查询某月份、某帐套的员工工资，如果帐套不合法返回null
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="accountid">帐套</param>
		/// <param name="condition">查询条件</param>
		/// <returns></returns>
		public DataView GetSalaryDetail(string month,string accountid,string condition)
		{
			// Builds one SELECT on v_salary whose columns follow the account's item layout, the
			// custom employee columns and the extra text columns, then labels them for display. It
			// returns null after reporting when the month or account is missing, when the item
			// list is null, or when any query or caption lookup fails.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("查询工资失败","请选择工资的月份和工资帐套！");
				return null;
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			// condition is appended as raw SQL after the month and account filters, so it must be
			// a complete predicate that can follow "and".
			if(condition!=null && condition.Length!=0)
			{
				where+=" and "+condition;
			}
			
			
			try
			{
				//获取当前帐户下的工资项目
				DataView dv=_itembi.QueryByAccountID(accountid);

				//构造SQL查询语句
				string scols="";
				if(dv!=null)
				{
					// Item i maps to colNN, with i formatted to two digits: the first item is
					// col00 and the twelfth is col11. The order returned by the item query
					// therefore decides which stored column each item name labels.
					for(int i=0;i<dv.Count;i++)
					{
						scols+="col"+i.ToString("00")+",";
					}
				}
				else
				{
					ProcessException("查询工资失败","当前帐套里没有工资项目！");
					return null;
				}

				//获取当前自定义列的结构
				DataView dvColumn=_customercolumnbi.GatTableStructure();
				string customercolumns="";
				// Custom employee columns are selected by their chinesename values, so those
				// values must be real column names of v_salary.
				if(dvColumn!=null)
				{
					
					for(int i=0;i<dvColumn.Count;i++)
					{
						customercolumns+=dvColumn[i]["chinesename"]+",";
					}
				}
				//取得附加工资字段
				DataView data_textcolumn=_dbcolumnbi.QueryByDBObjectname("t_salary");
				// Each column definition recorded for t_salary adds one salarytextNN column, again
				// by position, so the third definition becomes salarytext02. Every fragment ends
				// with a comma so the fixed tail starting at total follows directly.
				if(data_textcolumn!=null)
				{
					for(int i=0;i<data_textcolumn.Count;i++)
					{
						customercolumns+="salarytext"+i.ToString("00")+",";
					}
				}

				string sql="SELECT salaryid,deptid,{0} salarydate, employeeid, employeeno, employeename,sex,idcardno,degree,positionname,title,"+
						"positiontype,employeetype,startdate,templength,employeestatus,accountno,"+customercolumns+""+scols+
						"total, status,description FROM v_salary";
				//获取树型结构
				DataView dept=_orglevelbi.QueryByCondition(null);
				// The {0} placeholder becomes either a single deptname column or one fragment per
				// organisation level. With two levels it expands to parent1,name as
				// [L1],parent2,name as [L2], where L1 and L2 are the second column of each level
				// row.
				if(dept==null || dept.Count==0)
				{
					sql=sql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string parent="";
					for(int i=0;i<dept.Count;i++)
					{
						parent+="parent"+(i+1).ToString()+
							",name as ["+dept[i][1]+"],";
					}
					sql=sql.Replace("{0}",parent);
				}
				
				// where always holds at least the month and account filters here, so the ORDER BY
				// on ordernumber and oid is always applied.
				if(where!=null && where.Length!=0)
				{
					sql+=" WHERE "+where+" ORDER BY ordernumber, oid";
				}

				DataView ret=DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_salary");
				// The descriptive employee columns get captions and are marked read-only. That
				// leaves salaryid, deptid, the item and text columns, and total, status and
				// description writable for an editing grid.
				if(this.IsShowChineseColumnName)
				{
					ret.Table.Columns["salaryid"].Caption="工资编号";
					ret.Table.Columns["deptid"].Caption="部门编号";
					ret.Table.Columns["salarydate"].Caption="工资月份";
					ret.Table.Columns["salarydate"].ReadOnly=true;
					ret.Table.Columns["employeeid"].Caption="员工编号";
					ret.Table.Columns["employeeid"].ReadOnly=true;
					ret.Table.Columns["employeeno"].Caption="员工工号";
					ret.Table.Columns["employeeno"].ReadOnly=true;
					ret.Table.Columns["employeename"].Caption="员工姓名";
					ret.Table.Columns["employeename"].ReadOnly=true;
					ret.Table.Columns["sex"].Caption="性别";
					ret.Table.Columns["sex"].ReadOnly=true;
					ret.Table.Columns["idcardno"].Caption="身份证号码";
					ret.Table.Columns["idcardno"].ReadOnly=true;
					ret.Table.Columns["degree"].Caption="最高学历";
					ret.Table.Columns["degree"].ReadOnly=true;
					ret.Table.Columns["positionname"].Caption="职务";
					ret.Table.Columns["positionname"].ReadOnly=true;
					ret.Table.Columns["title"].Caption="职称";
					ret.Table.Columns["title"].ReadOnly=true;
					ret.Table.Columns["positiontype"].Caption="工种";
					ret.Table.Columns["positiontype"].ReadOnly=true;
					ret.Table.Columns["employeetype"].Caption="员工类型";
					ret.Table.Columns["employeetype"].ReadOnly=true;
					ret.Table.Columns["startdate"].Caption="入司日期";
					ret.Table.Columns["startdate"].ReadOnly=true;
					ret.Table.Columns["templength"].Caption="暂住证有效期";
					ret.Table.Columns["templength"].ReadOnly=true;
					ret.Table.Columns["employeestatus"].Caption="员工状态";
					ret.Table.Columns["employeestatus"].ReadOnly=true;
					ret.Table.Columns["accountno"].Caption="账号";
					ret.Table.Columns["accountno"].ReadOnly=true;

					//可编辑列
					for(int i=0;i<dv.Count;i++)
					{
						// Captions follow the same position rule used to build the SELECT, so item
						// i's name labels colNN.
						ret.Table.Columns["col"+i.ToString("00")].Caption=dv[i]["itemname"].ToString();
					}

					if(dvColumn!=null)
					{
						for(int i=0;i<dvColumn.Count;i++)
						{
							// Custom columns are found by chinesename, which is also their column
							// name in the result, and are locked against editing.
							ret.Table.Columns[dvColumn[i]["chinesename"].ToString()].ReadOnly=true;
						}
					}
					//将附加工资字段名称改为中文
					if(data_textcolumn!=null)
					{
						for(int i=0;i<data_textcolumn.Count;i++)
							ret.Table.Columns["salarytext"+i.ToString("00")].Caption=data_textcolumn[i]["chinesename"].ToString();
					}
					ret.Table.Columns["total"].Caption="已发工资";
					ret.Table.Columns["status"].Caption="状态";
					ret.Table.Columns["description"].Caption="描述";

				}
				return ret;
			}
			catch(Exception ex)
			{
				// Every failure ends here, including a caption lookup for a column missing from
				// the result, and the method returns null.
				ProcessException("查询工资失败",ex.Message);
				return null;
			}
		}
		/// <summary>
		/// 查询某月份、某帐套的员工工资，如果帐套不合法返回null
		/// </summary>
		/// <param name="month"></param>
		/// <param name="accountid"></param>
		/// <param name="condition"></param>
		/// <param name="strdisplayitems"></param>
		/// <returns></returns>
		public DataView GetSalaryDetail(string month,string accountid,string condition,string strdisplayitems)
		{
			// Works like the three-argument overload except that strdisplayitems is a per-item
			// mask. Character i equal to '1' selects colNN and labels it. Any other character, or
			// a mask shorter than the item list, leaves that item out. Example: mask "101" with
			// four items selects only col00 and col02.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("查询工资失败","请选择工资的月份和工资帐套！");
				return null;
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			if(condition!=null && condition.Length!=0)
			{
				where+=" and "+condition;
			}
			
			
			try
			{
				//获取当前帐户下的工资项目
				DataView dv=_itembi.QueryByAccountID(accountid);

				//构造SQL查询语句
				string scols="";
				if(dv!=null)
				{
					for(int i=0;i<dv.Count;i++)
					{
						// Column numbers stay tied to the item index, not to the count of selected
						// items, so hidden items leave gaps in the colNN numbering of the result.
						if(strdisplayitems.Length>i && strdisplayitems[i]=='1')
						scols+="col"+i.ToString("00")+",";
					}
				}
				else
				{
					ProcessException("查询工资失败","当前帐套里没有工资项目！");
					return null;
				}

				//获取当前自定义列的结构
				DataView dvColumn=_customercolumnbi.GatTableStructure();
				string customercolumns="";
				if(dvColumn!=null)
				{
					
					for(int i=0;i<dvColumn.Count;i++)
					{
						customercolumns+=dvColumn[i]["chinesename"]+",";
					}
				}
				//取得附加工资字段
				DataView data_textcolumn=_dbcolumnbi.QueryByDBObjectname("t_salary");
				if(data_textcolumn!=null)
				{
					for(int i=0;i<data_textcolumn.Count;i++)
					{
						customercolumns+="salarytext"+i.ToString("00")+",";
					}
				}

				string sql="SELECT salaryid,deptid,{0} salarydate, employeeid, employeeno, employeename,sex,idcardno,degree,positionname,title,"+
						"positiontype,employeetype,startdate,templength,employeestatus,accountno,"+customercolumns+""+scols+
						"total, status,description FROM v_salary";
				//获取树型结构
				DataView dept=_orglevelbi.QueryByCondition(null);
				if(dept==null || dept.Count==0)
				{
					sql=sql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string parent="";
					for(int i=0;i<dept.Count;i++)
					{
						parent+="parent"+(i+1).ToString()+
							",name as ["+dept[i][1]+"],";
					}
					sql=sql.Replace("{0}",parent);
				}
				
				if(where!=null && where.Length!=0)
				{
					sql+=" WHERE "+where+" ORDER BY ordernumber, oid";
				}

				DataView ret=DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_salary");
				if(this.IsShowChineseColumnName)
				{
					ret.Table.Columns["salaryid"].Caption="工资编号";
					ret.Table.Columns["deptid"].Caption="部门编号";
					ret.Table.Columns["salarydate"].Caption="工资月份";
					ret.Table.Columns["salarydate"].ReadOnly=true;
					ret.Table.Columns["employeeid"].Caption="员工编号";
					ret.Table.Columns["employeeid"].ReadOnly=true;
					ret.Table.Columns["employeeno"].Caption="员工工号";
					ret.Table.Columns["employeeno"].ReadOnly=true;
					ret.Table.Columns["employeename"].Caption="员工姓名";
					ret.Table.Columns["employeename"].ReadOnly=true;
					ret.Table.Columns["sex"].Caption="性别";
					ret.Table.Columns["sex"].ReadOnly=true;
					ret.Table.Columns["idcardno"].Caption="身份证号码";
					ret.Table.Columns["idcardno"].ReadOnly=true;
					ret.Table.Columns["degree"].Caption="最高学历";
					ret.Table.Columns["degree"].ReadOnly=true;
					ret.Table.Columns["positionname"].Caption="职务";
					ret.Table.Columns["positionname"].ReadOnly=true;
					ret.Table.Columns["title"].Caption="职称";
					ret.Table.Columns["title"].ReadOnly=true;
					ret.Table.Columns["positiontype"].Caption="工种";
					ret.Table.Columns["positiontype"].ReadOnly=true;
					ret.Table.Columns["employeetype"].Caption="员工类型";
					ret.Table.Columns["employeetype"].ReadOnly=true;
					ret.Table.Columns["startdate"].Caption="入司日期";
					ret.Table.Columns["startdate"].ReadOnly=true;
					ret.Table.Columns["templength"].Caption="暂住证有效期";
					ret.Table.Columns["templength"].ReadOnly=true;
					ret.Table.Columns["employeestatus"].Caption="员工状态";
					ret.Table.Columns["employeestatus"].ReadOnly=true;
					ret.Table.Columns["accountno"].Caption="账号";
					ret.Table.Columns["accountno"].ReadOnly=true;

					//可编辑列
					for(int i=0;i<dv.Count;i++)
					{
						// The mask test is repeated here because unselected columns are absent
						// from the result. Looking one up returns null, and setting its caption
						// would throw.
						if(strdisplayitems.Length>i && strdisplayitems[i]=='1')
						ret.Table.Columns["col"+i.ToString("00")].Caption=dv[i]["itemname"].ToString();
					}

					if(dvColumn!=null)
					{
						for(int i=0;i<dvColumn.Count;i++)
						{
							ret.Table.Columns[dvColumn[i]["chinesename"].ToString()].ReadOnly=true;
						}
					}
					//将附加工资字段名称改为中文
					if(data_textcolumn!=null)
					{
						for(int i=0;i<data_textcolumn.Count;i++)
							ret.Table.Columns["salarytext"+i.ToString("00")].Caption=data_textcolumn[i]["chinesename"].ToString();
					}
					ret.Table.Columns["total"].Caption="已发工资";
					ret.Table.Columns["status"].Caption="状态";
					ret.Table.Columns["description"].Caption="描述";

				}
				return ret;
			}
			catch(Exception ex)
			{
				ProcessException("查询工资失败",ex.Message);
				return null;
			}
		}
		#endregion
		#region 计算所有月份工资显示

		/// <summary>
		/// 查询所有月份工资
		/// </summary>
		/// <param name="condition">查询条件</param>
		/// <returns></returns>
		public DataView GetAllSalary(string condition)
		{
			// Pivots salary rows from possibly different accounts into one table whose columns are
			// item names, so the same item name in several accounts shares one column. Each
			// column's ExtendedProperties maps an account id to the item's position in that
			// account, and UpdateAllSalary reads that map to write edits back to colNN. Returns
			// null when nothing matches or on failure.
			try
			{
				DataView ret=null;

				//获取基本条件
				string sql=null;
				// All hundred columns col00 to col99 are selected whatever the account. condition
				// goes after WHERE unchanged and must be non-empty for the statement to be valid.
				sql = "select salaryid,accountid,employeeno,employeename";
				for(int i=0;i<100;i++)
				{
					sql+=", col"+i.ToString("00");
				}
				sql+= " from v_salary where "+ condition + " order by accountid";
				DataView data =DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_salarystatistics");

				
				//创建列
				if(data!=null && data.Count>0)
				{
					// The result starts with these four fixed columns in this order.
					// UpdateAllSalary skips exactly the first four columns, so this order has to
					// stay.
					DataTable dt=new DataTable("录入表");
					dt.Columns.Add("salaryid").Caption="工资编号";
					dt.Columns.Add("accountid").Caption="帐套编号";
					dt.Columns.Add("employeeno").Caption="员工工号";
					dt.Columns.Add("employeename").Caption="员工姓名";
					ret=dt.DefaultView;
					string currentaccid=null;
					DataView dvcolumns=null;
					for(int i=0;i<data.Count;i++)
					{
						// Rows arrive ordered by accountid, so the item list is fetched only when
						// the account changes and each account is mapped once. Example: account A
						// with items Base, Bonus creates Base {A:0} and Bonus {A:1}. Account B
						// with Bonus, Deduction then adds B:0 to Bonus and creates Deduction
						// {B:1}.
						if(!data[i]["accountid"].ToString().Equals(currentaccid))
						{
							dvcolumns=_itembi.QueryByAccountID(data[i]["accountid"].ToString());
							if(currentaccid==null)
							{
								currentaccid=data[i]["accountid"].ToString();
								for(int j=0;j<dvcolumns.Count;j++)
								{
									// Item columns are decimal with a default of 0, so a row whose
									// account lacks an item shows 0 rather than null.
									DataColumn col=ret.Table.Columns.Add(dvcolumns[j]["itemname"].ToString(),typeof(decimal));
									col.DefaultValue=0;
									col.ExtendedProperties.Add(currentaccid,j);
								}
							}
							else
							{
								currentaccid=data[i]["accountid"].ToString();
								for(int j=0;j<dvcolumns.Count;j++)
								{
									// When the name already exists, only the mapping for the new
									// account is added, which keeps one column per distinct item
									// name.
									if(ret.Table.Columns.IndexOf(dvcolumns[j]["itemname"].ToString())<0)
									{
										DataColumn col=ret.Table.Columns.Add(dvcolumns[j]["itemname"].ToString(),typeof(decimal));
										col.DefaultValue=0;
										col.ExtendedProperties.Add(currentaccid,j);
									}
									else
									{
										ret.Table.Columns[dvcolumns[j]["itemname"].ToString()].ExtendedProperties.Add(currentaccid,j);
									}
								}
							}
						}
						DataRowView row=ret.AddNew();
						row["salaryid"]=data[i]["salaryid"];
						row["accountid"]=data[i]["accountid"];
						row["employeeno"]=data[i]["employeeno"];
						row["employeename"]=data[i]["employeename"];
						// Values are read from colNN by the item's position in this row's account
						// and stored under the item name. An empty value becomes 0 before parsing.
						// A value decimal.Parse cannot read throws, and the whole call then
						// returns null.
						for(int j=0;j<dvcolumns.Count;j++)
						{
							string s=data[i]["col"+j.ToString("00")].ToString();
							if(s.Length==0)
							{
								s="0";
							}
							row[dvcolumns[j]["itemname"].ToString()]=decimal.Parse(s);
						}
						row.EndEdit();
					}
					return ret;
				}
				else
				{
					return null;
				}				
			}
			catch(Exception ex)
			{
				ProcessException("查询工资失败",ex.Message);
				return null;
			}
		}
		#endregion
		#region 编辑所有月份工资

		/// <summary>
		/// 修改工资
		/// </summary>
		/// <param name="dvSalary"></param>
		/// <returns></returns>
		public bool UpdateAllSalary(DataView dvSalary)
		{
			// Reverses GetAllSalary. For each pivot row it rebuilds a v_salary-shaped row, maps
			// every item-name column back to colNN through the column's per-account position, and
			// saves the result through UpdateRows. A null or empty view returns false.
			if(dvSalary!=null && dvSalary.Count>0)
			{
				string sql=null;
				sql = "select salaryid,accountid,employeeno,employeename";
				for(int i=0;i<100;i++)
				{
					sql+=", col"+i.ToString("00");
				}
				// WHERE 1=2 returns no rows, only the schema: salaryid, accountid, employeeno,
				// employeename and col00 to col99.
				sql+= " from v_salary where 1=2";
				DataView data =DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_salarystatistics");
				for(int i=0;i<dvSalary.Count;i++)
				{
					// Blank rows are added and then accepted, so they become Unchanged. Editing
					// them below makes them Modified, and UpdateRows turns them into UPDATE
					// statements keyed on salaryid instead of inserts. Rows of the two views
					// correspond by index i.
					DataRowView row=data.AddNew();
					row.EndEdit();
				}
				data.Table.AcceptChanges();
				for(int i=0;i<dvSalary.Count;i++)
				{
					data[i].BeginEdit();
					// Columns from index 4 on are the item-name columns that follow the four fixed
					// ones. A column with no entry for this row's account is an item that account
					// lacks, and it is skipped. Example: for account B, the Bonus column holding
					// {B:0} writes its value into col00.
					for(int j=4;j<dvSalary.Table.Columns.Count;j++)
					{
						string accountid=dvSalary[i]["accountid"].ToString();
						if(dvSalary.Table.Columns[j].ExtendedProperties.Contains(accountid))
						{
							int index=int.Parse( dvSalary.Table.Columns[j].ExtendedProperties[dvSalary[i]["accountid"].ToString()].ToString());
							data[i]["col"+index.ToString("00")]=dvSalary[i][dvSalary.Table.Columns[j].ToString()];
						}
					}
					data[i]["salaryid"]=dvSalary[i]["salaryid"];
					data[i]["accountid"]=dvSalary[i]["accountid"];
					data[i]["employeeno"]=dvSalary[i]["employeeno"];
					data[i]["employeename"]=dvSalary[i]["employeename"];
					data[i].EndEdit();
				}
				// UpdateRows writes only columns listed in SalaryEnColumn.Columns, and only for
				// rows with a non-empty salaryid.
				return UpdateRows(data);
			}
			return false;
		}
		#endregion
		#region 工资月份管理

		/// <summary>
		/// 新开工资月份
		/// </summary>
		/// <param name="month">月份</param>
		/// <returns>true成功，false失败</returns>
		public bool AddMonth(string month)
		{
			//判断月份当前开放或者已设置
			if(IsExistingOpenedMonth(month) || IsExistingHistoryMonth(month))
			{
				// Opening is refused when any open or settled row exists for the month, so a month
				// can be opened only once across both tables.
				ProcessException("新开月份工资记录失败","月份"+month+"的工资记录已经存在！");
				return false;
			}
			
			//新建零时工资
			DataView data=this.QueryByCondition("1=2");
			
			// Each employee-account row with an account and a start date that sorts below the
			// month followed by -32 gets a zeroed salary row. As a text comparison, a start date
			// inside that month or earlier sorts below the bound. The rows are collected in data,
			// an empty t_salary-shaped view from the 1=2 query.
			DataView dv=_employeeaccountbi.QueryByCondition("not accountid is null and startdate<'"+StringConvert.ToSqlString(month)+"-32'");
			if(dv==null || dv.Count==0)
			{
				ProcessException("新开月份工资记录失败","请先选择人员到帐套当中,具体见'选择人员帐套'模块！");
				return false;
			}

			//获取当月未发工资表
			DataView data_tempsalary=_tempsalarybi.QueryByCondition("salarydate='"+StringConvert.ToSqlString(month)+"'");
			for(int i=0;i<dv.Count;i++)
			{
				string employeeid=dv[i]["employeeid"].ToString();
				// The filter is narrowed for each employee and later cleared, because the copy
				// below must see all of the month's temporary rows.
				data_tempsalary.RowFilter="employeeid='"+employeeid+"' and salarydate='"+month+"'";
				if(data_tempsalary.Count==0)
				{
					DataRowView row=data.AddNew();
					row["accountid"]=dv[i]["accountid"];
					row["description"]="";
					row["employeeid"]=dv[i]["employeeid"];
					row["deptid"]=dv[i]["deptid"];
					row["salarydate"]=month;
					row["total"]=0;
					row["status"]="";
					// Every column whose name starts with col is set to 0, so item columns hold 0
					// rather than null before calculation.
					for(int j=0;j<data.Table.Columns.Count;j++)
					{
						string column=data.Table.Columns[j].ColumnName;
						if(column.IndexOf("col")==0)
						{
							row[column]=0;
						}
					}
					row.EndEdit();
				}
			}
			//插入到工资表中
			if(this.InsertRows(data))
			{
				//计算所有
				data_tempsalary.RowFilter=null;
				// A null condition makes CalculateSalary process every current account for the
				// month, including the inheritance step. The temporary rows are copied in on
				// either outcome, but the return value follows the calculation result. The result
				// of the copy itself is not checked.
				if(CalculateSalary(month,null))
				{
					//copy数据
					if(data_tempsalary.Count>0)
					{
						// Adding an empty salaryid column lets InsertRows give the copied rows
						// fresh ids from GetNewIDs. The copied rows are inserted after the
						// calculation, so it does not touch them.
						data_tempsalary.Table.Columns.Add("salaryid");
						this.InsertRows(data_tempsalary);
					}
					return true;
				}
				else
				{
					if(data_tempsalary.Count>0)
					{
						data_tempsalary.Table.Columns.Add("salaryid");
						this.InsertRows(data_tempsalary);
					}
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 新开工资月份（按部门）
		/// </summary>
		/// <param name="month"></param>
		/// <param name="deptcondition"></param>
		/// <returns></returns>
		public bool AddMonth(string month,string deptcondition)
		{
			// With no department condition the whole-month version runs. Otherwise only settled
			// rows of these departments block reopening. Their existing open rows are deleted
			// first, so reopening rebuilds them from the current employee-account data.
			if(deptcondition==null || deptcondition.Length==0)
			{
				return AddMonth(month);
			}

			//判断月份当前开放或者已反结算
			if(IsExistingHistoryMonth(month,deptcondition))
			{
				ProcessException("新开工资记录失败","月份"+month+"的已经结算的部门工资记录不能新开！");
				return false;
			}

			//删除未结算记录
			DeleteByCondition("salarydate='"+StringConvert.ToSqlString(month)+"' and "+deptcondition);


			//新建零时工资
			DataView data=this.QueryByCondition("1=2");

			//员工帐套
			DataView dv=_employeeaccountbi.QueryByCondition("(not accountid is null) and "+deptcondition+" and not startdate ='' and startdate<'"+StringConvert.ToSqlString(month)+"-32'");

			// Compared with the whole-month version, employees with an empty start date are also
			// excluded. deptcondition is inserted verbatim as a predicate into this query and into
			// the temporary-salary query.
			if(dv==null || dv.Count==0)
			{
				ProcessException("新开月份工资记录失败","可能原因有：\n\r1、选中部门没有员工 \n\r2、员工没有设置工资帐套\n\r3、员工档案中入司日期为空，或者迟于本月！");
				return false;
			}

			//获取当月未发工资表
			DataView data_tempsalary=_tempsalarybi.QueryByCondition("salarydate='"+StringConvert.ToSqlString(month)+"' and "+deptcondition);
			for(int i=0;i<dv.Count;i++)
			{
				string employeeid=dv[i]["employeeid"].ToString();
				data_tempsalary.RowFilter="employeeid='"+employeeid+"' and salarydate='"+month+"'";
				if(data_tempsalary.Count==0)
				{
					DataRowView row=data.AddNew();
					row["accountid"]=dv[i]["accountid"];
					row["description"]="";
					row["employeeid"]=dv[i]["employeeid"];
					row["deptid"]=dv[i]["deptid"];
					row["salarydate"]=month;
					row["total"]=0;
					row["status"]="";
					for(int j=0;j<data.Table.Columns.Count;j++)
					{
						string column=data.Table.Columns[j].ColumnName;
						if(column.IndexOf("col")==0)
						{
							row[column]=0;
						}
					}
				}
			}
			// When every matched employee already has a temporary row, no zeroed rows are
			// inserted. The method then returns the result of copying the temporary rows, or false
			// when there are none either.
			if(data.Count>0)
			{
				//插入到工资表当中
				if(this.InsertRows(data))
				{
					//计算工资
					data_tempsalary.RowFilter=null;
					if(CalculateSalary(month,deptcondition))
					{
						//copy数据
						if(data_tempsalary.Count>0)
						{
							data_tempsalary.Table.Columns.Add("salaryid");
							this.InsertRows(data_tempsalary);
						}
						return true;
					}
					else
					{
						if(data_tempsalary.Count>0)
						{
							data_tempsalary.Table.Columns.Add("salaryid");
							this.InsertRows(data_tempsalary);
						}
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				data_tempsalary.RowFilter=null;
				//copy数据
				if(data_tempsalary.Count>0)
				{
					data_tempsalary.Table.Columns.Add("salaryid");
					return this.InsertRows(data_tempsalary);
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 新开员工
		/// </summary>
		/// <param name="employeeid">员工编号</param>
		/// <param name="month">月份</param>
		/// <returns>true成功，false失败</returns>
		public bool AddEmployee(string employeeid,string month)
		{
			//判断当前员工的月份有没有开放或者已经反结算了
			if(employeeid==null || employeeid.Length==0 || month==null || month.Length==0)
			{
				// Adds one employee for one month using the first account row found for them. It
				// is refused when IsExistingEmployee finds an open or settled row for that
				// employee and month.
				ProcessException("新开员工失败","员工编号或者月份不能为空！");
				return false;
			}
			if(IsExistingEmployee(employeeid,month))
			{
				ProcessException("新开员工失败",month+"月份，此员工已经开了工资记录！");
				return false;
			}

			//新建零时工资
			DataView data=this.QueryByCondition("1=2");
			// 查询员工帐套
			string where="employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
			// This uses QueryAllByCondition, while the month-opening methods use QueryByCondition.
			// Only the first returned row decides the account and department.
			DataView dv=_employeeaccountbi.QueryAllByCondition(where);
			if(dv.Count>0)
			{
				DataRowView row=data.AddNew();
				row["accountid"]=dv[0]["accountid"];
				row["description"]="";
				row["employeeid"]=dv[0]["employeeid"];
				row["deptid"]=dv[0]["deptid"];
				row["salarydate"]=month;
				row["total"]=0;
				row["status"]="";
				for(int j=0;j<data.Table.Columns.Count;j++)
				{
					string column=data.Table.Columns[j].ColumnName;
					if(column.IndexOf("col")==0)
					{
						row[column]=0;
					}
				}
				row.EndEdit();

				// The && stops at a failed insert, so calculation runs only once the row exists.
				// The where filter limits it to this employee, and it includes the inheritance
				// step.
				return this.InsertRows(data) && CalculateSalary(month, row["accountid"].ToString(),where,true);			
			}
			else
			{
				ProcessException("新开员工失败","此员工没有分配工资帐套！");
				return false;
			}
		}

		/// <summary>
		/// 将员工加入到工资账户
		/// </summary>
		/// <param name="employeeid">员工编号</param>
		/// <param name="month">月份</param>
		/// <param name="accountid">帐套</param>
		/// <param name="deptid">部门</param>
		/// <returns></returns>
		public bool AddEmployeeToAccountid(string employeeid,string month,string accountid,string deptid)
		{
			//判断当前员工的月份有没有开放或者已经反结算了
			if(employeeid==null || employeeid.Length==0 || month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				// Unlike AddEmployee, this does not check for an existing row in the month. The
				// account and department come straight from the caller.
				ProcessException("新开员工失败","员工编号、帐套或者月份不能为空！");
				return false;
			}
			string where="employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
			//新建零时工资
			DataView data=this.QueryByCondition("1=2");
			DataRowView row=data.AddNew();
			row["accountid"]=accountid;
			row["description"]="";
			row["employeeid"]=employeeid;
			row["deptid"]=deptid;
			row["salarydate"]=month;
			row["total"]=0;
			row["status"]="";
			for(int j=0;j<data.Table.Columns.Count;j++)
			{
				string column=data.Table.Columns[j].ColumnName;
				if(column.IndexOf("col")==0)
				{
					row[column]=0;
				}
			}
			row.EndEdit();

			// Calculation is limited to this employee's rows in the given account and runs only if
			// the insert succeeded.
			return this.InsertRows(data) && CalculateSalary(month, accountid,where,true);			
		}

		/// <summary>
		/// 将员工加入到工资账户
		/// </summary>
		/// <param name="employeeid">员工编号</param>
		/// <param name="month">月份</param>
		/// <param name="accountid">帐套</param>
		/// <returns></returns>
		public bool AddEmployeeToAccountid(string employeeid,string month,string accountid)
		{
			//判断当前员工的月份有没有开放或者已经反结算了
			if(employeeid==null || employeeid.Length==0 || month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("新开员工失败","员工编号、帐套或者月份不能为空！");
				return false;
			}
			// The department comes from the employee record loaded by Retrieve. An employee that
			// cannot be retrieved is reported, and nothing is inserted.
			EmployeeBI _employeebi=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
			_employeebi.IDValue=employeeid;
			if(_employeebi.Retrieve())
			{
				string where="employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
				//新建零时工资
				DataView data=this.QueryByCondition("1=2");
				DataRowView row=data.AddNew();
				row["accountid"]=accountid;
				row["description"]="";
				row["employeeid"]=employeeid;
				row["deptid"]=_employeebi.DEPTID;
				row["salarydate"]=month;
				row["total"]=0;
				row["status"]="";
				for(int j=0;j<data.Table.Columns.Count;j++)
				{
					string column=data.Table.Columns[j].ColumnName;
					if(column.IndexOf("col")==0)
					{
						row[column]=0;
					}
				}
				row.EndEdit();

				return this.InsertRows(data) && CalculateSalary(month, accountid,where,true);			
			}
			else
			{
				ProcessException("新开员工失败","员工不存在！");
				return false;
			}
		}

		/// <summary>
		/// 删除月份
		/// </summary>
		/// <param name="month">要删除的月份</param>
		/// <returns>true成功，false失败</returns>
		public bool DeleteMonth(string month)
		{
			//判断当前员工的月份有没有开放或者已经反结算了
			if(!IsExistingOpenedMonth(month))
			{
				// Requires at least one open row for the month and never touches settled rows.
				// Payment-format rows for the month are removed before the salary rows. The result
				// of that first deletion does not affect the return value.
				ProcessException("删除月份工资记录失败","月份"+month+"的工资记录不存在！");
				return false;
			}
			//删除工资发放情况表
			_payeditemformatbi.DeleteByCondition("salarydate='"+StringConvert.ToSqlString(month)+"'");
			//删除工资表
			return this.DeleteByCondition("salarydate='"+StringConvert.ToSqlString(month)+"'");
		}

		/// <summary>
		/// 按部门删除月份工资
		/// </summary>
		/// <param name="month"></param>
		/// <param name="deptconditon"></param>
		/// <returns></returns>
		public bool DeleteMonth(string month,string deptconditon)
		{
			// An empty department condition deletes the whole month. Otherwise only rows matching
			// both the month and the condition are removed, and the payment-format table is left
			// as it is. The existence check still covers the whole month, not just these
			// departments.
			if(deptconditon==null || deptconditon.Length==0)
				return DeleteMonth(month);
			
			//判断当前员工的月份有没有开放或者已经反结算了
			if(!IsExistingOpenedMonth(month))
			{
				ProcessException("删除月份工资记录失败","月份"+month+"的工资记录不存在！");
				return false;
			}
			//删除工资表
			return this.DeleteByCondition("salarydate='"+StringConvert.ToSqlString(month)+"' and "+deptconditon);
		}

		/// <summary>
		/// 月份结算
		/// </summary>
		/// <param name="month">月份</param>
		/// <returns>true成功，false失败</returns>
		public bool BalanceMonth(string month)
		{
			// Settling copies the month's rows into t_salaryhistory with SELECT t_salary.*, so
			// both tables need the same columns in the same order. The copy and the delete share
			// one transaction, so a failure in either leaves both tables unchanged. A null month
			// is refused, but an empty string is passed on.
			if(month==null)
			{
				ProcessException("月份结算失败","请选择正确的月份!");
				return false;
			}
			try
			{
				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();

				StringBuilder sql=new StringBuilder("INSERT INTO t_salaryhistory SELECT t_salary.* FROM t_salary  WHERE t_salary.salarydate='{1}'");
				sql.Replace("{1}",StringConvert.ToSqlString(month));
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql.ToString());

				sql=new StringBuilder("DELETE FROM t_salary WHERE salarydate='{1}'");
				sql.Replace("{1}",StringConvert.ToSqlString(month));
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql.ToString());

				//保留ID序号，以免以后丢失
				if(this.GetCountByCondition(null)==0)
				{
					// When the move leaves t_salary empty, one row carrying only this description
					// is inserted through the inherited Insert, inside the same transaction.
					this.DESCRIPTION="保留序号，以免丢失";
					this.Insert();
				};

				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				return true;			
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("月份结算失败",ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 月份结算（按部门）
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="deptcondition">部门条件</param>
		/// <returns>true成功，false失败</returns>
		public bool BalanceMonth(string month,string deptcondition)
		{
			if(month==null)
			{
				ProcessException("月份结算失败","请选择正确的月份!");
				return false;
			}
			try
			{
				// In the department version, the condition combines month and departments, and no
				// placeholder row is inserted when t_salary ends up empty.
				string condition="salarydate='"+StringConvert.ToSqlString(month)+"'";
				if(deptcondition!=null && deptcondition.Length>0)
					condition+=" and "+deptcondition;
				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string sql="INSERT INTO t_salaryhistory SELECT t_salary.* FROM t_salary  WHERE "+condition;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

				sql="DELETE FROM t_salary WHERE "+condition;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				return true;			
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("月份结算失败",ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 月份反结算
		/// </summary>
		/// <param name="month">月份</param>
		/// <returns>true成功，false失败</returns>
		public bool UnbalanceMonth(string month)
		{
			if(month==null)
			{
				ProcessException("月份反结算失败","请选择正确的月份!");
				return false;
			}
			try
			{
				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// This is the reverse of BalanceMonth. Settled rows are copied back with SELECT *
				// and then removed from history, both in one transaction, which again needs
				// matching column layouts.
				StringBuilder sql=new StringBuilder("INSERT INTO t_salary SELECT * FROM t_salaryhistory WHERE salarydate='{1}'");
				sql.Replace("{1}",StringConvert.ToSqlString(month));
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql.ToString());

				sql=new StringBuilder("DELETE FROM t_salaryhistory WHERE salarydate='{1}'");
				sql.Replace("{1}",StringConvert.ToSqlString(month));
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql.ToString());

				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				return true;			
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("月份反结算失败",ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 月份反结算（按部门）
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="deptcondition">部门条件</param>
		/// <returns>true成功，false失败</returns>
		public bool UnbalanceMonth(string month,string deptcondition)
		{
			if(month==null)
			{
				ProcessException("月份反结算失败","请选择正确的月份!");
				return false;
			}
			try
			{
				// The same condition drives both statements, so exactly the copied rows are
				// deleted from history.
				string condition="salarydate='"+StringConvert.ToSqlString(month)+"'";
				if(deptcondition!=null && deptcondition.Length>0)
					condition+=" and "+deptcondition;

				//开始数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string sql="INSERT INTO t_salary SELECT t_salaryhistory.* FROM t_salaryhistory  WHERE "+condition;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

				sql="DELETE FROM t_salaryhistory WHERE "+condition;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

				//结束数据库事务，调试时可以禁用
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				return true;			
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("月份反结算失败",ex.Message);
				return false;
			}
		}
		#endregion
		#region 工资计算
		/// <summary>
		/// 计算工资
		/// </summary>
		/// <param name="month"></param>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool CalculateSalary(string month,string condition)
		{
			// Runs the full calculation, inheritance included, for each account returned by
			// GetCurrentAccount, and stops at the first account that fails. No transaction spans
			// the loop, so accounts already processed keep their results.
			DataView av=_accountbi.GetCurrentAccount();
			for(int i=0;i<av.Count;i++)
			{
				if(!CalculateSalary(month,av[i]["accountid"].ToString(),condition,true))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 计算工资(不copy)
		/// </summary>
		/// <param name="month"></param>
		/// <param name="accountid"></param>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool CalculateSalary(string month,string accountid,string condition)
		{
			// The three-argument form skips the inheritance step.
			return CalculateSalary(month,accountid,condition,false);
		}
		/// <summary>
		/// 计算工资
		/// </summary>
		/// <param name="month"></param>
		/// <param name="accountid"></param>
		/// <param name="condition"></param>
		/// <param name="bRecopy">
		/// 继承项目是否copy
		/// </param>
		/// <returns></returns>
		public bool CalculateSalary(string month,string accountid,string condition,bool bRecopy)
		{
			// Returns true without doing anything when no t_salary row matches the month, account
			// and condition, or when the account has no items. Otherwise it recalculates every
			// computed item and, when bRecopy is set, refreshes inherited items from history.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("计算工资失败","请选择工资的月份和工资帐套！");
				return false;
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			if(condition!=null && condition.Length!=0)
			{
				where+=" and "+condition;
			}
			else
			{
				// An empty condition becomes 1=1, because the helper methods receive condition
				// rather than where and must still get a valid predicate.
				condition="1=1";
			}
			DataView data=this.QueryByCondition(where);
			//判断工资表中是否存在，没有的话会不再继续
			if(data.Count==0)
				return true;
			
			//获取当前帐户下的工资项目
			DataView dv=_itembi.QueryByAccountID(accountid);
			if(dv!=null && dv.Count>0)
			{
				try
				{
					ArrayList calculateColumns =new ArrayList();
					for(int i=0;i<dv.Count;i++)
					{
						// Only items whose itemtype equals the literal 计算项 are collected, and they
						// are passed on by item name.
						if(dv[i]["itemtype"].ToString()=="计算项")
						{
							calculateColumns.Add(dv[i]["itemname"]);
						}
					}
					
					//循环所有计算
					if(calculateColumns.Count>0)
					{
						// This is reached only with a non-empty list, which matters because
						// RecalculateItem sends an empty list back to CalculateSalary. Its boolean
						// result is not checked, but it reports its own failures through
						// ProcessException.
						RecalculateItem(month,accountid,condition,calculateColumns);
					}
					if(bRecopy)
					{
						//重新计算继承上月的项目
						RecalculateJichengItem(month,accountid,condition);
					}
					
					return true;
				}
				catch(Exception ex)
				{
					ProcessException("计算工资失败",ex.Message);
					return false;
				}
			}
			else
			{
				return true;
			}

		}

		/// <summary>
		/// 重新计算指定月份的指定项
		/// </summary>
		/// <param name="month"></param>
		/// <param name="accountid"></param>
		/// <param name="condition"></param>
		/// <param name="itemnames"></param>
		/// <returns></returns>
		public bool RecalculateItem(string month,string accountid,string condition,ArrayList itemnames)
		{
			// Recomputes each listed computed item with one UPDATE on v_salary per item. The
			// statement sets the item's colNN to its dbformular expression, or to 0 when that is
			// null. Rows whose status is 已结算 are left alone, and the updates are not wrapped in a
			// transaction.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("重新计算工资失败","请选择工资的月份和工资帐套！");
				return false;
			}
			if(itemnames==null || itemnames.Count==0)
			{
				// An empty list falls back to the three-argument CalculateSalary. That method
				// collects all computed items of the account and calls back here only when there
				// is at least one, so the two methods cannot loop.
				return CalculateSalary(month,accountid,condition);
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			// The caller's condition is put in parentheses, so a predicate containing or cannot
			// widen the month and account filters.
			if(condition!=null && condition.Length!=0)
			{
				where+=" and ("+condition+")";
			}
			where+=" and (status is null or status<>'已结算')";//只计算没有结算的记录

			//获取当前帐户下的工资项目
			DataView dv=_itembi.QueryByAccountID(accountid);
			if(dv!=null && dv.Count>0)
			{
				try
				{
					//循环所有计算
					for(int i=0;i<dv.Count;i++)
					{
						if(dv[i]["itemtype"].ToString()=="计算项" && itemnames.IndexOf(dv[i]["itemname"].ToString())>=0)
						{
							// Items run in list order, and column names come from item positions.
							// Example: the fourth item with dbformular col00+col01 produces update
							// v_salary set col03=ifnull((col00+col01),0) where …. A formula that
							// reads a computed column later in the list sees that column's value
							// from before this pass.
							string columnname="col"+i.ToString("00");
							string formular=dv[i]["dbformular"].ToString();
							// Computed items with an empty dbformular are skipped and keep their
							// current value.
							if(formular.Length!=0)
							{
								string sql="update v_salary set {0}=ifnull(({1}),0) where {2}";
								sql=sql.Replace("{0}",columnname);
								sql=sql.Replace("{1}",formular);
								sql=sql.Replace("{2}",where);
								DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
							}
						}
					}
					return true;
				}
				catch(Exception ex)
				{
					ProcessException("重新计算工资失败",ex.Message);
					return false;
				}
			}
			else
			{
				ProcessException("重新计算工资失败","此帐套没有工资项目！");
				return false;
			}

		}

		/// <summary>
		/// 计算当月的继承上月的项目，当月没有记录而上月存在并结算的员工，该项将不在计算。
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="accountid">帐套</param>
		/// <param name="condition">条件</param>
		/// <returns></returns>
		public bool RecalculateJichengItem(string month,string accountid,string condition)
		{
			// Fills each 继承上月 item of the month's rows from the employee's latest settled record,
			// then saves through UpdateRows. If that record is in the same account, the value
			// comes from the same colNN. Otherwise it comes from the column
			// GetColumnNameByItemName finds in that record's account, or 0 when none is found.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("计算继承项目失败","请选择工资的月份和工资帐套！");
				return false;
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			if(condition!=null && condition.Length!=0)
			{
				where+=" and "+condition;
			}
			else
			{
				// The 1=1 default matters because condition is embedded below in subqueries on
				// v_salary.
				condition="1=1";
			}
			// lastdv holds history rows from the single latest settled month among the employees
			// matching condition, limited to those employees. It is not limited to this month or
			// account. Employees missing from that month are handled below by a per-employee
			// lookup.
			DataView data_month=this.QueryByCondition(where);

     		//取得上个月的月份
			DataView lastdv=DBAccessFactory.GetDBAccess().QueryDataView("select * from t_salaryhistory where salarydate=(select max(salarydate) from t_salaryhistory where employeeid in(select employeeid from v_salary where "+condition+")) and employeeid in(select employeeid from v_salary where "+condition+")","t_salaryhistory");

			// The history query above runs even when there are no current rows. The method then
			// returns true with nothing to update.
			if(data_month.Count==0)
				return true;

			//获取当前帐户下的工资项目
			DataView dv=_itembi.QueryByAccountID(accountid);

			if(dv!=null && dv.Count>0)
			{
				try
				{
					//循环所有计算
					for(int i=0;i<dv.Count;i++)
					{
						//计算续上项
						if(dv[i]["itemtype"].ToString()=="继承上月")
						{
							string columnname="col"+i.ToString("00");
							for(int j=0;j<data_month.Count;j++)
							{
								// lastdv is empty only when none of the selected employees has any
								// history row, so 0 is then the only possible value.
								if(lastdv.Count>0)
								{
									string employeeid=data_month[j]["employeeid"].ToString();
									// The employee id is quoted into a DataTable Select filter,
									// not into SQL. The first matching row is used.
									DataRow[] row=lastdv.Table.Select("employeeid='"+employeeid+"'");
									if(row.Length>0)
									{
										// A dbformular exactly five characters long is used as a
										// column name in the prior record. If the prior record is
										// in another account, displayformular is mapped to that
										// account's column instead.
										string formular=dv[i]["dbformular"].ToString();
										//被继承的项目还有其它的表达式的情况，5位随机数
										if( formular.Length==5)
										{
											if(data_month[j]["accountid"].ToString()==row[0]["accountid"].ToString())
											{
												data_month[j][columnname]=row[0][formular];
											}
											else
											{
												//取得当前月份，当前帐套下的该字段
												string db_columnname=_itembi.GetColumnNameByItemName(row[0]["accountid"].ToString(),dv[i]["displayformular"].ToString());
												if(db_columnname!=null)
												{
													data_month[j][columnname]=row[0][db_columnname];
												}
												else
												{
													data_month[j][columnname]=0;
												}
											}
										}
										else
										{
											// Otherwise the item copies its own value. In the same
											// account it reads the same colNN. In another account
											// it resolves the item name to that account's column,
											// because positions differ between accounts. Example:
											// Bonus at col02 here and at col05 in the prior
											// account reads col05.
											if(data_month[j]["accountid"].ToString()==row[0]["accountid"].ToString())
											{
												data_month[j][columnname]=row[0][columnname];
											}
											else
											{
												//取得当前月份，当前帐套下的该字段
												string db_columnname=_itembi.GetColumnNameByItemName(row[0]["accountid"].ToString(),dv[i]["itemname"].ToString());
												if(db_columnname!=null)
												{
													data_month[j][columnname]=row[0][db_columnname];
												}
												else
												{
													data_month[j][columnname]=0;
												}
											}
										}

									}
									else
									{
										//查询该员工最近的记录
										DataView lastrow=etier.db.DBAccessFactory.GetDBAccess().QueryDataView("select * from t_salaryhistory where employeeid='"+StringConvert.ToSqlString(employeeid)+"' order by salarydate desc limit 1","t_salaryhistory");
										// An employee missing from the latest month falls back to
										// their own most recent history row, ordered by salarydate
										// descending. With no such row the item becomes 0. The
										// same five-character and account rules apply.
										if(lastrow!=null && lastrow.Count==1)
										{
											string formular=dv[i]["dbformular"].ToString();
											//被继承的项目还有其它的表达式的情况，5位随机数
											if( formular.Length==5)
											{
												if(data_month[j]["accountid"].ToString()==lastrow[0]["accountid"].ToString())
												{
													data_month[j][columnname]=lastrow[0][formular];
												}
												else
												{
													//取得当前月份，当前帐套下的该字段
													string db_columnname=_itembi.GetColumnNameByItemName(lastrow[0]["accountid"].ToString(),dv[i]["displayformular"].ToString());
													if(db_columnname!=null)
													{
														data_month[j][columnname]=lastrow[0][db_columnname];
													}
													else
													{
														data_month[j][columnname]=0;
													}
												}
											}
											else
											{
												if(data_month[j]["accountid"].ToString()==lastrow[0]["accountid"].ToString())
												{
													data_month[j][columnname]=lastrow[0][columnname];
												}
												else
												{
													//取得当前月份，当前帐套下的该字段
													string db_columnname=_itembi.GetColumnNameByItemName(lastrow[0]["accountid"].ToString(),dv[i]["itemname"].ToString());
													if(db_columnname!=null)
													{
														data_month[j][columnname]=lastrow[0][db_columnname];
													}
													else
													{
														data_month[j][columnname]=0;
													}
												}
											}
										}
										else
										{
											data_month[j][columnname]=0;
										}

									}
								}
								else
								{		
									data_month[j][columnname]=0;
								}
								// EndEdit commits the row's changes, so UpdateRows treats it as
								// Modified.
								data_month[j].EndEdit();
							}
						}
					}
					// All inheritance changes are written together by UpdateRows in one
					// transaction, and only the columns UpdateRows handles are persisted.
					return UpdateRows(data_month);
				}
				catch(Exception ex)
				{
					ProcessException("计算继承项目失败",ex.Message);
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		#endregion
		#region 判断
		/// <summary>
		/// 判断月份是否已经开放（存在）
		/// </summary>
		/// <param name="month">月份</param>
		/// <returns>true存在，false不存在</returns>
		public bool IsExistingOpenedMonth(string month)
		{
			// Returns true when t_salary has at least one row for the month, in any account or
			// department.
			string where="salarydate = '"+StringConvert.ToSqlString(month)+"'";
			int nCount=this.GetCountByCondition(where);
			if(nCount>0)
				return true;
			else
				return false;		
		}
		
		
		/// <summary>
		/// 判断历史数据库中是否存在月份
		/// </summary>
		/// <param name="month"></param>
		/// <returns></returns>
		public bool IsExistingHistoryMonth(string month)
		{
			// Counts history rows for the month. A failed query is reported and counted as 0, so
			// the method answers false instead of throwing.
			string where="salarydate = '"+StringConvert.ToSqlString(month)+"'";
			int nCount=0;
			try
			{
				string sql="SELECT COUNT(*) FROM t_salaryhistory";
				
				if(where!=null && where.Length!=0)
				{
					sql+=" WHERE "+where;
				}
				
				object[] records=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(records!=null)
					nCount=Convert.ToInt32(records[0].ToString());
			}
			catch(Exception ex)
			{
				ProcessException("查询历史月份记录失败",ex.Message);
			}
			if(nCount>0)
				return true;
			else
				return false;
		}

        /// <summary>
        /// 判断历史数据库中是否存在条件下的月份
        /// </summary>
        /// <param name="month"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsExistingHistoryMonth(string month, string condition)
        {
            // Works like the one-argument form, with an extra raw predicate appended after and.
            // IsExistingEmployee passes an employee filter, and AddMonth passes a department
            // filter.
            string where = "salarydate = '" + StringConvert.ToSqlString(month) + "'";
            int nCount = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM t_salaryhistory WHERE " + where;

                if (condition != null && condition.Length > 0)
                {
                    sql += " and " + condition;
                }
                object[] records = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (records != null)
                    nCount = Convert.ToInt32(records[0].ToString());
            }
            catch (Exception ex)
            {
                ProcessException("查询历史月份记录失败", ex.Message);
            }
            if (nCount > 0)
                return true;
            else
                return false;
        }
		/// <summary>
		/// 判断此员工是否开了工资记录
		/// </summary>
		/// <param name="employeeid"></param>
		/// <param name="month"></param>
		/// <returns></returns>
		public bool IsExistingEmployee(string employeeid,string month)
		{
			// An employee counts as existing when an open or a settled row exists for the month.
			// The history query runs only when no open row is found.
			string where="salarydate = '"+StringConvert.ToSqlString(month)+"' and ";
			where+="employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
			int nCount=this.GetCountByCondition(where);
			string where_month="employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
			if(nCount>0)
				return true;
			else
				return IsExistingHistoryMonth(month,where_month);

		}
		#endregion
		#region 历史数据
		/// <summary>
		/// 查询某月份、某帐套的员工工资，如果帐套不合法返回null
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="accountid">帐套</param>
		/// <param name="condition">查询条件</param>
		/// <returns></returns>
		public DataView GetHistorySalaryDetail(string month,string accountid,string condition)
		{
			// Mirrors GetSalaryDetail for settled data. It reads v_salaryhistory but builds and
			// labels the columns from the current item list, custom columns and text-column
			// definitions. Captions are set, but no column is made read-only.
			if(month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{
				ProcessException("查询工资失败","请选择工资的月份和工资帐套！");
				return null;
			}
			//获取基本条件
			string where="salarydate='"+StringConvert.ToSqlString(month)+"' and ";
			where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
			if(condition!=null && condition.Length!=0)
			{
				where+=" and "+condition;
			}
						
			try
			{
				//获取当前帐户下的工资项目
				DataView dv=_itembi.QueryByAccountID(accountid);

				//构造SQL查询语句
				string scols="";
				// Columns are labelled from the account's current item list, so the names shown
				// over stored colNN values follow today's item order, not the order at settlement.
				if(dv!=null)
				{
					for(int i=0;i<dv.Count;i++)
					{
						scols+="col"+i.ToString("00")+",";
					}
				}
				else
				{
					ProcessException("查询工资失败","当前帐套里没有工资项目！");
					return null;
				}


				//获取当前自定义列的结构
				DataView dvColumn=_customercolumnbi.GatTableStructure();
				string customercolumns="";
				if(dvColumn!=null)
				{
					
					for(int i=0;i<dvColumn.Count;i++)
					{
						customercolumns+=dvColumn[i]["chinesename"]+",";
					}
				}
				//取得附加工资字段
				DataView data_textcolumn=_dbcolumnbi.QueryByDBObjectname("t_salary");
				if(data_textcolumn!=null)
				{
					for(int i=0;i<data_textcolumn.Count;i++)
					{
						customercolumns+="salarytext"+i.ToString("00")+",";
					}
				}

				string sql="SELECT salaryid,deptid,{0} salarydate, employeeid, employeeno, employeename,sex,idcardno,degree,positionname,title,"+
						"positiontype,employeetype,startdate,templength,employeestatus,accountno,"+customercolumns+""+scols+
						"total, status,description FROM v_salaryhistory";

				//获取树型结构
				DataView dept=_orglevelbi.QueryByCondition(null);
				if(dept==null || dept.Count==0)
				{
					sql=sql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string parent="";
					for(int i=0;i<dept.Count;i++)
					{
						parent+="parent"+(i+1).ToString()+
							",name as ["+dept[i][1]+"],";
					}
					sql=sql.Replace("{0}",parent);
				}
				
				if(where!=null && where.Length!=0)
				{
					sql+=" WHERE "+where+" ORDER BY ordernumber, oid";
				}

				DataView ret=DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_salaryhistory");
				if(this.IsShowChineseColumnName)
				{
					ret.Table.Columns["salaryid"].Caption="工资编号";
					ret.Table.Columns["deptid"].Caption="部门编号";
					ret.Table.Columns["salarydate"].Caption="工资月份";
					ret.Table.Columns["employeeid"].Caption="员工编号";
					ret.Table.Columns["employeeno"].Caption="员工工号";
					ret.Table.Columns["employeename"].Caption="员工姓名";
					ret.Table.Columns["sex"].Caption="性别";
					ret.Table.Columns["idcardno"].Caption="身份证号码";
					ret.Table.Columns["degree"].Caption="最高学历";
					ret.Table.Columns["positionname"].Caption="职务";
					ret.Table.Columns["title"].Caption="职称";
					ret.Table.Columns["positiontype"].Caption="工种";
					ret.Table.Columns["employeetype"].Caption="员工类型";
					ret.Table.Columns["startdate"].Caption="入司日期";
					ret.Table.Columns["templength"].Caption="暂住证有效期";
					ret.Table.Columns["employeestatus"].Caption="员工状态";
					ret.Table.Columns["accountno"].Caption="账号";


					//可编辑列
					for(int i=0;i<dv.Count;i++)
					{
						ret.Table.Columns["col"+i.ToString("00")].Caption=dv[i]["itemname"].ToString();
					}
					//将附加工资字段名称改为中文
					for(int i=0;i<data_textcolumn.Count;i++)
						ret.Table.Columns["salarytext"+i.ToString("00")].Caption=data_textcolumn[i]["chinesename"].ToString();
					ret.Table.Columns["total"].Caption="已发工资";
					ret.Table.Columns["status"].Caption="状态";
					ret.Table.Columns["description"].Caption="描述";

				}
				return ret;
			}
			catch(Exception ex)
			{
				ProcessException("查询工资失败",ex.Message);
				return null;
			}
		}
		#endregion
		/// <summary>
		/// 按分组统计开放月份的工资(人数、实发合计)
		/// </summary>
		/// <param name="condition">条件</param>
		/// <param name="groups">分组字段</param>
		/// <param name="groupnames">分组字段的中文名，与groups按位置对应</param>
		/// <returns>统计结果集</returns>
		public DataView GetSalaryStatistics(string condition,string[] groups,string[] groupnames)
		{
			// Groups open months from v_salary. The settled counterpart below differs only in the
			// view it reads.
			return GetStatistics("v_salary",condition,groups,groupnames);
		}

		/// <summary>
		/// 按分组统计已结算月份的工资(人数、实发合计)
		/// </summary>
		public DataView GetSalaryHistoryStatistics(string condition,string[] groups,string[] groupnames)
		{
			return GetStatistics("v_salaryhistory",condition,groups,groupnames);
		}

		private DataView GetStatistics(string view,string condition,string[] groups,string[] groupnames)
		{
			try
			{
				// Example: groups {deptname, accountid} with a condition produce SELECT
				// deptname,accountid,COUNT(*) employeecount,SUM(total) total FROM v_salary WHERE …
				// GROUP BY deptname,accountid ORDER BY deptname,accountid. An empty groups array
				// yields an invalid statement, and the method returns null.
				string cols=string.Join(",",groups);
				string sql="SELECT "+cols+",COUNT(*) employeecount,SUM(total) total FROM "+view;
				if(condition!=null && condition.Length!=0)
				{
					sql+=" WHERE "+condition;
				}
				sql+=" GROUP BY "+cols+" ORDER BY "+cols;
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,view);
				// Captions are paired by position and only up to the shorter array. Columns
				// without a name keep their raw column name as caption.
				for(int i=0;i<groups.Length && i<groupnames.Length;i++)
				{
					dv.Table.Columns[groups[i]].Caption=groupnames[i];
				}
				dv.Table.Columns["employeecount"].Caption="人数";
				dv.Table.Columns["total"].Caption="实发合计";
				return dv;
			}
			catch(Exception e)
			{
				ProcessException("统计工资失败",e.Message);
				return null;
			}
		}

		#region 取相应数据集

		/// <summary>
		/// 按部门获取开放月份的工资帐套(更改工资，工资汇总用)
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="deptcondition">部门条件</param>
		/// <returns>查询结果集</returns>
		public DataView GetOpenedAccount(string month,string deptcondition)
		{
			try
			{
				// Returns the id and name of each account that has at least one open row in
				// t_salary matching the department condition. With an empty condition it returns
				// every account with open rows.
				string sql="SELECT accountid,accountname FROM t_account WHERE accountid in (select distinct accountid from t_salary";
				if(deptcondition!=null && deptcondition.Length>0)
					sql+=" where "+deptcondition;
				sql+=")";
				DataView ret=DBAccessFactory.GetDBAccess().QueryDataView(sql,"account");
				return ret;
			}
			catch(Exception ex)
			{
				ProcessException("查询工资帐套失败",ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 按部门获取历史月份的工资帐套(查询工资（*历史数据用*），工资汇总用)
		/// </summary>
		/// <param name="month"></param>
		/// <param name="deptcondition"></param>
		/// <returns></returns>
		public DataView GetHistoryAccount(string month,string deptcondition)
		{
			try
			{
				// Settled accounts for the month come from the history view. The left join keeps
				// an account id that has no t_account entry, with a null name.
				string sql="SELECT distinct v_salaryhistory.accountid,t_account.accountname FROM v_salaryhistory left join t_account on v_salaryhistory.accountid=t_account.accountid WHERE salarydate='"+StringConvert.ToSqlString(month)+"'";
				if(deptcondition!=null && deptcondition.Length>0)
					sql+=" and "+deptcondition;
				DataView ret=DBAccessFactory.GetDBAccess().QueryDataView(sql,"account");
				return ret;
			}
			catch(Exception ex)
			{
				ProcessException("查询已结工资帐套失败",ex.Message);
				return null;
			}
		}
		
		
		/// <summary>
		/// 通过月份和员工号查询此月份此员工发放情况
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="employeeid">员工编号</param>
		/// <returns></returns>
		public string GetAccountIDBy(string month,string employeeid)
		{
			string sql;
			try
			{
				// Returns the account of the employee's open row for the month. Returns null when
				// no record is returned or the query fails.
				sql="SELECT accountid FROM t_salary WHERE salarydate='"+StringConvert.ToSqlString(month)+"' and employeeid='"+StringConvert.ToSqlString(employeeid)+"'";
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(obj!=null && obj.Length==1)
				{
					return obj[0].ToString();
				}
			}
			catch(Exception ex)
			{
				ProcessException("查询帐套编号失败",ex.Message);
			}
			return null;
		}
		
		/// <summary>
		/// 获取月份中已结算的月份
		/// </summary>
		/// <param name="condition">条件</param>
		/// <returns>月份创建的数组</returns>
		public ArrayList GetHistoryMonth(string condition)
		{
			try
			{
				string sql=null;
				// Returns distinct settled months, newest first by salarydate text. When nothing
				// matches it returns null rather than an empty list, so callers must test for
				// null.
				if(condition!=null && condition.Length>0)
				{
					sql="SELECT distinct salarydate FROM t_salaryhistory where "+condition+" order by salarydate desc";
				}
				else
				{
					sql="SELECT distinct salarydate FROM t_salaryhistory order by salarydate desc";
				}
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_month");
				if(dv!=null && dv.Count>0)
				{
					ArrayList ret=new ArrayList(dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						ret.Add(dv[i]["salarydate"].ToString());
					}
					return ret;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				ProcessException("查询已结工资月份失败",ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 获取月份中正在开放的月份
		/// </summary>
		/// <returns></returns>
		public ArrayList GetOpenMonth(string condition)
		{
			try
			{
				string sql;
				// Returns open months, with the same shape and null rule as GetHistoryMonth.
				if(condition!=null && condition.Length>0)
				{
					sql="SELECT distinct salarydate FROM t_salary where "+condition+" order by salarydate desc";
				}
				else
				{
					sql="SELECT distinct salarydate FROM t_salary order by salarydate desc";
				}
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_month");
				if(dv!=null && dv.Count>0)
				{
					ArrayList ret=new ArrayList(dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						ret.Add(dv[i]["salarydate"].ToString());
					}
					return ret;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				ProcessException("查询开放的工资月份失败",ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 按工资帐套获取月份
		/// </summary>
		/// <param name="accountid">工资帐套</param>
		/// <returns>月份创建的数组</returns>
		public ArrayList GetMonthByAccountID(string accountid)
		{
			try
			{
				// Returns the open months in which this account has rows, newest first, or null
				// when there are none.
				string sql="SELECT distinct salarydate FROM t_salary WHERE accountid='"+StringConvert.ToSqlString(accountid)+"' order by salarydate desc";
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_month");
				if(dv!=null && dv.Count>0)
				{
					ArrayList ret=new ArrayList(dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						ret.Add(dv[i]["salarydate"].ToString());
					}
					return ret;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				ProcessException("按帐套查询工资月份失败",ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 按帐套彩集结算月份
		/// </summary>
		/// <param name="accountid"></param>
		/// <returns></returns>
		public ArrayList GetHistoryMonthByAccountID(string accountid)
		{
			try
			{
				// Returns the settled months of this account, newest first, or null when there are
				// none.
				string sql="SELECT distinct salarydate FROM t_salaryhistory WHERE accountid='"+StringConvert.ToSqlString(accountid)+"' order by salarydate desc";
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_month");
				if(dv!=null && dv.Count>0)
				{
					ArrayList ret=new ArrayList(dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						ret.Add(dv[i]["salarydate"].ToString());
					}
					return ret;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				ProcessException("按帐套查询结算工资月份失败",ex.Message);
				return null;
			}
		}
        #endregion
        #region 工资发放
		/// <summary>
		/// 按月份查找未开放的员工
		/// </summary>
		/// <param name="month">月份</param>
		/// <returns>结果集</returns>
		public DataView QueryNotOpenedEmployees(string month, string condition)
		{
			// Selects employee-account rows whose employee has no open row for the month in any
			// account whose accountstatus is '1'. An optional raw condition is joined with and. An
			// employee whose only open row is in an account with another status is still listed.
			string sql = "(employeeid not in (select employeeid from t_salary where salarydate='" + StringConvert.ToSqlString(month) + "' and accountid in (select accountid from t_account where accountstatus='1')))";
			if (condition != null && condition.Length > 0)
			{
				sql += " and "+condition;
			}
			DataView ret=_employeeaccountbi.QueryByCondition(sql);
			return ret;
		}

		/// <summary>
		/// 执行工资发放
		/// </summary>
		/// <param name="salarymonth"></param>
		/// <param name="accountid"></param>
		/// <param name="itemname"></param>
		/// <returns></returns>
		public bool PaySalaryByItemName(string salarymonth,string accountid,string itemname)
        {
            try
            {
                // Adds the resolved item column to total for every open row of the month and
                // account. Each call adds again, so paying the same item twice counts it twice in
                // total.
                if (salarymonth == null || salarymonth.Length == 0 || accountid == null || accountid.Length == 0)
                {
                    ProcessException("发放本帐套工资失败", "请选择工资的月份和工资帐套！");
                    return false;
                }
                string coulmnname=_itembi.GetColumnNameByItemName(accountid,itemname);

                if(coulmnname!=null)
                {
                    string where="salarydate='"+StringConvert.ToSqlString(salarymonth)+"' and ";
                    where+="accountid='"+StringConvert.ToSqlString(accountid)+"'";
                    //更新total不为空的记录

                    string sql="update t_salary set total=total+"+coulmnname+" where (not total is null) and "+where;
                    // Two statements are needed because SQL arithmetic with null yields null. A
                    // total of 1000 plus an item of 500 becomes 1500, while a null total is set
                    // straight to 500.
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    //更新null的记录
                    sql="update t_salary set total="+coulmnname+" where (total is null) and "+where;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

                    return true;
                }
                else
                {
                    ProcessException("发放工资失败","此帐套当中找不到项目'"+itemname+"'！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProcessException("发放工资失败", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 取消工资发放
        /// </summary>
        /// <param name="salarymonth"></param>
        /// <param name="accountid"></param>
        /// <param name="itemname"></param>
        /// <returns></returns>
        public bool CancelPaySalaryByItemName(string salarymonth, string accountid, string itemname)
        {
            try
            {
                if (salarymonth == null || salarymonth.Length == 0 || accountid == null || accountid.Length == 0)
                {
                    ProcessException("发放本帐套工资失败", "请选择工资的月份和工资帐套！");
                    return false;
                }
                // Subtracts the item column from total only where total is not null. Rows with a
                // null total keep null.
                string coulmnname = _itembi.GetColumnNameByItemName(accountid, itemname);

                string where = "salarydate='" + StringConvert.ToSqlString(salarymonth) + "' and ";
                where += "accountid='" + StringConvert.ToSqlString(accountid) + "'";
                //更新total不为空的记录

                string sql = "update t_salary set total=total-" + coulmnname + " where (not total is null) and " + where;
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                return true;
            }
            catch (Exception ex)
            {
                ProcessException("计算工资失败", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 通过月份、员工号和帐套查工资id
        /// </summary>
        /// <param name="salarymonth"></param>
        /// <param name="employeeid"></param>
        /// <param name="accountid"></param>
        /// <returns></returns>
        public string GetIDBy(string salarymonth, string employeeid, string accountid)
		{
			string sql;
			try
			{
				// Looks up the salaryid of the employee's open row for the month and account.
				// Returns null when there is none or the query fails.
				sql="SELECT salaryid FROM t_salary WHERE salarydate='"+StringConvert.ToSqlString(salarymonth)+"' and employeeid='"+StringConvert.ToSqlString(employeeid)+"' and accountid='"+StringConvert.ToSqlString(accountid)+"'";
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(obj!=null && obj.Length==1)
				{
					return obj[0].ToString();
				}
			}
			catch(Exception ex)
			{
				ProcessException("查询工资编号失败",ex.Message);
			}
			return null;			
		}

		/// <summary>
		/// 获取月份对应的已开部门
		/// </summary>
		/// <param name="month"></param>
		/// <returns></returns>
		public DataView GetOpenedDepts(string month)
		{
			try
			{
				// Lists distinct departments with open rows for the month. GetClosedDepts below
				// reads the history table the same way.
				string sql="select distinct deptid from t_salary where salarydate='"+StringConvert.ToSqlString(month)+"'";
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"deptid");
				return dv;
			}
			catch(Exception ex)
			{
				ProcessException("获取已开部门失败",ex.Message);
				return null;
			}
		}

        /// <summary>
        /// 获取月份对应的已结部门
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public DataView GetClosedDepts(string month)
        {
            try
            {
                string sql = "select distinct deptid from t_salaryhistory where salarydate='" + StringConvert.ToSqlString(month) + "'";
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "deptid");
                return dv;
            }
            catch (Exception ex)
            {
                ProcessException("获取已开部门失败", ex.Message);
                return null;
            }
        }


        #endregion
        #region 重新计算文本项

        /// <summary>
        /// 重新计算文本项
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool CalculateTextItemByCondition(string condition)
        {
            bool ret=false;
            try
            {
                // Each t_salary column definition with a non-empty defaultvalue is evaluated as an
                // SQL expression into salarytextNN by position, the numbering GetSalaryDetail
                // uses, so the third definition writes salarytext02. Rows with status 已结算 are
                // skipped. No transaction wraps the statements, so updates made before a failure
                // remain.
                DataView dv = _dbcolumnbi.QueryByDBObjectname("t_salary");
                for (int i = 0; i < dv.Count; i++)
                {
                    string formular = dv[i]["defaultvalue"].ToString();
                    if (formular.Length > 0)
                    {
                        formular = "update v_salary set salarytext"+i.ToString("00")+"=("+formular+")";
                        if (condition != null && condition.Length > 0)
                        {

                            formular += " where " + condition + " and (status is null or status<>'已结算')";
                        }
                        else
                        {
                            formular += " where (status is null or status<>'已结算')";
                        }

                        DBAccessFactory.GetDBAccess().ExecNonQuery(formular);
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                ProcessException("重新计算失败 ", ex.Message);
            }
            return ret;
        }
		#endregion
		#region 相应事件
		/// <summary>
		/// Handles errors from the collaborators subscribed in the constructor. It reports their
		/// operation text and message the same way as errors raised in this class.
		/// </summary>
		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e) 
		{
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
		#endregion

	}
}
