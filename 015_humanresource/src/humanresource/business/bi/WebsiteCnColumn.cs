/*
 * Defines seventeen Chinese text labels for a recruitment website's fields (ID, name, login,
 * resume, job-posting, registration and resume-list pages, check interval, photo path and
 * remarks), and gathers them in one ordered array so callers can loop over every label.
 */
namespace humanresource.business.bi
{
    public struct WebsiteCnColumn
    {
        /// <summary>
        /// Each label is a const, so its text is built into the code that uses it, and changing a
        /// value means rebuilding that code too.
        /// </summary>
        public const string WEBSITEID = "招聘网编号";
        public const string WEBSITENAME = "招聘网名称";
        public const string LOGINPAGE = "登陆页";
        public const string RESUMEPAGE = "简历页路径";
        public const string PROXYNAME = "代理代码";

        public const string GETUSERSTATUSPAGE = "用户状态页";

        public const string PUBLISHJOBPAGE = "发布工作页";
        public const string PUBLISHJOBSUCCESSPAGE = "发布成功页";

        public const string CHECKREGISTERPAGE = "检测注册页";
        public const string REGISTERPAGE = "注册页";
        public const string GETNEWRESUMECOUNTPAGE = "未读数量页";

        public const string GETNEWRESUMELISTPAGE = "新简历列表页";
        public const string GETALLRESUMELISTPAGE = "所有简历页";
        public const string WELCOMEFORM = "欢迎页";

        public const string INTERVALSECONDPAGE = "查收简历间隔页";

        public const string PICTUREFOLDER = "照片路径";

        public const string DESCRIPTION = "备注";

        /// <summary>
        /// Holds each of the seventeen constants once, in declaration order, so a new label must
        /// also be added here to be included.
        /// </summary>
        public static readonly string[] Columns = {
                                                      WEBSITEID,WEBSITENAME, LOGINPAGE, RESUMEPAGE,PROXYNAME,

                                                      GETUSERSTATUSPAGE, PUBLISHJOBPAGE, PUBLISHJOBSUCCESSPAGE,

                                                      CHECKREGISTERPAGE,REGISTERPAGE, GETNEWRESUMECOUNTPAGE,
                                                      GETNEWRESUMELISTPAGE, GETALLRESUMELISTPAGE, WELCOMEFORM,
                                                      INTERVALSECONDPAGE,PICTUREFOLDER,DESCRIPTION
                                                  };
    }
}
