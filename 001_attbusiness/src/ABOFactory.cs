/*
 * Declares the abstract factory through which business objects and device drivers are obtained. It
 * has one abstract accessor per business interface in att.business.bi, plus accessors for
 * attendance, issue and consume device controls. The static BOFactory property holds a single
 * instance for the process. On first read, if none was assigned, that instance is a DBBOFactory.
 * The setter can swap in another subclass, so the choice of implementation sits in one place.
 */
using units=att.business.bi;

namespace att.business
{
	/// <summary>
	/// 业务对象工厂（BO工厂）实现接口 
	/// </summary>

	public abstract class ABOFactory
	{
		public abstract units.MonthConfigBI GetMonthConfigBI();
		public abstract units.AttMachineBI GetAttMachineBI();
		public abstract units.AttClassBI GetAttClassBI();
		public abstract units.AttParamBI GetAttParamBI();
		public abstract units.ShiftBI GetShiftBI();
		public abstract units.ShiftDetailBI GetShiftDetailBI();
		public abstract units.EmployeeShiftBI GetEmployeeShiftBI();
		public abstract units.TempShiftBI GetTempShiftBI();
		public abstract units.AttRecordBI GetAttRecordBI();
		public abstract units.AttRawRecordBI GetAttRawRecordBI();
		public abstract units.AttDailyReportBI GetAttDailyReportBI();
		public abstract units.DailyReportItemBI GetDailyReportItemBI();
		public abstract units.AttMonthReportBI GetAttMonthReportBI();
		public abstract units.MonthReportItemBI GetMonthReportItemBI();
		public abstract units.AddCheckBillBI GetAddCheckBillBI();
		public abstract units.AttLeaveBillBI GetAttLeaveBillBI();
		public abstract units.AttLeaveTypeBI GetAttLeaveTypeBI();
		public abstract units.AttChangeBillBI GetAttChangeBillBI();
		public abstract units.ChangeAfterDetailBI GetChangeAfterDetailBI();
		public abstract units.ChangeBeforeDetailBI GetChangeBeforeDetailBI();
		public abstract units.AttChangeEmployeeBI GetAttChangeEmployeeBI();
		public abstract units.AttOvertimeBillBI GetAttOvertimeBillBI();
		public abstract units.OvertimeTypeBI GetOvertimeTypeBI();
		public abstract units.HolidayBI GetHolidayBI();
		public abstract units.AttUserInfoBI GetAttUserInfoBI();
		public abstract units.AttFingerPrintBI GetAttFingerPrintBI();
		public abstract units.ConsumeMachineBI GetConsumeMachineBI();
		public abstract units.ChargeRecordBI GetChargeRecordBI();
		public abstract units.ConsumeRecordBI GetConsumeRecordBI();
		public abstract units.LostCardBI GetLostCardBI();
		public abstract units.IssueMachineBI GetIssueMachineBI();
		public abstract units.DeptShiftBI GetDeptShiftBI();

		/// <summary>
		/// The overloads differ by where the driver's settings come from: none (returns whatever is
		/// current), a stored machine id, or explicit connection parameters.
		/// </summary>
		public abstract att.business.function.IMachineControl GetMachineControl();
		public abstract att.business.function.IMachineControl GetMachineControl(string machineid);
		/// <summary>
		/// 根据设备的各项参数获取设备通讯对象
		/// </summary>
		/// <param name="spec">设备机型</param>
		/// <param name="sdktype">设备的SDKType</param>
		/// <param name="connecttype">通讯方式</param>
		/// <param name="ipaddress">IP地址</param>
		/// <param name="machineno">设备号</param>
		/// <param name="ipport">端口号</param>
		/// <param name="baudrate">波特率</param>
		/// <param name="commpassword">通讯密码</param>
		/// <returns></returns>
		public abstract att.business.function.IMachineControl GetMachineControl(string spec, 
			string sdktype, string connecttype, string ipaddress, int machineno, string ipport, 
			string baudrate, string commpassword);
		public abstract att.business.function.IIssueControl GetIssueControl(string machineid);
		public abstract att.business.function.IConsumeControl GetConsumeControl(string machineid);

		/// <summary>
		/// 获取BO工厂
		/// </summary>
		public static ABOFactory BOFactory
		{
			get
			{
				// The database-backed default is created lazily, only when nothing was assigned
				// before the first read.
				if (bofactory == null)
				{
					bofactory = new DBBOFactory();
				}
				return bofactory;
			}
			set
			{
				// Assigning null makes the next read create a fresh DBBOFactory.
				bofactory = value;
			}
		}

		/// <summary>
		/// Static, so all callers share it. DBBOFactory keeps its cached machine driver as instance
		/// state, so replacing this instance also discards that cache.
		/// </summary>
		private static ABOFactory bofactory = null;
	}
}
