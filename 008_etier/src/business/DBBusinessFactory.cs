/*
 * Maps each business interface of the etier framework to its database business object. Every
 * Create method overrides ABusinessFactory and returns a new instance of the matching
 * etier.business.bo class, so callers working through the abstract factory get database
 * implementations without naming them. The factory keeps no state of its own.
 */
namespace etier.business
{
	/// <summary>
	/// The factory ABusinessFactory.BusinessFactory hands out: each business interface is
	/// created as the business object of the database (etier.business.bo) that implements it.
	/// </summary>
	public class DBBusinessFactory : ABusinessFactory
	{
		/// <summary>
		/// Holds no fields, so every Create method works without any setup.
		/// </summary>
		public DBBusinessFactory()
		{
		}

		public override etier.business.bi.LoginBI CreateAppLoginBI()
		{
			// Each Create method builds a new object on every call and nothing is cached. Callers
			// that need one shared instance must keep it themselves.
			return new etier.business.bo.LoginBO();
		}

		public override etier.business.bi.TypeBI CreateTypeBI()
		{
			return new etier.business.bo.TypeBO();
		}

		public override etier.business.bi.KindBI CreateKindBI()
		{
			return new etier.business.bo.KindBO();
		}

		public override etier.business.bi.QueryNodeBI CreateQueryNodeBI()
		{
			return new etier.business.bo.QueryNodeBO();
		}

		/// <summary>
		/// Department data is split across this object, ParentDeptsBO and OrgLevelBO, and each of
		/// these is created independently.
		/// </summary>
		public override etier.business.bi.DepartmentBI CreateDepartmentBI()
		{
			return new etier.business.bo.DepartmentBO();
		}

		public override etier.business.bi.IDCardParserBI CreateIDCardParserBI()
		{
			return new etier.business.bo.IDCardParserBO();
		}

		public override etier.business.bi.ImportExportBI CreateImportExportBI()
		{
			return new etier.business.bo.ImportExportBO();
		}

		public override etier.business.bi.UserBI CreateUserBI()
		{
			return new etier.business.bo.UserBO();
		}

		/// <summary>
		/// Module, role and process, and the role-to-process and role-to-module links, each get
		/// their own object; this factory does nothing to tie them together.
		/// </summary>
		public override etier.business.bi.ModuleBI CreateModuleBI()
		{
			return new etier.business.bo.ModuleBO();
		}

		public override etier.business.bi.RoleBI CreateRoleBI()
		{
			return new etier.business.bo.RoleBO();
		}

		public override etier.business.bi.ProcessBI CreateProcessBI()
		{
			return new etier.business.bo.ProcessBO();
		}

		public override etier.business.bi.RoleProcessBI CreateRoleProcessBI()
		{
			return new etier.business.bo.RoleProcessBO();
		}

		public override etier.business.bi.RoleModuleBI CreateRoleModuleBI()
		{
			return new etier.business.bo.RoleModuleBO();
		}

		/// <summary>
		/// Province, city, county and location config are created independently, and the factory
		/// passes nothing between them.
		/// </summary>
		public override etier.business.bi.ProvinceBI CreateProvinceBI()
		{
			return new etier.business.bo.ProvinceBO();
		}

		public override etier.business.bi.CityBI CreateCityBI()
		{
			return new etier.business.bo.CityBO();
		}

		public override etier.business.bi.CountyBI CreateCountyBI()
		{
			return new etier.business.bo.CountyBO();
		}

		public override etier.business.bi.LocationConfigBI CreateLocationConfigBI()
		{
			return new etier.business.bo.LocationConfigBO();
		}

		public override etier.business.bi.SystemParamBI CreateSystemParamBI()
		{
			return new etier.business.bo.SystemParamBO();
		}

		/// <summary>
		/// The workflow group runs from here through CreateFlowObjectBI: flow, activity, status,
		/// role activity, flow log and flow object.
		/// </summary>
		public override etier.business.bi.FlowBI CreateFlowBI()
		{
			return new etier.business.bo.FlowBO();
		}

		public override etier.business.bi.ActivityBI CreateActivityBI()
		{
			return new etier.business.bo.ActivityBO();
		}

		public override etier.business.bi.StatusBI CreateStatusBI()
		{
			return new etier.business.bo.StatusBO();
		}

		public override etier.business.bi.Role_activityBI CreateRole_activityBI()
		{
			return new etier.business.bo.Role_activityBO();
		}

		public override etier.business.bi.FlowlogBI CreateFlowlogBI()
		{
			return new etier.business.bo.FlowlogBO();
		}

		public override etier.business.bi.FlowObjectBI CreateFlowObjectBI()
		{
			return new etier.business.bo.FlowObjectBO();
		}

		public override etier.business.bi.ParentDeptsBI CreateParentDeptsBI()
		{
			return new etier.business.bo.ParentDeptsBO();
		}

		public override etier.business.bi.OrgLevelBI CreateOrgLevelBI()
		{
			return new etier.business.bo.OrgLevelBO();
		}

		/// <summary>
		/// The file object comes first, then the link objects that join files to flows and to flow
		/// objects.
		/// </summary>
		public override etier.business.bi.FileBI CreateFileBI()
		{
			return new etier.business.bo.FileBO();
		}

		public override etier.business.bi.Flow_FileBI CreateFlow_FileBI()
		{
			return new etier.business.bo.Flow_FileBO();
		}

		public override etier.business.bi.FlowObject_FileBI CreateFlowObject_FileBI()
		{
			return new etier.business.bo.FlowObject_FileBO();
		}

		public override etier.business.bi.DBColumnBI CreateDBColumnBI()
		{
			return new etier.business.bo.DBColumnBO();
		}

		public override etier.business.bi.DBObjectBI CreateDBObjectBI()
		{
			return new etier.business.bo.DBObjectBO();
		}

		/// <summary>
		/// Version, software and update-file objects are plain new instances, like all the others.
		/// </summary>
		public override etier.business.bi.VersionBI CreateVersionBI()
		{
			return new etier.business.bo.VersionBO();
		}

		public override etier.business.bi.SoftBI CreateSoftBI()
		{
			return new etier.business.bo.SoftBO();
		}

		public override etier.business.bi.UpdateFileBI CreateUpdateFileBI()
		{
			return new etier.business.bo.UpdateFileBO();
		}

		/// <summary>
		/// Operation log and database log are distinct interfaces, each backed by its own business
		/// object.
		/// </summary>
		public override etier.business.bi.OperateLogBI CreateOperateLogBI()
		{
			return new etier.business.bo.OperateLogBO();
		}

		public override etier.business.bi.DBLogBI CreateDBLogBI()
		{
			return new etier.business.bo.DBLogBO();
		}

		public override etier.business.bi.UserParamBI CreateUserParamBI()
		{
			return new etier.business.bo.UserParamBO();
		}

		/// <summary>
		/// The report group covers modules, templates and the parameters of each, followed by
		/// column groups.
		/// </summary>
		public override etier.business.bi.ReportModuleBI CreateReportModuleBI()
		{
			return new etier.business.bo.ReportModuleBO();
		}

		public override etier.business.bi.ReportTemplateBI CreateReportTemplateBI()
		{
			return new etier.business.bo.ReportTemplateBO();
		}

		public override etier.business.bi.RModuleParamsBI CreateRModuleParamsBI()
		{
			return new etier.business.bo.RModuleParamsBO();
		}

		public override etier.business.bi.RTempParamsBI CreateRTempParamsBI()
		{
			return new etier.business.bo.RTempParamsBO();
		}

		public override etier.business.bi.ColumnGroupBI CreateColumnGroupBI()
		{
			return new etier.business.bo.ColumnGroupBO();
		}
	}
}
