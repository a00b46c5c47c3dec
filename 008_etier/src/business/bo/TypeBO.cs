/*
 * Manages types that belong to a kind and may point to a parent type. Both insert paths store an
 * empty parent id as "-1", and single inserts refuse a name already used in the same kind. The
 * query helpers build kindid or parenttypeid filters for QueryByCondition. QueryParentTypes chains
 * Retrieve on this type and on a KindBO to reach the parent kind, then lists that kind's types.
 * Errors go to ProcessException and yield null.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// TypeBO 的摘要说明
    /// </summary>
    public class TypeBO:DefaultTypeBO,TypeBI
    {
        /// <summary>
        /// 根据条件检索记录
        /// </summary>
        /// <param name="strWhere">检索过滤条件</param>
        /// <returns>检索结果</returns>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv=base.QueryByCondition(strWhere);
            return dv;
        }
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <returns>插入成功标志</returns>
        public override bool Insert()
        {
            // An empty parent id is stored as "-1", the same value InsertRows writes.
            if (PARENTTYPEID == null || PARENTTYPEID.Length == 0)
                PARENTTYPEID = "-1";
            //检查是否有同名的类型存在
            string strWhere;
            int count;
            // Names are unique per kind only. For example, "A" in kind 1 blocks another "A" in
            // kind 1 but not one in kind 2.
            strWhere = "typename='" + (TYPENAME ?? "").Replace("'", "''") + "' and kindid='" + (KINDID ?? "").Replace("'", "''") + "'";
            count = GetCountByCondition(strWhere);
            if (count > 0)
            {
                // The duplicate is reported and false is returned without calling the base insert.
                ProcessException("插入类型失败", "同名的类型已经存在！");
                return false;
            }
            return base.Insert();
        }
        /// <summary>
        /// 批量插入记录集
        /// </summary>
        /// <param name="dv">数据集</param>
        /// <returns>插入成功标志</returns>
        public override bool InsertRows(DataView dv)
        {
            if (dv != null)
            {
                // Adds the parent column when the view lacks it, so every row can be given "-1".
                if (dv.Table.Columns.IndexOf("parenttypeid") < 0)
                    dv.Table.Columns.Add("parenttypeid");
                for (int i = 0; i < dv.Count; i++)
                {
                    // DBNull and empty strings both give an empty ToString, so both are replaced.
                    if (dv[i]["parenttypeid"].ToString().Length == 0)
                    {
                        dv[i]["parenttypeid"] = "-1";
                        // EndEdit commits the edit that the DataRowView indexer assignment
                        // started.
                        dv[i].EndEdit();
                    }
                }
            }
            // A null view is passed to the base method unchanged.
            return base.InsertRows(dv);
        }
        /// <summary>
        /// 获得小类数据集
        /// </summary>
        /// <returns>小类数据集</returns>
        public virtual DataView TypeDataView
        {
            get
            {
                try
                {
                    // KINDID must be set beforehand. The BusinessException is caught just below
                    // and becomes a null result.
                    if (KINDID == null || KINDID.Length == 0)
                    {
                        throw new BusinessException("大类编号不能为空！");
                    }
                    //查询小类
                    return QueryByCondition("kindid='" + KINDID.Replace("'", "''") + "'");                    
                }
                catch (Exception e)
                {
                    ProcessException("检索数据集失败:", e.Message);
                    return null;
                }
            }

        }
        /// <summary>
        /// 根据大类名称检索小类
        /// </summary>
        /// <param name="strKindName">大类名称</param>
        /// <returns>检索结果</returns>
        public virtual DataView QueryByKindName(string strKindName)
        {
            try
            {
                if (strKindName == null || strKindName.Length == 0)
                {
                    throw new BusinessException("大类名称不能为空！");
                }
                //查询小类
                string strSQL = "SELECT typeid,typename,u_type.kindid,parenttypeid,u_type.attr1,u_type.attr2,u_type.attr3,u_type.description " +
                    "FROM u_type,u_kind WHERE u_type.kindid=u_kind.kindid AND u_kind.kindname='" + strKindName.Replace("'", "''") + "'";
                // Joins u_type to u_kind on kindid and filters by kind name, reading every column
                // from u_type.
                DataView dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_type");
                //设置ChineseColumnName属性
                if (IsShowChineseColumnName)
                {
                    dataview.Table.Columns["typeid"].Caption = "小类编号";
                    dataview.Table.Columns["typename"].Caption ="小类名称";
                    dataview.Table.Columns["kindid"].Caption = "大类编号";
                    dataview.Table.Columns["parenttypeid"].Caption = "上级小类编号";
                    dataview.Table.Columns["attr1"].Caption = "自定义属性一";
                    dataview.Table.Columns["attr2"].Caption = "自定义属性二";
                    dataview.Table.Columns["attr3"].Caption = "自定义属性三";
                    dataview.Table.Columns["description"].Caption = "描述";
                }
                return dataview; 
            }
            catch (Exception e)
            {
                // An empty name, a query error and a missing column while setting captions all end
                // here with null.
                ProcessException("根据大类名称检索小类失败", e.Message);
                return null;
            }

        }
        /// <summary>
        /// 根据大类编号检索小类
        /// </summary>
        /// <param name="strKindID">大类编号</param>
        /// <returns>检索结果</returns>
        public DataView QueryByKindID(string strKindID)
        {
            try
            {
                // Uses the same filter as TypeDataView, but takes the kind id as an argument
                // instead of reading KINDID.
                if (strKindID == null || strKindID.Length == 0)
                {
                    throw new BusinessException("大类编号不能为空！");
                }
                //查询小类
                return QueryByCondition("kindid='" + strKindID.Replace("'", "''") + "'");                
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败:", e.Message);
                return null;
            }
        }
        /// <summary>
        /// 查询所有下级小类
        /// </summary>
        /// <returns></returns>
        public virtual DataView QuerySubTypes()
        {
            try
            {
                if (TYPEID == null || TYPEID.Length == 0)
                {
                    throw new BusinessException("编号不能为空！");
                }
                // Lists direct children only, meaning rows whose parenttypeid equals this TYPEID.
                return this.QueryByCondition("parenttypeid='" + TYPEID.Replace("'", "''") + "'");
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
                return null;
            }
        }
        /// <summary>
        /// 查询所有可能的上级小类
        /// </summary>
        /// <returns></returns>
        public virtual DataView QueryParentTypes()
        {
            try
            {
                if (TYPEID == null || TYPEID.Length == 0)
                {
                    throw new BusinessException("小类编号不能为空！");
                }
                //获得自己大类编号
                Retrieve();
                //获取大类编号对应的上级编号
                KindBO kindbo = new KindBO();
                // Retrieve above loaded KINDID for this TYPEID, and KindBO then loads that kind's
                // PARENTKINDID.
                kindbo.KINDID = KINDID;
                kindbo.Retrieve();
                // For example, a type in kind K whose parent kind is P yields all types of kind P.
                // An empty parent kind id filters on kindid=''.
                return QueryByCondition("kindid='" + (kindbo.PARENTKINDID ?? "").Replace("'", "''") + "'");
            }
            catch (Exception e)
            {
                ProcessException("查询所有可能的上级小类失败", e.Message);
                return null;
            }
        }
        
    }
}
