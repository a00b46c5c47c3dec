/*
 * Keeps per-column display settings for one table, and optionally one user, in a DataView loaded
 * through DefaultColumnStatusBO: visibility, width, position and an aggregate function name. Load
 * must run first. Until it does, every getter returns its default and every setter does nothing.
 * Rows are addressed by their position in the view (nIndex), not by the stored columnindex value.
 * Save, Reset, SetWidth and SetPosition write the view back through UpdateRows. SetVisible and
 * SetAggregateFun only change the view, so a later Save is needed to persist them.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.util;

namespace etier.business.bo
{
	
	public class ColumnVisibility1BO:ColumnVisibility1BI
	{
        private string tablename;
        
        private DataView dv;

        private int defaultWidth = 50;

        private string userid = "";

        /// <summary>
        /// Number of columns Load guarantees rows for. The view is padded up to this count but
        /// never trimmed.
        /// </summary>
        private int columnnum = 10;

        private DefaultColumnStatusBO columnStatusBO = new DefaultColumnStatusBO();

        //表名属性
        public string TABLENAME
        {
            set
            {
                tablename = value;
            }
            get
            {
                return tablename;
            }
        }

        //用户名属性
        public string USERID
        {
            set
            {
                userid = value;
            }
            get
            {
                return userid;
            }
        }

        //列数属性
        public int COLUMNNUM
        {
            set
            {
                columnnum = value;
            }
            get
            {
                return columnnum;
            }

        }

        //默认宽度属性
        public int DEFAULTWIDTH
        {
            set
            {
                defaultWidth = value;
            }
            get
            {
                return defaultWidth;
            }
        }


        //判断第nIndex列状态是否隐藏
        public bool IsVisible(int nIndex)
        {
            // A missing or unloaded row counts as visible. Only a stored columnstatus equal to the
            // integer 0 hides a column.
            if (dv == null || dv.Count <= nIndex)
                return true;

            if (dv[nIndex]["columnstatus"].Equals(0))
                return false;

            return true;
        }

        //加载配置信息
        public void Load()
        {
            // Without a table name, Load leaves dv as it was. It stays null if Load never
            // succeeded, so the other methods fall back to their defaults.
            if (tablename == null || tablename.Length == 0)
                return;

            string strWhere;
           
            // An empty userid drops the user filter, so rows for every user of the table are
            // loaded.
            if (userid == null || userid.Length == 0)
                strWhere = "tablename='" + StringConvert.ToSqlString(tablename) + "'";
            else
                strWhere = "tablename='" + StringConvert.ToSqlString(tablename) + "' AND userid='" + StringConvert.ToSqlString(userid) + "'";
            dv = columnStatusBO.QueryByCondition(strWhere);
		

            //列状态记录少于列数时补齐
			if (dv.Count < columnnum)
            {
                // Pads the view with default rows: visible, default width, and position equal to
                // the row's index. For example, 7 stored rows with columnnum 10 add rows 7, 8 and
                // 9, which are then saved at once.
                for (int nIndex = dv.Count; nIndex < columnnum; nIndex++)
                {
                    DataRowView drv = dv.AddNew();

                    drv["userid"] = userid;
                    drv["tablename"] = TABLENAME;
                    drv["columnindex"] = nIndex;
                    drv["columnstatus"] = 1;
                    drv["columnwidth"] = defaultWidth;

                    drv.EndEdit();
                }

                //保存列表信息
                columnStatusBO.UpdateRows(dv);
            }
        }

        //保存列表信息
        public void Save()
        {
            if (dv == null)
                return;

            columnStatusBO.UpdateRows(dv);
        }

        //恢复默认
        public void Reset()
        {
            if (dv == null)
                return;

            // Only visibility is restored. Widths, positions and aggregate functions keep their
            // current values.
            for (int i = 0; i < dv.Count; i++)
            {
                dv[i]["columnstatus"] = 1;
                dv[i].EndEdit();
            }
            Save();
        }

        //设置列隐藏属性
        public void SetVisible(int nCol, bool bVisible)
        {
            if (dv == null || dv.Count <= nCol)
                return;

            // Maps the flag to the stored status: 1 for visible, 0 for hidden. No save happens
            // here.
            if (bVisible)
                dv[nCol]["columnstatus"] = 1;
            else
                dv[nCol]["columnstatus"] = 0;
            
            dv[nCol].EndEdit();
        }
       
        //获取第nIndex列宽度
        public int GetWidth(int nIndex)
        {
            if (dv == null || dv.Count <= nIndex)
                return defaultWidth;

            // An empty or zero width falls back to defaultWidth, so a column never reports zero
            // width.
            if (dv[nIndex]["columnwidth"].ToString().Length == 0 || dv[nIndex]["columnwidth"].Equals(0))
                return defaultWidth;
            
            return int.Parse(dv[nIndex]["columnwidth"].ToString());
        }

        //设置第nIndex列宽度
        public void SetWidth(int nIndex, int nWidth)
        {
            if (dv == null || dv.Count <= nIndex)
                return;
            // A zero width is ignored. This mirrors GetWidth, which would read a stored 0 back as
            // the default anyway.
            if (nWidth == 0)
                return;
            dv[nIndex]["columnwidth"] = nWidth;

            dv[nIndex].EndEdit();

            Save();
        }

        //获取列序号和列的位置
        public DataView GetPositionDV()
        {
            if (dv == null)
                return null;

            // Builds a separate two-column table pairing each row index with its stored position.
            // Changing it does not affect dv.
            DataTable dt = new DataTable();

            dt.Columns.Add("index", typeof(int));
            dt.Columns.Add("position", typeof(int));

            DataView dvpos = dt.DefaultView;

            for (int nIndex = 0; nIndex < dv.Count; nIndex++)
            {
                DataRowView drv = dvpos.AddNew();
                drv["index"] = nIndex;
                int nPos = 0;

                // An empty columnindex and negative values both become position 0.
                if (dv[nIndex]["columnindex"].ToString().Length > 0)
                {
                    nPos = (int)dv[nIndex]["columnindex"];

                    if (nPos < 0)
                        nPos = 0;
                }

                drv["position"] = nPos;
                drv.EndEdit();
            }

            return dvpos;
        }

        //获取第nIndex列位置
        public int GetPosition(int nIndex)
        {
            if (dv == null || dv.Count <= nIndex)
                return nIndex;

            // With no stored position, the column stays where its index puts it.
            if (dv[nIndex]["columnindex"].ToString().Length == 0)
                return nIndex;

            int nPos = int.Parse(dv[nIndex]["columnindex"].ToString());
            // Positions past the end are clamped to the last row. For example, with 10 rows a
            // stored 12 returns 9.
            if (nPos >= dv.Count)
                nPos = dv.Count - 1;

            return nPos;
        }

        //设置第nIndex列的位置
        public void SetPosition(int nIndex, int nPosition)
        {
            if (dv == null || dv.Count <= nIndex)
                return;

            dv[nIndex]["columnindex"] = nPosition;
            dv[nIndex].EndEdit();

            Save();
        }

        //获取统计函数属性
        public string GetAggregateFun(int nIndex)
        {
            // "无" is the value returned when the row is missing or has no function set.
            if (dv == null || dv.Count <= nIndex)
                return "无";

            if (dv[nIndex]["aggregatefunction"].ToString().Length == 0)
                return "无";

            return dv[nIndex]["aggregatefunction"].ToString();
        }

        //设置统计函数属性
        public void SetAggregateFun(int nIndex, string aggfun)
        {
            if (dv == null || dv.Count <= nIndex)
                return;

            dv[nIndex]["aggregatefunction"] = aggfun;
            dv[nIndex].EndEdit();
        }
    
	}
}
