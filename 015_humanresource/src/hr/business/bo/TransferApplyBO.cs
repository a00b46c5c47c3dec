/*
 * Manages a transfer application as a flow object and, when it is accepted, turns it into a
 * transfer record and applies its new values to the employee. Setting FlowName in the constructor
 * resolves the flow ID through FlowHelper, and that ID together with FlowObjectID (the record's
 * IDValue) keys the flow log entries that Insert clears. Accept reads the saved application,
 * copies its old and new fields into the transfer business object and inserts it. It then updates
 * the employee from the fixed new fields, or, when detail rows exist, also from each detail's
 * target column and value, and stores those details as transfer details. QueryByCondition and
 * QueryWithItems read the application view for listing, optionally with Chinese captions.
 */
using System;
using System.Data;
using humanresource.business.bi;
using etier.flow;
using humanresource.business;
using hr.business.bi;

namespace hr.business.bo
{
	public class TransferApplyBO : DefaultTransferApplyBO, TransferApplyBI
	{
		#region "应用流程"
		/// <summary>
		/// FlowID and FlowName keep _flowid and _flowname in step through this helper, so setting
		/// either one overwrites the other with a looked-up value.
		/// </summary>
		private FlowHelper _flowhelper = new FlowHelper();
		private string _flowid;
		private string _flowname;
		/// <summary>
		/// Field initializers run before the constructor body, so the constructor can already
		/// subscribe to the error events of _transferbi and _employeebi.
		/// </summary>
		TransferBI _transferbi = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;
		TransferApplyDetailBI _transferapplydetailbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTransferApplyDetailBI();
		TransferDetailBI _transferdetailbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTransferDetailBI();
		EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		CustomerColumnBI _customercolumnbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
		etier.business.bi.FlowlogBI _flowlogbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateFlowlogBI();

		public event StatusChangedEventHandler OnStatusChanged;
		public event BeforeActivityEventHandler OnBeforeActivity;
		public event StatusChangedEventHandler OnAction;

		public TransferApplyBO()
		{
			// Each event gets a handler here, so the events already have a subscriber when the
			// Fire methods below invoke them.
			OnBeforeActivity += new BeforeActivityEventHandler(BO_FireBeforeActivity);
			OnStatusChanged += new StatusChangedEventHandler(BO_FireStatusChanged);
			OnAction += new StatusChangedEventHandler(BO_OnAction);
			FlowName = "异动申请流程";
			// Business errors raised by the transfer and employee objects during Accept reach this
			// object's ProcessException through OnBusinessError.
			_transferbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnBusinessError);
			_employeebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnBusinessError);
		}

		#region "实现IFlow"
		public string FlowID
		{
			set
			{
				_flowid = value;
				// The name is looked up from the ID, so a later FlowName read reflects the ID just
				// set.
				_flowname = _flowhelper.GetFlowNameByID(value);
			}
			get
			{
				return _flowid;
			}
		}

		/// <summary>
		/// The flow object is this record itself, identified by the base object's IDValue.
		/// </summary>
		public string FlowObjectID
		{
			set
			{
				IDValue = value;
			}
			get
			{
				return IDValue;
			}
		}

		public string FlowName
		{
			set
			{
				_flowname = value;
				_flowid = _flowhelper.GetFlowIDByName(value);
			}
			get
			{
				return _flowname;
			}
		}

		/// <summary>
		/// Reports the department before the transfer; the setter discards any assigned value.
		/// </summary>
		public string DeptID
		{
			set
			{
			}
			get
			{
				return OLDDEPTID;
			}
		}

		public string CurrentStatus
		{
			set
			{
				// A status assignment is persisted at once with Update rather than waiting for a
				// later save.
				STATUS = value;
				Update();
			}
			get
			{
				return STATUS;
			}
		}

		/// <summary>
		/// Each Fire method invokes its event directly, reaching the constructor's handlers below.
		/// </summary>
		public void FireStatusChanged(Object sender, StatusChangedEventArgs e)
		{
			OnStatusChanged(sender, e);
		}

		public void FireBeforeActivity(Object sender, BeforeActivityEventArgs e)
		{
			OnBeforeActivity(sender, e);
		}

		public void FireAction(Object sender, StatusChangedEventArgs e)
		{
			OnAction(sender, e);
		}
		#endregion

		#endregion

		/// <summary>
		/// Doubles each apostrophe so the value fits inside a single-quoted SQL literal, e.g. a'b
		/// becomes a''b; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Doubles each closing bracket for use inside a [bracketed] alias, e.g. x]y becomes x]]y.
		/// </summary>
		private static string SqlName(string value)
		{
			return value == null ? null : value.Replace("]", "]]");
		}

		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv = null;

			try
			{
				string SQL = "SELECT transferapplyid, employeeno, employeename,transferdate,transfertype,olddeptid,olddeptname,oldposition,oldpositiontype,oldemployeetype,oldemployeestatus,oldpositionpay, newdeptid,newdeptname,newposition,newpositionpay,newpositiontype,newemployeetype,newemployeestatus, status,description FROM v_transferapply";
				
				// The condition is appended as given, without the WHERE keyword; null or empty
				// selects every row.
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}
                
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "v_transferapply");
				
				// Each captioned column must be in the SELECT list: Columns[name] yields null for
				// a missing one, and setting its Caption would throw into the catch.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["transferapplyid"].Caption = "员工调动申请";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["transferdate"].Caption = "异动日期";
					dv.Table.Columns["olddeptid"].Caption = "异动前部门编号";
					dv.Table.Columns["olddeptname"].Caption = "异动前部门名称";
					dv.Table.Columns["oldposition"].Caption = "异动前职务";
					dv.Table.Columns["newdeptid"].Caption = "异动后部门编号";
					dv.Table.Columns["newdeptname"].Caption = "异动后部门名称";
					dv.Table.Columns["newposition"].Caption = "异动后职务";
					dv.Table.Columns["status"].Caption = "当前状态";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["transfertype"].Caption = "异动种类";
					dv.Table.Columns["oldpositionpay"].Caption = "异动前岗薪";
					dv.Table.Columns["newpositionpay"].Caption = "异动后岗薪";
					dv.Table.Columns["oldpositiontype"].Caption = "调动前工种";
					dv.Table.Columns["oldemployeestatus"].Caption = "调动前状态";
					dv.Table.Columns["newpositiontype"].Caption = "调动后工种";
					dv.Table.Columns["newemployeestatus"].Caption = "调动后状态";
					dv.Table.Columns["oldemployeetype"].Caption = "调动前类型";
					dv.Table.Columns["newemployeetype"].Caption = "调动后类型";
				}
			}
			catch(System.Exception objException)
			{
				// The error is reported and dv stays null, so callers must handle a null result.
				ProcessException("检索数据集失败",objException.Message);
			}
            
			return dv;
		}

		public override bool Insert()
		{
			// After the new application is saved, flow log entries under this flow and object ID
			// are removed, so its flow history starts empty.
			if(base.Insert())
			{
				_flowlogbi.DeleteBy(FlowID,FlowObjectID);
				return true;
			}
			else
				return false;
		}

		public bool Accept()
		{
			// Result stays false unless each checked step succeeds: loading the application,
			// inserting the transfer and updating the employee.
			bool result = false;
			if(Retrieve())
			{
				_transferbi.DESCRIPTION = DESCRIPTION;
				_transferbi.EMPLOYEEID = EMPLOYEEID;
				_transferbi.NEWDEPTID = NEWDEPTID;
				_transferbi.NEWDEPTNAME = NEWDEPTNAME;
				_transferbi.NEWPOSITION = NEWPOSITION;
				_transferbi.NEWPOSITIONPAY = NEWPOSITIONPAY;
				_transferbi.OLDDEPTID = OLDDEPTID;
				_transferbi.OLDDEPTNAME = OLDDEPTNAME;
				_transferbi.OLDPOSITION = OLDPOSITION;
				_transferbi.OLDPOSITIONPAY = OLDPOSITIONPAY;
				_transferbi.TRANSFERDATE = TRANSFERDATE;
				_transferbi.TRANSFERTYPE = TRANSFERTYPE;
				_transferbi.NEWBASESALARY = NEWBASESALARY;
				_transferbi.NEWBASESALARYFACTOR = NEWBASESALARYFACTOR;
				_transferbi.NEWPOSITIONFACTOR = NEWPOSITIONFACTOR;
				_transferbi.OLDBASESALARY = OLDBASESALARY;
				_transferbi.OLDBASESALARYFACTOR = OLDBASESALARYFACTOR;
				_transferbi.OLDPOSITIONFACTOR = OLDPOSITIONFACTOR;
				_transferbi.NEWPOSITIONTYPE = NEWPOSITIONTYPE;
				_transferbi.NEWEMPLOYEETYPE = NEWEMPLOYEETYPE;
				_transferbi.NEWEMPLOYEESTATUS = NEWEMPLOYEESTATUS;
				_transferbi.OLDPOSITIONTYPE = OLDPOSITIONTYPE;
				_transferbi.OLDEMPLOYEETYPE = OLDEMPLOYEETYPE;
				_transferbi.OLDEMPLOYEESTATUS = OLDEMPLOYEESTATUS;

				if(_transferbi.Insert())
				{
					// Without detail rows, only the fixed new fields are applied; e.g. nine
					// employee fields are set and Accept returns what Update returns.
					DataView dv = _transferapplydetailbi.QueryByTransferApplyID(IDValue);
					if(dv==null || dv.Count==0)
					{
						_employeebi.IDValue = EMPLOYEEID;					
						_employeebi.DEPTID = NEWDEPTID;
						_employeebi.POSITIONNAME = NEWPOSITION;
						_employeebi.POSITIONPAY = NEWPOSITIONPAY;
						_employeebi.BASESALARY = NEWBASESALARY;
						_employeebi.BASESALARYFACTOR = NEWBASESALARYFACTOR;
						_employeebi.POSITIONPAYFACTOR = NEWPOSITIONFACTOR;
						_employeebi.POSITIONTYPE = NEWPOSITIONTYPE;
						_employeebi.EMPLOYEETYPE = NEWEMPLOYEETYPE;
						_employeebi.STATUS = NEWEMPLOYEESTATUS;
						if(_employeebi.Update())
						{
							result = true;
						}
					}
					else//如果有申请调动项目，把申请增加的选项按调动的方式增加。
					{
						// With details, the employee row is edited through a DataView, so any
						// column named by a detail can be set and written back in one call.
						DataView dvemp = _employeebi.QueryAllByCondition("employeeid='"+SqlText(EMPLOYEEID)+"'");
						if(dvemp!=null && dvemp.Count>0)
						{
							// Columns.Add throws when the name already exists, so the employee
							// query must return none of these four; they are added as string
							// columns to carry the new pay values.
							dvemp.Table.Columns.Add("positionpay");
							dvemp.Table.Columns.Add("basesalary");
							dvemp.Table.Columns.Add("basesalaryfactor");
							dvemp.Table.Columns.Add("positionpayfactor");

							dvemp[0]["employeeid"]=EMPLOYEEID;
							dvemp[0]["deptid"]=NEWDEPTID;
							dvemp[0]["positionname"]=NEWPOSITION;
							dvemp[0]["positionpay"]=NEWPOSITIONPAY;
							dvemp[0]["basesalary"]=NEWBASESALARY;
							dvemp[0]["basesalaryfactor"]=NEWBASESALARYFACTOR;
							dvemp[0]["positionpayfactor"]=NEWPOSITIONFACTOR;
							dvemp[0]["status"]=NEWEMPLOYEESTATUS;
							dvemp[0]["positiontype"]=NEWPOSITIONTYPE;
							dvemp[0]["employeetype"]=NEWEMPLOYEETYPE;

							// Renaming gives the application detail rows the transfer detail
							// column names, so the same view can go to
							// _transferdetailbi.InsertRows.
							dv.Table.Columns["transferapplydetailid"].ColumnName = "transferdetailid";
							dv.Table.Columns["transferapplyid"].ColumnName = "transferid";
							// Runs backwards because Delete hides the row from the view and shifts
							// later indices; a forward loop would skip the row after each deleted
							// one.
							for(int i=dv.Count-1;i>=0;i--)
							{
								if(dv[i]["transferitem"].ToString().Trim().Length==0)
									dv[i].Delete();
								else
								{
									// The detail's own ID is cleared and the row is pointed at the
									// ID _transferbi holds after its Insert.
									dv[i]["transferdetailid"] = System.DBNull.Value;
									dv[i]["transferid"] = _transferbi.IDValue; 
									dv[i].EndEdit();

									// dbitem names the employee column to change, e.g. dbitem x
									// with aftervalue 5 sets column x to 5; a dbitem matching no
									// column throws out of Accept.
									dvemp[0][dv[i]["dbitem"].ToString()]=dv[i]["aftervalue"];
								}
							}
							dvemp[0].EndEdit();

							// The copy carries the same edited values, so renaming employeeid to
							// empid on it for the custom-column update leaves dvemp unchanged.
							DataView copyView = dvemp.Table.Copy().DefaultView;

							//员工表
							_employeebi.UpdateRows(dvemp);

							copyView.Table.Columns["employeeid"].ColumnName = "empid";
							//自定义字段
							_customercolumnbi.UpdateRows(copyView);

							//转入明细
							_transferdetailbi.InsertRows(dv);
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 只查出某些项目
		/// </summary>
		public DataView QueryWithItems(string strWhere,string[] items)
		{
			if(items==null || items.Length==0)
			{
				return QueryByCondition(strWhere);
			}
			try
			{
				string SQL = "SELECT transferapplyid, employeeno, employeename,transferdate,transfertype,olddeptid,olddeptname,oldposition,oldpositiontype,oldemployeetype,oldemployeestatus,oldpositionpay, newdeptid,newdeptname,newposition,newpositionpay,newpositiontype,newemployeetype,newemployeestatus, status,description {0} FROM v_transferapply";
				
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}

				string str = "";
				for(int i=0;i<items.Length;i++)
				{
					// Per item, two correlated subqueries fetch this application's before and
					// after values; e.g. item A adds columns [异动前A] and [异动后A], null where no such
					// detail exists.
					str += ", (select beforevalue from t_transferapplydetail where t_transferapplydetail.transferapplyid=v_transferapply.transferapplyid and t_transferapplydetail.transferitem='"+SqlText(items[i])+"' limit 1) as [异动前"+SqlName(items[i])+"]";
					str += ", (select aftervalue from t_transferapplydetail where t_transferapplydetail.transferapplyid=v_transferapply.transferapplyid and t_transferapplydetail.transferitem='"+SqlText(items[i])+"' limit 1) as [异动后"+SqlName(items[i])+"]";
				}

				// The extra columns fill the {0} slot before FROM; the WHERE clause appended
				// earlier already sits after FROM.
				SQL = SQL.Replace("{0}",str);
                
				DataView dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "v_transfer");
				
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["transferapplyid"].Caption = "员工调动申请";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["transferdate"].Caption = "异动日期";
					dv.Table.Columns["olddeptid"].Caption = "异动前部门编号";
					dv.Table.Columns["olddeptname"].Caption = "异动前部门名称";
					dv.Table.Columns["oldposition"].Caption = "异动前职务";
					dv.Table.Columns["newdeptid"].Caption = "异动后部门编号";
					dv.Table.Columns["newdeptname"].Caption = "异动后部门名称";
					dv.Table.Columns["newposition"].Caption = "异动后职务";
					dv.Table.Columns["status"].Caption = "当前状态";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["transfertype"].Caption = "异动种类";
					dv.Table.Columns["oldpositionpay"].Caption = "异动前岗薪";
					dv.Table.Columns["newpositionpay"].Caption = "异动后岗薪";
					dv.Table.Columns["oldpositiontype"].Caption = "调动前工种";
					dv.Table.Columns["oldemployeestatus"].Caption = "调动前状态";
					dv.Table.Columns["newpositiontype"].Caption = "调动后工种";
					dv.Table.Columns["newemployeestatus"].Caption = "调动后状态";
					dv.Table.Columns["oldemployeetype"].Caption = "调动前类型";
					dv.Table.Columns["newemployeetype"].Caption = "调动后类型";
				}

				return dv;
			}
			catch(System.Exception objException)
			{
				// Here failure returns null explicitly.
				ProcessException("检索数据集失败",objException.Message);
				return null;
			}
		}
		#region 响应处理函数
		private void BO_FireBeforeActivity(Object sender, BeforeActivityEventArgs e)
		{
		}

		private void BO_FireStatusChanged(Object sender, StatusChangedEventArgs e)
		{
		}

		private void BO_OnAction(Object sender, StatusChangedEventArgs e)
		{
		}

		private void OnBusinessError(object sender, etier.business.BusinessErrorEventArgs e) 
		{
			// Forwards the collaborator's operation text and message, so its errors are handled
			// like this object's own.
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
		#endregion
	}
}
