/*
 * Hands out the business objects behind each business interface, as overrides of the abstract
 * factory members. Most members build a new object on every call, so callers share no state
 * through this class. The login object is the exception: it is created once and kept in a static
 * field, so every caller gets the same one. The department, employee and attendance-data members
 * choose their class at call time from the configured attendance type, and the privilege member
 * chooses from a settings flag. Settings changed at runtime therefore affect later calls, while
 * objects already handed out keep their class.
 */
using etier.util.system;
using etier.business;
using etier.business.bi;
using etier.business.bo;

using humanresource.business.bi;
using humanresource.business.bo;

namespace humanresource.business
{
    /// <summary>
    /// Every member here overrides an ABusinessFactory member. Callers that depend only on the base
    /// type get these database-backed business objects without naming the concrete classes.
    /// </summary>
    public class DBBusinessFactory : ABusinessFactory
    {
        /// <summary>
        /// Holds no state. Everything the members switch on is read from static parameters on each
        /// call, so constructing several factories makes no difference.
        /// </summary>
        public DBBusinessFactory()
        {
        }
        /// <summary>
        /// Only this member caches. The object lives in AppGlobalParams.loginBI rather than in this
        /// factory, so it is shared across all factory instances and with any other code that reads
        /// or assigns that field.
        /// </summary>
        public override LoginBI LoginBI
        {
            get
            {
                // Creation is lazy. The first read finds null and creates a LoginBO, and later
                // reads return that same object. If other code puts a different object in the
                // field, this getter returns that object instead.
                if (AppGlobalParams.loginBI == null)
                {
                    AppGlobalParams.loginBI = new LoginBO();
                }
                return AppGlobalParams.loginBI;
            }
        }
        /// <summary>
        /// A property getter like this one builds a fresh object on each read. Two reads of TypeBI
        /// give two independent objects, so a caller that needs to keep state on one must hold its
        /// own reference.
        /// </summary>
        public override TypeBI TypeBI
        {
            get { return new TypeBO(); }
        }

        public override KindBI KindBI
        {
            get { return new KindBO(); }
        }
        public override QueryNodeBI QueryNodeBI
        {
            get { return new QueryNodeBO(); }
        }
        /// <summary>
        /// The department class depends on the attendance type. AttType is read again on each
        /// branch, so a value that changes during the chain could pick an unexpected branch;
        /// normally it stays fixed and exactly one branch matches.
        /// </summary>
        public override DepartmentBI DepartmentBI
        {
            get
            {
                // String == in C# is an exact, case-sensitive ordinal comparison. A value with
                // extra spaces or different casing, or a null AttType, matches no branch and falls
                // to the final else.
                if (ABusinessParams.BusinessParams.AttType == "依时利")
                {
                    return new E2DeptBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "中卡")
                {
                    return new ZKaExtendDepartmentBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "数智")
                {
                    return new ShuziExtendDepartmentBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "中控")
                {
                    return new Z2DeptBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "科密")
                {
                    return new C2DeptBO();
                }
                else
                {   //"资恺"、"华软"
                    // This default also covers one attendance type that EmployeeBI and
                    // CreateAttDataBI handle with a class of their own (Jindie2EmployeeBO). For
                    // that type the department object is the plain DepartmentBO.
                    return new DepartmentBO();
                }
            }
        }
        public override ContractBI ContractBI
        {
            get { return new ContractBO(); }
        }
        public override EducationBI EducationBI
        {
            get { return new EducationBO(); }
        }

        /// <summary>
        /// Uses the same kind of dispatch as DepartmentBI but has two more specific cases. The
        /// department and employee objects a caller gets for one AttType can therefore come from
        /// differently specialised families.
        /// </summary>
        public override EmployeeBI EmployeeBI
        {
            get
            {
                if (ABusinessParams.BusinessParams.AttType == "依时利")
                {
                    return new E2EmployeeBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "金蝶")
                {
                    return new Jindie2EmployeeBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "中卡")
                {
                    return new ZKaExtendEmployeeBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "数智")
                {
                    return new ShuziExtendEmployeeBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "华软")
                {
                    // EvtaTiaExtendBO is returned only by this member and CreateAttDataBI. For the
                    // same AttType, DepartmentBI falls through to DepartmentBO.
                    return new EvtaTiaExtendBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "中控")
                {
                    return new Z2EmployeeBO();
                }
                else if (ABusinessParams.BusinessParams.AttType == "科密")
                {
                    return new C2EmployeeBO();
                }
                else
                {   //"资恺"
                    // The employee fallback is ExtendEmployeeBO, while CreateAttDataBI falls back
                    // to QitaExtendEmployeeBO. For an unrecognised AttType, the employee and
                    // attendance-data objects are different classes.
                    return new ExtendEmployeeBO();
                }
            }
        }
        /// <summary>
        /// Except for the fallback, this maps every AttType to the same class EmployeeBI returns,
        /// so those classes must implement both EmployeeBI and AttDataBI for the returns to
        /// compile. The branches are in a different order from EmployeeBI, but the values are all
        /// distinct, so the order does not change which class is picked.
        /// </summary>
        public override AttDataBI CreateAttDataBI()
        {
            if (ABusinessParams.BusinessParams.AttType == "依时利")
            {
                return new E2EmployeeBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "中卡")
            {
                return new ZKaExtendEmployeeBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "数智")
            {
                return new ShuziExtendEmployeeBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "华软")
            {
                return new EvtaTiaExtendBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "金蝶")
            {
                return new Jindie2EmployeeBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "中控")
            {
                return new Z2EmployeeBO();
            }
            else if (ABusinessParams.BusinessParams.AttType == "科密")
            {
                return new C2EmployeeBO();
            }
            else
            {   //"资恺"
                // This default is the one place where attendance data and employee objects differ
                // in class, so code that casts between the two must not assume they are the same
                // object type.
                return new QitaExtendEmployeeBO();
            }
        }
        public override TrainingBI TrainingBI
        {
            get { return new TrainingBO(); }
        }
        public override TransferBI TransferBI
        {
            get { return new TransferBO(); }
        }
        public override WorkExperienceBI WorkExperienceBI
        {
            get { return new WorkExperienceBO(); }
        }
        public override IDCardParserBI IDCardParserBI
        {
            get { return new IDCardParserBO(); }
        }
        public override ImportExportBI ImportExportBI
        {
            get { return new ImportExportBO(); }
        }
        /// <summary>
        /// Always returns the default implementation, whatever the attendance type.
        /// </summary>
        public override WorkProcedureBI WorkProcedureBI
        {
            get { return new DefaultWorkProcedureBO(); }
        }
        public override CityBI CityBI
        {
            get { return new CityBO(); }
        }
        public override CountyBI CountyBI
        {
            get { return new CountyBO(); }
        }
        public override ProvinceBI ProvinceBI
        {
            get { return new ProvinceBO(); }
        }
        public override RecommendBI RecommendBI
        {
            get { return new RecommendBO(); }
        }
        public override DeptPositionBI DeptPositionBI
        {
            get { return new DeptPositionBO(); }
        }
        public override LocationConfigBI LocationConfigBI
        {
            get { return new LocationConfigBO(); }
        }
        public override BorrowBI BorrowBI
        {
            get { return new BorrowBO(); }
        }
        public override BorrowDetailBI BorrowDetailBI
        {
            get { return new BorrowDetailBO(); }
        }

        public override SystemParamBI SystemParamBI
        {
            get { return new SystemParamBO(); }
        }
        public override DormitoryBI DormitoryBI
        {
            get { return new DormitoryBO(); }
        }
        public override RoomBI RoomBI
        {
            get { return new RoomBO(); }
        }
        public override BedBI BedBI
        {
            get { return new BedBO(); }
        }
        public override LodgingBI LodgingBI
        {
            get { return new LodgingBO(); }
        }
        public override LodgingHistoryBI LodginghistoryBI
        {
            get { return new LodgingHistoryBO(); }
        }
        public override EmployeeHistoryBI EmployeeHistoryBI
        {
            get { return new EmployeeHistoryBO(); }
        }
        public override DocumentBI DocumentBI
        {
            get { return new DocumentBO(); }
        }
        public override ReminderBI ReminderBI
        {
            get { return new ReminderBO(); }
        }
        /// <summary>
        /// Like WorkProcedureBI, this returns the default product class with no configuration
        /// switch.
        /// </summary>
        public override ProductBI ProductBI
        {
            get { return new DefaultProductBO(); }
        }
        public override ProductProcedureBI ProductProcedureBI
        {
            get { return new ProductProcedureBO(); }
        }
        /// <summary>
        /// Rewards always use the extended class rather than a plain RewardBO.
        /// </summary>
        public override RewardBI RewardBI
        {
            get { return new ExtendRewardBO(); }
        }
        /// <summary>
        /// The Create* methods behave the same way as the property getters, building a new object
        /// on every call. Only the naming differs, and it follows the base class contract.
        /// </summary>
        public override MarryBI CreateMarryBI()
        {
            return new MarryBO();
        }
        public override EmprecruitBI CreateEmprecruitBI()
        {
            return new EmprecruitBO();
        }

        public override WantProgramBI CreateWantProgramBI()
        {
            return new WantProgramBO();
        }

        public override DeptPrefixBI CreateDeptPrefixBI()
        {
            return new DeptPrefixBO();
        }

        /// <summary>
        /// This member and CreateTrainingCustomerColumnBI return the same interface type backed by
        /// different classes. Callers pick employee or training custom columns by which method they
        /// call, not by a parameter.
        /// </summary>
        public override CustomerColumnBI CreateEmployeeCustomerColumnBI()
        {
            return new CustomerColumnBO();
        }

        public override CustomerColumnBI CreateTrainingCustomerColumnBI()
        {
            return new TrainingCustomerColumnBO();
        }

        public override RoomFeesBI CreateRoomFeesBI()
        {
            return new RoomFeesBO();
        }

        public override EmployeeFeesBI CreateEmployeeFeesBI()
        {
            return new EmployeeFeesBO();
        }

        public override SalaryLevelBI CreateSalaryLevelBI()
        {
            return new SalaryLevelBO();
        }

        public override SalaryLevelRefBI CreateSalaryLevelRefBI()
        {
            return new SalaryLevelRefBO();
        }

        public override PositionLevelBI CreatePositionLevelBI()
        {
            return new PositionLevelBO();
        }

        /// <summary>
        /// The privilege model is chosen by a boolean setting: UserPrivilegeBO when IsUserPrivilege
        /// is true, otherwise PrivilegeBO. The flag is read on every call, so objects created
        /// before a change keep their earlier model.
        /// </summary>
        public override PrivilegeBI CreatePrivilegeBI()
        {
            if (ABusinessParams.BusinessParams.IsUserPrivilege)
            {
                return new UserPrivilegeBO();
            }
            else
            {
                return new PrivilegeBO();
            }
        }

        public override UserInfoBI CreateUserInfoBI()
        {
            return new UserInfoBO();
        }

        /// <summary>
        /// The apply, recruit and factor types in this group come from the hr namespaces and are
        /// written out with their full names, because the using directives at the top do not import
        /// them.
        /// </summary>
        public override hr.business.bi.TryoutApplyBI CreateTryoutApplyBI()
        {
            return new hr.business.bo.TryoutApplyBO();
        }

        public override hr.business.bi.EndTryoutApplyBI CreateEndTryoutApplyBI()
        {
            return new hr.business.bo.EndTryoutApplyBO();
        }

        public override hr.business.bi.LeaveApplyBI CreateLeaveApplyBI()
        {
            return new hr.business.bo.LeaveApplyBO();
        }

        public override hr.business.bi.RecoverApplyBI CreateRecoverApplyBI()
        {
            return new hr.business.bo.RecoverApplyBO();
        }

        public override hr.business.bi.TransferApplyBI CreateTransferApplyBI()
        {
            return new hr.business.bo.TransferApplyBO();
        }

        public override hr.business.bi.TransferApplyDetailBI CreateTransferApplyDetailBI()
        {
            return new hr.business.bo.TransferApplyDetailBO();
        }

        public override hr.business.bi.RecruitApplyBI CreateRecruitApplyBI()
        {
            return new hr.business.bo.RecruitApplyBO();
        }

        public override hr.business.bi.RecruitAuditBI CreateRecruitAuditBI()
        {
            return new hr.business.bo.RecruitAuditBO();
        }

        public override hr.business.bi.RecruitListBI CreateRecruitListBI()
        {
            return new hr.business.bo.RecruitListBO();
        }

        public override hr.business.bi.RecruitPlanBI CreateRecruitPlanBI()
        {
            return new hr.business.bo.RecruitPlanBO();
        }

        public override hr.business.bi.RecruitPlanDetailBI CreateRecruitPlanDetailBI()
        {
            return new hr.business.bo.RecruitPlanDetailBO();
        }

        public override hr.business.bi.RecruitAuditDetailBI CreateRecruitAuditDetailBI()
        {
            return new hr.business.bo.RecruitAuditDetailBO();
        }


        public override BankAccountBI CreateBankAccountBI()
        {
            return new BankAccountBO();
        }

        /// <summary>
        /// The interface is spelled FlowlogBI but the class is FlowLogBO. Both names must be kept
        /// exactly as they are for the code to compile.
        /// </summary>
        public override FlowlogBI CreateFlowlogBI()
        {
            return new FlowLogBO();
        }

        public override hr.business.bi.PositionFactorRefBI CreatePositionFactorRefBI()
        {
            return new hr.business.bo.PositionFactorRefBO();
        }

        public override hr.business.bi.BaseSalaryFactorRefBI CreateBaseSalaryFactorRefBI()
        {
            return new hr.business.bo.BaseSalaryFactorRefBO();
        }

        public override FamilyMemberBI CreateFamilyMemberBI()
        {
            return new FamilyMemberBO();
        }

        public override ColumnDefinitionBI CreateColumnDefinitionBI()
        {
            return new ColumnDefinitionBO();
        }

        public override TrainingPlanBI CreateTrainingPlanBI()
        {
            return new TrainingPlanBO();
        }

        public override Trainingplan_employeeBI CreateTrainingplan_employeeBI()
        {
            return new Trainingplan_employeeBO();
        }

        public override DeptChangeBI CreateDeptChangeBI()
        {
            return new DeptChangeBO();
        }

        public override TransferDetailBI CreateTransferDetailBI()
        {
            return new TransferDetailBO();
        }

        public override WebsiteBI CreateWebsiteBI()
        {
            return new WebsiteBO();
        }

        public override ResumeDetailBI CreateResumeDetailBI()
        {
            return new ResumeDetailBO();
        }

        public override ResBI CreateResBI()
        {
            return new ResBO();
        }

        /// <summary>
        /// The table name is assigned before the object is returned, so callers always receive an
        /// object already pointed at its table. If this assignment is removed, the object keeps
        /// whatever default TableName its class has.
        /// </summary>
        public override EmployeeCustomTableBI CreateEmployeeCustomTableBI()
        {
            EmployeeCustomTableBI bi = new EmployeeCustomTableBO();
            bi.TableName = "t_employeetable1";
            return bi;
        }

        /// <summary>
        /// Works the same way as CreateEmployeeCustomTableBI but binds a different table. The two
        /// custom-table objects cannot be swapped by their names alone.
        /// </summary>
        public override CustomTableBI CreateCustomTableBI()
        {
            CustomTableBI bi = new CustomTableBO();
            bi.TableName = "t_custometable1";
            return bi;
        }

        public override ParttimejobBI CreateParttimejobBI()
        {
            return new ParttimejobBO();
        }

        public override Position_salesmanBI CreatePosition_salesmanBI()
        {
            return new Position_salesmanBO();
        }

        public override RuleDocumentBI CreateRuleDocumentBI()
        {
            return new RuleDocumentBO();
        }

        public override DBScriptBI CreateDBScriptBI()
        {
            return new DBScriptBO();
        }

        public override TeacherBI CreateTeacherBI()
        {
            return new TeacherBO();
        }

        public override CourseBI CreateCourseBI()
        {
            return new CourseBO();
        }

        /// <summary>
        /// The method name drops the underscore used in the interface and class names
        /// (Teacher_Course), so look it up under CreateTeacherCourseBI.
        /// </summary>
        public override Teacher_CourseBI CreateTeacherCourseBI()
        {
            return new Teacher_CourseBO();
        }

        /// <summary>
        /// This is the last factory member and, like most others, returns a new instance on each
        /// call with no configuration switch.
        /// </summary>
        public override SmslogBI CreateSmslogBI()
        {
            return new SmslogBO();
        }
    }
}
