/*
 * Reads the before-change detail rows of a shift change bill from v_changebeforedetail and pivots
 * them into DSShiftDetail for display. QueryShiftDetailByChangeBillID relies on QueryByCondition
 * returning one bill's rows ordered by date and check-in time. It turns each date into one row
 * whose numbered 时段, 上班 and 下班 columns hold that date's segments in order.
 */
namespace att.business.bo{
    public class ChangeBeforeDetailBO:DefaultChangeBeforeDetailBO,att.business.bi.ChangeBeforeDetailBI
    {
        /// <summary>
        /// 检索满足按某种条件排序的数据集。
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override System.Data.DataView QueryByCondition(string strWhere)
        {
            System.Data.DataView dv = null;
            try
            {
                //先创建where语句
                //再创建sql语句
                string sql = @"SELECT changebeforedetailid,attchangebillid,startdate,enddate,attclassid,attclassname,countovertime,description,checkintime,checkouttime FROM v_changebeforedetail";
                if(strWhere!=null&&strWhere.Length>0)
                {
                    sql += " WHERE "+strWhere;
                }
                // The pivot starts a new row whenever startdate changes, so rows of one date must
                // be adjacent, which this ordering ensures.
                sql +=" order by startdate,checkintime";


                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();

                dv = dbAccess.QueryDataView(sql,"v_changebeforedetail") ;

                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["changebeforedetailid"].Caption="明细编号";
                    dv.Table.Columns["attchangebillid"].Caption="调班登记编号";
                    dv.Table.Columns["startdate"].Caption="开始日期";
                    dv.Table.Columns["enddate"].Caption="结束日期";
                    dv.Table.Columns["attclassid"].Caption="时段编号";
                    dv.Table.Columns["countovertime"].Caption="加班分数";
                    dv.Table.Columns["description"].Caption="备注";
                    dv.Table.Columns["attclassname"].Caption="时段名称";
                    dv.Table.Columns["checkintime"].Caption="上班时间";
                    dv.Table.Columns["checkouttime"].Caption="下班时间";
                }

            }
            catch (System.Exception ex)
            {
                ProcessException("检索数据集失败",ex.Message);
            }
            return dv;
        }

        public System.Data.DataView QueryShiftDetailByChangeBillID(string changebillid)
        {
            att.business.dataset.DSShiftDetail dsShiftDetail=new att.business.dataset.DSShiftDetail();
            // An empty table's view is returned for a null or empty id; a non-numeric id throws
            // from Int32.Parse.
            if(changebillid==null||changebillid.Length==0)
                return dsShiftDetail.ShiftDetailTable.DefaultView;

            System.Data.DataView detailView=this.QueryByCondition("attchangebillid="+System.Int32.Parse(changebillid));
            string prestartdate=null;
            int i=1;
            att.business.dataset.DSShiftDetail.ShiftDetailTableRow row=null;
            for(int j=0;j<detailView.Count;j++)
            {
                // A date different from the previous row's opens a new row, setting 名称 to the date
                // and 天号 to the first changebeforedetailid of that date, and restarts the
                // numbering. Later rows of the same date fill segments 2, 3 and so on.
                if(detailView[j]["startdate"].ToString()!=prestartdate)
                {
                    row=dsShiftDetail.ShiftDetailTable.NewShiftDetailTableRow();
                    row.名称=detailView[j]["startdate"].ToString();
                    row.天号=(int)detailView[j]["changebeforedetailid"];
                    dsShiftDetail.ShiftDetailTable.AddShiftDetailTableRow(row);
                    prestartdate=row.名称;
                    i=1;
                }
                else
                {
                    i++;
                }

                string strOverTime="";
                // countovertime labels: empty or zero gives no suffix, above zero gives (加班),
                // below zero gives (允许加班).
                if(detailView[j]["countovertime"].ToString().Length>0)
                {
                    if((int)detailView[j]["countovertime"]>0)
                        strOverTime="(加班)";
                    else if((int)detailView[j]["countovertime"]<0)
                        strOverTime="(允许加班)";
                }
                // The segment number picks the column triple; for example, the third segment of a
                // date fills 时段3, 上班3 and 下班3. DSShiftDetail must define columns up to the largest
                // segment count.
                row["时段"+i.ToString()]=detailView[j]["attclassname"]+strOverTime;
                row["上班"+i.ToString()]=detailView[j]["checkintime"];
                row["下班"+i.ToString()]=detailView[j]["checkouttime"];
                row.EndEdit();
            }
            // Only the caption changes; the column is still named 名称.
            dsShiftDetail.ShiftDetailTable.Columns["名称"].Caption="日期";
            return dsShiftDetail.ShiftDetailTable.DefaultView;

        }

    }
}
