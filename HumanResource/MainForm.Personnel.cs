/*
 * Registers the personnel-side screens on the main form: system setup, organisation, employee
 * records, base data, logistics, training, recruiting and the recruit-audit flow. Each entry
 * passes a subsystem, a module constant or literal caption, and a delegate that builds the form
 * only when called. Most delegates simply construct a form, a few set a property first, and the
 * department one runs a picker before building anything. AddTypeConfig and AddCustomTable register
 * whole families of base-data screens that share one form class and differ only in the values they
 * pass.
 */
using System.Windows.Forms;
using HumanResource.Util;

namespace HumanResource
{
	/// <summary>
	/// 人事、后勤、培训、招聘、文档和系统维护的功能（HumanResourceUI）
	/// </summary>
	public partial class MainForm
	{
		partial void AddPersonnelScreens()
		{
			// 系统配置管理
			AddScreen(SubSystems.SystemConfig, "人事数据库配置", delegate { return new HumanResource.DBConfigForm(); }, true);
			// Some entries in this block pass a literal caption in the place where others pass a
			// ModuleNames constant.
			AddScreen(SubSystems.SystemConfig, ModuleNames.DataOperation, delegate { return new DBLoginFrm(); }, true);
			AddScreen(SubSystems.SystemConfig, ModuleNames.UserRoleManager, delegate { return new UserRoleMainUI(); }, true);
			// This screen comes from PrivilegeMainUI.CreateInstance rather than a constructor,
			// called again each time the delegate runs.
			AddScreen(SubSystems.SystemConfig, ModuleNames.PrivilegeManager, delegate { return PrivilegeMainUI.CreateInstance(); }, false);
			AddScreen(SubSystems.SystemConfig, "报表配置", delegate { return new HumanResource.report.ReportConfigForm(); }, false);

			// 组织结构管理
			AddScreen(SubSystems.OrgFramework, ModuleNames.CompanyDutyInfo, delegate { return new PositionConfigForm(); }, true);
			// The delegate opens SelectDepartmentForm at the root department first. A cancelled
			// pick makes it return null instead of a form; otherwise the picker's DeptID goes to a
			// new DeptPositionModifyForm.
			AddScreen(SubSystems.OrgFramework, ModuleNames.DeptInfo, delegate
			{
				SelectDepartmentForm dept = new SelectDepartmentForm();
				dept.DeptID = etier.business.util.Department.ROOTID;
				// ShowDialog(this) makes the picker modal to the main form.
				if (dept.ShowDialog(this) != DialogResult.OK)
					return null;
				DeptPositionModifyForm form = new DeptPositionModifyForm();
				form.DeptID = dept.DeptID;
				return form;
			}, true);
			AddScreen(SubSystems.OrgFramework, "组织结构图", delegate { return new OrgChartForm(); }, false);

			// 人事档案管理
			AddScreen(SubSystems.employeeModule, ModuleNames.employeeInfoUI, delegate { return new EmployeeInfoUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.DimissionEmployee, delegate { return new DimissionEmployeeMainUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.transferUI, delegate { return new TransferMainUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.contractUI, delegate { return new ContractMainUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.FAMILYMEMBER, delegate { return new FamilyMemberMainUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.educationUI, delegate { return new EducationMainUI(); }, false);
			AddScreen(SubSystems.employeeModule, ModuleNames.workExperienceUI, delegate { return new WorkExperienceMainUI(); }, true);
			AddScreen(SubSystems.employeeModule, ModuleNames.trainingUI, delegate { return new TrainingMainUI(); }, true);
			AddScreen(SubSystems.employeeModule, ModuleNames.AssociateDocumentQuery, delegate { return new AssociateDocumentMainUI(); }, false);
			// The new form gets its statistics title before it is handed back.
			AddScreen(SubSystems.employeeModule, ModuleNames.EmployeeStatAnalyse, delegate
			{
				EmployeeAnalyseForm form = new EmployeeAnalyseForm();
				form.StaticsticsName = "员工信息统计";
				return form;
			}, true);
			// Fully qualified, because this form lives in the HumanResource.employee namespace.
			AddScreen(SubSystems.employeeModule, ModuleNames.EMPLOYEEHISTORY, delegate { return new HumanResource.employee.HistoryAnalyseForm(); }, false);

			// 基础信息设置
			AddTypeConfig(ModuleNames.TITLECONFIG, KindName.TITLE);
			AddTypeConfig(ModuleNames.EMPLOYEETYPE, KindName.POSITIONTYPE);
			AddTypeConfig(ModuleNames.EduConfig, KindName.DEGREE);
			AddTypeConfig(ModuleNames.ContractConfig, KindName.CONTRACT);
			AddTypeConfig(ModuleNames.PeoplesConfig, KindName.Nation);
			AddTypeConfig(ModuleNames.CourseConfig, KindName.CoursesName);
			AddScreen(SubSystems.BaseInfoConfig, ModuleNames.AreaConfig, delegate { return new LocalConfigForm(); }, true);
			AddScreen(SubSystems.BaseInfoConfig, ModuleNames.RULEDOCUMENT, delegate { return new RuleDocumentMainForm(); }, false);
			AddScreen(SubSystems.BaseInfoConfig, ModuleNames.ProductConfig, delegate { return new ProductModifyForm(); }, true);
			AddScreen(SubSystems.BaseInfoConfig, ModuleNames.ProcedureConfig, delegate { return new WorkProcedureForm(); }, true);
			// Three custom tables share CustomTableMainUI and are told apart by the module name
			// and the ParamName value passed as the table name.
			AddCustomTable(ModuleNames.CUSTOMTABLE1, ParamName.CUSTOMTABLE1);
			AddCustomTable(ModuleNames.CUSTOMTABLE2, ParamName.CUSTOMTABLE2);
			AddCustomTable(ModuleNames.CUSTOMTABLE3, ParamName.CUSTOMTABLE3);

			// 员工后勤管理
			AddScreen(SubSystems.LogisticsManager, ModuleNames.EmployeeBedManager, delegate { return new DormitoryEmployeeForm(); }, true);
			AddScreen(SubSystems.LogisticsManager, ModuleNames.EmployeeBedQuery, delegate { return new DormitoryQueryMainUI(); }, false);
			AddScreen(SubSystems.LogisticsManager, ModuleNames.EmployeeBedHistory, delegate { return new DormitoryHistoryQueryMainUI(); }, false);
			AddScreen(SubSystems.LogisticsManager, ModuleNames.EMPLOYEEFEESMANAGEMENT, delegate { return new RoomFeesQueryMainUI(); }, false);
			AddScreen(SubSystems.LogisticsManager, ModuleNames.ResDrawOrder, delegate { return new RecBorrowMainUI(); }, true);
			AddScreen(SubSystems.LogisticsManager, ModuleNames.ResDrawQuery, delegate { return new RecQueryMainUI(); }, true);

			// 员工培训管理
			AddScreen(SubSystems.TRAINING, ModuleNames.COURSE, delegate { return new CourseMainForm(); }, false);
			AddScreen(SubSystems.TRAINING, ModuleNames.TEACHER, delegate { return new TeacherMainForm(); }, false);
			AddScreen(SubSystems.TRAINING, ModuleNames.TRAININGPLAN, delegate { return new TrainingPlanMainUI(); }, false);
			AddScreen(SubSystems.TRAINING, ModuleNames.TRAININGEXECUTE, delegate { return new TrainingPlanExecuteMainUI(); }, false);

			// 人员招聘管理、人事流程管理
			AddScreen(SubSystems.EmployeeRecruit, ModuleNames.RECRUITLIST, delegate { return new RecruitListMainForm(); }, false);
			AddScreen(SubSystems.EmployeeRecruit, ModuleNames.RESUMELIB, delegate { return new ResumeLibMainForm(); }, false);
			// The recruit-audit screen is registered under FLOWMANAGER, not EmployeeRecruit.
			AddScreen(SubSystems.FLOWMANAGER, ModuleNames.RECRUITAUDIT, delegate { return new FlowApp.RecruitAuditMainForm(); }, false);
		}

		private void AddTypeConfig(string modulename, string kindname)
		{
			// Each call's kindname parameter is captured by its own delegate. So the TITLECONFIG
			// entry always builds a form with KindName.TITLE, even though all six entries share
			// this code.
			AddScreen(SubSystems.BaseInfoConfig, modulename, delegate
			{
				TypeConfigForm form = new TypeConfigForm();
				form.KindName = kindname;
				return form;
			}, false);
		}

		private void AddCustomTable(string modulename, string tablename)
		{
			// The delegate captures both parameters of this call. The module name is used twice:
			// once to register the screen and once on the form itself.
			AddScreen(SubSystems.BaseInfoConfig, modulename, delegate
			{
				CustomTableMainUI form = new CustomTableMainUI();
				form.ModuleName = modulename;
				form.TableName = tablename;
				return form;
			}, false);
		}
	}
}
