/*
 * Reads monthly piece-pay cards and saves their detail rows. Card queries join v_piecepaycard with
 * a per-card custom column table. Detail work goes through a PiecepayDetailBO that each card
 * object creates, and its business errors are forwarded to this object's ProcessException.
 * UpdateDetails and GetDetails need IDValue set to the current card first. UpdateTotals then
 * recomputes card totals from the saved details.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using etier.business;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	///计件卡的业务对象实现
	/// </summary>
	public class PiecepayCardBO : DefaultPiecepayCardBO,PiecepayCardBI
	{
		PiecepayDetailBI _detailbi = new PiecepayDetailBO();
		public PiecepayCardBO():base()
		{
			this._detailbi.FireBusinessError+=new BusinessErrorEventHandler(_detailbi_FireBusinessError);
		}

	
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null ;
			try
			{
				
				// b.* adds every custom column. The left join keeps cards that have no custom row,
				// and their custom columns come back null.
				string sql =
                    "SELECT piecepaycardid,employeeid,deptname,piecepaycardno,employeeno,employeename, piecepaydate,holidayrate,piecepaytotal,b.*" +
                    " FROM v_piecepaycard LEFT OUTER JOIN t_customercolumn_piecepaycard b ON " +
                    " v_piecepaycard.piecepaycardid = b.customercolumn_piecepaycardid";
				if(strWhere!=null && strWhere.Length!=0)
				{
					sql+=" WHERE "+strWhere ;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_piecepaycard") ;
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["piecepaycardid"].Caption="计件卡编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["deptname"].Caption="部门名称";
					dv.Table.Columns["piecepaycardno"].Caption="计件卡卡号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["piecepaydate"].Caption="月份";
					dv.Table.Columns["holidayrate"].Caption="假期比例";
					dv.Table.Columns["piecepaytotal"].Caption="计件金额";
                    // The join key repeats the card ID, so it is removed from the view, but only
                    // when Chinese captions are on.
                    dv.Table.Columns.Remove("customercolumn_piecepaycardid");
				}
			}
			catch(Exception e)
			{ 
				ProcessException("检索数据集失败",e.Message) ;
			}
			return dv ;
		}

		/// <summary>
		/// 存储更新明细记录
		/// </summary>
		public bool UpdateDetails(DataView dvDetail)
		{
			if(dvDetail==null)
			{
				return false;
			}
			else
			{
				if(this.IDValue==null || this.IDValue.Length==0)
				{
					this.ProcessException("更新明细失败","月统计卡编号没有设置！");
					return false;
				}
				else
				{
					for(int i=0;i<dvDetail.Count;i++)
					{
						// Only rows with an empty card ID, such as newly added ones, get the
						// current card's ID; rows already tied to a card keep theirs.
						if(dvDetail[i]["piecepaycardid"].ToString().Length==0)
						{
							dvDetail[i]["piecepaycardid"] = this.IDValue ;
						}
					}
					return this._detailbi.UpdateRows(dvDetail);
				}
			}
		}
		
		
		public bool UpdateTotals(string[] cardids)
		{
			if(cardids!=null && cardids.Length>0)
			{
				try
				{
					// Builds piecepaycardid in ('a','b',...); for example, {5,9} gives in
					// ('5','9').
					string strWhere = "piecepaycardid in ('"+StringConvert.ToSqlString(cardids[0])+"'";
					for(int i=1;i<cardids.Length;i++)
					{
						strWhere+=",'"+StringConvert.ToSqlString(cardids[i])+"'";
					}
					strWhere+=")";
					// Sets each listed card's total to the sum of its detail TOTAL values. A card
					// with no details gets null from the sum.
					string sql = "update t_piecepaycard set PIECEPAYTOTAL=(select sum(TOTAL) from t_piecepaydetail where t_piecepaydetail.PIECEPAYCARDID=t_piecepaycard.PIECEPAYCARDID) where " + strWhere;
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				catch(System.Exception e)
				{
					this.ProcessException("更新汇总失败",e.Message);
					return false;
				}
			}
			// A null or empty list does nothing and still reports success.
			return true;
		}

		/// <summary>
		/// 根据当前卡片编号检索明细记录
		/// </summary>
		public DataView GetDetails()
		{
			if(this.IDValue==null || this.IDValue.Length==0)
			{
				// Without a current card, the 1=2 condition returns an empty detail view with the
				// right columns instead of null.
				return	this._detailbi.QueryByCondition("1=2");
			}
			else
			{
				return this._detailbi.QueryByCardID(this.IDValue);
			}
		}

		/// <summary>
		/// 获取员工某个月份的计件卡
		/// </summary>
		/// <param name="date">月份</param>
		/// <param name="employeeid">员工编号</param>
		public DataView QueryByDateEmployeeID(string date,string employeeid)
		{
			if(date==null || date.Length==0 ||employeeid==null || employeeid.Length==0)
			{
				return null;
			}
			else
			{
				string strWhere = "piecepaydate='"+StringConvert.ToSqlString(date)+"' and ";
				strWhere += "employeeid= '"+StringConvert.ToSqlString(employeeid)+"'";
				return this.QueryByCondition(strWhere);
			}
		}
		#region 加载小项的事件响应函数
		private void _detailbi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo,e.ErrMsg);
		}
		#endregion
    
	}
}
