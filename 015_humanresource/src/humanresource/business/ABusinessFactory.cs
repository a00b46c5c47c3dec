/*
 * Defines the abstract factory that hands out the business-logic objects used to reach stored
 * data, so callers depend on this class rather than on one storage implementation. A subclass
 * supplies every member, and whether an object is shared or built fresh on each call is up to that
 * subclass. The static BusinessFactory property holds one process-wide instance. Its first read
 * builds a DBBusinessFactory unless a setter call has already installed another factory, and every
 * later read returns that same object until it is set again.
 */
using etier.business;
using etier.business.bi;
using humanresource.business.bi;
using etier.db;
using System.Windows.Forms;
using etier.util.system;
namespace humanresource.business
{
	/// <summary>
	/// 工厂类,用于创建数据访问用的BI类
	/// </summary>
    public abstract class ABusinessFactory
    {
        /// <summary>
        /// 全局静态变量
        /// </summary>
        private static ABusinessFactory businessfactory = null;
	
        /// <summary>
        /// Protected, so an instance can only come from a subclass; the usual way to obtain one is
        /// the static BusinessFactory property below.
        /// </summary>
        protected ABusinessFactory()
        {
        }

        /// <summary>
        /// Each abstract property must be overridden by the concrete factory. Callers read it to
        /// get the object for one kind of record: login, type, kind, query node and department come
        /// from etier.business.bi, and most of the others from humanresource.business.bi.
        /// </summary>
        public abstract etier.business.bi.LoginBI LoginBI { get; }

        public abstract etier.business.bi.TypeBI TypeBI { get; }

        public abstract etier.business.bi.KindBI KindBI { get; }

        public abstract etier.business.bi.QueryNodeBI QueryNodeBI { get; }

        public abstract etier.business.bi.DepartmentBI DepartmentBI { get; }

        public abstract humanresource.business.bi.ContractBI ContractBI { get; }

        public abstract humanresource.business.bi.EducationBI EducationBI { get; }

        public abstract humanresource.business.bi.EmployeeBI EmployeeBI { get; }

        public abstract humanresource.business.bi.TrainingBI TrainingBI { get; }
 
        public abstract humanresource.business.bi.TransferBI TransferBI { get; }

        public abstract humanresource.business.bi.WorkExperienceBI WorkExperienceBI { get; }

        public abstract etier.business.bi.IDCardParserBI IDCardParserBI { get; }

        public abstract etier.business.bi.ImportExportBI ImportExportBI { get; }

        public abstract humanresource.business.bi.WorkProcedureBI WorkProcedureBI { get; }
        
        /// <summary>
        /// The property LodginghistoryBI differs in case from its LodgingHistoryBI type, and
        /// callers must use the property name as it is spelled.
        /// </summary>
        public abstract  etier.business.bi.ProvinceBI ProvinceBI { get;}
        public abstract  etier.business.bi.CityBI CityBI { get;}
        public abstract  etier.business.bi.CountyBI CountyBI { get;}
        public abstract humanresource.business.bi.RecommendBI RecommendBI { get;}
        public abstract humanresource.business.bi.DeptPositionBI DeptPositionBI { get;}
        public abstract  etier.business.bi.LocationConfigBI LocationConfigBI { get;}
        public abstract humanresource.business.bi.BorrowBI BorrowBI { get;}
        public abstract humanresource.business.bi.BorrowDetailBI BorrowDetailBI { get;}
        /// <summary>
        /// SystemParamBI is unqualified, so it resolves through the using directives;
        /// BusinessParams reads its system-wide named values through this property.
        /// </summary>
        public abstract SystemParamBI SystemParamBI { get;}
        public abstract humanresource.business.bi.DormitoryBI DormitoryBI { get;}
        public abstract humanresource.business.bi.RoomBI RoomBI { get;}
        public abstract humanresource.business.bi.BedBI BedBI { get;}
        public abstract humanresource.business.bi.LodgingBI LodgingBI{ get;}
        public abstract humanresource.business.bi.LodgingHistoryBI LodginghistoryBI{ get;}
        public abstract humanresource.business.bi.EmployeeHistoryBI EmployeeHistoryBI{ get;}
        public abstract humanresource.business.bi.DocumentBI DocumentBI { get;}
        public abstract humanresource.business.bi.ReminderBI ReminderBI { get;}
        public abstract humanresource.business.bi.ProductBI ProductBI { get;}
        public abstract humanresource.business.bi.ProductProcedureBI ProductProcedureBI { get;}
		public abstract humanresource.business.bi.RewardBI RewardBI {get;}
        /// <summary>
        ///　生成业务对象实例
        /// </summary>
		public abstract humanresource.business.bi.MarryBI CreateMarryBI();
		/// <summary>
		/// From here on each member is a method named Create...; the caller holds the returned
		/// object, and the subclass decides whether each call builds a new one.
		/// </summary>
		public abstract humanresource.business.bi.EmprecruitBI  CreateEmprecruitBI();
		public abstract humanresource.business.bi.WantProgramBI  CreateWantProgramBI();
		public abstract humanresource.business.bi.DeptPrefixBI   CreateDeptPrefixBI();
		/// <summary>
		/// Both this method and the next return CustomerColumnBI. The type alone cannot tell them
		/// apart, so callers choose by method name, and a subclass may return differently set-up
		/// objects from each.
		/// </summary>
		public abstract humanresource.business.bi.CustomerColumnBI CreateEmployeeCustomerColumnBI();
		public abstract humanresource.business.bi.CustomerColumnBI CreateTrainingCustomerColumnBI();
		public abstract humanresource.business.bi.RoomFeesBI   CreateRoomFeesBI();
		public abstract humanresource.business.bi.EmployeeFeesBI   CreateEmployeeFeesBI();
		public abstract humanresource.business.bi.SalaryLevelBI CreateSalaryLevelBI();
        public abstract humanresource.business.bi.SalaryLevelRefBI CreateSalaryLevelRefBI();
        public abstract humanresource.business.bi.PositionLevelBI CreatePositionLevelBI();
		public abstract humanresource.business.bi.PrivilegeBI CreatePrivilegeBI();
		public abstract humanresource.business.bi.UserInfoBI CreateUserInfoBI();
        /// <summary>
        /// These return types come from the hr.business.bi namespace, which no using directive
        /// imports, so they are written fully qualified.
        /// </summary>
        public abstract hr.business.bi.TryoutApplyBI CreateTryoutApplyBI();
        public abstract hr.business.bi.EndTryoutApplyBI CreateEndTryoutApplyBI();
        public abstract hr.business.bi.LeaveApplyBI CreateLeaveApplyBI();
        public abstract hr.business.bi.RecoverApplyBI CreateRecoverApplyBI();
        public abstract hr.business.bi.TransferApplyBI CreateTransferApplyBI();
        public abstract hr.business.bi.TransferApplyDetailBI CreateTransferApplyDetailBI();
        public abstract hr.business.bi.RecruitApplyBI CreateRecruitApplyBI();
        public abstract hr.business.bi.RecruitAuditBI CreateRecruitAuditBI();
        public abstract hr.business.bi.RecruitListBI CreateRecruitListBI();
        public abstract hr.business.bi.RecruitPlanBI CreateRecruitPlanBI();
        public abstract hr.business.bi.RecruitPlanDetailBI CreateRecruitPlanDetailBI();
        public abstract hr.business.bi.RecruitAuditDetailBI CreateRecruitAuditDetailBI();
        /// <summary>
        /// Unqualified types such as this one resolve through the using directives at the top; a
        /// name defined in more than one imported namespace would be ambiguous here.
        /// </summary>
        public abstract BankAccountBI CreateBankAccountBI();
        public abstract etier.business.bi.FlowlogBI CreateFlowlogBI();
        public abstract hr.business.bi.PositionFactorRefBI CreatePositionFactorRefBI();
        public abstract hr.business.bi.BaseSalaryFactorRefBI CreateBaseSalaryFactorRefBI();
        public abstract FamilyMemberBI CreateFamilyMemberBI();
        public abstract ColumnDefinitionBI CreateColumnDefinitionBI();
        public abstract TrainingPlanBI CreateTrainingPlanBI();
        public abstract Trainingplan_employeeBI CreateTrainingplan_employeeBI();
        public abstract DeptChangeBI CreateDeptChangeBI();
        public abstract TransferDetailBI CreateTransferDetailBI();
        public abstract WebsiteBI CreateWebsiteBI();
        public abstract ResumeDetailBI CreateResumeDetailBI();
        public abstract ResBI CreateResBI();
        public abstract EmployeeCustomTableBI CreateEmployeeCustomTableBI();
        public abstract CustomTableBI CreateCustomTableBI();
		public abstract humanresource.business.bi.ParttimejobBI CreateParttimejobBI();
		public abstract humanresource.business.bi.Position_salesmanBI CreatePosition_salesmanBI();
        public abstract humanresource.business.bi.RuleDocumentBI CreateRuleDocumentBI();
		public abstract humanresource.business.bi.DBScriptBI CreateDBScriptBI();
        public abstract humanresource.business.bi.AttDataBI CreateAttDataBI();

        public abstract humanresource.business.bi.TeacherBI CreateTeacherBI();
        public abstract humanresource.business.bi.CourseBI CreateCourseBI();
        public abstract humanresource.business.bi.Teacher_CourseBI CreateTeacherCourseBI();

        public abstract humanresource.business.bi.SmslogBI CreateSmslogBI();
		
		/// <summary>
		/// Global accessor for the factory; its backing static field is shared by all code in the
		/// process.
		/// </summary>
		public static ABusinessFactory BusinessFactory
        {
            get
            {
                // Nothing is built until the first read. A null field, whether initial or set
                // explicitly, makes the next read build a fresh DBBusinessFactory.
                if (businessfactory == null)
                    businessfactory = new DBBusinessFactory();
                return businessfactory;
            }
            // Replaces the shared factory for all later reads, while objects already obtained from
            // the old factory keep their references. Set it before the first read if the
            // DBBusinessFactory default should never be built.
            set{businessfactory=value;}
        }
    }
}
