/*
 * Implements the factory against the database. Each business accessor returns a new BO; the daily
 * report, month report, add-check and leave accessors use Extend subclasses. The driver accessors
 * load a machine record, map its SDKTYPE string to a control class and copy its connection
 * settings into that class. Attendance drivers are cached in _machinecontrol alongside _machineid,
 * and a connected previous driver is disconnected before it is replaced. Issue and consume
 * controls are built fresh on every call. Numeric settings stored as strings go through int.Parse,
 * which throws on non-numeric text.
 */
using att.business.bi;
using att.business.bo;
using att.business.function;

namespace att.business
{
	/// <summary>
	/// 业务对象工厂（BO工厂）实现接口 
	/// </summary>
	public class DBBOFactory : ABOFactory
	{
		#region 定义各Customer Object
		/// <summary>
		/// Every accessor constructs a new object per call, so properties set on one BO (such as
		/// IDValue) are not visible to other callers.
		/// </summary>
		public override MonthConfigBI GetMonthConfigBI()
		{
			return new MonthConfigBO();
		}
		public override AttMachineBI GetAttMachineBI()
		{
			return new AttMachineBO();
		}
		public override AttClassBI GetAttClassBI()
		{
			return new AttClassBO();
		}
		public override AttParamBI GetAttParamBI()
		{
			return new AttParamBO();
		}
		public override ShiftBI GetShiftBI()
		{
			return new ShiftBO();
		}
		public override ShiftDetailBI GetShiftDetailBI()
		{
			return new ShiftDetailBO();
		}
		public override EmployeeShiftBI GetEmployeeShiftBI()
		{
			return new EmployeeShiftBO();
		}
		public override TempShiftBI GetTempShiftBI()
		{
			return new TempShiftBO();
		}
		public override AttRecordBI GetAttRecordBI()
		{
			return new AttRecordBO();
		}
		public override AttRawRecordBI GetAttRawRecordBI()
		{
			return new AttRawRecordBO();
		}
		public override AttDailyReportBI GetAttDailyReportBI()
		{
			// Returns the Extend subclass, so callers holding AttDailyReportBI get its overrides.
			return new ExtendAttDailyReportBO();
		}
		public override DailyReportItemBI GetDailyReportItemBI()
		{
			return new DailyReportItemBO();
		}
		public override AttMonthReportBI GetAttMonthReportBI()
		{
			return new ExtendAttMonthReportBO();
		}
		public override MonthReportItemBI GetMonthReportItemBI()
		{
			return new MonthReportItemBO();
		}
		public override AddCheckBillBI GetAddCheckBillBI()
		{
			return new ExtendAddCheckBillBO();
		}
		public override AttLeaveBillBI GetAttLeaveBillBI()
		{
			return new ExtendAttLeaveBillBO();
		}
		public override AttLeaveTypeBI GetAttLeaveTypeBI()
		{
			return new AttLeaveTypeBO();
		}
		public override AttChangeBillBI GetAttChangeBillBI()
		{
			return new AttChangeBillBO();
		}
		public override ChangeAfterDetailBI GetChangeAfterDetailBI()
		{
			return new ChangeAfterDetailBO();
		}
		public override ChangeBeforeDetailBI GetChangeBeforeDetailBI()
		{
			return new ChangeBeforeDetailBO();
		}
		public override AttChangeEmployeeBI GetAttChangeEmployeeBI()
		{
			return new AttChangeEmployeeBO();
		}
		public override AttOvertimeBillBI GetAttOvertimeBillBI()
		{
			return new AttOvertimeBillBO();
		}
		public override OvertimeTypeBI GetOvertimeTypeBI()
		{
			return new OvertimeTypeBO();
		}
		public override HolidayBI GetHolidayBI()
		{
			return new HolidayBO();
		}
		public override AttUserInfoBI GetAttUserInfoBI()
		{
			return new AttUserInfoBO();
		}
		public override AttFingerPrintBI GetAttFingerPrintBI()
		{
			return new AttFingerPrintBO();
		}
		public override ConsumeMachineBI GetConsumeMachineBI()
		{
			return new ConsumeMachineBO();
		}
		public override ChargeRecordBI GetChargeRecordBI()
		{
			return new ChargeRecordBO();
		}
		public override ConsumeRecordBI GetConsumeRecordBI()
		{
			return new ConsumeRecordBO();
		}
		public override LostCardBI GetLostCardBI()
		{
			return new LostCardBO();
		}
		public override IssueMachineBI GetIssueMachineBI() 
		{
			return new IssueMachineBO();
		}
		public override DeptShiftBI GetDeptShiftBI()
		{
			return new DeptShiftBO();
		}
		#endregion

		/// <summary>
		/// Does not connect or look anything up. It returns the driver left by the last overload
		/// call, or null if none ran or the last lookup failed.
		/// </summary>
		public override IMachineControl GetMachineControl()
		{
			return _machinecontrol;
		}

		public override IMachineControl GetMachineControl(string machineid)
		{
			// A cache hit needs both the same id and a live connection. Example: two calls with
			// "3" while connected return the same object; if that driver has disconnected, the
			// second call rebuilds it from the database instead of reconnecting.
			if (_machineid == machineid && _machinecontrol != null && _machinecontrol.IsConnected)
			{
				return _machinecontrol;
			}
			// Closes the previous device session before the field is overwritten, so the replaced
			// driver is not left connected.
			if (_machinecontrol != null && _machinecontrol.IsConnected)
			{
				_machinecontrol.Disconnect();
			}
			// The id is recorded before the lookup and the previous driver is dropped, so if
			// Retrieve fails null is returned.
			_machineid = machineid;
			_machinecontrol = null;
			// Loads the machine row by id through a fresh AttMachineBO. If Retrieve returns false,
			// _machinecontrol stays null.
			AttMachineBI attmachine = GetAttMachineBI();
			attmachine.IDValue = machineid;
			if (attmachine.Retrieve())
			{		
				// Chooses the driver class from SDKTYPE; ZK10 and ZKNEW share ZKMachineControl.
				if (attmachine.SDKTYPE == SDKType.ETIER)
				{
                    _machinecontrol = new EtierControl();
				}
                else if (attmachine.SDKTYPE == SDKType.ETIER3000)
                {
                    _machinecontrol = new ExEtierControl();
                }
                else if (attmachine.SDKTYPE == SDKType.ZKOLD)
				{
                    _machinecontrol = new ZKOldMachineControl();
				}
                else if (attmachine.SDKTYPE == SDKType.ZK10 || attmachine.SDKTYPE == SDKType.ZKNEW)
                {
                    _machinecontrol = new ZKMachineControl();
                }
                else if (attmachine.SDKTYPE == SDKType.BELDEVIASDK)
                {
                    _machinecontrol = new BeldeViaAttControl();
                }
                else if (attmachine.SDKTYPE == SDKType.HANVON)
                {
                    _machinecontrol = new HanvonAttControl();
                }
				else
				{
                    // An unrecognised or empty SDKTYPE falls back to EtierControl rather than
                    // null.
                    _machinecontrol = new EtierControl();
				}
				// ATTMACHINENO must parse as an int. If parsing throws, _machineid has already
				// changed and _machinecontrol holds a partly configured driver.
				_machinecontrol.MachineNumber = int.Parse(attmachine.ATTMACHINENO);
				_machinecontrol.ConnectType = attmachine.CONNECTTYPE;
				_machinecontrol.IPAddress = attmachine.IPADDRESS;
				// Null, empty or "0" means not set, and the driver keeps its own default. Example:
				// "8000" sets IPPort to 8000, while "" or "0" leaves it untouched. Baud rate and
				// password follow the same rule.
				if (attmachine.IPPORT != null && attmachine.IPPORT.Length > 0 && attmachine.IPPORT != "0")
				{
					_machinecontrol.IPPort = int.Parse(attmachine.IPPORT);
				}
				if (attmachine.BAUDRATE != null && attmachine.BAUDRATE.Length > 0 && attmachine.BAUDRATE != "0")
				{
					_machinecontrol.Baudrate = int.Parse(attmachine.BAUDRATE);
				}
				if (attmachine.COMMPWD != null && attmachine.COMMPWD.Length > 0 && attmachine.COMMPWD != "0")
				{
					_machinecontrol.CommPassword = int.Parse(attmachine.COMMPWD);
				}

			}
			return _machinecontrol;
		}

		/// <summary>
		/// Builds a driver from the given values without reading the database, always replacing the
		/// cached one.
		/// </summary>
		public override att.business.function.IMachineControl GetMachineControl(string spec, 
			string sdktype, string connecttype, string ipaddress, int machineno, string ipport, 
			string baudrate, string commpwd)
		{
			// As in the id-based overload, the old session is closed before the field is
			// overwritten.
			if (_machinecontrol != null && _machinecontrol.IsConnected)
			{
				_machinecontrol.Disconnect();
			}

			// Clearing the id means a later id-based call cannot match the cache, even for a
			// machine used before, and will rebuild from the database.
			_machineid = null;
            if (sdktype == SDKType.ETIER)
            {
                _machinecontrol = new EtierControl();
            }
            else if (sdktype == SDKType.ETIER3000)
            {
                _machinecontrol = new ExEtierControl();
            }
            else if (sdktype == SDKType.ZKOLD)
            {
                _machinecontrol = new ZKOldMachineControl();
            }
            else if (sdktype == SDKType.ZK10 || sdktype == SDKType.ZKNEW)
            {
                _machinecontrol = new ZKMachineControl();
            }
            else if (sdktype == SDKType.BELDEVIASDK)
            {
                _machinecontrol = new BeldeViaAttControl();
            }
            else if (sdktype == SDKType.HANVON)
            {
                _machinecontrol = new HanvonAttControl();
            }
            else
            {
                _machinecontrol = new EtierControl();
            }

			// MachineNumber is set last from the int argument, so unlike the id-based path it
			// needs no parsing.
			_machinecontrol.ConnectType = connecttype;
			_machinecontrol.IPAddress = ipaddress;
			if(ipport != null && ipport.Length > 0 && ipport != "0")
			{
				_machinecontrol.IPPort = int.Parse(ipport);
			}
			if(baudrate != null && baudrate.Length > 0 && baudrate != "0")
			{
				_machinecontrol.Baudrate = int.Parse(baudrate);
			}
			if(commpwd != null && commpwd.Length > 0 && commpwd != "0")
			{
				_machinecontrol.CommPassword = int.Parse(commpwd);
			}
			_machinecontrol.MachineNumber = machineno;

            return _machinecontrol;
    	}

		/// <summary>
		/// Only BELDEVIAISSUESDK and KEMIISSUESDK are recognised. Any other SDKTYPE, or a failed
		/// Retrieve, returns null. Port, baud rate and password are not applied to issue controls.
		/// </summary>
		public override att.business.function.IIssueControl GetIssueControl(string machineid) 
		{
			IssueMachineBI machinebi = GetIssueMachineBI();
			machinebi.IDValue = machineid;
			att.business.function.IIssueControl ic = null;
			if (machinebi.Retrieve())
			{
				if (machinebi.SDKTYPE == SDKType.BELDEVIAISSUESDK)
				{
					ic = new att.business.function.BeldeViaIssueControl();
					ic.MachineNumber = int.Parse(machinebi.MACHINENO);
					ic.ConnectType = machinebi.CONNECTTYPE;
					ic.IPAddress = machinebi.IPADDRESS;
				} 
				else if (machinebi.SDKTYPE == SDKType.KEMIISSUESDK)
				{
					ic = new KemiIssueControl();
					ic.MachineNumber = int.Parse(machinebi.MACHINENO);
					ic.ConnectType = machinebi.CONNECTTYPE;
					ic.IPAddress = machinebi.IPADDRESS;
				}
			}
			return ic;
		}

		/// <summary>
		/// Unlike issue controls, an unrecognised SDKTYPE falls back to EtierAttConsumeControl, so
		/// null is returned only when Retrieve fails.
		/// </summary>
		public override att.business.function.IConsumeControl GetConsumeControl(string machineid)
		{
			ConsumeMachineBI machinebi = GetConsumeMachineBI();
			machinebi.IDValue = machineid;
			IConsumeControl cc = null;
			if (machinebi.Retrieve())
			{
                if (machinebi.SDKTYPE == SDKType.BELDEVIACONSUMESDK)
                {
                    cc = new att.business.function.BeldeViaConsumeControl();
                }
				else if (machinebi.SDKTYPE == SDKType.ZKATTCONSUMESDK)
				{
					cc = new GardeRenConsumeControl();
				}
				else if (machinebi.SDKTYPE == SDKType.ZK10ATTCONSUMESDK)
				{
					cc = new GardeRen10ConsumeControl();
				}
				else
				{
					cc = new EtierAttConsumeControl();
				}
				// MACHINENO must parse as an int. Port, baud rate and password use the same null,
				// empty or "0" skip rule as attendance drivers.
				cc.MachineNumber = int.Parse(machinebi.MACHINENO);
				cc.ConnectType = machinebi.CONNECTTYPE;
				cc.IPAddress = machinebi.IPADDRESS;
				if (machinebi.IPPORT != null && machinebi.IPPORT.Length > 0 && machinebi.IPPORT != "0")
				{
					cc.IPPort = int.Parse(machinebi.IPPORT);
				}
				if (machinebi.BAUDRATE != null && machinebi.BAUDRATE.Length > 0 && machinebi.BAUDRATE != "0")
				{
					cc.Baudrate = int.Parse(machinebi.BAUDRATE);
				}
				if (machinebi.COMMPWD != null && machinebi.COMMPWD.Length > 0 && machinebi.COMMPWD != "0")
				{
					cc.CommPassword = int.Parse(machinebi.COMMPWD);
				}
			}
			return cc;
		}

		/// <summary>
		/// Shared by all three GetMachineControl overloads, and holds at most one attendance driver
		/// at a time.
		/// </summary>
		private att.business.function.IMachineControl _machinecontrol = null;
		/// <summary>
		/// Id of the machine _machinecontrol was built for. It is null after the explicit-parameter
		/// overload, which disables cache hits.
		/// </summary>
		private string _machineid = null;
	}
}
