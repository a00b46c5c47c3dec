/*
 * Lodging business logic over beds and the v_lodging view. It lists lodgings with department-level
 * name columns, loads one record by bed or by employee, and runs the move-in workflow.
 * ApplyMoveIn, AuditMoveIn and UnAuditMoveIn each write a bed's status, employee and date through
 * a fresh BedBO. MoveIn and MoveOut instead work from this object's own fields, which Retrieve
 * overwrites, so they call Retrieve in a set order and copy values out before it runs. MoveOut
 * writes a history row and clears the bed under one transaction, and GetLodgingStatByCondition
 * appends a totals row to the statistics.
 */
namespace humanresource.business.bo
{
	using System;

	public class LodgingBO : DefaultLodgingBO, humanresource.business.bi.LodgingBI
	{
		/// <summary>
		/// Doubles every single quote so a value can sit inside a quoted SQL literal; null passes
		/// through as null, which concatenates as an empty string.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public override System.Data.DataView QueryByCondition( string strWhere )
		{
			System.Data.DataView dv = null;
			try
			{
				// The {0} placeholder receives one or more department-name columns, each ending
				// with a comma because the next column follows directly. The whole select is
				// wrapped as a derived table named a so a caller's condition can refer to the
				// aliased columns.
				string strSql = "select * from (SELECT bedid,v_lodging.deptid,{0} v_lodging.dormitoryname,v_lodging.dormitoryaddress,v_lodging.telephone,v_lodging.roomid,v_lodging.roomno,v_lodging.bedno,v_lodging.bedstatus,v_lodging.startdate,v_lodging.employeeid,v_lodging.employeeno,v_lodging.employeename,v_lodging.description FROM v_lodging  left join u_parentdepts on v_lodging.deptid=u_parentdepts.deptid) a";
				etier.business.bi.OrgLevelBI dlBI = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				System.Data.DataView dvLevel = dlBI.QueryByCondition( null );
				// With no org levels configured, the single flat department name column is used
				// instead.
				if (dvLevel == null || dvLevel.Count == 0)
				{
					strSql = strSql.Replace("{0}","deptname as 部门名称,");  
				}
				else
				{
					string strPn = "";
					// One column per configured level, aliased by the level name in column 1 of
					// the level row. Example: levels Group and Plant give parent1name as
					// Group,parent2name as Plant, so the first level row maps to parent1name.
					for( int i=0 ; i<dvLevel.Count ; i++)
					{
						strPn += "parent"+(i+1).ToString()+"name as "+dvLevel[i][1]  + ",";
					}
					strSql = strSql.Replace("{0}",strPn);  
				}
				// strWhere is appended as given, outside the derived table; null or empty means no
				// filter.
				if (strWhere !=null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_lodging");
				// Only the captions change here; the column names used by callers stay the same.
				if( IsShowChineseColumnName )
				{
					dv.Table.Columns["bedid"].Caption = "床位编号";
					dv.Table.Columns["dormitoryname"].Caption = "宿舍名称";
					dv.Table.Columns["dormitoryaddress"].Caption = "宿舍地址";
					dv.Table.Columns["telephone"].Caption = "宿舍电话";
					dv.Table.Columns["roomno"].Caption = "房号";
					dv.Table.Columns["bedno"].Caption = "床号";
					dv.Table.Columns["bedstatus"].Caption = "床位状态";
					dv.Table.Columns["startdate"].Caption = "入住时间";
					dv.Table.Columns["employeeno"].Caption = "工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["deptid"].Caption = "部门编号";
					dv.Table.Columns["description"].Caption = "备注";

				}
			}
			catch(Exception er)
			{
				// After a failure the method returns null if the query never ran, but returns the
				// already fetched view if only a caption lookup threw.
				this.ProcessException("检索数据集失败",er);
			}
			return dv;
		}

		public override bool Retrieve()
		{
			bool result = false;
			// Bed id wins over employee id: with both set, the lookup goes by bed through the
			// inherited retrieve.
			if( BEDID != null && BEDID.Length > 0 )
			{
				result = base.Retrieve();
			}
			else if( EMPLOYEEID != null && EMPLOYEEID.Length > 0 )
			{
				try
				{
					// The column order here must match the index reads below; adding or moving a
					// column shifts every assignment.
					string strSQL = "SELECT bedid,dormitoryname,dormitoryaddress,telephone,roomno,bedno,bedstatus,startdate,employeeno,employeename,employeeid,deptid FROM v_lodging WHERE employeeid='"+EscapeSqlValue(EMPLOYEEID)+"'";
					object[] strArray = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord( strSQL);
					// A null record leaves the fields untouched and the method returns false.
					if( strArray != null )
					{
						BEDID = strArray[0].ToString();
						DORMITORYNAME = strArray[1].ToString();
						DORMITORYADDRESS = strArray[2].ToString();
						TELEPHONE = strArray[3].ToString();
						ROOMNO = strArray[4].ToString();
						BEDNO = strArray[5].ToString();
						BEDSTATUS = strArray[6].ToString();
						STARTDATE = strArray[7].ToString();
						EMPLOYEENO = strArray[8].ToString();
						EMPLOYEENAME = strArray[9].ToString();
						EMPLOYEEID = strArray[10].ToString();
						DEPTID = strArray[11].ToString();
						result = true;
					}
				}
				catch(Exception er)
				{
					this.ProcessException("根据员工检索单条记录失败",er);
				}			
			}
			else 
			{
				result = false;				
			}
			return result;
		}

		/// <summary>
		/// 申请搬入
		/// </summary>
		/// <param name="bedid"></param>
		/// <param name="employeeid"></param>
		/// <param name="strdate"></param>
		/// <returns></returns>
		public bool ApplyMoveIn(string bedid,string employeeid,string strdate)
		{
			// Both ids are required; the date may be empty and then defaults to today.
			if( employeeid == null || employeeid.Length == 0 || bedid == null || bedid.Length == 0 )
			{
				this.ProcessException("申请搬入失败",new Exception("必须指定床位编号和员工编号！"));
				return false;
			}
			BedBO boBed = new BedBO();
			boBed.BEDID = bedid;
			boBed.EMPLOYEEID = employeeid;
			boBed.STARTDATE = strdate;
			if( boBed.STARTDATE == null || boBed.STARTDATE.Length == 0 )
			{
				// Formatted as yyyy-MM-dd, the same form MoveIn uses for its default date.
				boBed.STARTDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
			}
			// Marks the bed as applied for but not yet occupied; AuditMoveIn later sets the
			// occupied status.
			boBed.BEDSTATUS = "申请状态";
			return boBed.Update();
		}

		/// <summary>
		/// 审核搬入
		/// </summary>
		/// <param name="bedid"></param>
		/// <param name="strdate"></param>
		/// <returns></returns>
		public bool AuditMoveIn(string bedid,string strdate)
		{
			if( bedid == null || bedid.Length == 0)
			{
				this.ProcessException("审核搬入失败",new Exception("必须指定床位编号！"));
				return false;
			}
			// Only the bed id, date and status are set here, and unlike ApplyMoveIn an empty date
			// is passed on as is rather than defaulted.
			BedBO boBed = new BedBO();
			boBed.BEDID = bedid;
			boBed.STARTDATE = strdate;
			boBed.BEDSTATUS = "已占";
			return boBed.Update();
		}

		/// <summary>
		/// 销审搬入
		/// </summary>
		/// <param name="bedid"></param>
		/// <returns></returns>
		public bool UnAuditMoveIn(string bedid)
		{
			if( bedid == null || bedid.Length == 0)
			{
				this.ProcessException("审核搬入失败",new Exception("必须指定床位编号！"));
				return false;
			}
			BedBO boBed = new BedBO();
			boBed.BEDID = bedid;
			// Empty strings, not nulls, clear the bed's start date, status and employee.
			boBed.STARTDATE = "";
			boBed.BEDSTATUS = "";
			boBed.EMPLOYEEID = "";
			return boBed.Update();	
		}
		
		/// <summary>
		/// 员工搬入
		/// </summary>
		/// <param name="bRemove"></param>
		/// <returns></returns>
		public bool MoveIn(bool bRemove)
		{
			// This object must already hold both the target bed and the employee.
			if( EMPLOYEEID == null || EMPLOYEEID.Length == 0 || BEDID == null || BEDID.Length == 0 )
			{
				this.ProcessException("员工搬入失败",new Exception("必须指定床位编号和员工编号！"));
				return false;
			}
			// The target values are copied into boBed first, because each Retrieve below
			// overwrites this object's fields.
			BedBO boBed = new BedBO();
			boBed.BEDID = this.BEDID;
			boBed.EMPLOYEEID = this.EMPLOYEEID;
			boBed.STARTDATE = this.STARTDATE;
			// With BEDID set, Retrieve loads the target bed's current lodging; false means the bed
			// could not be loaded and the move is abandoned.
			if( Retrieve() )
			{
				// An employee id present after that load means the bed is already occupied.
				if( EMPLOYEEID != null && EMPLOYEEID.Length > 0 )
				{
					this.ProcessException("员工搬入失败",new Exception("制定房间已经有员工入住！"));
					return false;
				}
				// Clearing BEDID and restoring the employee makes the next Retrieve, here or
				// inside MoveOut, look up the employee instead of the bed.
				BEDID = null;
				EMPLOYEEID = boBed.EMPLOYEEID;

				if( bRemove )	// 如果员工已经入住过其他宿舍，则先搬出
				{
					// Moves the employee out of any current bed, recording the new start date as
					// that stay's end date with a bed-change note.
					MoveOut(boBed.STARTDATE,"换床位");
				}
				else
				{
					// Without bRemove, any existing bed for the employee blocks the move.
					if( Retrieve() )	// 如果员工入住过其他宿舍
					{
						this.ProcessException("员工搬入失败",new Exception("员工已入住其他床位！"));
						return false;
					}
				}
				if( boBed.STARTDATE == null || boBed.STARTDATE.Length == 0 )
				{
					boBed.STARTDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
				}
				// Only boBed is written; this object's fields stay as the last Retrieve left them.
				boBed.BEDSTATUS = "已占";
				return boBed.Update();
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 员工搬出
		/// </summary>
		/// <param name="strDate"></param>
		/// <param name="strDesc"></param>
		/// <returns></returns>
		public bool MoveOut(string strDate,string strDesc)
		{
			// Retrieve looks up by BEDID when it is set and otherwise by EMPLOYEEID, so callers
			// choose the record through the field they fill.
			if( Retrieve() )
			{
				if( EMPLOYEEID != null && EMPLOYEEID.Length > 0 )
				{
					// The history row copies the current lodging and takes strDate as its end
					// date, while the bed is cleared with empty strings for employee, date and
					// status.
					DefaultLodginghistoryBO boLodgingHistory = new DefaultLodginghistoryBO();
					BedBO boBed = new BedBO();
					boLodgingHistory.BEDNO = this.BEDNO;
					boLodgingHistory.DESCRIPTION = strDesc;
					boLodgingHistory.DORMITORYADDRESS = this.DORMITORYADDRESS;
					boLodgingHistory.DORMITORYNAME = this.DORMITORYNAME;
					boLodgingHistory.EMPLOYEEID = this.EMPLOYEEID;
					boLodgingHistory.EMPLOYEENO = this.EMPLOYEENO;
					boLodgingHistory.EMPLOYEENAME = this.EMPLOYEENAME;
					boLodgingHistory.ENDDATE = strDate;
					boLodgingHistory.ROOMNO = this.ROOMNO;
					boLodgingHistory.STARTDATE = this.STARTDATE;
					boBed.BEDID = this.BEDID;
					boBed.BEDNO = null;
					boBed.DESCRIPTION = null;
					boBed.ROOMID = null;
					boBed.EMPLOYEEID = "";
					boBed.STARTDATE = "";
					boBed.BEDSTATUS = "";
					// The && stops at a failed insert, so the bed update is skipped and the
					// transaction ends with false; it ends with true only when both writes
					// succeed.
					etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
					if( boLodgingHistory.Insert()  && boBed.Update())
					{
						etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
						return true;
					}
					else
					{
						etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
						return false;
					}
				}
				else
				{
					// A bed with no employee has nothing to move out.
					this.ProcessException("搬出操作失败",new Exception("此床位还没有入住员工！"));
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds update t_bed set plus sqlstr, then where plus strWhere, from raw fragments, and
		/// returns true whenever execution does not throw, whatever the number of rows changed.
		/// </summary>
		public bool UpdateWhere( string sqlstr, string strWhere )
		{
			bool bResult = false;
			string strSql = string.Empty;;

			try
			{	
				if (sqlstr != null && sqlstr.Length > 0)
				{
					strSql = " update t_bed set "+sqlstr;					
				}
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " where " + strWhere; 
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

				bResult = true;
						
			}
			catch(Exception er)
			{
				this.ProcessException("住宿更新失败",er);
			}

			return bResult; 
		}



		/// <summary>
		/// 根据条件取得住宿统计数据集
		/// </summary>
		/// <returns></returns>
		public System.Data.DataView GetLodgingStatByCondition( string strWhere)
		{
			System.Data.DataView dv = null;
			try
			{
				// Column indexes 2, 3 and 4 are read as numeric counts, summed below as total, men
				// and women in that order.
				string strSql ="SELECT * FROM v_lodgingstastics";
				if ( strWhere != null && strWhere.Length > 0 )
				{
					strSql += " WHERE "+strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView( strSql , "v_lodgingstastics" );
				int total = 0,man=0,women=0;
				string strText = string.Empty;
				for (int i=0; i<dv.Count; i++)
				{
					strText = dv[i][2].ToString();
					// Empty text, as a null cell gives, is skipped rather than parsed; a
					// non-numeric value makes int.Parse throw, and the catch then returns the view
					// without a totals row. Example: rows (5,3,2) and (4,,4) give 9, 3 and 6.
					if (strText.Length>0)
					{
						total = total + int.Parse(strText);
					}
					
					strText = dv[i][3].ToString();
					if (strText.Length>0)
					{
						man = man + int.Parse(strText);
					}

					strText = dv[i][4].ToString();
					if (strText.Length>0)
					{
						women = women + int.Parse(strText);
					}

				}
				// AddNew followed by EndEdit appends the totals row, labelled in column 0, to the
				// view's table.
				System.Data.DataRowView row = dv.AddNew();
				row[0] = "合计：";
				row[2] = total;
				row[3] = man;
				row[4] = women;
				row.EndEdit();
			}
			catch(Exception er)
			{
				this.ProcessException("查询住宿统计数据失败",er);
			}
			return dv;
		}
	}
}
