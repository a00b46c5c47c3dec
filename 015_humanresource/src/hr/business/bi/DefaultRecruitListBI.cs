using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitList
    /// </summary>
    public interface DefaultRecruitListBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 招人自由ID, varchar, 不能为空
        /// </summary>
        string RECRUITLISTID { get; set; }
        /// <summary>
        /// 部门职位ID, varchar, 不能为空
        /// </summary>
        string DEPTPOSITIONID { get; set; }
        /// <summary>
        /// 招聘数量, varchar, 不能为空
        /// </summary>
        string RECRUITCOUNT { get; set; }
        /// <summary>
        /// 招聘原因, varchar, 不能为空
        /// </summary>
        string RECRUITREASON { get; set; }
        /// <summary>
        /// 起始日期, smalldatetime, 不能为空
        /// </summary>
        string STARTDATE { get; set; }
        /// <summary>
        /// 性别, varchar, 可以为空
        /// </summary>
        string SEX { get; set; }
        /// <summary>
        /// 婚姻, varchar, 可以为空
        /// </summary>
        string MARRIAGE { get; set; }
        /// <summary>
        /// 年龄, varchar, 可以为空
        /// </summary>
        string AGEFROM { get; set; }
        /// <summary>
        /// 年龄, varchar, 可以为空
        /// </summary>
        string AGETO { get; set; }
        /// <summary>
        /// 学历, varchar, 可以为空
        /// </summary>
        string DEGREE { get; set; }
        /// <summary>
        /// 专业, varchar, 可以为空
        /// </summary>
        string MAJOR { get; set; }
        /// <summary>
        /// 外语种类, varchar, 可以为空
        /// </summary>
        string LANGUAGE { get; set; }
        /// <summary>
        /// 外语要求, varchar, 可以为空
        /// </summary>
        string LANGUAGELEVEL { get; set; }
        /// <summary>
        /// 计算机, varchar, 可以为空
        /// </summary>
        string COMPUTERLEVEL { get; set; }
        /// <summary>
        /// 经验, varchar, 可以为空
        /// </summary>
        string EXPERIENCE { get; set; }
        /// <summary>
        /// 相关经验, varchar, 可以为空
        /// </summary>
        string RELATEDEXPERIENCE { get; set; }
        /// <summary>
        /// 性格要求, varchar, 可以为空
        /// </summary>
        string CHARACTER { get; set; }
        /// <summary>
        /// 专业知识, varchar, 可以为空
        /// </summary>
        string TECHNICAL { get; set; }
        /// <summary>
        /// 其他说明, varchar, 可以为空
        /// </summary>
        string OTHERS { get; set; }
        /// <summary>
        /// 有效天数, varchar, 不能为空
        /// </summary>
        string VALIDDATE { get; set; }
        /// <summary>
        /// 网上招聘号, varchar, 可以为空
        /// </summary>
        string NETJOBNO { get; set; }
    }
}
