/*
 * Reads piece-pay detail rows for display and writes edited rows back to t_piecepaydetail. Both
 * query methods select from the v_piecepaydetail view, left-joined to the custom-column table
 * t_customercolumn_piecepaydetail. When IsShowChineseColumnName is set, they also set captions on
 * the result. QueryByCardID passes a card filter to QueryByCondition. UpdateRows takes a view
 * edited in place and, in one transaction, runs updates, then inserts, then deletes, chosen by
 * each row's DataViewRowState.
 */
using System;
using System.Data;
using etier.util;
using etier.business.common;
using etier.db;
using salary.business.bi;

namespace salary.business.bo
{
	public class PiecepayDetailBO : DefaultPiecepayDetailBO,PiecepayDetailBI
	{
		/// <summary>
		/// Returns null if the query throws. If the caption step throws, it returns the view with
		/// only part of the captions set. strWhere is added after WHERE without any change, so
		/// callers must escape its values.
		/// </summary>
		public override System.Data.DataView QueryByCondition(string strWhere) 
		{
			System.Data.DataView dv=null;
			try
			{
					// The b.* join brings in every custom column plus the join key
					// customercolumn_piecepaydetailid. Rows with no custom-column record get nulls
					// in those columns.
					string strSql = "SELECT piecepaydetailid,piecepaycardid,productprocedureid,productprocedurecode,quantity,productprocedurename,unitprice,badprice,badquantity,adjustcause,adjustprice,total,description,b.* FROM v_piecepaydetail LEFT OUTER JOIN t_customercolumn_piecepaydetail b ON  v_piecepaydetail.piecepaydetailid = b.customercolumn_piecepaydetailid";
					if(strWhere!=null && strWhere.Length!=0)
						strSql += " WHERE " + strWhere;
					dv=DBAccessFactory.GetDBAccess().QueryDataView (strSql,"t_piecepaydetail"); 
					//改变列名
					if(this.IsShowChineseColumnName)
					{
					dv.Table.Columns["piecepaydetailid"].Caption="计件明细编号";
					dv.Table.Columns["piecepaycardid"].Caption="计件卡编号";
					dv.Table.Columns["productprocedureid"].Caption="产品工序编号";
					dv.Table.Columns["productprocedurecode"].Caption="产品工序代码";
					dv.Table.Columns["productprocedurename"].Caption="产品工序名称";
					dv.Table.Columns["unitprice"].Caption="计件单价";
					dv.Table.Columns["badprice"].Caption="损坏单价";
					dv.Table.Columns["quantity"].Caption="计件数量";
					dv.Table.Columns["badquantity"].Caption="损坏数量";
					dv.Table.Columns["adjustcause"].Caption="调整原因";
					dv.Table.Columns["adjustprice"].Caption="调整金额";
					dv.Table.Columns["total"].Caption="金额";
					dv.Table.Columns["description"].Caption="备注";
					
					// The join key only repeats piecepaydetailid. It is removed only on the
					// caption path, so without captions it stays in the view.
					dv.Table.Columns.Remove("customercolumn_piecepaydetailid");
					}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Works like QueryByCondition but also returns employee id, number, name and the detail
		/// date. It suits listings that span cards.
		/// </summary>
		public DataView QueryDetailByCondition(string strWhere) 
		{
			System.Data.DataView dv=null;
			try
			{
					string strSql = "SELECT piecepaydetailid,piecepaycardid,employeeid,productprocedureid,piecepaydetaildate, employeeno, employeename,productprocedurecode,productprocedurename,quantity,unitprice,badprice,badquantity,adjustcause,adjustprice,total,description,b.* FROM v_piecepaydetail LEFT OUTER JOIN t_customercolumn_piecepaydetail b ON  v_piecepaydetail.piecepaydetailid = b.customercolumn_piecepaydetailid";
					if(strWhere!=null && strWhere.Length!=0)
						strSql += " WHERE " + strWhere;
					dv=DBAccessFactory.GetDBAccess().QueryDataView (strSql,"t_piecepaydetail"); 
					//改变列名
					if(this.IsShowChineseColumnName)
					{
						dv.Table.Columns["piecepaydetailid"].Caption="计件明细编号";
						dv.Table.Columns["piecepaycardid"].Caption="计件卡编号";
						dv.Table.Columns["piecepaydetaildate"].Caption="计件明细日期";
						dv.Table.Columns["employeeid"].Caption="员工编号";
						dv.Table.Columns["employeeno"].Caption="员工工号";
						dv.Table.Columns["employeename"].Caption="员工姓名";
						dv.Table.Columns["productprocedureid"].Caption="产品工序编号";
						dv.Table.Columns["productprocedurecode"].Caption="产品工序代码";
						dv.Table.Columns["productprocedurename"].Caption="产品工序名称";
						dv.Table.Columns["unitprice"].Caption="计件单价";
						dv.Table.Columns["badprice"].Caption="损坏单价";
						dv.Table.Columns["quantity"].Caption="计件数量";
						dv.Table.Columns["badquantity"].Caption="损坏数量";
						dv.Table.Columns["adjustcause"].Caption="调整原因";
						dv.Table.Columns["adjustprice"].Caption="调整金额";
						dv.Table.Columns["total"].Caption="金额";
						dv.Table.Columns["description"].Caption="备注";
					
					dv.Table.Columns.Remove("customercolumn_piecepaydetailid");
					}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}


		public override bool UpdateRows(System.Data.DataView dv)
		{
			bool bl=false;
			try
			{
				//得到要修改的字段
				System.Collections.ArrayList als=new System.Collections.ArrayList();
				// Only the PiecepayDetailEnColumn names that exist in this view's table are
				// written. Any other column, such as the joined custom columns, is left out of the
				// SQL.
				for(int i=0;i<PiecepayDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PiecepayDetailEnColumn.Columns[i]]!=null)
						als.Add(PiecepayDetailEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// The filter picks the rows to update. Count and indexing then cover only modified
				// rows in their current version.
				dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
				string strsql;
				for(int i=0;i<dv.Count;i++)
				{
					// A modified row with a blank id is skipped and never written.
					if(dv[i]["piecepaydetailid"].ToString().Trim().Length!=0)//修改
					{
						strsql="UPDATE t_piecepaydetail SET ";
						for(int j=0;j<als.Count;j++)
						{
							if(j>0)
								strsql+=",";
							// Blank or whitespace-only values are stored as SQL null. Other values
							// are trimmed, escaped and quoted.
							if(dv[i][als[j].ToString()].ToString().Trim().Length==0)
								strsql=strsql+als[j]+"=null";
							else
								strsql=strsql+als[j]+"='"+StringConvert.ToSqlString(dv[i][als[j].ToString()].ToString().Trim())+"'";
						}
						strsql=strsql+" WHERE piecepaydetailid='"+StringConvert.ToSqlString(dv[i]["piecepaydetailid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
					}
				}

				dv.RowStateFilter=System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strsql="INSERT INTO t_piecepaydetail (";
					for(int j=0;j<als.Count;j++)
					{
						if(j>0)
							strsql+=",";
						strsql=strsql+als[j];
					}
					strsql+=") VALUES (";
					// A new id is filled in before the VALUES loop, so the generated id appears in
					// the INSERT whenever piecepaydetailid is among the written columns. Setting a
					// value on an Added row keeps it Added, so the filtered view does not shift.
					if(dv[i]["piecepaydetailid"].ToString().Length==0)
						dv[i]["piecepaydetailid"]=base.NewID;
					for(int j=0;j<als.Count;j++)
					{
						if(j>0)
							strsql+=",";
						if(dv[i][als[j].ToString()].ToString().Trim().Length==0)
							strsql+="null";
						else
							strsql=strsql+"'"+StringConvert.ToSqlString(dv[i][als[j].ToString()].ToString())+"'";
					}
					strsql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter the row gives its original values, so the id is
					// still readable. Delete works on the record named by IDValue.
					IDValue=dv[i]["piecepaydetailid"].ToString();
					// If one delete fails, the throw rolls back the updates and inserts already
					// run in this transaction.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bl=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is reset on success and on failure, so callers see all current rows
			// again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bl;
				
		}
		public DataView QueryByCardID(string cardid)
		{
			// A null or empty card id returns null without querying.
			if(cardid!=null&&cardid.Length>0)
			{
				return QueryByCondition("piecepaycardid='" + StringConvert.ToSqlString(cardid) + "'");
			}
			return null;
		}
	}
}
