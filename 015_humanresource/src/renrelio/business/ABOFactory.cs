/*
 * Provides a process-wide factory that, unless another is assigned, builds a database-backed
 * implementation. That implementation hands out one cached job-website object, chosen by proxy
 * name, and reads and writes the recruiting-site user name, password and company name through
 * system parameters. Each setting is fetched on first read and cached. Setters update the cache
 * and persist at once. Reset must be called when the account changes so the next GetJobWebsiteBI
 * call builds a fresh website object.
 */
using System;
using renrelio.business.bi;
using renrelio.business.bo;
using etier.business;
using etier.util;
using static etier.business.ABusinessFactory;

namespace renrelio.business
{
    public abstract class ABOFactory
    {
        private static ABOFactory bofactory = null;
        public static ABOFactory BOFactory
        {
            get
            {
                // Created on first read if nothing was assigned; assigning null through the setter
                // makes the next read build a new DBBOFactory.
                if (bofactory == null)
                {
                    bofactory = new DBBOFactory();
                }

                return bofactory;
            }
            set
            {
                bofactory = value;
            }
        }
        public abstract IJobWebsite GetJobWebsiteBI(string proxyname);
        public abstract string WebUserName
        {
            get;
            set;
        }
        public abstract string WebPassword
        {
            get;
            set;
        }
        public abstract string CompanyName
        {
            get;
            set;
        }
        public abstract void Reset();
    }

    public class DBBOFactory : ABOFactory
    {
        private string _username = null;
        private string _passwaord = null;
        private string _companyname = null;
        private IJobWebsite _website = null;
        /// <summary>
        /// Both BI objects are created once per factory instance, and the members below use them
        /// for all lookups and updates.
        /// </summary>
        private etier.business.bi.SystemParamBI _systembi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private humanresource.business.bi.WebsiteBI _websitebi = humanresource.business.ABusinessFactory.BusinessFactory.CreateWebsiteBI();

        public override void Reset()
        { 
            //换帐户登录时清空当前招聘网，否则会沿用前一个账户的招聘网
            _website = null;
        }
        /// <summary>
        /// 访问指定代理招聘网
        /// </summary>
        /// <param name="proxyname"></param>
        /// <returns></returns>
        public override IJobWebsite GetJobWebsiteBI(string proxyname)
        {
            // Rebuilds only when nothing is cached or a non-null name differs from the cached one.
            // A null name keeps the cached site, so after a call with "abc" a call with null
            // returns that same object.
            if (_website == null || ( proxyname != null && proxyname != _website.ProxyName))
            {
                // Falls back to "jobtel" for a null or empty name, for "jobtel" itself, or when no
                // website row has that proxy name. Single quotes are doubled so the name stays
                // inside the quoted condition.
                if (proxyname == null || proxyname.Length == 0 || proxyname == "jobtel" || _websitebi.GetCountByCondition("proxyname='" + proxyname.Replace("'", "''") + "'") == 0)
                {
                    _website = new GeneralWebsite("jobtel");
                }
                else
                {
                    _website = new GeneralWebsite(proxyname);
                }
                
            }

            return _website;
        }

        public override string WebUserName
        {
            get 
            { 
                // The cache is only filled when non-null, so if storage returns null the query
                // repeats on every read.
                if (_username == null)
                {
                    _username = _systembi.QueryValueByName("招聘网用户名");
                }

                return _username;
            }
            set 
            { 
                _username = value;
                _systembi.UpdateValue("招聘网用户名", _username);
            }
        }

        public override string WebPassword
        {
            get 
            { 
                if (_passwaord == null)
                {
                    _passwaord = _systembi.QueryValueByName("招聘网密码");
                }

                return _passwaord;
            }
            set 
            { 
                _passwaord = value;
                _systembi.UpdateValue("招聘网密码", _passwaord);
            }
        }

        public override string CompanyName
        {
            get 
            { 
                if (_companyname == null)
                {
                    _companyname = _systembi.QueryValueByName("企业名称");
                }

                return _companyname;
            }
            set 
            { 
                _companyname = value;
                _systembi.UpdateValue("企业名称", _companyname);
            }
        }
    }
}
