/*
 * Keeps the attendance table ygxxb in step with local employee records. Insert and Update change
 * the local row through the EmployeeBO base first and then the attendance row through one shared
 * EvtaTiaEmployeeBO whose column fields are copied from this object, while Delete removes the
 * attendance row first. Export replaces every ygxxb row with rows read from local t_employee
 * inside one transaction, and LinkData copies through the attendance object's own query and
 * insert. Department fields come from the parent department string split on '-', and multi-row
 * delete and insert are refused.
 */
using System;
using System.Data;

using etier.db;
using etier.business;
using humanresource.business.bi;


namespace humanresource.business.bo
{
	/// <summary>
	/// 自定义扩展类
	/// </summary>
	public class EvtaTiaExtendBO : EmployeeBO, AttDataBI
	{
		/// <summary>
		/// 本系统数据库
		/// </summary>
		private IDBAccess dbEtier = null;
		/// <summary>
		/// 考勤机数据库
		/// </summary>
		private IDBAccess dbBeldeVia = null;

		/// <summary>
		/// One instance serves every call, so its column fields keep what the previous Insert,
		/// Update or Export row set until overwritten.
		/// </summary>
		private EvtaTiaEmployeeBO _eremployeebi = new EvtaTiaEmployeeBO();

		private ColumnDefinitionBI _columndefinitionbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
		private etier.business.bi.DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();

		public EvtaTiaExtendBO()
		{
			// Errors the attendance object raises through FireBusinessError are forwarded to this
			// object's ProcessException, giving callers one error channel.
			_eremployeebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(_eremployeebi_FireBusinessError);
			this.dbEtier = DBAccessFactory.GetDBAccess();
			// Both handles are read once at construction; a later change to BeldeViaDBAccess is
			// not seen by dbBeldeVia, although Export and LinkData begin and end transactions on
			// the current parameter value.
			this.dbBeldeVia = ABusinessParams.BusinessParams.BeldeViaDBAccess;
		}
		
		/// <summary>
		/// 验证考勤机数据库连接是否正常
		/// </summary>
		/// <returns></returns>
		public bool ValidateDBAccess()
		{
			// Checks the current parameter value, not the dbBeldeVia copy; false when it is null
			// or IsValid reports false.
			if(ABusinessParams.BusinessParams.BeldeViaDBAccess!= null && ABusinessParams.BusinessParams.BeldeViaDBAccess.IsValid())
			{
				return true;
			}
			return false;
		}		

		/// <summary>
		/// 将员工基本信息数据数据导入到考勤机数据库
		/// </summary>
		public bool Export()
		{
			try
			{				
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				etier.business.bi.DepartmentBI deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
				//首先清空考勤机数据库员工基本信息表
				this.dbBeldeVia.ExecNonQuery("delete from ygxxb");
				
				//从本系统中取出员工基本信息并插入到考勤机数据库
				DataView dv=dbEtier.QueryDataView("select employeeno,employeename,sex,address,startdate,idcardno,birthday,birthplace,status,title,positiontype,basesalary,leavetype,outdate,degree,deptid from t_employee","t_employee");

				if(null!=dv&&dv.Count>0)
				{
					
					for(int i=0;i<dv.Count;i++)
					{
						string deptnames = deptbi.GetParentDeptString(dv[i]["deptid"].ToString());
						// The three-slot default sends a null or empty department string into the
						// Length == 3 branch with null parts, which QuoteSafe turns into empty
						// text.
						string[] deptarray = new string[3];
						if(deptnames != null && deptnames.Length > 0)
						{
							deptarray = deptnames.Split('-');
						}
						// Reset per row because _eremployeebi is shared; a string with more than
						// three parts, such as "A-B-C-D", matches no branch and leaves all three
						// empty.
						_eremployeebi._部门 = "";
						_eremployeebi._组别 = "";
						_eremployeebi._段别 = "";
						if(deptarray.Length == 3)
						{
							_eremployeebi._部门 = deptarray[0];
							_eremployeebi._组别 = deptarray[1];
							_eremployeebi._段别 = deptarray[2];
						}
						if(deptarray.Length == 2)
						{
							_eremployeebi._部门 = deptarray[0];
							_eremployeebi._组别 = deptarray[1];
							_eremployeebi._段别 = "";
						}
						if(deptarray.Length == 1)
						{
							_eremployeebi._部门 = deptarray[0];
							_eremployeebi._组别 = "";
							_eremployeebi._段别 = "";
						}
						// Column 8 of the select list is status; 離职 becomes 0 and any other value
						// 1, written unquoted into 是否在职.
						if(dv[i][8].ToString() == "离职")
						{
							dv[i][8] = 0;
						}
						else
						{
							dv[i][8] = 1;
						}
						// Values go by position: select columns 0 to 14 map in order to the insert
						// list, so leavetype (12) lands in temp6 and outdate (13) in 离厂时间, while
						// deptid (15) feeds only the department split.
						string sql ="insert into ygxxb(工号,姓名,性别,住址,入厂日期,身份证号,出生年月,籍贯,是否在职,职称,工种,基本工资,temp6,离厂时间,受教育程度,部门,组别,段别) values ('" + QuoteSafe(dv[i][0]) + "','" 
													  + QuoteSafe(dv[i][1]) + "','" 
													  + QuoteSafe(dv[i][2]) + "','" 
													  + QuoteSafe(dv[i][3]) + "','" 
													  + QuoteSafe(dv[i][4]) + "','" 
													  + QuoteSafe(dv[i][5]) + "','" 
													  + QuoteSafe(dv[i][6]) + "','" 
													  + QuoteSafe(dv[i][7]) + "'," 
													  + dv[i][8] + ",'" 
													  + QuoteSafe(dv[i][9]) + "','" 
													  + QuoteSafe(dv[i][10]) + "','" 
													  + QuoteSafe(dv[i][11]) + "','" 
													  + QuoteSafe(dv[i][12]) + "','" 
													  + QuoteSafe(dv[i][13]) + "','" 
													  + QuoteSafe(dv[i][14]) + "','" 
													  + QuoteSafe(this._eremployeebi._部门) + "','" 
													  + QuoteSafe(this._eremployeebi._组别) + "','" 
													  + QuoteSafe(this._eremployeebi._段别) + "')";
						this.dbBeldeVia.ExecNonQuery(sql);
					}
				}

                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				return true;
			}
			catch(Exception ex)
			{
				// Reached for any exception, including one from BeginTransaction or a single row's
				// insert; the transaction ends with false and the method returns false after
				// reporting 导出错误.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("导出错误",ex.Message);
				return false;
			}
		}

        /// <summary>
        /// 将员工基本信息插入到考勤机数据库
        /// </summary>
        public bool LinkData()
        {
            try
            {                
                ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();

                    // Reads through the attendance object's QueryByCondition with a null condition
                    // and hands that view to the same object's InsertRows, inside the transaction
                    // begun above.
                    System.Data.DataView dv = _eremployeebi.QueryByCondition(null);
                    _eremployeebi.InsertRows(dv);

                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                return true;
            }
            catch (Exception ex)
            {
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                this.ProcessException("导出错误", ex.Message);
                return false;
            }
        }
		
		/// <summary>
		/// 删除员工基本信息
		/// </summary>
		/// <returns></returns>
		public override bool Delete()
		{
			if(this.Retrieve())
			{
				// The attendance row is matched by 工号 against EMPLOYEENO; the local row is deleted
				// only when that delete succeeds, otherwise false is returned.
				if(_eremployeebi.DeleteByCondition("工号='" + QuoteSafe(this.EMPLOYEENO) + "'"))
				{
					return base.Delete();
				}
			}
			else
			{
				this.ProcessException("删除失败","员工编号不存在！");
			}
			return	false;
		}

		/// <summary>
		/// 删除多条员工信息
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public override bool DeleteByCondition (string strWhere)
		{
			// Always reports an error and returns false, so removal goes through Delete one row at
			// a time.
			this.ProcessException("删除多行失败","如果连接了考勤机程序，只能单行删除！");
			return false;			
		}

		/// <summary>
		/// 从考勤机导入单条员工信息
		/// </summary>
		/// <returns></returns>
		public override bool Insert()
		{
			// The attendance insert is attempted only after the local insert succeeds, and the
			// result is then that of the attendance insert.
			if(base.Insert())
			{
				etier.business.bi.DepartmentBI deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
				_eremployeebi._性别 = this.SEX;
				_eremployeebi._工号 = this.EMPLOYEENO;
				_eremployeebi._姓名 = this.EMPLOYEENAME;
				_eremployeebi._住址 = this.ADDRESS;
				_eremployeebi._入厂日期 = this.STARTDATE;
				_eremployeebi._身份证号 = this.IDCARDNO;
				_eremployeebi._出生年月 = this.BIRTHDAY;
				_eremployeebi._籍贯 = this.BIRTHPLACE;	
				_eremployeebi._离厂时间 = this.OUTDATE;
				_eremployeebi._受教育程度 = this.DEGREE;
				if(this.STATUS == "离职")
				{
					_eremployeebi._是否在职 = "0";
				}
				else
				{
					_eremployeebi._是否在职 = "1";
				}
				_eremployeebi._职称 = this.TITLE;
				_eremployeebi._工种 = this.POSITIONTYPE;
				_eremployeebi._基本工资 = this.BASESALARY;
				_eremployeebi.TEMP6 = this.LEAVETYPE;
				// Unlike Export, a null result skips the department fields; an empty string splits
				// into one empty part, so 部门 becomes empty.
				string deptnames = deptbi.GetParentDeptString(this.DEPTID);
				if(deptnames != null)
				{
					string[] deptarray = deptnames.Split('-');
					if(deptarray.Length == 3)
					{
						_eremployeebi._部门 = deptarray[0];
						_eremployeebi._组别 = deptarray[1];
						_eremployeebi._段别 = deptarray[2];
					}
					if(deptarray.Length == 2)
					{
						_eremployeebi._部门 = deptarray[0];
						_eremployeebi._组别 = deptarray[1];
					}
					if(deptarray.Length == 1)
					{
						_eremployeebi._部门 = deptarray[0];
					}
				}
				if(_eremployeebi.Insert())
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// 从考勤机导入多条员工信息
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public override bool InsertRows(System.Data.DataView dv)
		{
			this.ProcessException("增加多行失败","如果连接了考勤机程序，只能增加一条记录！");
			return false;
		}

		/// <summary>
		/// 更新考勤机的员工信息
		/// </summary>
		/// <returns></returns>
		public override bool Update()
		{
			etier.business.bi.DepartmentBI deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
			// Without an ID value the object is treated as new and routed to Insert, which also
			// creates the attendance row.
			if(this.IDValue == null || this.IDValue.Length == 0)
			{
				return this.Insert();
			}
			try
			{
				// The stored record is loaded to confirm it exists; the department sent
				// to the attendance side is the one in this update.
				EmployeeBI eoriginalbi = new EmployeeBO() as EmployeeBI;
				eoriginalbi.IDValue = this.IDValue;
				if(eoriginalbi.Retrieve())
				{
					_eremployeebi._性别 = this.SEX;
					_eremployeebi._工号 = this.EMPLOYEENO;
					_eremployeebi._姓名 = this.EMPLOYEENAME;
					_eremployeebi._住址 = this.ADDRESS;
					_eremployeebi._入厂日期 = this.STARTDATE;
					_eremployeebi._身份证号 = this.IDCARDNO;
					_eremployeebi._出生年月 = this.BIRTHDAY;
					_eremployeebi._籍贯 = this.BIRTHPLACE;	
					_eremployeebi._离厂时间 = this.OUTDATE;
					_eremployeebi._受教育程度 = this.DEGREE;
					if(this.STATUS == "离职")
					{
						_eremployeebi._是否在职 = "0";
					}
					else
					{
						_eremployeebi._是否在职 = "1";
					}
					_eremployeebi._职称 = this.TITLE;
					_eremployeebi._工种 = this.POSITIONTYPE;
					_eremployeebi._基本工资 = this.BASESALARY;
					_eremployeebi.TEMP6 = this.LEAVETYPE;
					string deptnames = deptbi.GetParentDeptString(this.DEPTID);
					if(deptnames != null)
					{
						string[] deptarray = deptnames.Split('-');
						if(deptarray.Length == 3)
						{
							_eremployeebi._部门 = deptarray[0];
							_eremployeebi._组别 = deptarray[1];
							_eremployeebi._段别 = deptarray[2];
						}
						if(deptarray.Length == 2)
						{
							_eremployeebi._部门 = deptarray[0];
							_eremployeebi._组别 = deptarray[1];
						}
						if(deptarray.Length == 1)
						{
							_eremployeebi._部门 = deptarray[0];
						}
					}
					// The attendance update runs only after the local update succeeds, and true is
					// returned then whatever the attendance update returns.
					if(base.Update())
					{
						_eremployeebi.Update();
						return true;
					}
										
					return false;
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("更新记录失败",ex.Message);
			}
			return false;
		}

		/// <summary>
		/// 考勤机数据公共错误委托
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _eremployeebi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo, e.ErrMsg);
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string QuoteSafe(object value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
			// becomes a''b; null gives empty text, as does DBNull.Value through its ToString.
			return value == null ? "" : value.ToString().Replace("'", "''");
		}
		
	}
}
