/*
 * Lists a shift's cycle day by day for display. The shift is loaded by id through Retrieve, and
 * CYCLE and CYCLEUNIT give the number of days. Each day row is then filled with up to ten periods
 * from ShiftDetailBO whose startday equals the row's day number.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
	using att.business.dataset;

	/// <summary>
	/// Shift 的摘要说明：班次，另可按周期列出每天（天号）的时段。
	/// </summary>
	public class ShiftBO:DefaultShiftBO,ShiftBI
	{
		private static readonly string[] WEEKDAYS = new string[]{"星期一","星期二","星期三","星期四","星期五","星期六","星期日"};

		#region 新增方法
		/// <summary>
		/// 查询班次在一个周期内每天的时段（数据集格式：名称，天号，时段1，上班1，下班1，时段2...）。
		/// 天号与班次明细的startday对应，从0开始：周期单位为天时每天一个，为周时星期一为0，为月时第k月第d天为k*31+d-1。
		/// </summary>
		/// <param name="shiftid">班次编号</param>
		public DataView QueryShiftDetail(string shiftid)
		{
			DSShiftDetail ds = new DSShiftDetail();
			this.IDValue = shiftid;
			// An empty id or a failed Retrieve returns an empty view that still has the table's
			// columns.
			if(shiftid==null || shiftid.Length==0 || !this.Retrieve())
				return ds.ShiftDetailTable.DefaultView;
			int cycle = 1;
			if(this.CYCLE!=null && this.CYCLE.Length>0)
				cycle = (int)decimal.Parse(this.CYCLE);
			if(cycle<=0)
				cycle = 1;
			// Each week takes 7 slots and each month 31, so a two-week cycle gives 14 rows.
			int days = cycle;
			if(this.CYCLEUNIT=="周")
				days = cycle*7;
			else if(this.CYCLEUNIT=="月")
				days = cycle*31;

			ShiftDetailBO sdBO = new ShiftDetailBO();
			DataView sddv = sdBO.QueryByCondition("shiftid='"+shiftid.Replace("'","''")+"'");
			for(int i=0;i<days;i++)
			{
				DSShiftDetail.ShiftDetailTableRow dr = ds.ShiftDetailTable.NewShiftDetailTableRow();
				dr.天号 = i;
				if(this.CYCLEUNIT=="周")
					dr.名称 = (cycle>1?"第"+(i/7+1)+"周":"")+WEEKDAYS[i%7];
				else if(this.CYCLEUNIT=="月")
					dr.名称 = (cycle>1?"第"+(i/31+1)+"月":"")+(i%31+1)+"日";
				else
					dr.名称 = "第"+(i+1)+"天";
				if(sddv!=null)
				{
					sddv.RowFilter = "startday='"+i+"'";
					for(int j=1;j<=sddv.Count && j<=10;j++)
					{
						string temp="";
						if(sddv[j-1]["countovertime"].ToString().Length>0)
						{
							// Positive overtime appends 加班, negative appends 允许加班, and zero
							// appends nothing.
							if(Convert.ToInt32(sddv[j-1]["countovertime"])>0)
								temp="(加班)";
							else if(Convert.ToInt32(sddv[j-1]["countovertime"])<0)
								temp="(允许加班)";
						}
						dr["时段"+j.ToString()]=sddv[j-1]["attclassname"]+temp;
						dr["上班"+j.ToString()]=sddv[j-1]["checkintime"];
						dr["下班"+j.ToString()]=sddv[j-1]["checkouttime"];
					}
				}
				dr.EndEdit();
				ds.ShiftDetailTable.AddShiftDetailTableRow(dr);
			}
			ds.ShiftDetailTable.Columns["名称"].Caption="日期";
			return ds.ShiftDetailTable.DefaultView;
		}
		#endregion
	}
}
