/*
 * Keeps a table of ancestor department names in step with department edits. Update and Insert use
 * the inherited save and, when it succeeds, call UpdateParentDepts. UpdateParentDepts rebuilds one
 * parentdepts row from the chain that GetParentDepts climbs through PARENTDEPTID.
 * UpdateAllParentDepts does the same for every department and saves them all at once. Department
 * "1" ends every climb and is never listed as an ancestor.
 */
using System;

namespace etier.business.bo
{
	/// <summary>
	/// 部门管理BO
	/// </summary>
	public class DepartmentBO : DefaultDepartmentBO
	{
        /// <summary>
        /// Component for the parentdepts table: column 0 holds the department ID and each later
        /// column holds one ancestor name.
        /// </summary>
        private etier.business.bi.ParentDeptsBI _parentdeptsbi = ABusinessFactory.BusinessFactory.CreateParentDeptsBI();
        private etier.business.bi.OrgLevelBI _orglevelbi = ABusinessFactory.BusinessFactory.CreateOrgLevelBI();

        public DepartmentBO()
		{
		}

		#region 对象更改方法，继承自default中的基础方法

        public override bool Update()
        {
            // An empty ID means the record has never been stored, so the call becomes an insert,
            // and the insert also refreshes the ancestor row.
            if (this.IDValue == null || this.IDValue.Length == 0)
            {
                return this.Insert();
            }
            else if (base.Update())
            {
                // Ancestor names are rebuilt after every successful save because a new name or
                // parent changes this row; the result of that rebuild does not change the return
                // value.
                UpdateParentDepts(this.IDValue);
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool Insert()
        {
            if (base.Insert())
            {
                UpdateParentDepts(this.IDValue);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

		#region 对象信息获取方法
		/// <summary>
		/// 根据部门编号获取部门名称
		/// </summary>
		/// <param name="deptid">部门编号</param>
		/// <returns>部门名称</returns>
		public string GetDeptNameByID(string deptid)
		{
			// This overwrites IDValue and the loaded fields of this object, so any unsaved edits
			// on it are replaced.
			this.IDValue = deptid;
			if (this.Retrieve())
			{
				return this.DEPTNAME;
			}
			return null;
		}

        public System.Collections.ArrayList GetParentDepts(string deptid)
        {
            // A separate instance does the climbing, so the record loaded in this object stays as
            // it was.
            DepartmentBO temp = new DepartmentBO();
            System.Collections.ArrayList returnvalue = new System.Collections.ArrayList();
            temp.IDValue = deptid;
            // The loop stops at department "1" or at the first ID that cannot be retrieved.
            // Example: 7, whose parent is 3, whose parent is 1, collects [name of 7, name of 3];
            // asking for "1" gives an empty list.
            while (temp.IDValue != "1" && temp.Retrieve())
            {
                returnvalue.Add(temp.DEPTNAME);
                temp.IDValue = temp.PARENTDEPTID;
            }
            // Reversing puts the topmost ancestor first and the department itself last, which is
            // the order the parentdepts columns are filled in.
            returnvalue.Reverse();
            return returnvalue;
        }

        public bool UpdateParentDepts(string deptid)
        {
            System.Data.DataView myDataView = _parentdeptsbi.QueryByCondition("deptid='" + SqlText.Escape(deptid) + "'");
            if (myDataView == null)
            {
                // A null result from the query counts as failure, and nothing is written.
                return false;
            }
            else
            {
                if (myDataView.Count == 0)
                {
                    // When there is no row yet for this department, one is added holding only the
                    // ID; from here on, row 0 of the view is the row to fill.
                    System.Data.DataRowView addedrow = myDataView.AddNew();
                    addedrow[0] = deptid;
                    addedrow.EndEdit();
                }
                System.Collections.ArrayList parentdepts = this.GetParentDepts(deptid);
                // Column k gets list item k-1; any extra columns are set to DBNull and any extra
                // list items are dropped. Example: 5 columns and [A, B] give A, B, null, null.
                for (int deptindex = 1; deptindex < myDataView.Table.Columns.Count; deptindex++)
                {
                    if (deptindex <= parentdepts.Count)
                    {
                        myDataView[0][deptindex] = parentdepts[deptindex - 1];
                    }
                    else
                    {
                        myDataView[0][deptindex] = DBNull.Value;
                    }
                }
                return _parentdeptsbi.UpdateRows(myDataView);
            }
        }

        public bool UpdateAllParentDepts()
        {
            // Both tables are loaded once before the loop, and all changes are saved together at
            // the end.
            System.Data.DataView mydataview = QueryByCondition(null);
            System.Data.DataView childdataview = _parentdeptsbi.QueryByCondition(null);
            if (mydataview != null && childdataview!=null)
            {
                for (int i = 0; i < mydataview.Count; i++)
                {
                    string deptid = mydataview[i][0].ToString();
                    // The filter narrows the view to this department's row, so index 0 below
                    // refers to that row.
                    childdataview.RowFilter = "deptid='"+deptid+"'";
                    if (childdataview.Count == 0)
                    {
                        System.Data.DataRowView addedrow = childdataview.AddNew();
                        addedrow[0] = deptid;
                        addedrow.EndEdit();
                    }
                    System.Collections.ArrayList parentdepts = this.GetParentDepts(deptid);
                    for (int deptindex = 1; deptindex < childdataview.Table.Columns.Count; deptindex++)
                    {
                        if (deptindex <= parentdepts.Count)
                        {
                            childdataview[0][deptindex] = parentdepts[deptindex - 1];
                        }
                        else
                        {
                            childdataview[0][deptindex] = DBNull.Value;
                        }
                    }
                }
                // The filter is cleared before saving so the update covers every changed row, not
                // only the last department's.
                childdataview.RowFilter = "";
                return _parentdeptsbi.UpdateRows(childdataview);
            }
            return false;
        }
		private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Passes a business error to the inherited exception handling, adding a prefix that
			// marks it as a department failure.
			this.ProcessException(e.ErrMsg, "部门操作失败:" + e.OperateInfo);
		}
		#endregion
	}
}
