/*
 * Keeps HR employee records in step with a second, attendance-machine database reached through
 * dbBeldeVia, while HR data is read through dbEtier. Export empties that database's employee and
 * departs tables and rebuilds them by walking the department tree from root deptid '1':
 * ExportDepartments writes the root and InsertDepartment recurses into each child. LinkData
 * rebuilds departs only, then repoints existing employees and adds or updates the rest. Each
 * single-record override acts through the shared _eremployeebi first and calls the base EmployeeBO
 * only if that succeeds. Bulk delete and bulk update are refused.
 */
using System;
using System.Data;

using etier.business;
using humanresource.business.bi;
using etier.db;
using humanresource.business;



namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
	/// <summary>
	/// 考勤机关联的员工信息。
	/// </summary>
	public class E2EmployeeBO: EmployeeBO, AttDataBI
	{
		IDBAccess dbEtier=null;
		IDBAccess dbBeldeVia=null;
		/// <summary>
		/// Attendance-side mirror of the employee, reused by every Insert, Update and Delete, so
		/// each call sets its properties again before acting.
		/// </summary>
		EREmployeeBI _eremployeebi=new EREmployeeBO();

		public E2EmployeeBO()
		{
			// Errors raised by _eremployeebi are routed into this object's own ProcessException.
			_eremployeebi.FireBusinessError+=new BusinessErrorEventHandler(_eremployeebi_FireBusinessError);

			dbEtier=DBAccessFactory.GetDBAccess();
			dbBeldeVia= BusinessParams.BeldeViaDBAccess;
		}

		private static string SqlText(object value)
		{
			// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil; null becomes an empty string.
			return value==null ? "" : value.ToString().Replace("'","''");
		}

		/// <summary>
		/// The HR connection is checked before the attendance one, so the message reports the first
		/// failing database; both must be non-null and valid to return true.
		/// </summary>
		public bool ValidateDBAccess()
		{
			if(dbEtier!=null && dbEtier.IsValid())
			{
				if(dbBeldeVia!=null && dbBeldeVia.IsValid())
				{
					return true;
				}
				else
				{
					this.ProcessException("数据库验证失败","依时利数据库连接失败！");
					return false;
				}
			}
			else
			{
				this.ProcessException("数据库验证失败","易天人力资源管理系统数据库连接失败！");
				return false;
			}
		}

		public bool Export()
		{			
			//对照人力资源系统的employee，export数据到依时利数据库的employee和departs表
			try
			{
				// Both deletes and all inserts share one transaction, so any exception rolls the
				// tables back to their previous rows.
				this.dbBeldeVia.BeginTransaction();
				this.dbBeldeVia.ExecNonQuery("delete from employee");
				this.dbBeldeVia.ExecNonQuery("delete from departs");
				this.ExportDepartments(true);
				this.dbBeldeVia.EndTransaction(true);
				return true;
			}
			catch(Exception e)
			{
				this.dbBeldeVia.EndTransaction(false);
				this.ProcessException("导出错误",e.Message);
				return false;
			}
		}

		private void ExportDepartments(bool bWithEmployee)
		{
			string strSQL;
			
			// The root department is written with depart_id '0' and inside_id '1'; inside_id keeps
			// the HR deptid so LinkData can map HR departments to attendance ids.
			object[] objs=this.dbEtier.QueryOneRecord("select deptid,deptname from u_department where deptid='1'");
			strSQL="insert into departs (depart_id,depart_name,inside_id) values ('0','"
				+SqlText(objs[1])+"','1')";
			this.dbBeldeVia.ExecNonQuery(strSQL);

			DataView dv=null;
			int i,j;
			if(bWithEmployee)
			{								
				dv=this.dbEtier.QueryDataView("select employeeno,employeename,deptid,sex,idcardno,startdate,address,birthday,telephone from v_employee where deptid='1' order by oid","export");
				if(dv!=null && dv.Count>0)
				{
					for(i=0;i<dv.Count;i++)
					{
						// Name and phone are cut to 20 characters and address to 50 before the
						// insert; only the in-memory view is changed.
						if(dv[i][1].ToString().Length>20)
						{
							dv[i][1]=dv[i][1].ToString().Substring(0,20);
						}
						if(dv[i][6].ToString().Length>50)
						{
							dv[i][6]=dv[i][6].ToString().Substring(0,50);
						}
						if(dv[i][8].ToString().Length>20)
						{
							dv[i][8]=dv[i][8].ToString().Substring(0,20);
						}
						// Column 2 (deptid) is not used: every root employee gets depart_id '0'.
						dbBeldeVia.ExecNonQuery("insert into employee(emp_id,emp_fname,depart_id,sex,id_card,hire_date,address,birth_date,phone_code) values ('"+SqlText(dv[i][0])+"','"+SqlText(dv[i][1])+"','0','"
							+SqlText(dv[i][3])+"','"+SqlText(dv[i][4])+"','"+SqlText(dv[i][5])+"','"+SqlText(dv[i][6])+"','"+SqlText(dv[i][7])+"','"+SqlText(dv[i][8])+"')");
					}
				}
			}

			dv=this.dbEtier.QueryDataView("select deptid,deptname from u_department where parentdeptid='1' order by ordernumber","export");
			if(dv!=null && dv.Count>0)
			{
				for(j=0;j<dv.Count;j++)
				{
					// Children are numbered from 1 in ordernumber order under parent id '0', so
					// the first child becomes '001'.
					i=j+1;
					this.InsertDepartment(dv[j]["deptid"].ToString(),"0",i,bWithEmployee);
				}
			}
		}
		
		private void InsertDepartment(string departid, string erparentid, int order, bool bWithEmployee)
		{
			string strSQL;

			object[] objs=this.dbEtier.QueryOneRecord("select deptid,deptname from u_department where deptid='"+SqlText(departid)+"'");
			// The attendance id is the parent id plus a position padded to at least two digits:
			// child 3 of '001' gets '00103', and child 100 of '0' gets '0100'.
			string erdeptid=erparentid+order.ToString("00");	
			strSQL="insert into departs (depart_id,depart_name,inside_id) values ('"
				+SqlText(erdeptid)+"','"+SqlText(objs[1])+"','"+SqlText(departid)+"')";
			this.dbBeldeVia.ExecNonQuery(strSQL);

			DataView dv1=null;
			int i,j;
			if(bWithEmployee)
			{		
				
				dv1=this.dbEtier.QueryDataView("select employeeno,employeename,deptid,sex,idcardno,startdate,address,birthday,telephone from v_employee where deptid='"+SqlText(departid)+"' order by oid","export");
				if(dv1!=null && dv1.Count>0)
				{
					for(i=0;i<dv1.Count;i++)
					{
						if(dv1[i][1].ToString().Length>20)
						{
							dv1[i][1]=dv1[i][1].ToString().Substring(0,20);
						}
						if(dv1[i][6].ToString().Length>50)
						{
							dv1[i][6]=dv1[i][6].ToString().Substring(0,50);
						}
						if(dv1[i][8].ToString().Length>20)
						{
							dv1[i][8]=dv1[i][8].ToString().Substring(0,20);
						}
						dbBeldeVia.ExecNonQuery("insert into employee(emp_id,emp_fname,depart_id,sex,id_card,hire_date,address,birth_date,phone_code) values ('"+SqlText(dv1[i][0])+"','"+SqlText(dv1[i][1])+"','"+SqlText(erdeptid)+"','"
							+SqlText(dv1[i][3])+"','"+SqlText(dv1[i][4])+"','"+SqlText(dv1[i][5])+"','"+SqlText(dv1[i][6])+"','"+SqlText(dv1[i][7])+"','"+SqlText(dv1[i][8])+"')");
					}
				}
			}

			// Each child recurses with this department's erdeptid as its prefix, so ids grow two
			// digits per level.
			dv1=this.dbEtier.QueryDataView("select deptid,deptname from u_department where parentdeptid='"+SqlText(departid)+"'  order by ordernumber","export");
			if(dv1!=null && dv1.Count>0)
			{
				for(j=0;j<dv1.Count;j++)
				{
					i=j+1;
					this.InsertDepartment(dv1[j]["deptid"].ToString(),erdeptid,i,bWithEmployee);
				}
			}
		}

		/// <summary>
		/// Rebuilds departs without deleting employees, moves employees from old department ids to
		/// new ones by matching department names, then inserts HR employees missing from the
		/// attendance table or updates their department.
		/// </summary>
		public bool LinkData()
		{
			//对照人力资源系统的employee，link数据到考勤机数据库的employee和departs表
			DataView dv1=null;
			DataView dv2=null;
			DataView dv3=null;
			DataView dv4=null;
			int i,j;
			bool blnRet;
			try
			{
				// Read before the delete, this snapshot is the only record of the old depart_id
				// values.
				dv1=this.dbBeldeVia.QueryDataView("select depart_id,depart_name from departs","departs");
				this.dbBeldeVia.BeginTransaction();				
				//对照人力资源系统的employee，export数据到依时利数据库的employee和departs表
				this.dbBeldeVia.ExecNonQuery("delete from departs");				
				this.ExportDepartments(false);
				
				dv4=this.dbBeldeVia.QueryDataView("select depart_id,depart_name,inside_id from departs","departs");		
				DataView dv5=this.dbBeldeVia.QueryDataView("select emp_id,depart_id from employee","employee");
				for(i=0;i<dv4.Count;i++)
				{
					// Only the first old department with the same name is used for the move.
					dv1.RowFilter="depart_name='"+SqlText(dv4[i][1])+"'";
					if(dv1.Count>0)
					{
						dv5.RowFilter="depart_id='"+SqlText(dv1[0][0])+"'";
						// Deleting each view row removes it from the filtered view, so the loop
						// ends once every employee on the old id has been repointed; it also keeps
						// a later department from moving the same employees again.
						while(dv5.Count>0)
						{
							this.dbBeldeVia.ExecNonQuery("update employee set depart_id='"+SqlText(dv4[i][0])+"' where emp_id='"+SqlText(dv5[0][0])+"'");
							dv5[0].Delete();
						}
					}					
				}

				dv2=this.dbEtier.QueryDataView("select employeeno,employeename,deptid,sex,idcardno,startdate,address,birthday,telephone from v_employee order by oid","employee");
				dv3=this.dbBeldeVia.QueryDataView("select emp_id from employee","employee");

				for(i=0;i<dv2.Count;i++)
				{
					if(dv2[i][1].ToString().Length>20)
					{
						dv2[i][1]=dv2[i][1].ToString().Substring(0,20);
					}
					if(dv2[i][6].ToString().Length>50)
					{
						dv2[i][6]=dv2[i][6].ToString().Substring(0,50);
					}
					if(dv2[i][8].ToString().Length>20)
					{
						dv2[i][8]=dv2[i][8].ToString().Substring(0,20);
					}
					// Whether the employee number already exists in the attendance table decides
					// between insert and update.
					dv3.RowFilter="emp_id='"+SqlText(dv2[i]["employeeno"])+"'";
					// 插入
					if(dv3.Count==0)	
					{													
						if(dv2[i]["employeeno"].ToString().Length>0)
						{
							// The HR deptid is mapped to the new depart_id through inside_id;
							// employees with an empty number or an unmapped department are
							// skipped.
							dv4.RowFilter="inside_id='"+SqlText(dv2[i]["deptid"])+"'";
							if(dv4.Count>0)
							{
								this.dbBeldeVia.ExecNonQuery("insert into employee(emp_id,emp_fname,depart_id,sex,id_card,hire_date,address,birth_date,phone_code) values ('"+SqlText(dv2[i][0])+"','"+SqlText(dv2[i][1])+"','"+SqlText(dv4[0]["depart_id"])+"','"
									+SqlText(dv2[i][3])+"','"+SqlText(dv2[i][4])+"','"+SqlText(dv2[i][5])+"','"+SqlText(dv2[i][6])+"','"+SqlText(dv2[i][7])+"','"+SqlText(dv2[i][8])+"')");
							}
						} 
					}
					// 修改
					else
					{
						if(dv2[i]["employeeno"].ToString().Length>0)
						{
							dv4.RowFilter="inside_id='"+SqlText(dv2[i]["deptid"])+"'";
							if(dv4.Count>0)
							{
								this.dbBeldeVia.ExecNonQuery("update employee set depart_id='"+SqlText(dv4[0]["depart_id"])+"' where emp_id='"+SqlText(dv2[i]["employeeno"])+"'");
							}
						}
					}
				}
				this.dbBeldeVia.EndTransaction(true);
				blnRet=true;
			}
			catch(Exception e)
			{
				this.dbBeldeVia.EndTransaction(false);
				this.ProcessException("联接错误",e.Message);
				blnRet=false;
			}						

			return blnRet;
		}

		#region override methods
		public override bool Delete()
		{
			// Retrieve loads EMPLOYEENO, which keys the attendance row; the HR row is deleted only
			// if the attendance delete succeeds.
			if(this.Retrieve())
			{
				_eremployeebi.IDValue=this.EMPLOYEENO;
				return _eremployeebi.Delete() && base.Delete();
			}  
			else
			{
				this.ProcessException("删除失败","员工编号不存在！");
				return false;
			}
		}

		public override bool DeleteByCondition(string strWhere)
		{
			// Always refused and reported; Delete and DeleteByIDs are the routes that also remove
			// the attendance row.
			this.ProcessException("删除多行失败","如果连接了考勤机程序，只能单行删除！");
			return false;
		}

		public override bool DeleteByIDs(string[] selectedids)
		{
			int i;
			// Stops at the first failed Delete; IDs already processed stay deleted.
			for(i=0;i<selectedids.Length;i++)
			{
				this.IDValue=selectedids[i];
				if(this.Delete()==false)
				{					
					return false;
				}
			}
			return true;
		}

		public override bool Insert()
		{
			DepartsBO departsbo=new DepartsBO();
			_eremployeebi.NewID=this.EMPLOYEENO;
			_eremployeebi.EMP_FNAME=this.EMPLOYEENAME;
			// The attendance department id is looked up from the HR DEPTID through DepartsBO.
			_eremployeebi.DEPART_ID=departsbo.GetERDeptIDByID(this.DEPTID);
			_eremployeebi.ID_CARD=this.IDCARDNO;
			_eremployeebi.SEX=this.SEX;	
			_eremployeebi.HIRE_DATE=STARTDATE;
			_eremployeebi.PHONE_CODE=TELEPHONE;
			_eremployeebi.ADDRESS=ADDRESS;	
			_eremployeebi.BIRTH_DATE=this.BIRTHDAY;
			// The HR insert runs only if the attendance insert succeeds.
			return _eremployeebi.Insert() && base.Insert();
		}

		public override bool InsertRows(DataView dv)
		{			
			// Six columns must exist and the base insert must succeed before any attendance row is
			// written; telephone and address are optional, and the return value rests only on the
			// column check and the base insert.
			if(dv.Table.Columns.IndexOf("employeeno")>-1 && dv.Table.Columns.IndexOf("employeename")>-1 && dv.Table.Columns.IndexOf("deptid")>-1 && dv.Table.Columns.IndexOf("startdate")>-1 && dv.Table.Columns.IndexOf("sex")>-1 && dv.Table.Columns.IndexOf("idcardno")>-1 && base.InsertRows(dv))
			{	
				DepartsBO departsbo=new DepartsBO();
				for(int i=0;i<dv.Count;i++)
				{
					_eremployeebi.NewID=dv[i]["employeeno"].ToString();
					_eremployeebi.EMP_FNAME=dv[i]["employeename"].ToString();
					_eremployeebi.DEPART_ID=departsbo.GetERDeptIDByID(dv[i]["deptid"].ToString());
					_eremployeebi.ID_CARD=dv[i]["idcardno"].ToString();
					_eremployeebi.SEX=dv[i]["sex"].ToString();
					if(dv[i]["startdate"].ToString().Length>0)
					{
						_eremployeebi.HIRE_DATE=dv[i]["startdate"].ToString();
					}
					else
					{
						// An empty startdate is passed as null.
						_eremployeebi.HIRE_DATE=null;
					}
					_eremployeebi.PHONE_CODE=dv.Table.Columns.IndexOf("telephone")>-1 ? dv[i]["telephone"].ToString() : "";
					_eremployeebi.ADDRESS=dv.Table.Columns.IndexOf("address")>-1 ? dv[i]["address"].ToString() : "";
					_eremployeebi.Insert();
				}
				return true;
			}
			else
				return false;
		}
		public override bool Update()
		{
			// The stored HR record, loaded by EMPLOYEEID, supplies the old employee number that
			// keys the attendance row (EMP_ID), while NewID carries the possibly changed number;
			// with no stored record the employee is inserted instead.
			DepartsBO departsbo=new DepartsBO();
			EmployeeBO employeebo=new EmployeeBO();
			employeebo.EMPLOYEEID=this.EMPLOYEEID;
			if(employeebo.Retrieve())
			{
				string empname=this.EMPLOYEENAME;
				string address=this.ADDRESS;
				string phone=this.TELEPHONE;
				// Same limits as the export: 20 characters for name and phone, 50 for address.
				if(empname!=null && empname.Length>20)
				{
					empname=empname.Substring(0,20);
				}
				if(address!=null && address.Length>50)
				{
					address=address.Substring(0,50);
				}
				if(phone!=null && phone.Length>20)
				{
					phone=phone.Substring(0,20);
				}

				_eremployeebi.EMP_ID=employeebo.EMPLOYEENO;
				_eremployeebi.NewID=this.EMPLOYEENO;
				_eremployeebi.EMP_FNAME=empname;
				_eremployeebi.DEPART_ID=departsbo.GetERDeptIDByID(this.DEPTID);
				_eremployeebi.ID_CARD=this.IDCARDNO;
				_eremployeebi.HIRE_DATE=this.STARTDATE;	
				_eremployeebi.SEX=this.SEX;	
				_eremployeebi.ADDRESS=address;
				_eremployeebi.BIRTH_DATE=this.BIRTHDAY;
				_eremployeebi.PHONE_CODE=phone;
				// Only a change into or out of status 离职 sets the leave fields: entering it sets
				// STATUS_ID 'LE', the leave date and type '01'; leaving it clears all four.
				if(employeebo.STATUS!="离职" && this.STATUS=="离职")
				{
					_eremployeebi.STATUS_ID="LE";
                    // Unlike the other dates, LEAVE_DATE is passed already wrapped in single
                    // quotes.
                    _eremployeebi.LEAVE_DATE="'"+this.OUTDATE+"'";
					_eremployeebi.LEAVE_CAUSE=LEAVECAUSE;
					_eremployeebi.DIMISSION_TYPE_ID="01";								
				}
				else if(employeebo.STATUS=="离职" && this.STATUS!="离职")
				{
					_eremployeebi.STATUS_ID="";
					_eremployeebi.LEAVE_DATE="";
					_eremployeebi.LEAVE_CAUSE="";
					_eremployeebi.DIMISSION_TYPE_ID="";
				}
				return _eremployeebi.Update() && base.Update();
			}
			else
				return this.Insert();
		}

		public override bool UpdateRows(DataView dv)
		{
			// Always refused and reported; Update keeps the attendance row in step one record at a
			// time.
			this.ProcessException("更新多行失败","如果连接了考勤机程序，只能更新一条记录！");
			return false;			 
		}
		#endregion

		private void _eremployeebi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo,e.ErrMsg);			
		}	
	}
}
