/*
 * Extends the generated parameter business object in two ways. Its listing query pads the result
 * with a row for every name in att.util.ParamName.AllTypes that is not stored yet. It can also
 * look up one parameter by name. QueryValueByName clears ATTPARAMID, stores the name in PARAMNAME
 * and relies on RetrieveByParamName to read the matching t_attparam row back into the instance
 * fields.
 */
namespace att.business.bo{
    public class AttParamBO:DefaultAttParamBO,att.business.bi.AttParamBI
    {
        /// <summary>
        /// 检索满足按某种条件排序的所有系统参数，并且按参数设置界面的需要追加新的参数。
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override System.Data.DataView QueryByCondition(string strWhere)
        {
            System.Data.DataView dv = base.QueryByCondition(strWhere);
            // Each expected name is tested by narrowing RowFilter to it. A count of zero means no
            // stored row, so a new row is appended with only the name and the type 系统参数 set.
            for(int i=0;i<att.util.ParamName.AllTypes.Length;i++)
            {
                dv.RowFilter="paramname='"+att.util.ParamName.AllTypes[i]+"'";
                if (dv.Count == 0)
                {
                    System.Data.DataRowView rowview = dv.AddNew();
                    rowview["paramname"] = att.util.ParamName.AllTypes[i];
                    rowview["paramtype"] = "系统参数";
                    rowview.EndEdit();
                }
            }
            // The filter is cleared so the returned view shows every row again, and InsertRows is
            // handed the whole view, added rows included.
            dv.RowFilter = null;
            InsertRows(dv);
            return dv;
        }

        /// <summary>
        /// 按参数名称检索出参数值。
        /// </summary>
        /// <param name="strParamName">参数名称</param>
        /// <returns></returns>
        public string QueryValueByName(string strParamName)
        {
            this.ATTPARAMID = null;
            this.PARAMNAME = strParamName;
            // Returns null when no row matches; PARAMVALUE is only read after a successful
            // retrieval.
            if (RetrieveByParamName())
            {
                return this.PARAMVALUE;
            }
            return null;
        }

        /// <summary>
        /// 按参数名称检索单条参数记录
        /// </summary>
        /// <returns></returns>
        public bool RetrieveByParamName()
        {
            bool retrieved = false;
            try
            {
                //先创建where语句
                string where = "";
                // A null or empty name is reported to ProcessException, and quotes are doubled so
                // the name embeds as an SQL literal.
                if (this.PARAMNAME != null&&this.PARAMNAME.Length>0)
                {
                    where = "paramname='" + this.PARAMNAME.Replace("'","''") + "'";
                }
                else
                {
                    ProcessException("检索单条记录失败", "参数名称不能为空！");
                }

                //再创建sql语句
                string sql = @"SELECT attparamid,paramtype,paramname,paramvalue,description FROM t_attparam WHERE " + where;

                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();
                object[] objs = dbAccess.QueryOneRecord(sql);
                // A null array means no matching row and leaves retrieved false; indexes 0 to 4
                // follow the SELECT column order.
                if (objs != null)
                {
                    this.ATTPARAMID = objs[0].ToString();

                    this.PARAMTYPE = objs[1].ToString();

                    this.PARAMNAME = objs[2].ToString();

                    this.PARAMVALUE = objs[3].ToString();

                    this.DESCRIPTION = objs[4].ToString();

                    retrieved = true;
                }
            }
            catch (System.Exception ex)
            {
                ProcessException("检索单条记录失败",ex.Message);
            }
            return retrieved;
        }
    }
}
