/*
 * Maintains departments as a tree linked by parentdeptid, keeps sibling order in ordernumber, and
 * mirrors each department's ancestor names into the parent-depts table. Insert and Update save the
 * department, then call UpdateParentDepts, which rewrites that department's ancestor row and
 * recurses into its children. GetParentDepts supplies the names by walking parent links up to
 * Department.ROOTID. UpdateAllParentDepts rebuilds every ancestor row in one batch.
 */
using System;
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	using etier.db;
	using System.Data;
	using System.Collections;
	using etier.business.bi;

	public class DepartmentBO: DefaultDepartmentBO, etier.business.bi.DepartmentBI{
		/// <summary>
		/// Created when each DepartmentBO is constructed, and used to read and save the
		/// ancestor-name rows.
		/// </summary>
		private ParentDeptsBI _parentdeptsbi=ABusinessFactory.BusinessFactory.CreateParentDeptsBI();
		OrgLevelBI _orglevelbi=ABusinessFactory.BusinessFactory.CreateOrgLevelBI();

		public DepartmentBO(){
		}
		/// <summary>
		/// 重载基类查询操作，用以维持按顺序排序
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public override DataView QueryByCondition(string strWhere) {
			// Every query is sorted, so callers must not add their own ORDER BY. "deptid='1'"
			// becomes "deptid='1' order by ordernumber", and null becomes " 1=1 order by
			// ordernumber".
			if(strWhere!=null && strWhere.Length>0) {
				strWhere+=" order by ordernumber";
			} else {
				strWhere=" 1=1 order by ordernumber";
			}
			return base.QueryByCondition(strWhere);
		}
		public override bool Update() {
			// An object with no id is treated as new and inserted.
			if(IDValue==null || IDValue.Length==0){
				return Insert();
			}
			if(base.Update()){
				// The result of the ancestor refresh is ignored; true only reflects the base
				// update.
				this.UpdateParentDepts(IDValue);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Next sibling position: if the maximum ordernumber under the parent is 4, it returns 5.
		/// If the query fails or its result cannot be converted to an int (for example, when there
		/// are no rows), the empty catch makes it return 0.
		/// </summary>
		public int GetNewOID(string deptid){
			try {
				string strSel="SELECT Max(ordernumber) FROM u_department";
				if(deptid!=null && deptid.Length!=0) {
					strSel=strSel+" WHERE parentdeptid='"+EscapeSqlValue(deptid)+"'";
				}

				object []record;
				record=DBAccessFactory.GetDBAccess().QueryOneRecord(strSel);
				if(record!=null) {
					return System.Convert.ToInt32(record[0].ToString())+1;
				}

			} catch {
			}
			return 0;
		}
		public override bool Insert() {
			// A parent is required, because both the ancestor walk and the order number depend on
			// it.
			if(PARENTDEPTID==null || PARENTDEPTID.Length==0){
				ProcessException("插入部门失败","上级部门不能为空！");
				return false;
			}
			if(ORDERNUMBER==null || ORDERNUMBER.Length==0){
				this.ORDERNUMBER=GetNewOID(PARENTDEPTID).ToString();
			}
			if(base.Insert()){
				// Relies on IDValue holding the new department's id once base.Insert succeeds.
				this.UpdateParentDepts(IDValue);
				return true;
			}
			return false;
		}
		public string GetDeptNameByID(string deptid)	{
			// Side effect: this object's id and fields now refer to deptid.
			IDValue=deptid;
			if(Retrieve()){
				return DEPTNAME;
			}
			return null;
		}
		/// <summary>
		/// Walks upward with a separate object, collecting names child-first, and stops at
		/// Department.ROOTID or when Retrieve fails. For root &gt; A &gt; B &gt; C, C yields
		/// [C,B,A], which is reversed to [A,B,C]. The root's own name is never added.
		/// </summary>
		public ArrayList GetParentDepts(string deptid){
			DepartmentBO dept=new DepartmentBO();
			ArrayList AL=new ArrayList();

			dept.IDValue=deptid;
			while(dept.IDValue !=Department.ROOTID && dept.Retrieve()){
				AL.Add(dept.DEPTNAME);
				dept.IDValue=dept.PARENTDEPTID;
			}
			
			AL.Reverse();
			return AL;
		}
		/// <summary>
		/// Joins the path with "-": [A,B,C] gives "A-B-C". Returns null when the path is empty.
		/// </summary>
		public string GetParentDeptString(string deptid){
			ArrayList AL=this.GetParentDepts(deptid);
			string strResult=null;
			if(AL != null && AL.Count>0){
				strResult=AL[0].ToString();
				for(int i=1;i<AL.Count;i++){
					strResult+="-"+AL[i].ToString();
				}
			}
			return strResult;
		}
		public bool UpdateParentDepts(string deptid) {
			// At most one row per deptid is expected; only dv[0] is written.
			DataView dv = _parentdeptsbi.QueryByCondition("deptid='"+EscapeSqlValue(deptid)+"'");
			if(dv==null)  {
				return false;
			}
			DataRowView drv;
			// A missing row is created with column 0 set to the department id.
			if(dv.Count==0) {
				drv=dv.AddNew();
				drv[0]=deptid;
				drv.EndEdit();
			}
			
			ArrayList AL=GetParentDepts(deptid);
			// Columns 1 onward take the path names in order and any extra columns are blanked.
			// With five columns and path [A,B,C], columns 1 to 3 get A, B and C and column 4 gets
			// "". Names beyond the last column are dropped.
			for(int i=1;i<dv.Table.Columns.Count;i++){
				if(i<=AL.Count){
					dv[0][i]=AL[i-1];
				}else{
					dv[0][i]="";
				}
			}
			// Descendants hold this department's name in their paths, so each child is refreshed
			// recursively. Each child saves its own row, and those results are not checked.
			DataView ParentDv=QueryByCondition("parentdeptid='"+EscapeSqlValue(deptid)+"'");
			if(ParentDv.Count>0){
				for(int i=0;i<ParentDv.Count;i++){
					UpdateParentDepts(ParentDv[i]["deptid"].ToString());
				}
			}
			return _parentdeptsbi.UpdateRows(dv);
		}

		/// <summary>
		/// 更新部门及父部门表。
		/// </summary>
		/// <returns></returns>
		public bool UpdateAllParentDepts(){

			//旧的部门和父部门数据集
			DataView deptDV=QueryByCondition(null);
			DataView dv=_parentdeptsbi.QueryByCondition(null);
			
			if(deptDV!=null && dv!=null) {
				for(int j=0;j<deptDV.Count;j++)  {
					// Assumes column 0 of the department view is deptid.
					string deptid=deptDV[j][0].ToString();

					// With the filter applied, dv[0] is this department's row, including a row
					// that has just been added.
					dv.RowFilter="deptid='"+deptid+"'";

					DataRowView drv;
					if(dv.Count==0) {
						drv=dv.AddNew();
						drv[0]=deptid;
						drv.EndEdit();
					}
					
					ArrayList AL=GetParentDepts(deptid);
					for(int i=1;i<dv.Table.Columns.Count;i++){
						if(i<=AL.Count){
							dv[0][i]=AL[i-1];
						}else{
							dv[0][i]="";
						}
					}
					
				}
				// The filter is cleared so that the save sees every row.
				dv.RowFilter="";
				return _parentdeptsbi.UpdateRows(dv);
			}
			return false;
		}
		/// <summary>
		/// Reports a business-error event through ProcessException, prefixing the operation info
		/// with a department-failure message.
		/// </summary>
		private void bi_FireBusinessError(object sender,BusinessErrorEventArgs e){
			ProcessException(e.ErrMsg,"部门操作失败:"+e.OperateInfo);
		}
		private static string EscapeSqlValue(string value){
			return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
		}
	}
}
