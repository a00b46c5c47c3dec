/*
 * Extends the salary item business object with oid ordering, lookup by account, saving a new item
 * order and formula checks run against the database. An item's position in its account's
 * oid-ordered list is its column. GetColumnNameByItemName maps position i to colNN.
 * SaveOrderByDataView renumbers oid and rewrites the colNN references in calculated-item formulas
 * to match the new order.
 */
#region
using System;
using System.Windows.Forms;
using etier.db;
using salary.business.bi;
using etier.business.common;
using System.Data;
#endregion
namespace salary.business.bo
{
	/// <summary>
	/// SalaryItemBO 的摘要说明。
	/// </summary>
	public class SalaryItemBO : DefaultSalaryItemBO,SalaryItemBI
    {
		public override DataView QueryByCondition(string strWhere)
		{
			// An empty condition becomes 1=1 so that the appended order by still forms valid SQL.
			if (strWhere == null || strWhere.Length == 0)
				strWhere = "1=1";
			return base.QueryByCondition(strWhere + " order by oid");						
		}       

        public DataView QueryByAccountID(string accountid)
        {
            long id;
            // Only a value that parses as a long goes into the query; anything else returns null
            // without querying.
            if (accountid != null && accountid.Length > 0 && long.TryParse(accountid, out id))
                return this.QueryByCondition("accountid = " + id);
            return null;
        }

        public bool SaveOrderByDataView(DataView dv)
        {
            bool bResult = false;
            if (dv != null)
            {

                int[] oldColIndex = new int[dv.Count];

                // 如果表中的ID列为从1开始连续的数字，则新的公式等于旧的
                // 公式，在旧为基本列时尤其如此；否则，应该根据oldColIndex
                // 进行公式列转换。
                //
                // 获取各列原始序号
                //
                for (int i = 0; i < dv.Count; i++)
                {
                    // A row without an oid uses its view position as its old number.
                    if(dv[i]["oid"].ToString().Length>0)
                        oldColIndex[i] = (int)dv[i]["oid"];
                    else
                        oldColIndex[i] = i;
                }

                //
                // 重新定义所有列序号
                //

                for (int i = 0; i < dv.Count; i++)
                {
                    // The literal equals SalaryItemType.CALCULATIONTYPE, and only these items
                    // carry formulas to rewrite.
                    if (dv[i]["itemtype"].ToString() == "计算项")
                    {
                        //
                        // 由于转换过程中，对于计算项中公式里的旧序号可能被
                        // 多次改写，现采用先把所有序号替换为临时序号，再
                        // 把临时序号替换为新（正确）

                        string dbformular = dv[i]["dbformular"].ToString();
                        for (int j = 0; j < oldColIndex.Length; j++)
                        {
                            // A temporary prefix stops a reference from being rewritten twice.
                            // With old oids [2,0,1], col02+col00 becomes ttemp00+ttemp01 and then
                            // col00+col01.
                            dbformular = dbformular.Replace("col" + oldColIndex[j].ToString("00"), "ttemp"+j.ToString("00"));
                        }


                        dbformular = dbformular.Replace("ttemp", "col");
                        dv[i]["dbformular"] = dbformular;
                    }

                    dv[i]["oid"] = i;

                    dv[i].EndEdit();
                }
                bResult = UpdateRows(dv);
            }
            return bResult;

        }

        public double TestFormular(string testformular, string testvalues)
        {
            double amount = 0.0;

            if (!IsSingleExpression(testformular) || !IsSingleExpression(testvalues))
                throw (new Exception("公式验证失败!"));

            string fsql = "SELECT " + testformular
               + " FROM (select " + testvalues + " from v_salaryitemcount) as tab1";

            var dbaccess = DBAccessFactory.GetDBAccess(null);
            object[] fdr = dbaccess.QueryOneRecord(fsql);
            if (fdr != null)
            {
                // Reads the first column of the single row; a NULL result yields empty text, and
                // double.Parse throws.
                amount = double.Parse(fdr[0].ToString());
            }
            else
            {
                throw (new Exception("公式验证失败!"));
            }
            return amount;
        }

        public void TestSQLFormular(string testformular)
        {
            if (!IsSingleExpression(testformular))
                throw (new Exception("公式验证失败!"));
            // where 1=2 matches no row, so the statement only tests whether the database accepts
            // the expression.
            string strSQL = "update v_salary set col00=(" + testformular + ") where 1=2";
            var dbaccess = DBAccessFactory.GetDBAccess(null);
            dbaccess.ExecNonQuery(strSQL);
        }
        public bool Validate()
        {
            return false;
        }

        private static bool IsSingleExpression(string expression)
        {
            if (expression == null)
                return true;
            return expression.IndexOf(';') < 0 && expression.IndexOf("--") < 0 && expression.IndexOf("/*") < 0;
        }

        public string GetColumnNameByItemName(string accountid, string itemname)
        {            
            DataView dv = this.QueryByAccountID(accountid);            
            if (dv == null)
                return null;
            for(int i=0;i<dv.Count;i++)
            {
                // Returns the first exact name match; with rows in oid order, the third item gives
                // col02.
                if(dv[i]["itemname"].ToString() == itemname)
                    return "col" + i.ToString("00");
            }            
            
            return null;

        }




    }
}
