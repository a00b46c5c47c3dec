/*
 * Holds Chinese label strings as const members of ModuleNames, grouped under heading comments:
 * employees, salary, attendance, insurance, appraisal, approval flow, HR flow, logistics,
 * configuration, recruiting, training, maintenance, base data, sales, and attendance and
 * consumption devices. Because the members are const, each value is inlined into any assembly that
 * references it when that assembly is built. An edited value therefore shows up elsewhere only
 * after those assemblies are rebuilt. Several values equal QueryName values exactly, and several
 * identifiers recur in other structs with different text.
 */
namespace HumanResource.Util
{
    /// <summary>
    /// 模块编码
    /// </summary>
    public struct ModuleNames
    {
        //员工管理
        public const string employeeInfoUI = "员工基本信息";
        public const string EmployeeStatAnalyse = "统计分析"; 
        /// <summary>
        /// Same text as QueryName.DIMISSIONEMPLOYEE; editing only one of them makes the two stop
        /// matching.
        /// </summary>
        public const string DimissionEmployee = "离职员工查询";

        public const string contractUI = "员工合同";
        /// <summary>
        /// Equals QueryName.WORKEXPERIENCE, and educationUI below equals QueryName.EDUCATION;
        /// change each pair together.
        /// </summary>
        public const string workExperienceUI = "工作经历查询";
        public const string educationUI = "教育经历查询";
        public const string transferUI = "员工调动";
        /// <summary>
        /// Equals QueryName.ASSOCIATEDOCUMENTQUERY.
        /// </summary>
        public const string AssociateDocumentQuery = "关联文档查询";
        public const string trainingUI = "员工培训";
        /// <summary>
        /// QueryName.EMPLOYEEREWARD shares this identifier but holds different text with a query
        /// suffix, so each use must name its struct.
        /// </summary>
        public const string EMPLOYEEREWARD = "员工奖罚";   // 奖罚登记
        /// <summary>
        /// QueryName.FAMILYMEMBER has the same identifier with a query suffix added, so the two
        /// values differ.
        /// </summary>
        public const string FAMILYMEMBER = "家庭关系"; //家庭成员
        public const string CHANGEREMIND = "人事信息提醒"; // 人事提醒
        public const string EMPLOYEEHISTORY = "人事历史分析";//人事历史分析
        public const string PARTTIMEJOB = "兼职信息"; // 兼职
        /// <summary>
        /// These three use Chinese numerals, while CUSTOMTABLE1 to CUSTOMTABLE3 in the base-data
        /// group use Arabic digits, so the two sets are distinct strings.
        /// </summary>
        public const string EMPLOYEECUSTOMTABLE1 = "自定义功能一"; // 自定义员工功能1
        public const string EMPLOYEECUSTOMTABLE2 = "自定义功能二"; // 自定义员工功能2
        public const string EMPLOYEECUSTOMTABLE3 = "自定义功能三"; // 自定义员工功能3

        // 工资管理
        public const string ACCOUNTMANAGEMENT = "工资帐套管理";
        public const string SETACCOUNTEMPLOYEE = "设置人员帐套";
        public const string SALARYMANAGEMENT = "员工工资管理";
        public const string PIECEPAYCARD = "计件卡管理";  //计件卡管理
        public const string PIECEPAYDETAIL = "计件记录管理"; //计件详存
        public const string SALARYHISTORY = "工资历史查询";
        // 考勤管理
        public const string ATTENDANCE = "考勤管理";

        // 保险管理
        public const string INSURANCE = "保险管理";   // 保险登记、投保记录	

        //绩效考核管理
        public const string PEITEM = "考核项目管理";
        /// <summary>
        /// SubSystems.PERFORMANCE shares this identifier but names the whole appraisal subsystem
        /// with different text.
        /// </summary>
        public const string PERFORMANCE = "员工考核管理";
        public const string PELEVEL = "考核级别定义";    //考核级别定义
        public const string PERFORMANCEDETAIL = "考核记录管理";  //考核详存
        public const string PERFORMANCERULE = "考核规则管理"; // 考核规则

        //自定义流程
        public const string CUSTOMFLOWDEFINE = "审批流程定义";
        public const string CUSTOMFLOWPRIVILEGE = "审批权限配置";
        public const string CUSTOMFLOWCENTER = "审批管理中心";

        //人事流程管理
        public const string RECRUITYEARPLAN = "年度用人计划";
        public const string RECRUITAPPLY = "招人申请";
        public const string RECRUITAUDIT = "简历审核";
        public const string TRYOUTAPPLY = "试用申请";
        public const string TRYOUTEMPLOYEE = "试用员工";
        public const string ENDTRYAPPLY = "结束试用申请";
        public const string TRANSFERAPPLY = "异动申请";
        public const string CURRENTEMPLOYEE = "正式员工";
        public const string DISMISSAPPLY = "离职申请";
        public const string RECOVERAPPLY = "复职申请";
        /// <summary>
        /// Differs from DimissionEmployee only by lacking the query suffix, so the two are separate
        /// keys.
        /// </summary>
        public const string FLOW_DISMISSEMPLOYEE = "离职员工";
        public const string FLOWCONFIG = "流程配置";

        //员工后勤管理
        public const string ResDrawOrder = "物品领用单据";
        public const string ResDrawQuery = "物品领用查询";
        /// <summary>
        /// Equals QueryName.EMPLOYEEFEES.
        /// </summary>
        public const string EMPLOYEEFEESMANAGEMENT = "住宿费用查询";  // 住宿、创建文档的相关
        public const string EmployeeBedManager = "员工住宿管理";
        /// <summary>
        /// Equals QueryName.DORMITORYQUERY; EmployeeBedHistory below likewise equals
        /// QueryName.DORMITORYHISTORYQUERY.
        /// </summary>
        public const string EmployeeBedQuery = "员工住宿查询";
        public const string EmployeeBedHistory = "住宿历史查询";

        //系统配置
        public const string CompanyInfo = "公司基本信息";
        public const string CompanyDutyInfo = "公司职务信息";
        public const string DeptInfo = "部门结构信息";
        public const string POSITIONSALARYLEVEL = "岗薪级别配置"; // 职位薪水级别配置

        // 人员招聘管理
        public const string RECRUITLIST = "招聘计划管理";
        public const string NETRECRUIT = "网络招聘管理";
        public const string RESUMELIB = "人才库"; // 人力资源库

        // 培训管理
        public const string TRAININGPLAN = "培训计划管理";
        public const string TRAININGEXECUTE = "培训计划执行";
        public const string TRAININGRECORD = "培训记录管理";
        public const string TEACHER = "培训导师管理";
        public const string COURSE = "培训课程管理";
        public const string INSURANCEREGISTER = "保险登记管理";
        public const string INSURANCEEFFECT = "投保记录管理";
        // 系统维护	
        public const string DeleteTestData = "测试数据删除";
        public const string DataOperation = "数据操作";
        public const string UserRoleManager = "用户角色管理";
        public const string PrivilegeManager = "权限管理";
        public const string FlowPrivilegeManager = "流程权限管理";
        public const string DeptPrivilegeManager = "权限范围管理";
        public const string PassWordSet = "密码设置";
        public const string IMPORTDATAS = "数据导入";
        public const string OPERATELOG = "操作日志管理"; // 操作日志

        //基础数据配置
        public const string TITLECONFIG = "职称类型配置";
        public const string EMPLOYEETYPE = "工种类型配置";
        public const string EduConfig = "学历类型配置";
        public const string ContractConfig = "合同类型配置";
        public const string PeoplesConfig = "民族类型配置";
        public const string AreaConfig = "区域信息配置";
        public const string CourseConfig = "培训课程配置";
        public const string ProductConfig = "产品类型配置"; // 产品类型定义
        public const string ProductProcedureConfig = "产品工序配置";
        public const string ProcedureConfig = "工序类型配置";
        /// <summary>
        /// ParamName also declares CUSTOMTABLE1 to CUSTOMTABLE3, but with t_-prefixed ASCII values,
        /// so the struct name decides which value a reference gets.
        /// </summary>
        public const string CUSTOMTABLE1 = "自定义功能1"; //自定义功能1
        public const string CUSTOMTABLE2 = "自定义功能2"; //自定义功能2
        public const string CUSTOMTABLE3 = "自定义功能3"; //自定义功能3
        /// <summary>
        /// QueryName.RULEDOCUMENT shares this identifier but holds different text.
        /// </summary>
        public const string RULEDOCUMENT = "政策制度文档"; // 政策制度文档

        //销售管理
        public const string SALES = "收款记录管理";
        public const string SALESCONTRACT = "销售合同管理";


        /// <summary>
        /// From here to ATTAUTORETRIEVE the entries carry the ATT prefix and sit under no heading;
        /// the entries after them name card-issuing and consumption machines and records.
        /// </summary>
        public const string ATTMACHINE = "考勤设备管理";
        public const string ATTHOLIDAY = "节假日管理";
        public const string ATTPARAM = "考勤参数管理";
        public const string ATTSHIFT = "班次管理";
        public const string ATTCLASSTIME = "时间段管理";
        public const string ATTEMPLOYEESHIFT = "员工排班管理";
        public const string ATTUSERINFO = "考勤用户管理";
        public const string ATTFINGERPRINT = "指纹信息管理";
        public const string ATTRECORD = "签卡记录管理";
        public const string ATTDAILYREPORT = "日报表管理";
        public const string ATTMONTHREPORT = "月报表管理";
        public const string ATTADDCHECKBILL = "补签登记管理";
        public const string ATTCHANGEBILL = "调班登记管理";
        public const string ATTLEAVEBILL = "请假登记管理";
        public const string ATTOVERTIMEBILL = "加班登记管理";
        public const string ATTAUTORETRIEVE = "自动采集管理";
        public const string ISSUEMACHINE = "发卡机设置";
        public const string CONSUMEMACHINE = "消费机设置";
        public const string CONSUMEUSER = "消费用户管理";
        public const string CONSUMECHARGE = "充值退款管理";
        public const string CONSUMELOSE = "挂失解挂管理";
        public const string CONSUMERECORD = "消费记录管理";
        public const string CONSUMESTAT = "消费统计管理";
    }
}
