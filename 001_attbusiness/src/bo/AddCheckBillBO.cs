/*
 * Builds the add-check bill query, with department-name columns that follow the org levels, and
 * turns an audited bill into attendance records. Audit and UnAudit load the bill by IDValue
 * through Retrieve, then delete the attendance rows earlier generated from it, found by a fixed
 * check type and the bill ID kept in description. Audit then writes one attendance row for each
 * filled check time slot and marks the bill audited through Update, while UnAudit only resets
 * status and auditor. Running Audit again replaces the generated rows rather than adding a second
 * set.
 */
using System;
using att.business.bi;
using static etier.business.ABusinessFactory;
using etier.db;


namespace att.business.bo
{
	///<summary>
	/// UBF 1.01.01
	/// 补签业务对象类
	///</summary>
	public class AddCheckBillBO : DefaultAddCheckBillBO, AddCheckBillBI
	{
		///<summary>
		/// 根据条件检索当前类指向的数据实体
		///</summary>
		///<param name="strWhere">指定的检索条件</param>
		///<returns>如果检索出数据，返回检索。否则返回null</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv = null;

			try
			{
				// The {0} placeholder is replaced below by the department-name columns and ends in
				// a comma before employeeno; the select is wrapped as "a" so strWhere can filter
				// on its aliased columns.
				string sql = "SELECT * FROM (SELECT addcheckbillid,employeeid,v_addcheckbill.deptid,{0} employeeno," +
					"employeename,addchecktype,checkdate,checktime1,checktime2,checktime3,checktime4,checktime5,checktime6,description,status,auditor "+
					"FROM v_addcheckbill LEFT JOIN u_parentdepts on v_addcheckbill.deptid=u_parentdepts.deptid) a";
				etier.business.bi.OrgLevelBI orglevelbi = BusinessFactory.CreateOrgLevelBI();
				System.Data.DataView orgleveldv = orglevelbi.QueryByCondition(null);
				// Without org levels there are no parent columns, so a single deptname column
				// stands in.
				if(orgleveldv==null||orgleveldv.Count==0)
				{
					//没有组织层级则没有与部门对应的parent列
					sql=sql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string tmp="";
					//有组织层级，有几级则查出几级的代码和名称
					for(int i=0;i<orgleveldv.Count;i++)
					{
						// Each level row gives one column, aliased from its column index 1; e.g.
						// two levels give "parent1name as <level 1>,parent2name as <level 2>,"
						// ahead of employeeno.
						tmp+="parent"+(i+1).ToString()+"name as "+orgleveldv[i][1]+",";
					}
					sql=sql.Replace("{0}",tmp);

				}
				
				//是否给定检索条件
				if(strWhere!=null&&strWhere.Length>0)
					sql=sql+" WHERE "+strWhere;
				//执行检索，返回数据集
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_addcheckbill");
				//是否显示中文列名
				if(IsShowChineseColumnName)
				{
					// Only captions change; column names used by filters and callers stay the
					// same.
					dv.Table.Columns["addcheckbillid"].Caption="补签编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["checkdate"].Caption="补签日期";
					dv.Table.Columns["checktime1"].Caption="补签时间1";
					dv.Table.Columns["checktime2"].Caption="补签时间2";
					dv.Table.Columns["checktime3"].Caption="补签时间3";
					dv.Table.Columns["checktime4"].Caption="补签时间4";
					dv.Table.Columns["checktime5"].Caption="补签时间5";
					dv.Table.Columns["checktime6"].Caption="补签时间6";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["addchecktype"].Caption="补签类型";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["deptid"].Caption="部门编号";
				}
			}
			catch(Exception ex)
			{
				// If ProcessException returns, the method returns whatever dv held when the error
				// occurred, which is null if the query itself failed.
				ProcessException("检索数据集失败",ex.Message);
			}
			
			return dv;
		}
		///<summary>
		/// 审核考勤补签
		///</summary>
		///<param name="auditor">审核人</param>
		///<returns>审核成功返回true</returns>
		public bool Audit(string auditor)
		{
			// Retrieve must succeed first, since the EMPLOYEEID, CHECKDATE and CHECKTIME values
			// below come from the loaded bill.
			if(Retrieve())
			{
				AttRecordBI ar=new AttRecordBO();
				// Removing rows from any earlier audit of this bill keeps a repeated audit from
				// doubling the attendance records.
				ar.DeleteByCondition("checktype='手工补签' and description='"+IDValue+"'");
				// "1=2" matches nothing, giving an empty view with the attendance table's schema
				// to append to.
				System.Data.DataView adddv=ar.QueryByCondition("1=2");
				// Column defaults fill checktype, description and checkdate on every new row, so
				// each block below only sets employeeid and checktime.
				adddv.Table.Columns["checktype"].DefaultValue="手工补签";
				adddv.Table.Columns["description"].DefaultValue=IDValue;
				adddv.Table.Columns["checkdate"].DefaultValue=CHECKDATE;
				string employeeid=EMPLOYEEID;
				System.Data.DataRowView newrow=null;
				// Each non-empty slot adds one row; e.g. only CHECKTIME1 and CHECKTIME3 set gives
				// two attendance rows, and empty slots are skipped.
				if(CHECKTIME1.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME1;
					newrow.EndEdit();
				}
				if(CHECKTIME2.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME2;
					newrow.EndEdit();
				}
				if(CHECKTIME3.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME3;
					newrow.EndEdit();
				}
				if(CHECKTIME4.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME4;
					newrow.EndEdit();
				}
				if(CHECKTIME5.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME5;
					newrow.EndEdit();
				}
				if(CHECKTIME6.Length>0)
				{
					newrow=adddv.AddNew();
					newrow["employeeid"]=employeeid;
					newrow["checktime"]=CHECKTIME6;
					newrow.EndEdit();
				}
				// The bill is marked audited only after the attendance rows save; if saving fails
				// it returns false and the bill keeps its status.
				if(ar.UpdateRows(adddv))
				{
					AUDITOR=auditor;
					STATUS="已审核";
					Update();
					return true;
				}
				return false;
			}
			else
			{
				ProcessException("审核失败","找不到指定的补签记录！");
				return false;
			}
		}
		///<summary>
		/// 反审核考勤补签
		///</summary>
		///<returns>反审核成功返回true</returns>
		public bool UnAudit()
		{
			// Undoes Audit by deleting the same generated rows, then clears the auditor and
			// returns the result of Update.
			if(Retrieve())
			{
				AttRecordBI ar=new AttRecordBO();
				ar.DeleteByCondition("checktype='手工补签' and description='"+IDValue+"'");
				STATUS="未审核";
				AUDITOR="";
				return Update();
			}
			else
			{
				ProcessException("反审核失败","找不到指定的补签记录！");
				return false;
			}
		}
		
	}
}
