/*
 * Sends customer login and company registration records to a remote log service through an
 * asynchronous client, creating a new client for each call. Both public methods return once the
 * request is started, so true means only that starting it threw nothing. Login alone attaches a
 * completion handler, which writes failures to the business log.
 */
using System;

namespace att.web
{
    public class WebService
    {
        /// <summary>
        /// 用户登录事件
        /// </summary>
        /// <param name="companyname">公司名称</param>
        /// <param name="proxyname">代理公司名称</param>
        /// <param name="servicetelephone">服务公司电话</param>
        /// <param name="versionno">软件版本</param>
        /// <param name="application">应用类型</param> 
        /// <param name="desc">描述信息</param>
        public static bool Login(string companyname, string proxyname, string servicetelephone, string versionno, string application,string smallversion,string desc)
        {
            try
            {
                att.LogService.CustomerLogService service = new att.LogService.CustomerLogService();
                // The handler is subscribed before the call starts so it is attached when the
                // reply arrives.
                service.LoginCompleted += new att.LogService.LoginCompletedEventHandler(service_LoginCompleted);
                service.LoginAsync(companyname, proxyname, servicetelephone, versionno, application, smallversion,desc);
                // Returns before the service replies; the real outcome is seen only in
                // service_LoginCompleted.
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static void service_LoginCompleted(object sender, att.LogService.LoginCompletedEventArgs e)
        {
            try
            {

                // Only a false result is logged; any exception raised while reading the result
                // goes to the catch below.
                if (e.Result == false)
                {
                    etier.business.Log.AddLog(e.Error.Message);
                }

            }
            catch (System.Exception ex)
            {
                etier.business.Log.AddLog(ex.Message);
            }

        }

        /// <summary>
        /// 登记公司
        /// </summary>
        public static bool RegisterCompany(string companyname, string linkman, string telephone, string email)
        {
            try
            {
                att.LogService.CustomerLogService service = new att.LogService.CustomerLogService();
                // No completion handler is attached, so the service's reply is never inspected.
                service.RegisterCompanyAsync(companyname, linkman, telephone, email);                
                return true;
            }
            catch
            {
                return false;
            }
        }       
    }
}
