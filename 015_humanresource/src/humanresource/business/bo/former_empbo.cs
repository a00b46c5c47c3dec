/*
 * Mirrors HR employee records into a second database reached through dbBeldeVia, as a t_item row
 * with FItemClassID 3 plus a t_emp row that share one FItemID. EmpBO and ItemBO are empty
 * subclasses that expose DefaultEmpBO and DefaultItemBO through the EmpBI and ItemBI interfaces.
 * Jindie2EmployeeBO overrides the single-row insert, update and delete of EmployeeBO so that each
 * base write is paired with matching writes through its _itembo and _empbo helpers, and it refuses
 * the multi-row variants. Its Export and LinkData push the rows of v_employee inside one
 * transaction on the target. QitaExtendEmployeeBO only checks the target connection.
 */
using System;
using System.Windows.Forms;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;
using humanresource.business.bo;
using etier.util;


namespace humanresource.business.bo
{
	/// <summary>
	/// Adds no members of its own. Jindie2EmployeeBO holds an instance through EmpBI as _empbo.
	/// </summary>
	public class EmpBO : DefaultEmpBO, EmpBI
	{
		public EmpBO()
		{
		}
	}

	public class ItemBO : DefaultItemBO, ItemBI
	{
		public ItemBO()
		{
		}
	}

	/// <summary>
	/// Each instance owns one _empbo and one _itembo and reuses them across calls. Fields set
	/// during one Insert or Update stay on those helpers until the next call overwrites them.
	/// </summary>
	public class Jindie2EmployeeBO : EmployeeBO, AttDataBI
	{
		//人力资源数据库
		private IDBAccess dbEtier = null;

		//金蝶人力资源数据库
		private IDBAccess dbBeldeVia = null;

		private EmpBI _empbo = new EmpBO();
		private ItemBI _itembo = new ItemBO();
		public Jindie2EmployeeBO()
		{
			_empbo.FireBusinessError += new BusinessErrorEventHandler(_eremployeebi_FireBusinessError);
			_itembo.FireBusinessError += new BusinessErrorEventHandler(_eremployeebi_FireBusinessError);
			// Both connections are captured once, at construction. ValidateDBAccess, Export and
			// LinkData use these fields, while Insert and Update read
			// BusinessParams.BeldeViaDBAccess again on each call.
			dbEtier = DBAccessFactory.GetDBAccess();
			dbBeldeVia = ABusinessParams.BusinessParams.BeldeViaDBAccess;
		}

		//转义SQL字符串中的单引号
		private static string Quote(object value)
		{
			// Convert.ToString turns null or DBNull into an empty string, and every single quote
			// is doubled, so a'b becomes a''b and stays inside one quoted literal. The result is
			// used in SQL text and also in DataView.RowFilter expressions, which read a doubled
			// quote the same way.
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// The HR connection is checked first, so when both connections are down only the HR
		/// message is reported. The method returns true only when both connections exist and report
		/// valid.
		/// </summary>
		public bool ValidateDBAccess()
		{
			if (dbEtier != null && dbEtier.IsValid())
			{
				if (dbBeldeVia != null && dbBeldeVia.IsValid())
				{
					return true;
				}
				else
				{
					ProcessException("数据库验证失败", "金蝶数据库连接失败！");
					return false;
				}
			}
			else
			{
				ProcessException("数据库验证失败", "蓝海人力资源管理系统数据库连接失败！");
				return false;
			}
		}

		//导出所有的员工至金蝶
		public bool Export()
		{
			// Only dbBeldeVia is written, and all of it runs in one transaction: every t_emp row
			// and every class-3 t_item row is deleted, then each employee is inserted again. Any
			// exception ends the transaction with false instead of true, so the deletes are not
			// committed on their own.
			try
			{
				//金蝶开启事务
				dbBeldeVia.BeginTransaction();
				//清楚金蝶中的所有員工數據
				dbBeldeVia.ExecNonQuery("delete from t_emp");
				//清除金蝶中的客户档案
				dbBeldeVia.ExecNonQuery("delete from t_item where fitemclassid=3");

				// ExportEmployee returns nothing, so its failures show up only as exceptions that
				// reach the catch below.
				ExportEmployee();

				//金蝶提交事务
				dbBeldeVia.EndTransaction( true);

				return true;
			}
			catch (Exception e)
			{
				//金蝶回滚事务
				dbBeldeVia.EndTransaction(false);
				ProcessException("导出错误", e.Message);
				return false;
			}
		}

		/// <summary>
		/// Nothing is written when the employee view is null or empty, or when the max query
		/// returns null. The max is read inside the caller's transaction, after the deletes.
		/// </summary>
		private void ExportEmployee()
		{
			//进行批导出,员工数据
			System.Data.DataView empDataView = dbEtier.QueryDataView("select employeeid,employeeno,employeename,sex,positionname,birthday,telephone,startdate,email,address from v_employee", "export");
			if(empDataView != null&& empDataView.Count>0)
			{
				string strGetMax = "SELECT max(fitemid) FROM t_item";
				//金蝶
				object[] oMax = dbBeldeVia.QueryOneRecord(strGetMax);
				if (oMax != null)
				{
					// New ids start one above the current maximum. For example, a max of 120 gives
					// the employees 121, 122 and so on, in view order.
					int max = Convert.ToInt32( oMax[0]) + 1;

					// Each employee produces two inserts with the same FItemID. The gender column
					// gets 1068 when sex equals the literal in the ternary and 1069 for any other
					// value, including an empty one.
					for(int i=0;i<empDataView.Count;i++)
					{
						//增加记录到t_item
						dbBeldeVia.ExecNonQuery("insert into t_item (FITEMID,FITEMCLASSID,FNUMBER,FNAME,FFULLNUMBER,FSHORTNUMBER,FFULLNAME,FPARENTID,FLEVEL,FDETAIL) values ('"+max+"','3','"+Quote(empDataView[i]["employeeno"])+"','"+Quote(empDataView[i]["employeename"])+"','"+Quote(empDataView[i]["employeeno"])+"','"+Quote(empDataView[i]["employeeno"])+"','"+Quote(empDataView[i]["employeename"])+"',0,1,1)");
						//增加纪录到t_emp
						dbBeldeVia.ExecNonQuery("insert into t_emp (FITEMID,FGENDER,FBIRTHDAY,FEMAIL,FADDRESS,FPHONE,FHIREDATE,FNAME,FNUMBER,FSHORTNUMBER) values ('"+max+"','"+((empDataView[i]["sex"].ToString()=="男")?"1068":"1069")+"','"+Quote(empDataView[i]["birthday"])+"','"+Quote(empDataView[i]["email"])+"','"+Quote(empDataView[i]["address"])+"','"+Quote(empDataView[i]["telephone"])+"','"+Quote(empDataView[i]["startdate"])+"','"+Quote(empDataView[i]["employeename"])+"','"+Quote(empDataView[i]["employeeno"])+"','"+Quote(empDataView[i]["employeeno"])  +"')");
						// This runs after both inserts, so the next employee's pair gets the next
						// id.
						max++;
					}
				}

			}
			
		}

		
		#region 链接 方法
		/// <summary>
		/// 链接员工数据到金蝶的客户档案
		/// </summary>
		/// <returns></returns>
		public bool LinkData()
		{
			// Unlike Export, this deletes nothing. An employee is inserted only when no t_item row
			// has FNUMBER equal to their employee number, so running it again adds only the
			// employees that are still missing.
			try
			{
				dbBeldeVia.BeginTransaction();
				//进行批导出,员工数据

				System.Data.DataView empDataView = dbEtier.QueryDataView("select employeeid,employeeno,employeename,sex,positionname,birthday,telephone,startdate,email,address from v_employee", "export");
				// This view is loaded once, across all item classes, so a row of any class with
				// the same number counts as a match.
				System.Data.DataView itemDataView = dbBeldeVia.QueryDataView("select FNAME,FNUMBER from t_item", "export");
				if (empDataView != null && empDataView.Count > 0)
				{
					string strGetMax = "SELECT max(fitemid) FROM t_item";
					//金蝶
					object[] oMax = dbBeldeVia.QueryOneRecord(strGetMax);
					if (oMax != null)
					{
						// Uses the same max-plus-one scheme as ExportEmployee, but max advances
						// only for employees that are actually inserted.
						int max = Convert.ToInt32(oMax[0]) + 1;

						for (int i = 0; i < empDataView.Count; i++)
						{
							//根据员工编号匹配档案
							itemDataView.RowFilter = "FNUMBER='" + Quote(empDataView[i]["employeeno"]) + "'";
							
							if (itemDataView.Count == 0)
							{
								//增加记录到t_item
								dbBeldeVia.ExecNonQuery("insert into t_item (FITEMID,FITEMCLASSID,FNUMBER,FNAME,FFULLNUMBER,FSHORTNUMBER,FFULLNAME,FPARENTID,FLEVEL,FDETAIL) values ('" + max + "','3','" + Quote(empDataView[i]["employeeno"]) + "','" + Quote(empDataView[i]["employeename"]) + "','" + Quote(empDataView[i]["employeeno"]) + "','" + Quote(empDataView[i]["employeeno"]) + "','" + Quote(empDataView[i]["employeename"]) + "',0,1,1)");
								//增加纪录到t_emp
								dbBeldeVia.ExecNonQuery("insert into t_emp (FITEMID,FGENDER,FBIRTHDAY,FEMAIL,FADDRESS,FPHONE,FHIREDATE,FNAME,FNUMBER,FSHORTNUMBER) values ('" + max + "','" + ((empDataView[i]["sex"].ToString() == "男") ? "1068" : "1069") + "','" + Quote(empDataView[i]["birthday"]) + "','" + Quote(empDataView[i]["email"]) + "','" + Quote(empDataView[i]["address"]) + "','" + Quote(empDataView[i]["telephone"]) + "','" + Quote(empDataView[i]["startdate"]) + "','" + Quote(empDataView[i]["employeename"]) + "','" + Quote(empDataView[i]["employeeno"]) + "','" + Quote(empDataView[i]["employeeno"]) + "')");
								max++;
							}
						}
					}

				}
				// The transaction is committed even when the employee view is empty or the max
				// query returned null, in which case nothing was written.
				dbBeldeVia.EndTransaction(true);
				return true;
			}
			catch (Exception e)
			{
				dbBeldeVia.EndTransaction(false);
				ProcessException("链接失败", e.Message);
				return false;
			}
		}

		#endregion

		#region 基类 方法
		/// <summary>
		/// Works only on an existing record. If Retrieve returns false, nothing is deleted on
		/// either side and the error is reported. The three deletes are separate calls with no
		/// transaction around them.
		/// </summary>
		public override bool Delete()
		{

			if (Retrieve())
			{
				//依次删除客户档案、t_item和员工，任一步失败即停止
				return _empbo.DeleteByCondition("FNumber='" + Quote(this.EMPLOYEENO) + "'")
					&& _itembo.DeleteByCondition("FItemClassID=3 and FNumber='" + Quote(this.EMPLOYEENO) + "'")
					&& base.Delete();
			}
			else
			{
				ProcessException("删除失败", "员工编号不存在！");
				return false;
			}
		}

		/// <summary>
		/// Multi-row deletes are refused outright, so each employee has to go through Delete, which
		/// also removes its rows in the target database.
		/// </summary>
		public override bool DeleteByCondition(string strWhere)
		{
			ProcessException("删除多行失败", "如果连接了金蝶数据库，只能单行删除！");
			return false;
		}

		/// <summary>
		/// Deletes one id at a time by setting IDValue and calling Delete. It stops at the first
		/// failure, so ids earlier in the array stay deleted and later ones are left untouched. An
		/// empty array returns true.
		/// </summary>
		public override bool DeleteByIDs(string[] selectedids)
		{
			for(int i=0;i<selectedids.Length;i++)
			{
				this.IDValue=selectedids[i];
				if(!Delete())
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// The new FItemID is max(fitemid)+1 across the whole t_item table, so a max of 120 gives
		/// 121. The same value becomes NewID on both helpers so the item row and the employee row
		/// share the key. The other fields are fixed defaults or are copied from this employee.
		/// </summary>
		public override bool Insert()
		{
            try
            {
                string strGetMax = "SELECT max(fitemid) FROM t_item";
                //金蝶
                object[] oMax = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strGetMax);
                if (oMax != null)
                {
                    // A null max becomes an empty string through ToString, Convert.ToInt32 then
                    // throws, and the catch reports the error.
                    int max = Convert.ToInt32(oMax[0].ToString()) + 1;

                    _itembo.NewID = max.ToString();
                    _itembo.FITEMCLASSID = "3";
                    _itembo.FEXTERNID = "-1";
                    _itembo.FNUMBER = EMPLOYEENO;
                    _itembo.FPARENTID = "0";
                    _itembo.FLEVEL = "1";
                    _itembo.FDETAIL = "1";
                    _itembo.FNAME = EMPLOYEENAME;
                    _itembo.FUNUSED = "0";
                    _itembo.FBRNO = "0";
                    _itembo.FFULLNUMBER = EMPLOYEENO;
                    _itembo.FDIFF = "0";
                    _itembo.FDELETED = "0";
                    _itembo.FSHORTNUMBER = EMPLOYEENO;
                    _itembo.FFULLNAME = EMPLOYEENAME;
                    _itembo.FGRCOMMONID = "-1";
                    _itembo.FSYSTEMTYPE = "1";
                    _itembo.FUSESIGN = "0";
                    _itembo.FACCESSORY = "0";
                    _itembo.FGRCONTROL = "-1";


                    _empbo.NewID = max.ToString();
                    // Uses the same gender mapping as ExportEmployee: 1068 for the matching
                    // literal, 1069 for anything else.
                    if (SEX == "男")
                    {

                        _empbo.FGENDER = "1068";
                    }
                    else
                    {
                        _empbo.FGENDER = "1069";
                    }
                    _empbo.FBIRTHDAY = BIRTHDAY;
                    _empbo.FEMAIL = EMAIL;
                    _empbo.FADDRESS = ADDRESS;
                    _empbo.FPHONE = TELEPHONE;
                    _empbo.FDUTY = "0";
                    _empbo.FDEGREE = "0";
                    _empbo.FHIREDATE = STARTDATE;
                    _empbo.FLEAVEDATE = OUTDATE;
                    _empbo.FEMPGROUPID = "0";
                    _empbo.FITEMDEPID = "0";
                    _empbo.FBANKID = "0";
                    _empbo.FBRNO = "0";
                    _empbo.FNAME = EMPLOYEENAME;
                    _empbo.FPARENTID = "0";
                    _empbo.FDELETED = "0";
                    _empbo.FDEPARTMENTID = "0";
                    _empbo.FEMPGROUPID = "0";
                    _empbo.FNUMBER = EMPLOYEENO;
                    _empbo.FSHORTNUMBER = EMPLOYEENO;
                    _empbo.FISCREDITMGR = "0";
                    _empbo.FCREDITPERIOD = "0";
                    _empbo.FCREDITLEVEL = "0";
                    _empbo.FPROFESSIONALGROUP = "0";
                    _empbo.FOPERATIONGROUP = "0";
                    _empbo.FJOBTYPEID = "0";
                    _empbo.FALLOTPERCENT = "0";
                    _empbo.FOTHERAPACCTID = "0";
                    _empbo.FOTHERARACCTID = "0";
                    _empbo.FPREAPACCTID = "0";
                    _empbo.FPREARACCTID = "0";

                    // The HR record is written first. ERP rows are only added if that succeeds,
                    // and a failure of either ERP insert returns false.
                    if (base.Insert())
                    {
                        //增加客户档案
                        if (!_itembo.Insert()) return false;
                        //增加员工
                        return _empbo.Insert();
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                ProcessException("插入记录失败", e.Message);
            }
            // Reached when the max query returns null, or after an exception has been reported.
            return false;
		}

		public override bool InsertRows(System.Data.DataView dv)
		{
			// Refused so that every new employee goes through Insert, which also creates its
			// target rows.
			ProcessException("增加多行失败", "如果连接了金蝶数据库，一次只能增加一条记录！");
			return false;
		}

		public override bool Update()
		{
			// An empty IDValue means the record has not been stored yet, so the call becomes an
			// Insert.
			if (IDValue == null || IDValue.Length == 0)
			{
				return Insert();
			}
            try
            {
                // A separate EmployeeBO reloads the stored record, so the employee number as it
                // was before this edit is used to find the existing target row. The number itself
                // can therefore change in this update while both target rows keep their FItemID.
                EmployeeBI empbo = new EmployeeBO();


                empbo.IDValue = this.IDValue;
                if (empbo.Retrieve())
                {
                    //取得原金蝶ID
                    string strGetMax = "SELECT fitemid FROM t_item where fitemclassid=3 and fnumber='" + Quote(empbo.EMPLOYEENO) + "'";
                    //金蝶
                    object[] oMax = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strGetMax);
                    // If the stored record cannot be retrieved, or no class-3 item matches the old
                    // number, nothing is updated on either side. False is returned without a
                    // message from this method.
                    if (oMax != null)
                    {
                        // Setting IDValue here, rather than NewID as in Insert, points both
                        // helpers at the existing rows that share this FItemID.
                        _itembo.IDValue = oMax[0].ToString();
                        _itembo.FITEMCLASSID = "3";
                        _itembo.FEXTERNID = "-1";
                        _itembo.FNUMBER = EMPLOYEENO;
                        _itembo.FPARENTID = "0";
                        _itembo.FLEVEL = "1";
                        _itembo.FDETAIL = "1";
                        _itembo.FNAME = EMPLOYEENAME;
                        _itembo.FUNUSED = "0";
                        _itembo.FBRNO = "0";
                        _itembo.FFULLNUMBER = EMPLOYEENO;
                        _itembo.FDIFF = "0";
                        _itembo.FDELETED = "0";
                        _itembo.FSHORTNUMBER = EMPLOYEENO;
                        _itembo.FFULLNAME = EMPLOYEENAME;
                        _itembo.FGRCOMMONID = "-1";
                        _itembo.FSYSTEMTYPE = "1";
                        _itembo.FUSESIGN = "0";
                        _itembo.FACCESSORY = "0";
                        _itembo.FGRCONTROL = "-1";

                        _empbo.IDValue = oMax[0].ToString();
                        if (SEX == "男")
                        {

                            _empbo.FGENDER = "1068";
                        }
                        else
                        {
                            _empbo.FGENDER = "1069";
                        }
                        _empbo.FBIRTHDAY = BIRTHDAY;
                        _empbo.FEMAIL = EMAIL;
                        _empbo.FADDRESS = ADDRESS;
                        _empbo.FPHONE = TELEPHONE;
                        _empbo.FDUTY = "0";
                        _empbo.FDEGREE = "0";
                        _empbo.FHIREDATE = STARTDATE;
                        _empbo.FLEAVEDATE = OUTDATE;
                        _empbo.FEMPGROUPID = "0";
                        _empbo.FITEMDEPID = "0";
                        _empbo.FBANKID = "0";
                        _empbo.FBRNO = "0";
                        _empbo.FNAME = EMPLOYEENAME;
                        _empbo.FPARENTID = "0";
                        _empbo.FDELETED = "0";
                        _empbo.FDEPARTMENTID = "0";
                        _empbo.FEMPGROUPID = "0";
                        _empbo.FNUMBER = EMPLOYEENO;
                        _empbo.FSHORTNUMBER = EMPLOYEENO;
                        _empbo.FISCREDITMGR = "0";
                        _empbo.FCREDITPERIOD = "0";
                        _empbo.FCREDITLEVEL = "0";
                        _empbo.FPROFESSIONALGROUP = "0";
                        _empbo.FOPERATIONGROUP = "0";
                        _empbo.FJOBTYPEID = "0";
                        _empbo.FALLOTPERCENT = "0";
                        _empbo.FOTHERAPACCTID = "0";
                        _empbo.FOTHERARACCTID = "0";
                        _empbo.FPREAPACCTID = "0";
                        _empbo.FPREARACCTID = "0";



                        // The HR update must succeed before the ERP rows are touched. A failure
                        // of either ERP update returns false.
                        if (base.Update())
                        {
                            //更新客户档案
                            if (!_itembo.Update()) return false;
                            //更新员工
                            return _empbo.Update();
                        }
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                ProcessException("更新记录失败", e.Message);
            }
            return false;
		}

		public override bool UpdateRows(System.Data.DataView dv)
		{
			// Refused so that every change goes through Update, which keeps the target rows in
			// step with the HR record.
			ProcessException("更新多行失败", "如果连接了金蝶数据库，只能更新一条记录！");
			return false;
		}
		/// <summary>
		/// Errors raised by the employee and item objects are reported through this object's own error
		/// handling. Both _empbo and _itembo are subscribed.
		/// </summary>
		private void _eremployeebi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			ProcessException(e.OperateInfo, e.ErrMsg);
		}
		#endregion


	}

	/// <summary>
	/// Its ValidateDBAccess reads the connection from BusinessParams on each call and reports no
	/// message when it fails. Export and LinkData do nothing and return false, so a caller using
	/// AttDataBI sees a failed operation.
	/// </summary>
	public class QitaExtendEmployeeBO : EmployeeBO, AttDataBI
	{
		public bool ValidateDBAccess()
		{
			if(ABusinessParams.BusinessParams.BeldeViaDBAccess != null && ABusinessParams.BusinessParams.BeldeViaDBAccess.IsValid())
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool Export()
		{
			return false;
		}

		public bool LinkData()
		{
			return false;
		}
	}
}
