/*
 * Reads and maintains department positions: position lookups by department, headcount views joined
 * with parent-department names, a starting salary from salary levels, a headcount alarm check, and
 * attaching a position document. Several lookups set IDValue and call Retrieve, which loads the
 * record into this object's fields and replaces whatever record was loaded before. Each instance
 * creates its own document and department business objects. Their error events are routed to this
 * object's ProcessException, so their failures are reported the same way as this object's own.
 */
using System;
using System.Data;
using humanresource.business.bi;
using etier.business;
using etier.business.common;
using etier.business.bo;
using etier.business.bi;
using etier.db;
using etier.util;


namespace humanresource.business.bo {
	/// <summary>
	/// 部门职务BO类
	/// </summary>
	public class DeptPositionBO : DefaultDeptPositionBO,DeptPositionBI {
		/// <summary>
		/// Field initializers run before the constructor body, so both helpers exist when the
		/// handlers are attached.
		/// </summary>
		DocumentBI _documentbi = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
		DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();

		public DeptPositionBO() {
			_documentbi.FireBusinessError += new BusinessErrorEventHandler(documentbi_FireBusinessError);
			_deptbi.FireBusinessError += new BusinessErrorEventHandler(documentbi_FireBusinessError);
		}

		/// <summary>
		/// 根据部门编号返回部门的职务
		/// </summary>
		/// <param name="deptid"></param>
		/// <returns></returns>
		public DataView QueryByDeptID(string deptid) {
			// A missing id returns null silently, unlike QueryWithCountByDeptID, which reports it.
			if (deptid == null || deptid.Length == 0) {
				return null;
			}
			// The order-by clause is carried in the condition text, so rows come back sorted by
			// position name.
			string condition = "deptid='" + deptid.Replace("'", "''") + "' order by positionname";
			return QueryByCondition(condition);
		}
		/// <summary>
		/// 返回有职务人数的一个部门职务信息
		/// </summary>
		/// <param name="DeptId"></param>
		/// <returns></returns>
		public DataView QueryWithCountByDeptID(string DeptId) {
			DataView dv;
			try {
				if (DeptId == null || DeptId.Length == 0) {
					ProcessException("提取部门职务信息出错", "部门编号不能为空！");
					return null;
				}
				string sql="select deptpositionid, positionname,employeecount,establishment,description, documentid "+
					" from v_deptpositemployeecount where deptid='" + DeptId.Replace("'", "''") + "'";
				// Reads the headcount view directly rather than calling QueryByCondition, so
				// exactly these six columns are returned.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_deptpositemployeecount");
				if (IsShowChineseColumnName) {
					dv.Table.Columns["deptpositionid"].Caption = "部门职务编号";
					dv.Table.Columns["positionname"].Caption = "职务名称";
					dv.Table.Columns["description"].Caption = "岗级";
					dv.Table.Columns["documentid"].Caption = "文档编号";
					dv.Table.Columns["employeecount"].Caption = "现有人数";
					dv.Table.Columns["establishment"].Caption = "编制人数";
				}
				return dv;
			} catch (Exception ex) {
				ProcessException("提取部门职务信息出错", ex.Message);
				dv = null;
			}
			return dv;
		}
		/// <summary>
		/// 检索多部门职务信息
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public DataView QueryWithMultiDeptByCondition(string strWhere) {
			DataView dv;
			try {
				// {0} is filled with department-name columns below. Wrapping the joins as table a
				// lets strWhere refer to output columns, including 需增补人数, which is establishment
				// minus employeecount (10 - 7 = 3).
				string sql="select * from (select deptpositionid,u_department.deptid,{0} positionname,employeecount,establishment,(establishment-employeecount) as 需增补人数,v_deptpositemployeecount.description "+
					" from v_deptpositemployeecount left join u_parentdepts on v_deptpositemployeecount.deptid=u_parentdepts.deptid "+
					" left join u_department on v_deptpositemployeecount.deptid=u_department.deptid) a ";
				etier.business.bi.OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView orglevel = _orglevelbi.QueryByCondition(null);
				// With no organisation levels defined, only the department's own name is selected.
				if (orglevel == null || orglevel.Count == 0) {
					sql = sql.Replace("{0}", "u_department.deptname as 部门名称,");
				} else {
					string str = "";
					// Each level adds one parentNname column aliased by the level row's second
					// column; two levels give "parent1name as X,parent2name as Y,", whose trailing
					// comma precedes positionname.
					for (int i = 0; i < orglevel.Count; i++) {
						str = str + "parent" + (i+1).ToString() + "name as " + orglevel[i][1] + ",";
					}
					sql = sql.Replace("{0}", str);
				}
				// The condition is appended exactly as given and applies to the outer table a.
				if(strWhere != null && strWhere.Length != 0) {
					sql = sql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_deptpositemployeecount");
				if (IsShowChineseColumnName) {
					dv.Table.Columns["deptpositionid"].Caption = "部门职务编号";
					dv.Table.Columns["positionname"].Caption = "职务名称";
					dv.Table.Columns["description"].Caption = "岗级";
					dv.Table.Columns["deptid"].Caption = "部门编号";
					dv.Table.Columns["employeecount"].Caption = "现有人数";
					dv.Table.Columns["establishment"].Caption = "编制人数";
				}
			} catch (Exception ex) {
				// A failure anywhere, including a caption column that does not exist, is reported
				// and null is returned.
				ProcessException("提取部门职务信息出错", ex.Message);
				dv = null;
			}
			return dv;
		}
		/// <summary>
		/// 得到起始工资
		/// </summary>
		/// <param name="deptpositionid"></param>
		/// <returns></returns>
		public decimal GetInitialPositionPay(string deptpositionid) {
			decimal ret = 0;
			try {
				// Appending "" turns a null id into an empty string before the quotes are doubled.
				string sql = "SELECT min(salary) FROM t_salarylevel WHERE deptpositionid='"+(deptpositionid + "").Replace("'", "''")+"'";
				object[] obj =DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				//准备参数 
				if (obj != null){
					 // If the first value cannot be parsed as a decimal, the exception is reported
					 // and 0 is returned.
					 ret= decimal.Parse(obj[0].ToString());
				}
			} catch (Exception ex) {
				ProcessException("检索单条记录失败",ex.Message);
			}	
			return ret;
		}
		#region 岗位文档
		/// <summary>
		/// 更新岗位文档。
		/// </summary>
		/// <param name="strFile">文件路径</param>
		/// <returns></returns>
		public bool UpdateAssociatedFile(string strFile) {
			// Needs a file path and a loaded position (IDValue set). If DOCUMENTID is present, the
			// existing document is refreshed from the file; otherwise a new document record is
			// created first.
			bool bRet = false;
			//判断参数
			if (strFile != null && IDValue != null && IDValue.Length != 0) {
				//判断是否已有文档
				if (DOCUMENTID != null && DOCUMENTID.Length != 0) {
					//是否存在文档
					_documentbi.DOCUMENTID = DOCUMENTID;
					bRet = _documentbi.UpdateFromFile(strFile);
				}else{
					//构造文档情况
					_documentbi.DOCUMENTNAME = "<"+POSITIONNAME+">岗位文档";
					_documentbi.DOCUMENTTYPE = "岗位文档";
					_documentbi.CHANGEDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
					_documentbi.CREATEDATE = _documentbi.CHANGEDATE;
					_documentbi.ISCOPIED="1";
					// Keeps only the text after the last backslash, e.g. C:\docs\job.doc gives
					// job.doc.
					int ind=strFile.LastIndexOf('\\');
					if(ind == -1) {
						_documentbi.FILENAME = strFile;
					} else {
						_documentbi.FILENAME = strFile.Substring(ind+1);
					}
					// The new document id is stored on this position and saved only after both the
					// insert and the file load succeed.
					if (_documentbi.Insert() && _documentbi.UpdateFromFile(strFile)) {
						DOCUMENTID = _documentbi.DOCUMENTID;
						bRet = Update();
					}
				}
			}
			return bRet;
		}
		#endregion
		/// <summary>
		/// Loads the position, replacing the current record, and asks the department object for the
		/// name of its DEPTID. Returns null if the position is not found.
		/// </summary>
		public string GetDeptNameByID(string deptpositionid) {
			IDValue = deptpositionid;
			if(Retrieve()){
				return _deptbi.GetDeptNameByID(DEPTID);
			}
			return null;
		}

		/// <summary>
		/// Like GetDeptNameByID, this replaces the loaded record and returns null when Retrieve
		/// fails.
		/// </summary>
		public string GetDeptIDByID(string deptpositionid) {
			IDValue = deptpositionid;
			if(Retrieve()){
				return DEPTID;
			}
			return null;
		}

		public string GetPositionNameByID(string deptpositionid) {
			IDValue = deptpositionid;
			if(Retrieve()){
				return POSITIONNAME;
			}
			return null;
		}

		/// <summary>
		/// Returns the id of the first position matching both department and name; null inputs are
		/// matched as empty strings.
		/// </summary>
		public string GetIDBy(string deptid,string positionname) {
			string condition = "deptid='" + (deptid + "").Replace("'", "''") + "' and positionname='" + (positionname + "").Replace("'", "''") + "'";
			DataView dv = QueryByCondition(condition);
			if(dv!=null && dv.Count>0) {
				return dv[0]["deptpositionid"].ToString();
			}
			return null;
		}
		
		
		/// <summary>
		/// 是否显示必需指标数量不足预警 newcount是现在职务人数+要新增的人数
		/// </summary>
		/// <returns></returns>
		public virtual bool IsShowAlarm(string deptid,string positionname,int newcount) {
			string condition = "deptid='" + (deptid + "").Replace("'", "''") + "' and positionname='" + (positionname + "").Replace("'", "''") + "'";
			DataView dv = QueryByCondition(condition);
			if(dv!=null && dv.Count>0) {
				string showalarm = dv[0]["showalarm"].ToString();
				// Only the first matching row is checked, and the alarm applies only when
				// showalarm is 是 and an establishment is set. With establishment 5, a newcount of
				// 6 gives true and a newcount of 5 gives false.
				if(showalarm=="是" && dv[0]["establishment"].ToString().Length>0) {
					return newcount>int.Parse(dv[0]["establishment"].ToString());
				}
			}
			return false;
		}

		/// <summary>
		/// documentbi机器接警
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void documentbi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Reports a helper's error as if it were this object's own.
			ProcessException(e.OperateInfo,e.ErrMsg);
		}

	} //end of class
}
