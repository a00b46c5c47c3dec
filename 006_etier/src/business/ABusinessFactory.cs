/*
 * Gives callers one shared factory for business-interface objects and declares the methods that
 * create them. The static BusinessFactory property builds a DBBusinessFactory the first time it is
 * read and returns that same object on every later read, so all callers share whatever state it
 * holds. Each abstract Create method returns one business interface type, and the concrete
 * subclass chooses the class behind it.
 */
using etier.db;
using etier.business.util;

namespace etier.business
{
	public abstract class ABusinessFactory
	{
		/// <summary>
		/// Protected so that only subclasses, such as the one built in BusinessFactory, can be
		/// instantiated.
		/// </summary>
		protected ABusinessFactory()
		{
		}		

		/// <summary>
		/// 一个工厂实例（单件模式）
		/// </summary>
		private static ABusinessFactory businessfactory=null;

		/// <summary>
		/// 获得一个工厂实例（抽象工厂方法）
		/// </summary>
		public static ABusinessFactory BusinessFactory
		{
			get{
				// The field starts null, so only the first read creates the instance and every
				// later read returns the cached one.
				if(businessfactory==null)
				{						
					// The concrete factory type is fixed here, so switching every caller to
					// another implementation means changing only this line.
					businessfactory=new etier.business.DBBusinessFactory();					
				}
				return businessfactory;
			}
		}
		/// <summary>
		/// Each method returns a business interface rather than a class, so callers depend only on
		/// the bi types and a subclass may return any implementation of them.
		/// </summary>
		public abstract etier.business.bi.LoginBI CreateAppLoginBI();
		public abstract etier.business.bi.TypeBI CreateTypeBI();
		public abstract etier.business.bi.KindBI CreateKindBI();
		public abstract etier.business.bi.QueryNodeBI CreateQueryNodeBI();
		public abstract etier.business.bi.DepartmentBI CreateDepartmentBI();
		public abstract etier.business.bi.IDCardParserBI CreateIDCardParserBI();
		public abstract etier.business.bi.ImportExportBI CreateImportExportBI();
		public abstract etier.business.bi.UserBI CreateUserBI();
		public abstract etier.business.bi.ModuleBI CreateModuleBI();
		public abstract etier.business.bi.RoleBI CreateRoleBI();
		public abstract etier.business.bi.ProcessBI CreateProcessBI();
		public abstract etier.business.bi.RoleProcessBI CreateRoleProcessBI();
		public abstract etier.business.bi.RoleModuleBI CreateRoleModuleBI();
		public abstract etier.business.bi.ProvinceBI CreateProvinceBI();
		public abstract etier.business.bi.CityBI CreateCityBI();
		public abstract etier.business.bi.CountyBI CreateCountyBI();
		public abstract etier.business.bi.LocationConfigBI CreateLocationConfigBI();
		public abstract etier.business.bi.SystemParamBI CreateSystemParamBI();
		public abstract etier.business.bi.FlowBI CreateFlowBI();
		public abstract etier.business.bi.ActivityBI CreateActivityBI();
		public abstract etier.business.bi.StatusBI CreateStatusBI();
		public abstract etier.business.bi.Role_activityBI CreateRole_activityBI();
		public abstract etier.business.bi.FlowlogBI CreateFlowlogBI();
		public abstract etier.business.bi.FlowObjectBI CreateFlowObjectBI();
		public abstract etier.business.bi.ParentDeptsBI CreateParentDeptsBI();
		public abstract etier.business.bi.OrgLevelBI CreateOrgLevelBI();
		public abstract etier.business.bi.FileBI CreateFileBI();
		public abstract etier.business.bi.Flow_FileBI CreateFlow_FileBI();
		public abstract etier.business.bi.FlowObject_FileBI CreateFlowObject_FileBI();
		public abstract etier.business.bi.DBColumnBI CreateDBColumnBI();
		public abstract etier.business.bi.DBObjectBI CreateDBObjectBI();
		public abstract etier.business.bi.VersionBI CreateVersionBI();
		public abstract etier.business.bi.SoftBI CreateSoftBI();
        public abstract etier.business.bi.UpdateFileBI CreateUpdateFileBI();
		public abstract etier.business.bi.OperateLogBI CreateOperateLogBI();
		public abstract etier.business.bi.DBLogBI CreateDBLogBI();
		public abstract etier.business.bi.UserParamBI CreateUserParamBI();
		public abstract etier.business.bi.ReportModuleBI CreateReportModuleBI();
		public abstract etier.business.bi.ReportTemplateBI CreateReportTemplateBI();
		public abstract etier.business.bi.RModuleParamsBI CreateRModuleParamsBI();
		public abstract etier.business.bi.RTempParamsBI CreateRTempParamsBI();
		public abstract etier.business.bi.ColumnGroupBI CreateColumnGroupBI();

	}
}
