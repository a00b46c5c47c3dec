/*
 * Manages the monthly temporary salary rows behind v_tempsalary for each salary account.
 * AddEmployee inserts a zeroed row for an employee and month, then calls CalculateSalary for that
 * employee alone. CalculateSalary first copies "继承上月" items from the latest t_salaryhistory month
 * into the matching colNN columns and saves those rows. It then runs one SQL update per "计算项" item
 * in item order, so each formula reads columns already written by earlier statements. The three
 * helper objects are obtained from factories when an instance is built.
 */
using System;
using System.Data;

namespace salary.business.bo
{
	public class TempSalaryBO : DefaultTempSalaryBO , salary.business.bi.TempSalaryBI
	{
		private salary.business.bi.SalaryItemBI _itembi=ABOFactory.BOFactory.GetSalaryItemBI();
		private salary.business.bi.EmployeeAccountBI _employeeaccountbi=ABOFactory.BOFactory.GetEmployeeAccountBI();
		private humanresource.business.bi.EmployeeBI _employeebi=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		
		public bool AddEmployee(string employeeid,string month,string description)
		{
			if (employeeid==null || employeeid.Length==0 || month==null || month.Length==0)
			{
                ProcessException("新开员工失败", "员工编号或者月份不能为空！");
				return false;
			}

			// A row that already exists for this employee and month counts as success, and no
			// recalculation is run.
			if (IsExistingEmployee(employeeid,month))
			{
				return true;
			}

			// 1=2 returns an empty view with the table's columns, used only as a template for the
			// new row.
			System.Data.DataView dvEmployee=this.QueryByCondition("1=2");
			string accountid=_employeeaccountbi.GetAccountIDByEmployeeID(employeeid);
            _employeebi.IDValue = employeeid;
			// Both a stored employee record and an account assignment are required. A missing
			// employee also reports the no-account message.
			if (_employeebi.Retrieve() && accountid!=null && accountid.Length>0)
			{
				System.Data.DataRowView drv=dvEmployee.AddNew();
				drv["accountid"]=accountid;
				drv["description"]="";
                drv["employeeid"] = employeeid;
                drv["deptid"] = _employeebi.DEPTID;
				drv["salarydate"]=month;
				drv["total"]=0;
				drv["status"]="";
                drv["description"] = description;
				// Every column whose name starts with "col", e.g. col00 and col01, is set to 0
				// before calculation.
				for (int i=0;i<dvEmployee.Table.Columns.Count;i++)
				{
					string columnname=dvEmployee.Table.Columns[i].ColumnName;
					if (columnname.IndexOf("col")==0)
						drv[columnname]=0;
				}
				drv.EndEdit();

				// Calculation runs only if the insert succeeded. It is limited to this employee by
				// the extra condition, and bRecopy is true so carried-over items are filled.
				return InsertRows(dvEmployee) && this.CalculateSalary(month,drv["accountid"].ToString(),("employeeid='"+EscapeSqlValue(employeeid)+"'"),true);
			}
			else
			{
                ProcessException("新开员工失败", "此员工没有分配工资帐套！");
				return false;
			}

		}

		public bool IsExistingEmployee(string employeeid,string month)
		{
			string condition="salarydate = '"+EscapeSqlValue(month)+"' and ";
			condition=condition+"employeeid='"+EscapeSqlValue(employeeid)+"'";
			int count=this.GetCountByCondition(condition);
			if (count>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool CalculateSalary(string month, string accountid, string condition,bool bRecopy)
		{
			if (month==null || month.Length==0 || accountid==null || accountid.Length==0)
			{

                ProcessException("计算工资失败", "请选择工资的月份和工资帐套！");
				return false;
			}

			// The row filter always fixes month and account, and a caller condition is added with
			// AND. An empty condition becomes 1=1 so it can be reused in the history query.
			string temptable_condition="salarydate='"+EscapeSqlValue(month)+"' and ";
			temptable_condition=temptable_condition+"accountid='"+EscapeSqlValue(accountid)+"'";
			if (condition!=null && condition.Length>0)
			{
				temptable_condition=temptable_condition+" and "+condition;
			}
			else
			{
				condition="1=1";
			}
			// An account with no items counts as success, with nothing written.
			System.Data.DataView dv_items=_itembi.QueryByAccountID(accountid);
			if (dv_items!=null && dv_items.Count>0)
			{
				try
				{
					// The history view is limited to the newest salarydate in the whole of
					// t_salaryhistory and filtered by the caller's condition but not by account,
					// so an employee whose account changed is still found.
					System.Data.DataView dv_tempsalary=this.QueryByCondition(temptable_condition);

					//显示前继承上月的项目需要单独写入数据

                    System.Data.DataView historyDataView = etier.db.DBAccessFactory.GetDBAccess().QueryDataView("select * from t_salaryhistory where salarydate=(select max(salarydate) from t_salaryhistory) and " + condition, "t_salaryhistory");
					
					for (int i=0;i<dv_items.Count;i++)
					{
						if (dv_items[i]["itemtype"].ToString()=="继承上月")
						{
							if (bRecopy)
							{
								// The item's position in the account's list picks the column, e.g.
								// the item at index 3 maps to col03, so this list order must match
								// the column layout.
								string colname="col"+i.ToString("00");
								for (int j=0;j<dv_tempsalary.Count;j++)
								{
									if (historyDataView.Count>0)
									{
										string empid=dv_tempsalary[j]["employeeid"].ToString();
										DataRow[] rows=historyDataView.Table.Select("employeeid='"+EscapeSqlValue(empid)+"'");
										if (rows.Length>0)
										{
											string formular=dv_items[i]["dbformular"].ToString();
											// A five-character dbformular is used as a column name
											// to copy from history; any other formula copies the
											// history value of the item's own column.
											if (formular.Length==5)
											{
												//继承的为某一工资项目
												if (dv_tempsalary[j]["accountid"].ToString()==rows[0]["accountid"].ToString())
												{
													dv_tempsalary[j][colname]=rows[0][formular];
												}
												else
												{
													// When the account differs from the history row's
													// account, the source column is found by
													// displayformular in the old account. If there is no
													// match, 0 is stored.
													string newColumnName=_itembi.GetColumnNameByItemName(rows[0]["accountid"].ToString(),dv_items[i]["displayformular"].ToString());
													if (newColumnName!=null)
													{
														dv_tempsalary[j][colname]=rows[0][newColumnName];
													}
													else dv_tempsalary[j][colname]=0;
												}
											}
											else
											{
												//继承整月
												if (dv_tempsalary[j]["accountid"].ToString()==rows[0]["accountid"].ToString())
												{
													dv_tempsalary[j][colname]=rows[0][colname];
												}
												else
												{
													// Here the lookup in the old account uses the item's
													// own name.
													string newColumnName=_itembi.GetColumnNameByItemName(rows[0]["accountid"].ToString(),dv_items[i]["itemname"].ToString());
													if (newColumnName!=null)
													{
														dv_tempsalary[j][colname]=rows[0][newColumnName];
													}
													else dv_tempsalary[j][colname]=0;
												}
											}
										}
										else
										{
											// If there is no history row for this employee, or no
											// history rows at all, the column is set to 0.
											dv_tempsalary[j][colname]=0;
										}
									}
									else
									{
										dv_tempsalary[j][colname]=0;
									}
									dv_tempsalary[j].EndEdit();
								}
							}
						}
					}

					// Carried-over values are saved before the SQL updates below, which read them
					// from the database.
					this.UpdateRows(dv_tempsalary);


					for (int i=0;i<dv_items.Count;i++)
					{
						if (dv_items[i]["itemtype"].ToString()=="计算项")
						{
							try
							{
								string colname="col"+i.ToString("00");
								string formular=dv_items[i]["dbformular"].ToString();
								
								if (formular.Length>0)
								{
									// E.g. the item at index 2 with formula v_salary.col00*2
									// becomes "update v_tempsalary set
									// col02=ifnull((v_tempsalary.col00*2),0) where" followed by
									// the row filter. ifnull turns a null result into 0.
									string updateString="update v_tempsalary set {0}=ifnull(({1}),0) where {2}";
									updateString=updateString.Replace("{0}",colname);
									updateString=updateString.Replace("{1}",formular.Replace("v_salary","v_tempsalary"));
									updateString=updateString.Replace("{2}",temptable_condition);
									etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(updateString);
								}
							}
							catch{throw;}
						}
	
					}

					return true;
				}
				catch (Exception ex)
				{
					// Any failure, including a rethrown formula update error, stops the remaining
					// items and returns false.
					ProcessException("计算工资失败",ex.Message);
					return false;
				}
			}
			else
			{
				return true;
			}
		
		}

		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
