/*
 * Applies shift-change bills to the temporary shift table. Audit reads the bill's after-change
 * detail rows and its employee rows, deletes temporary shifts for those dates and employees, then
 * inserts a copy of every detail row for each employee; UnAudit deletes the same rows. Delete
 * removes the bill, then its detail and employee rows. Both audit paths need Retrieve to find the
 * bill by IDValue and finish by saving status and auditor through Update.
 */
using System;
using System.Data;

namespace att.business.bo
{
	///<summary>
	/// UBF 1.01.04
	/// 调班登记单业务对象类
	///</summary>
	public class AttChangeBillBO : DefaultAttChangeBillBO, att.business.bi.AttChangeBillBI
	{
		///<summary>
		/// 删除满足指定ID的调班登记单
		///</summary>
		///<returns>删除成功返回true</returns>
		public override bool Delete()
		{
			// Detail and employee rows are removed only after the bill itself is deleted.
			if(base.Delete())
			{
				ChangeAfterDetailBO cb=new ChangeAfterDetailBO();
				AttChangeEmployeeBO ce=new AttChangeEmployeeBO();
				cb.DeleteByCondition("attchangebillid="+IDValue);
				ce.DeleteByCondition("attchangebillid="+IDValue);
				return true;
			}
			return false;
		}
		///<summary>
		/// 审核调班登记
		///</summary>
		///<param name="auditor">调班经办人</param>
		///<returns>审核成功返回true</returns>
		public bool Audit(string auditor)
		{
			if(Retrieve())//根据IDValue读取符合条件的记录
			{
				ChangeAfterDetailBO caebo=new ChangeAfterDetailBO();
				TempShiftBO tsbo=new TempShiftBO();
				AttChangeEmployeeBO attbo=new AttChangeEmployeeBO();
				System.Data.DataView dv=caebo.QueryByCondition("attchangebillid="+IDValue);//读取符合条件的后调班明细,审核时需要使用调班类型和日期
				System.Data.DataView atvdv=attbo.QueryByCondition("attchangebillid="+IDValue);//读取符合条件的调班人员
				// If the bill has no detail rows or no employees, the temporary shift table is
				// untouched but the status is still set.
				if(dv.Count>0&&atvdv.Count>0)
				{
					// A date is added only when it differs from the previous row's date, so only
					// adjacent repeats drop; e.g. A, A, B, A gives in ('A','B','A'). Quotes are
					// doubled inside each literal.
					string date=dv[0]["startdate"].ToString();//形成读取后调班日期的in语句
					string where="startdate in ('"+date.Replace("'","''")+"'";
					for(int i=1;i<dv.Count;i++)
					{
						if(dv[i]["startdate"].ToString()!=date)
						{
							date=dv[i]["startdate"].ToString();
							where=where+",'"+date.Replace("'","''")+"'";
						}
					}
					where+=") and employeeid in ('"+atvdv[0]["employeeid"].ToString().Replace("'","''")+"'";
					for(int i=1;i<atvdv.Count;i++)
					{
						where+=",'"+atvdv[i]["employeeid"].ToString().Replace("'","''")+"'";
					}
					where+=")";
					// Clearing first means a re-audit replaces the employees' temporary shifts for
					// these dates instead of adding duplicates.
					tsbo.DeleteByCondition(where);//删除临时班次表中的符合条件的项
					// The two added columns let the detail rows themselves serve as the insert
					// source for the temporary shift table.
					dv.Table.Columns.Add("tempshiftid",typeof(int));
					dv.Table.Columns.Add("employeeid",typeof(string));
					for(int i=0;i<atvdv.Count;i++)
					{
						for(int j=0;j<dv.Count;j++)
						{
							// Each employee pass overwrites employeeid on every detail row and
							// leaves tempshiftid null; e.g. three employees and two detail rows
							// give three InsertRows calls and six rows.
							dv[j]["tempshiftid"]=DBNull.Value;
							dv[j]["employeeid"]=atvdv[i]["employeeid"];
							dv[j].EndEdit();
						}
						tsbo.InsertRows(dv);
					}
				}
				STATUS="已审核";//更改状态和经办人
				AUDITOR=auditor;
				return Update();//返回更新是否成功
			}
			else
			{
				ProcessException("审核失败","找不到指定的调班记录！");
				return false;
			}
		}
		///<summary>
		/// 反审核调班登记
		///</summary>
		///<returns>反审核成功返回true</returns>
		public bool UnAudit()
		{
			if(Retrieve())
			{
				ChangeAfterDetailBO caebo=new ChangeAfterDetailBO();
				TempShiftBO tsbo=new TempShiftBO();
				AttChangeEmployeeBO attbo=new AttChangeEmployeeBO();
				System.Data.DataView dv=caebo.QueryByCondition("attchangebillid="+IDValue);
				System.Data.DataView atvdv=attbo.QueryByCondition("attchangebillid="+IDValue);
				// Builds the same date and employee condition as Audit but only deletes, leaving
				// no temporary shifts from this bill.
				if(dv.Count>0&&atvdv.Count>0)
				{
					string date=dv[0]["startdate"].ToString();//形成读取后调班日期的in语句
					string where="startdate in ('"+date.Replace("'","''")+"'";
					for(int i=1;i<dv.Count;i++)
					{
						if(dv[i]["startdate"].ToString()!=date)
						{
							date=dv[i]["startdate"].ToString();
							where=where+",'"+date.Replace("'","''")+"'";
						}
					}
					where+=") and employeeid in ('"+atvdv[0]["employeeid"].ToString().Replace("'","''")+"'";
					for(int i=1;i<atvdv.Count;i++)
					{
						where+=",'"+atvdv[i]["employeeid"].ToString().Replace("'","''")+"'";
					}
					where+=")";
					tsbo.DeleteByCondition(where);//删除临时班次表中的符合条件的项
				}
				STATUS="未审核";//更改状态和经办人
				AUDITOR="";
				return Update();
			}
			else
			{
				ProcessException("反审核失败","找不到指定的调班记录！");
				return false;
			}
		}
	}
}
