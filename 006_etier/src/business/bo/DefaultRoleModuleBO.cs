/*
 * Maps one u_rolemodule record, a link between a role and a module, to the ROLEMODULEID, ROLEID
 * and MODULEID properties. It builds SQL text for querying, counting, inserting, updating and
 * deleting link rows and passes it to the object returned by DBAccessFactory.GetDBAccess(). The
 * single-record methods work on the properties, while UpdateRows and InsertRows walk a DataView
 * inside one transaction, and UpdateRows reuses Delete by loading each removed key through
 * IDValue. New keys come from NewID, which hands out a preset value once and otherwise asks the
 * database. Failures are caught and passed to ProcessException, whose default subscriber logs
 * them, so callers normally see false, -1 or null.
 */
using System;

namespace etier.business.bo
{
    /// <summary>
    /// <p>Description: 缺省业务对象-角色模块对应表</p>
    /// </summary>
    public class DefaultRoleModuleBO : etier.business.bi.DefaultRoleModuleBI, BusinessInterface
    {
		#region 自有变量
        private string rolemoduleid;
        private string roleid;
        private string moduleid;
        /// <summary>
        /// Key set ahead of an insert through NewID; the first read clears it, so a preset key
        /// serves at most one row.
        /// </summary>
        private string newid;
        /// <summary>
        /// Delegate list behind FireBusinessError; it starts with OnFireBusinessError from the
        /// constructor, and outside subscribers are added after it.
        /// </summary>
        private BusinessErrorEventHandler BusinessErrorEvent;
		#endregion

		#region 事件定义
        /// <summary>
        /// 属性
        /// </summary>
        /// <returns>属性</returns>
        public event BusinessErrorEventHandler FireBusinessError 
        {
            // Both accessors forward to BusinessErrorEvent, which ProcessException invokes
            // directly.
            add
            {
                this.BusinessErrorEvent += value;
            }
            remove
            {
                this.BusinessErrorEvent -= value;
            }
        }
        /// <summary>
        /// Raises BusinessErrorEvent with this object as sender; the event args take the error
        /// message first and the operation text second, the reverse of this method's parameters.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
        	BusinessErrorEvent(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// Default subscriber from the constructor; only ErrMsg is logged, so the operation text
        /// does not reach the log through this handler.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            //----缺省处理：在日志里记录-----
            Log.AddLog(e.ErrMsg);
        }
        #endregion
        /// <summary>
        /// Starts as true, so QueryByCondition applies Chinese captions unless
        /// IsShowChineseColumnName is set to false.
        /// </summary>
        private bool bChinese=true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultRoleModuleBO()
        {
            // With this handler attached, ProcessException has at least one subscriber to call
            // while it stays attached.
            BusinessErrorEvent += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        #region 属性
        /// <summary>
        /// 属性
        /// </summary>
        /// <returns>属性</returns>
        public string ROLEMODULEID
        {
            get
            {
                return rolemoduleid;
            }
            set
            {
                rolemoduleid = value;
            }
        }
        /// <summary>
        /// 属性
        /// </summary>
        /// <returns>属性</returns>
        public string ROLEID
        {
            get
            {
                return roleid;
            }
            set
            {
                roleid = value;
            }
        }
        /// <summary>
        /// 属性
        /// </summary>
        /// <returns>属性</returns>
        public string MODULEID
        {
            get
            {
                return moduleid;
            }
            set
            {
                moduleid = value;
            }
        }
        public bool IsShowChineseColumnName
        {
            get
            {
                return this.bChinese;
            }
            set
            {
                this.bChinese = value;
            }
        }
        /// <summary>
        /// Second name for the rolemoduleid field behind ROLEMODULEID; UpdateRows sets it so that
        /// Delete removes the row currently being processed.
        /// </summary>
        public string IDValue
        {
            get
            {
                return rolemoduleid;
            }
            set
            {
                rolemoduleid = value;
            }
        }
        /// <summary>
        /// One-shot key source: a value assigned here is returned once and then cleared, and a read
        /// with nothing assigned calls GetNewId("u_rolemodule"). Example: after NewID = "M3", the
        /// first read yields "M3" and the next one asks the database.
        /// </summary>
        public string NewID
        {
            get
            {
                if(newid==null)
                    return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_rolemodule");
                string strNewId=newid;
                newid=null;
                return strNewId;
            }
            set
            {
                newid=value;
            }
        }
        #endregion

        #region 通用的方法
        /// <summary>
        /// 检索数据集
        /// </summary>
        /// <param name="strWhere">检索条件(Where字句)</param>
        /// <returns>数据集</returns>
        public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
                // strWhere goes after WHERE exactly as given, so it must be a full SQL condition;
                // null or empty returns every link row.
                string strSQL="SELECT rolemoduleid,roleid,moduleid FROM u_rolemodule";
                if(strWhere!=null && strWhere.Length>0)
                {
                	strSQL+=" WHERE "+strWhere;
                }
				// If the query or the caption step throws, dv stays null and null is returned
				// after the error is raised.
				dv=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"u_rolemodule");
                // Captions only change DataColumn.Caption; column names stay rolemoduleid, roleid
                // and moduleid for the other methods.
                if(this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["rolemoduleid"].Caption="角色模块编号";
                    dv.Table.Columns["roleid"].Caption="角色编号";
                    dv.Table.Columns["moduleid"].Caption="模块编号";
                }
			}
			catch(System.Exception except)
			{
            	ProcessException("检索数据集失败",except.Message);
			}
			return dv;
		}
        /// <summary>
        /// 检索单条记录
        /// </summary>
        /// <returns>true--检索成功,false--检索失败</returns>
        public virtual bool Retrieve()
		{
        	bool bResult=false;
            try
            {
                // Only the link key is used for lookup; a null ROLEMODULEID is queried as an empty
                // key.
                string strSQL="SELECT rolemoduleid,roleid,moduleid FROM u_rolemodule WHERE rolemoduleid='"+etier.util.StringConvert.ToSqlString(ROLEMODULEID ?? "")+"'";
                object[] objRecord=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                // A match overwrites all three properties with the stored values converted through
                // ToString; no match returns false and leaves them untouched.
                if(objRecord!=null)
                {
                    ROLEMODULEID=objRecord[0].ToString();
                    ROLEID=objRecord[1].ToString();
                    MODULEID=objRecord[2].ToString();
                	bResult=true;
                }
            }
            catch(System.Exception except)
            {
            	ProcessException("检索单条记录失败",except.Message);
			}
			return bResult;
		}
        /// <summary>
        /// 获取记录条数
        /// </summary>
        /// <returns>记录条数</returns>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSQL="SELECT COUNT(*) FROM u_rolemodule";
                if(strWhere!=null && strWhere.Length>0)
                {
                	strSQL+=" WHERE "+strWhere;
                }
                object[] objArr=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(objArr!=null)
                {
                	// The single field of the one record is the count, parsed from its string
                	// form.
                	return Convert.ToInt32(objArr[0].ToString());
                }
            }
            catch(System.Exception except)
            {
            	ProcessException("根据条件删除记录失败",except.Message);
			}
            // -1 means the query failed or returned no record, as opposed to a genuine count of 0.
            return -1;
        }
        /// <summary>
        /// 删除单条记录
        /// </summary>
        /// <returns>true--删除成功,false--删除失败</returns>
        public virtual bool Delete()
        {
            bool delSuccess=false;
            // Without a key, nothing runs, no error is raised, and false is returned.
            if(ROLEMODULEID!=null && ROLEMODULEID.Length>0)
            {
                try
                {
                    string strSQL="DELETE FROM u_rolemodule WHERE rolemoduleid='"+etier.util.StringConvert.ToSqlString(ROLEMODULEID)+"'";
                    // True only means ExecNonQuery did not throw; it is also returned when no row
                    // had this key.
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    delSuccess=true;
                }
                catch(System.Exception except)
                {
                    ProcessException("删除记录失败",except.Message);
                }
            }
            return delSuccess;
        }
        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="strWhere">删除条件(Where字句)</param>
        /// <returns>true--删除成功,false--删除失败</returns>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool delSuccess=false;
            try
            {
                // A null or empty strWhere leaves the statement without a WHERE, deleting every
                // row of u_rolemodule.
                string strSQL="DELETE FROM u_rolemodule";
                if(strWhere!=null && strWhere.Length>0)
                {
                	strSQL+=" WHERE "+strWhere;
                }
                etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                delSuccess=true;
            }
            catch(System.Exception except)
            {
            	ProcessException("根据条件删除记录失败",except.Message);
			}
            return delSuccess;
        }
        /// <summary>
        /// 更新单条记录
        /// </summary>
        /// <returns>true--更新成功,false--更新失败</returns>
        public virtual bool Update()
        {
            bool bResult=false;
            // A non-blank link key means update; otherwise Insert runs and the record gets a new
            // key from NewID.
            if(ROLEMODULEID !=null && ROLEMODULEID.Trim().Length>0)        //---存在记录,更新该记录---
            {
                // rolemoduleid is non-null here, so it always leads the SET list, assigned its own
                // WHERE key, which lets later columns start with a comma. Null properties are left
                // out and keep their stored values. Example: key "7", ROLEID "2" and MODULEID null
                // give UPDATE u_rolemodule SET rolemoduleid='7',roleid='2' WHERE rolemoduleid='7',
                // provided ToSqlString leaves these values as they are.
                string strSQL="UPDATE u_rolemodule SET ";
                if(ROLEMODULEID!=null)
                    strSQL+="rolemoduleid='"+etier.util.StringConvert.ToSqlString(ROLEMODULEID)+"'";
                if(ROLEID!=null)
                {
                    strSQL+=",";
                    strSQL+="roleid='"+etier.util.StringConvert.ToSqlString(ROLEID)+"'";
                }
                if(MODULEID!=null)
                {
                    strSQL+=",";
                    strSQL+="moduleid='"+etier.util.StringConvert.ToSqlString(MODULEID)+"'";
                }
                strSQL+=" WHERE rolemoduleid='"+etier.util.StringConvert.ToSqlString(ROLEMODULEID)+"'";
                try
                {
                	etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bResult=true;
                }
                catch(System.Exception except)
                {
                	ProcessException("更新记录失败",except.Message);
                }
            }
            else            //---不存在记录,新增该记录
            {
                bResult=this.Insert();
            }
            return bResult;
        }
        /// <summary>
        /// 更新多条行记录（要在子类覆盖该方法）
        /// </summary>
        /// <param name="dv">DataView</param>
        /// <returns>true--更新成功，false--更新失败</returns>
        public virtual bool UpdateRows(System.Data.DataView dv)
        {
            bool bSuccess=false;            
            
            try
            {
                // Writes only the RoleModuleEnColumn names that the view's table actually has, in
                // RoleModuleEnColumn order, for both the UPDATE and the INSERT pass.
                System.Collections.ArrayList columnlist=new System.Collections.ArrayList();
                for(int i=0;i<etier.business.bi.RoleModuleEnColumn.Columns.Length;i++)
                {
                    if(dv.Table.Columns[etier.business.bi.RoleModuleEnColumn.Columns[i]]!=null)
                        columnlist.Add(etier.business.bi.RoleModuleEnColumn.Columns[i]);
                }

                // One transaction covers all three passes; an exception anywhere, including a
                // failed Delete, ends it with EndTransaction(false).
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();                    
                
                //----处理修改的记录-----------------------------
                dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
                
                // The filter is switched in a fixed order: modified rows first, then added rows,
                // then deleted rows. Count and indexer see only the rows the current filter shows.
                string strSQL;
                for(int i=0;i<dv.Count;i++)
                {
                    // Modified rows with a blank link key are skipped, since the key forms the
                    // WHERE clause.
                    if(dv[i]["rolemoduleid"].ToString().Trim().Length>0)
                    {
                        strSQL="UPDATE u_rolemodule SET ";
                        for(int j=0;j<columnlist.Count;j++)
                        {
                            if(j>0)
                            	strSQL+=",";
                        	// Blank values are written as SQL null, and other values are trimmed
                        	// before quoting.
                        	if(dv[i][columnlist[j].ToString()].ToString().Trim().Length==0)
                        	{
                            	strSQL=strSQL+columnlist[j]+"=null";
							}
							else
							{
                                strSQL  =   strSQL+columnlist[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][columnlist[j].ToString()].ToString().Trim())+"'";
							}
                        }
                        strSQL=strSQL+" WHERE rolemoduleid='"+etier.util.StringConvert.ToSqlString(dv[i]["rolemoduleid"].ToString())+"'";
                 
                        etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }
                                        
                //-----处理新增的记录-----------------------------
                dv.RowStateFilter=System.Data.DataViewRowState.Added;
                for(int i=0;i<dv.Count;i++)
                {
                    strSQL="INSERT INTO u_rolemodule (";
                    for(int j=0;j<columnlist.Count;j++)
                    {
                        if(j>0)
                            strSQL+=",";
                        strSQL+=columnlist[j];
                    }
                    strSQL+=") VALUES (";
                    // 新行才生成新实体键
                    if(dv[i]["rolemoduleid"].ToString().Length==0)
                    {
                        // An added row with an empty key receives one from NewID, stored back into
                        // the row. The check does not trim, so a whitespace key is kept.
                        dv[i]["rolemoduleid"]=NewID;
                    }
                    for(int j=0;j<columnlist.Count;j++)
                    {
                        if(j>0)
                            strSQL+=",";
                        // Non-blank values in this pass are inserted without trimming, unlike the
                        // update pass.
                        if(dv[i][columnlist[j].ToString()].ToString().Trim().Length==0)
                        {
                            strSQL+="null";
                        }
                        else
                        {
                            strSQL=strSQL+"'"+etier.util.StringConvert.ToSqlString(dv[i][columnlist[j].ToString()].ToString())+"'";
                        }
                    }
                    strSQL+=")";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }

                //-----处理删除的记录-----------------------------
                dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
                for(int i=0;i<dv.Count;i++)
                {
                    // Setting IDValue leaves ROLEMODULEID holding the last deleted key once the
                    // method returns.
                    IDValue=dv[i]["rolemoduleid"].ToString();
                    // A failed Delete has already raised its own error; the throw moves control to
                    // the rollback, and a second error is raised for the batch.
                    if(!Delete())
                        throw new Exception("删除记录失败");
                }

                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                bSuccess=true;
            }
            catch(Exception except)
            {
            	etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            	ProcessException("更新多条记录失败",except.Message);
            }
            // Applied after both the success and the failure path, so the view shows current rows
            // again.
            dv.RowStateFilter=System.Data.DataViewRowState.CurrentRows;
            return bSuccess ;
        }
		/// <summary>
        /// 新增单条记录
        /// </summary>
        /// <returns>true--新增成功,false--新增失败</returns>
        public virtual bool Insert()
        {
        	bool bResult=false;
            // Insert always replaces ROLEMODULEID with a fresh key, either a waiting preset from
            // NewID or one from the database.
            ROLEMODULEID=NewID;
            string strSQL1="INSERT INTO u_rolemodule(";
            string strSQL2=") VALUES (";
            // Column and value lists are built in step, and null properties are left out of both.
            // Example: key "M3", ROLEID "2" and MODULEID "10" give INSERT INTO
            // u_rolemodule(rolemoduleid,roleid,moduleid) VALUES ('M3','2','10'), provided
            // ToSqlString leaves these values as they are.
            if(ROLEMODULEID!=null)
            {
              strSQL1+="rolemoduleid";
              strSQL2+="'"+etier.util.StringConvert.ToSqlString(ROLEMODULEID)+"'";
            }
            if(ROLEID!=null)
            {
              strSQL1+=",";
              strSQL2+=",";
              strSQL1+="roleid";
              strSQL2+="'"+etier.util.StringConvert.ToSqlString(ROLEID)+"'";
            }
            if(MODULEID!=null)
            {
              strSQL1+=",";
              strSQL2+=",";
              strSQL1+="moduleid";
              strSQL2+="'"+etier.util.StringConvert.ToSqlString(MODULEID)+"'";
            }
            string strSQL=strSQL1+strSQL2+")";
            try
            {
                etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bResult=true;
            }
            catch(System.Exception except)
            {
            	ProcessException("插入记录失败",except.Message);
            }
            return bResult;
        }
        /// <summary>
        /// 插入多条记录
        /// </summary>
        /// <param name="dv">记录集</param>
        /// <returns>true--成功,false--失败</returns>
        public virtual bool InsertRows(System.Data.DataView dv)
        {
            bool bSuccess=false;            
            
            try
            {
                // Column list built the same way as in UpdateRows.
                System.Collections.ArrayList columnlist=new System.Collections.ArrayList();
                for(int i=0;i<etier.business.bi.RoleModuleEnColumn.Columns.Length;i++)
                {
                    if(dv.Table.Columns[etier.business.bi.RoleModuleEnColumn.Columns[i]]!=null)
                        columnlist.Add(etier.business.bi.RoleModuleEnColumn.Columns[i]);
                }
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                //-----处理新增的记录-----------------------------
                for(int i=0;i<dv.Count;i++)
                {
                    // No RowStateFilter is set, so each row visible under the view's current
                    // filter is inserted, regardless of its row state.
                    string strSQL="INSERT INTO u_rolemodule (";
                    for(int j=0;j<columnlist.Count;j++)
                    {
                        if(j>0)
                            strSQL+=",";
                        strSQL+=columnlist[j];
                    }
                    strSQL+=") VALUES (";
                    // 新行才生成新实体键
                    if(dv[i]["rolemoduleid"]==null || dv[i]["rolemoduleid"].ToString().Length==0)
                    {
                        // A null or empty key is replaced by NewID and written back into the row;
                        // DBNull counts as empty because its ToString is empty.
                        dv[i]["rolemoduleid"]=NewID;
                    }
                    for(int j=0;j<columnlist.Count;j++)
                    {
                        if(j>0)
                            strSQL+=",";
                        // Blank values become SQL null; other values are quoted untrimmed.
                        if(dv[i][columnlist[j].ToString()].ToString().Trim().Length==0)
                        {
                            strSQL+="null";
                        }
                        else
                        {
                            strSQL=strSQL+"'"+etier.util.StringConvert.ToSqlString(dv[i][columnlist[j].ToString()].ToString())+"'";
                        }
                    }
                    strSQL+=")";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }

                // Reached only after every row has been sent; an exception on any row ends the
                // transaction with false instead.
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                bSuccess=true;
            }
            catch(Exception except)
            {
            	etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            	ProcessException("新增多条记录失败",except.Message);
            }
            // The view's RowStateFilter is not touched here, so there is nothing to restore.
            return bSuccess ;
        }
        #endregion
	}
}
