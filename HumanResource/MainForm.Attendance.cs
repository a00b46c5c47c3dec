/*
 * Registers the screens of the attendance and consumption subsystems on the main form. Each entry
 * gives a subsystem name, a module name, an optional caption and a delegate that creates the form.
 * The delegates are not run here, so no form is built until a delegate is called. Several entries
 * share one module name and are told apart only by the extra caption string.
 */
using System.Windows.Forms;
using HumanResource.Util;

namespace HumanResource
{
	/// <summary>
	/// 员工考勤子系统和员工消费子系统的功能（att）
	/// </summary>
	public partial class MainForm
	{
		partial void AddAttendanceScreens()
		{
			// The subsystem name is kept in a local so every entry of the group passes the same
			// value.
			string att = SubSystems.ATTMANAGEMENT;
			AddScreen(att, ModuleNames.ATTMACHINE, delegate { return new att.config.MachineMainForm(); }, false);
			// This is the second ATTMACHINE entry; the caption separates it from the machine list
			// above.
			AddScreen(att, ModuleNames.ATTMACHINE, "发送考勤机信息", delegate { return new att.config.AttMessageUploadForm(); }, true);
			AddScreen(att, ModuleNames.ATTSHIFT, delegate { return new att.config.ShiftMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTCLASSTIME, delegate { return new att.config.ClassTimeMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTPARAM, delegate { return new att.config.AttParamMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTEMPLOYEESHIFT, delegate { return new att.config.EmployeeShiftMainForm(); }, true);
			AddScreen(att, ModuleNames.ATTUSERINFO, delegate { return new att.data.AttUserInfoMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTFINGERPRINT, delegate { return new att.data.AttFingerPrintMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTRECORD, delegate { return new att.data.CheckRecordMainForm(); }, false);
			// ATTRECORD also has two entries: the record list, and this captioned one for
			// generating punch data.
			AddScreen(att, ModuleNames.ATTRECORD, "产生打卡数据", delegate { return new att.config.AttRecordGenerateForm(); }, true);
			AddScreen(att, ModuleNames.ATTAUTORETRIEVE, delegate { return new att.data.CheckRecordRetrieveForm(); }, true);
			AddScreen(att, ModuleNames.ATTDAILYREPORT, delegate { return new att.data.DailyReportMainForm1(); }, false);
			// The daily and monthly reports each pair a report screen with a captioned
			// item-management screen under the same module name.
			AddScreen(att, ModuleNames.ATTDAILYREPORT, "考勤日报项目管理", delegate { return new att.data.DailyReportItemMainForm(); }, true);
			AddScreen(att, ModuleNames.ATTMONTHREPORT, delegate { return new att.data.MonthReportMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTMONTHREPORT, "考勤月报项目管理", delegate { return new att.data.MonthReportItemMainForm(); }, true);
			AddScreen(att, ModuleNames.ATTLEAVEBILL, delegate { return new att.apply.LeaveBillMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTOVERTIMEBILL, delegate { return new att.apply.OvertimeBillMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTCHANGEBILL, delegate { return new att.apply.ChangeBillMainForm(); }, false);
			AddScreen(att, ModuleNames.ATTADDCHECKBILL, delegate { return new att.apply.AddcheckBillMainForm(); }, false);

			// The consumption group follows the same pattern under its own subsystem name.
			string consume = SubSystems.CONSUME;
			AddScreen(consume, ModuleNames.CONSUMEMACHINE, delegate { return new att.consume.ConsumeMachineMainForm(); }, false);
			AddScreen(consume, ModuleNames.ISSUEMACHINE, delegate { return new att.consume.IssueMachineMainForm(); }, false);
			// Three entries share CONSUMEUSER, each with its own caption.
			AddScreen(consume, ModuleNames.CONSUMEUSER, "上传消费用户", delegate { return new att.consume.ConsumeUserInfoUploadForm(); }, true);
			AddScreen(consume, ModuleNames.CONSUMEUSER, "下载消费用户", delegate { return new att.consume.ConsumeUserInfoDownloadForm(); }, true);
			AddScreen(consume, ModuleNames.CONSUMEUSER, "夜宵人员自动上传程序", delegate { return new att.consume.NightClassConsumeForm(); }, false);
			AddScreen(consume, ModuleNames.CONSUMECHARGE, delegate { return new att.consume.ChargeMainForm(); }, false);
			AddScreen(consume, ModuleNames.CONSUMELOSE, delegate { return new att.consume.LostMainForm(); }, false);
			// CONSUMERECORD has two captioned entries: record collection and Excel import.
			AddScreen(consume, ModuleNames.CONSUMERECORD, "采集消费记录", delegate { return new att.consume.ConsumeRecordRetrieveForm(); }, true);
			AddScreen(consume, ModuleNames.CONSUMERECORD, "Excel报表导入", delegate { return new att.consume.ConsumeRecordImportForm(); }, true);
			AddScreen(consume, ModuleNames.CONSUMESTAT, delegate { return new att.consume.ConsumeReportMainForm(); }, false);
		}
	}
}
