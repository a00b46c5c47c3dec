/*
 * Connects one recruitment website, chosen by proxy name, to the job-website interface. The
 * constructor looks up that site's row and replaces the default endpoint addresses. The other
 * methods either build query-string URLs that carry the username and Operate.Md5(password, 16), or
 * post forms through Operate.WebPost and read the "flag" and "text" entries of the returned
 * Hashtable. ParseResumeFromText turns a downloaded resume page into a new recruit record, using
 * marker rows configured for the website name. Errors from this class and from the business
 * objects it uses all go out through the single delegate ee, which callers join via
 * FireBusinessError.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using etier.business;
using etier.business.common;
using etier.util;
using etier.util.system;
using System.Data;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using renrelio.business.function;
using renrelio.business.bo;
using renrelio.business.bi;

namespace renrelio.business.bo
{
    public class GeneralWebsite : IJobWebsite, BaseBI
    {
        /// <summary>
        /// These two statistics endpoints are static and are never replaced by the database lookup,
        /// unlike the instance addresses below.
        /// </summary>
        static string CUTEHRNEWLOGINURL = "http://www.recruitsite.example/HR_API/Newlog.asp";
        static string CUTEHRADDLOGINURL = "http://www.recruitsite.example/HR_API/Addlog.asp";
        /// <summary>
        /// These defaults survive only when the constructor finds no row for the proxy name;
        /// otherwise each one is overwritten, even by an empty column value.
        /// </summary>
        string LOGINMAINURL = "http://www.recruitsite.example/HR_API/index.asp";
        string GETUSERSTATUSURL = "http://www.recruitsite.example/HR_API/GetStatus.asp";
        string JOBPUBLISHURL = "http://www.recruitsite.example/HR_API/PublishJob.asp";
        string JOBPUBLISHSUCCESSURL = "http://www.recruitsite.example/HR_API/publishjobsuccess.asp";
        string CHECKACCOUNTURL = "http://www.recruitsite.example/HR_API/checkAccount.asp";
        string REGISTERURL = "http://www.recruitsite.example/HR_API/Register.asp";
        string GETRESUMECOUNTURL = "http://www.recruitsite.example/HR_API/Resume.asp";
        string GETNEWRESUMELIST = "http://www.recruitsite.example/HR_API/newResumeList.asp";
        string GETRESUMELIST = "http://www.recruitsite.example/HR_API/ResumeList.asp";
        string WELCOMEFORM = "http://www.jobportal.example/welcome";
        string INTERVALPAGE = "http://www.recruitsite.example/HR_API/interval.asp";
        string HELPPAGE = "http://www.vendor.example/china/contact.asp";
        /// <summary>
        /// PICTUREFOLDER stays null unless a website row is found.
        /// </summary>
        string PICTUREFOLDER = null;
        /// <summary>
        /// ee gathers every error subscriber; the constructor adds a private empty handler, so
        /// ProcessException can invoke ee even when no caller has subscribed.
        /// </summary>
        private BusinessErrorEventHandler ee;
        private string _proxyname = null;
        private string[] _resumeurls = null;
        private string _websitename = null;
        /// <summary>
        /// A single form-variable collection is reused by every posting method, and each method
        /// clears it before adding fields.
        /// </summary>
        private NameValueCollection _postvars = new NameValueCollection();
        private string _companyname = null;
        private string _username = null;
        private string _phone = null;
        private WebsiteBI _websitebi = BusinessFactory.CreateWebsiteBI();
        private ResumeDetailBI _resumedetailbi = BusinessFactory.CreateResumeDetailBI();
        public GeneralWebsite(string proxyname)
        {
            _proxyname = proxyname;
            // Single quotes in the proxy name are doubled so the name stays inside the SQL
            // literal, and a null name is searched as empty; only the first matching row is read.
            DataView dv = _websitebi.QueryByCondition("proxyname='" + (proxyname ?? "").Replace("'", "''") + "'");
            if (dv != null && dv.Count > 0)
            {
                LOGINMAINURL = dv[0]["loginpage"].ToString();
                GETUSERSTATUSURL = dv[0]["getuserstatuspage"].ToString();
                JOBPUBLISHURL = dv[0]["publishjobpage"].ToString();
                JOBPUBLISHSUCCESSURL = dv[0]["publishjobsuccesspage"].ToString();
                CHECKACCOUNTURL = dv[0]["checkregisterpage"].ToString();
                REGISTERURL = dv[0]["registerpage"].ToString();
                GETRESUMECOUNTURL = dv[0]["getnewresumecountpage"].ToString();
                GETNEWRESUMELIST = dv[0]["getnewresumelistpage"].ToString();
                GETRESUMELIST = dv[0]["getallresumelistpage"].ToString();
                INTERVALPAGE = dv[0]["intervalsecondpage"].ToString();
                PICTUREFOLDER = dv[0]["picturefolder"].ToString();

                // Only description and welcomeform are checked for emptiness, so blank values keep
                // the default help and welcome pages; other blank columns replace their defaults,
                // which makes GetStatus, GetNewResumeCount and GetIntervalSecond return early.
                if (dv[0]["description"].ToString().Length > 0)
                {
                    HELPPAGE = dv[0]["description"].ToString();
                }
                if (dv[0]["welcomeform"].ToString().Length > 0)
                {
                    WELCOMEFORM = dv[0]["welcomeform"].ToString();
                }

                // resumepage holds a comma-separated list, so "a.asp,b.asp" yields two entries;
                // without a row this array stays null.
                this._resumeurls = dv[0]["resumepage"].ToString().Split(',');
                _websitename = dv[0]["websitename"].ToString();
            }

            ee += new BusinessErrorEventHandler(GeneralWebsite_FireBusinessError);

            // Errors raised by the two helper business objects are re-raised through
            // ProcessException, so subscribers to this object also receive them.
            _websitebi.FireBusinessError += new BusinessErrorEventHandler(bi_FireBusinessError);
            _resumedetailbi.FireBusinessError += new BusinessErrorEventHandler(bi_FireBusinessError);
        }
        /// <summary>
        /// 对外触发事件
        /// </summary>
        /// <param name="strOperateInfo"></param>
        /// <param name="strErrMsg"></param>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // The event arguments take the message first and the operation text second, which is
            // the reverse of this method's parameter order.
            ee(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// 获取或设置招聘网名称
        /// </summary>
        public string ProxyName
        {
            get { return _proxyname; }
            set { _proxyname = value; }
        }
        /// <summary>
        /// Returns the array built in the constructor, or null when no website row matched.
        /// </summary>
        public virtual string[] GetResumeURLs()
        {
            return this._resumeurls;
        }
        public virtual string GetMainURL(string username,string password)
        {
            // The username is appended exactly as given, while the password travels only as
            // Operate.Md5(password, 16).
            string url = LOGINMAINURL + "?username=" + username + "&password=" + Operate.Md5(password, 16);
            return url;
        }

        /// <summary>
        /// 解析网页
        /// </summary>
        /// <param name="htmlText"></param>
        /// <returns></returns>
        public virtual EmprecruitBI ParseResumeFromText(string htmlText)
        {
            try
            {
                // Extraction rules are rows keyed by website name; when there are none, the method
                // returns null without raising an error.
                DataView dvDetail = _resumedetailbi.QueryByCondition("websitename='" + (this._websitename ?? "").Replace("'", "''") + "'");
                if (dvDetail == null || dvDetail.Count==0)
                {
                    return null;
                }

                EmprecruitBI er = BusinessFactory.CreateEmprecruitBI();
                CustomerColumnBI ccBI = new humanresource.business.bo.EmprecruitCustomerColumnBO();
                er.FireBusinessError += new BusinessErrorEventHandler(bi_FireBusinessError);
                // The always-false condition returns an empty view that carries the recruit
                // table's schema, so one new row can be added and inserted.
                DataView dv = er.QueryByCondition("1=2");
                DataRowView row = dv.AddNew();

                string photo = null;
                // For each rule, the text between startword and endword is taken from the page and
                // trimmed. A rule with an empty startword is skipped, and an empty endword is
                // replaced by Environment.NewLine, so the value ends at the line break.
                for (int i = 0; i < dvDetail.Count; i++)
                {
                    string startword = dvDetail[i]["startword"].ToString();
                    if (startword.Length == 0) continue;

                    string endword = dvDetail[i]["endword"].ToString();
                    if (endword.Length == 0)
                    {
                        endword = System.Environment.NewLine;
                    }
                    string val = StringConvert.GetStringBetween(htmlText, startword, endword).Trim();

                    // When a recruit with this net resume number already exists, an error is
                    // raised and er is returned straight away, and nothing is inserted; an unknown
                    // number still flows on into its column.
                    if (dvDetail[i]["fieldname"].ToString() == "netresumeno")
                    {
                        if (er.RetrieveByNetNo(val))
                        {
                            ProcessException("下载简历失败", "此简历已经在本地人才库存在！");
                            return er;
                        }
                    }
                    else if (dvDetail[i]["fieldname"].ToString() == "birthday")
                    {
                        // A parsable birthday is rewritten as yyyy-MM-dd, for example a value that
                        // parses to 5 March 1980 becomes "1980-03-05". An unparsable one raises an
                        // error and leaves the field unset while the other rules continue.
                        if (val != null && val.Length > 0)
                        {
                            try
                            {
                                DateTime temp = System.DateTime.Parse(val);
                                val = temp.ToString("yyyy-MM-dd");
                            }
                            catch (Exception ex)
                            {
                                ProcessException("生日错误", ex.Message);
                                continue;
                            }
                        }
                    }
                    else if (dvDetail[i]["fieldname"].ToString() == "photo")
                    {
                        // For the photo rule the method keeps the rule's two markers, not
                        // extracted text, and later joins them with the picture folder.
                        photo = dvDetail[i]["startword"].ToString() + ";" + dvDetail[i]["endword"].ToString();
                        continue;
                    }

                    // Field names that are not columns of the recruit table are ignored without
                    // notice.
                    if (dv.Table.Columns.IndexOf(dvDetail[i]["fieldname"].ToString()) >= 0)
                    {
                        row[dvDetail[i]["fieldname"].ToString()] = val;
                    }
                }

                // Every parsed resume is given the same fixed state and source values.
                row["currentstate"] = "闲置中";
                row["sourcename"] = "网络招聘";
                row.EndEdit();

                // After the insert, recruitid is read back from the row and the record is loaded
                // again; if either step fails, the method falls through and returns null without
                // its own message.
                if (er.InsertRows(dv))
                {
                    er.IDValue = row["recruitid"].ToString();
                    if (er.Retrieve())
                    {
                        // Renaming the key column lets the same view be inserted into the
                        // custom-column table, keyed by customercolumn_emprecruitid; the result of
                        // that insert is not checked.
                        dv.Table.Columns["recruitid"].ColumnName = "customercolumn_emprecruitid";
                        ccBI.InsertRows(dv);

                        // EMPLOYEEID then carries "startword;endword;picturefolder" for the photo.
                        // The cast throws if er is not a DefaultEmprecruitBI, and the catch below
                        // turns that into a parse-failure error and a null result.
                        if (photo != null)
                        {
                            ((DefaultEmprecruitBI)er).EMPLOYEEID = photo + ";" + PICTUREFOLDER;
                        }

                        return er;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported as a parse failure, and the method returns null.
                ProcessException("解析失败", ex.Message);
            }

            return null;
        
        }

        /// <summary>
        /// 设置招聘公司名称
        /// </summary>
        private void SetCompanyNameProc()
        {
            // Posts the company, proxy, version, user and phone to the fixed statistics endpoint,
            // and the response is ignored.
            string url = CUTEHRNEWLOGINURL;
            _postvars.Clear();
            _postvars.Add("companyname", this._companyname);
            _postvars.Add("proxyname", this._proxyname);
            _postvars.Add("versionname",GlobalParams.smallversion);
            _postvars.Add("username", this._username);
            _postvars.Add("phone", this._phone);
            Operate.WebPost(url, _postvars);
        }
        private void LoginProc()
        {
            // Same as SetCompanyNameProc, but sends only company, proxy and version, to the second
            // statistics endpoint.
            string url = CUTEHRADDLOGINURL;
            _postvars.Clear();
            _postvars.Add("companyname", this._companyname);
            _postvars.Add("proxyname", this._proxyname);
            _postvars.Add("versionname", GlobalParams.smallversion);
            Operate.WebPost(url, _postvars);
        }
        #region 在登录接口上增加统计信息
        /// <summary>
        /// The values are stored in fields before the thread starts, because the worker reads them
        /// from there. This also changes ProxyName for later calls.
        /// </summary>
        public void SetCompanyName(string companyname, string proxyname, string username, string phone)
        {
            //存储在当前对象中
            _companyname = companyname;
            _proxyname = proxyname;
            _username = username;
            _phone = phone;
            Thread threadlogin = new Thread(new ThreadStart(SetCompanyNameProc));
            threadlogin.IsBackground = true;
            // The call returns before the post finishes; as a background thread it does not keep
            // the process alive.
            threadlogin.Start();
        }
        public void Login(string companyname, string proxyname)
        {
            //存储在当前对象中
            _companyname = companyname;
            _proxyname = proxyname;
            Thread threadlogin = new Thread(new ThreadStart(LoginProc));
            threadlogin.IsBackground = true;
            threadlogin.Start();
        }
        #endregion
        /// <summary>
        /// 是否可以注册
        /// </summary>
        /// <returns></returns>
        public bool CanRegistered(string companyname,string username)
        {
            string url = CHECKACCOUNTURL;
            _postvars.Clear();
            _postvars.Add("companyname", companyname);
            _postvars.Add("username", username);
            Hashtable ht = Operate.WebPost(url, _postvars);
            // A false flag with non-empty text raises an error carrying the server's text; the
            // flag is returned either way.
            if (!((bool)ht["flag"]) && (ht["text"] != null) && ht["text"].ToString().Length > 0)
            {
                ProcessException("注册失败", ht["text"].ToString());
            }
            return (bool)ht["flag"];
        }

        public string Register(string companyname, string username, string password)
        {
            // All three values are escaped with Uri.EscapeDataString, and null counts as empty, so
            // "A B" becomes "A%20B". The URL is only built and returned, never requested.
            string url = "{0}?companyname={1}&username={2}&password={3}";
            url = string.Format(url, REGISTERURL, Uri.EscapeDataString(companyname ?? ""), Uri.EscapeDataString(username ?? ""), Uri.EscapeDataString(password ?? ""));
            return url;
        }

        /// <summary>
        /// 获取用户状态
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool GetStatus(string username, string password,ref string status)
        {
            string url = GETUSERSTATUSURL;
            // An empty status endpoint means there is nothing to check, so the method reports
            // success and leaves status unchanged.
            if (url == null || url.Length == 0)
            {
                return true;
            }
            _postvars.Clear();
            _postvars.Add("username", username);
            _postvars.Add("password", Operate.Md5(password, 16));
            Hashtable ht = Operate.WebPost(url, _postvars);
            status = ht["text"].ToString();
            return (bool)ht["flag"];
        }

        /// <summary>
        /// 获取新的简历数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public int GetNewResumeCount(string username, string password)
        {
            string url = GETRESUMECOUNTURL;
            // An empty endpoint or a false flag both give 0; otherwise the server text is parsed
            // as an integer.
            if (url == null || url.Length == 0)
            {
                return 0;
            }
            _postvars.Clear();
            _postvars.Add("username", username);
            _postvars.Add("password", Operate.Md5(password, 16));
            Hashtable ht = Operate.WebPost(url, _postvars);
            if ((bool)ht["flag"])
            {
                return int.Parse(ht["text"].ToString());
            }
            return 0;
        }
        /// <summary>
        /// 获取新简历列表
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public string GetNewResumeURL(string username, string password)
        {
            string url;
            // If the endpoint already has a query string, the credentials are joined with "&", so
            // "list.asp?type=1" becomes "list.asp?type=1&username=…".
            if (GETNEWRESUMELIST.IndexOf('?') >= 0)
            {
                url = GETNEWRESUMELIST + "&username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            else
            {
                url = GETNEWRESUMELIST + "?username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            return url;
        }

        public string GetResumeListURL(string username, string password)
        {
            string url;
            if (GETRESUMELIST.IndexOf('?') >= 0)
            {
                url = GETRESUMELIST + "&username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            else
            {
                url = GETRESUMELIST + "?username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            return url;
        }
        /// <summary>
        /// The help page follows the same "?" or "&amp;" joining rule as the resume-list addresses.
        /// </summary>
        public string GetOnlineHelpURL(string username, string password)
        {
            string url;
            if (HELPPAGE.IndexOf('?') >= 0)
            {
                url = HELPPAGE + "&username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            else
            {
                url = HELPPAGE + "?username=" + username + "&password=" + Operate.Md5(password, 16);
            }
            return url;
        }

        /// <summary>
        /// 获取职位发布页
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="dvResume">简历信息</param>
        /// <returns></returns>
        public string GetJobPublishURL(string username, string password,DataView dvResume)
        {
            // If the first row has a netjobno, only that number is sent with the credentials.
            // Otherwise every non-empty column of the first row is appended, with escaped values
            // but column names as they are. A null or empty view gives the bare address.
            if (dvResume != null && dvResume.Count > 0)
            {
                if (dvResume[0]["netjobno"].ToString().Length > 0)
                {
                    // Unlike the list methods, this URL always starts its query with "?", whatever
                    // the configured address already contains.
                    return JOBPUBLISHURL + "?username=" + username + "&password=" + Operate.Md5(password, 16) + "&netjobno=" + dvResume[0]["netjobno"];
                }

                string url = JOBPUBLISHURL + "?username=" + username + "&password=" + Operate.Md5(password, 16);

                foreach (DataColumn dc in dvResume.Table.Columns)
                {
                    if (dvResume[0][dc.ColumnName].ToString().Length > 0)
                    {
                        url += "&" + dc.ColumnName + "=" + Uri.EscapeDataString(dvResume[0][dc.ColumnName].ToString());
                    }
                }
                return url;
            }

            return JOBPUBLISHURL;
        }

        /// <summary>
        /// 获取职位发布成功的页面
        /// </summary>
        /// <returns></returns>
        public string GetJobPublishSuccessURL()
        {
            return JOBPUBLISHSUCCESSURL;
        }

        /// <summary>
        /// 获取高级查找按钮
        /// </summary>
        /// <returns></returns>
        public string GetAdvanceFunctionURL(string username,string password)
        {
            // Ignores both arguments and this instance's proxy name, and uses
            // GlobalParams.proxyname instead.
            string url = "http://www.jobportal.example/user/softreg.asp?T=" + GlobalParams.proxyname;
            return url;
        }

        /// <summary>
        /// 获取欢迎窗口
        /// </summary>
        /// <returns></returns>
        public string GetWelcomeForm(string username, string password)
        {
            // The query is always begun with "?", even if the configured welcome address already
            // has one.
            string url = WELCOMEFORM + "?username=" + username + "&password=" + Operate.Md5(password, 16);
            return url;
        }
        /// <summary>
        /// 获取联系时间
        /// </summary>
        /// <returns></returns>
        public int GetIntervalSecond() 
        {
            // An empty endpoint gives 0. Otherwise the cleared, empty collection is posted; a true
            // flag gives the parsed text, and any other reply falls back to 15 seconds.
            string url = INTERVALPAGE;
            if (url == null || url.Length == 0)
            {
                return 0;
            }
            _postvars.Clear();
            Hashtable ht = Operate.WebPost(url, _postvars);
            if ((bool)ht["flag"])
            {
                return int.Parse(ht["text"].ToString());
            }
            return 15;//15秒
        }

        #region BaseBI 成员

        /// <summary>
        /// Explicit accessors combine subscribers into ee, so outside handlers and the internal
        /// empty handler share one delegate.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError
        {
            add { ee = (BusinessErrorEventHandler)Delegate.Combine(ee, value); }
            remove { ee = (BusinessErrorEventHandler)Delegate.Remove(ee, value); }
        }

        #endregion

        /// <summary>
        /// Does nothing; its registration in the constructor keeps ee non-null.
        /// </summary>
        private void GeneralWebsite_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
        }


        /// <summary>
        /// Forwards a helper object's error with its operation text and message unchanged.
        /// </summary>
        private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            ProcessException(e.OperateInfo, e.ErrMsg);
        }
    }
}
