// Stand-in for the vendor's web service proxy att.LogService.CustomerLogService (behind
// att.web.WebService): no network; it keeps every call it is sent (in Received, with the values
// in the order of the call's parameters), and each ...Async call completes through the caller's
// synchronization context and raises its ...Completed event: true when the call was kept, false
// for a call without a company name, which is not kept.
using System;
using System.Collections;
using System.ComponentModel;

namespace att.LogService
{
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public delegate void RegisterCompanyCompletedEventHandler(object sender, RegisterCompanyCompletedEventArgs e);

    public class LoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly bool result;

        internal LoginCompletedEventArgs(bool result, Exception error, object userState) : base(error, false, userState)
        {
            this.result = result;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.result;
            }
        }
    }

    public class RegisterCompanyCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly bool result;

        internal RegisterCompanyCompletedEventArgs(bool result, Exception error, object userState) : base(error, false, userState)
        {
            this.result = result;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.result;
            }
        }
    }

    public class ReceivedCall
    {
        public string Method;
        public string[] Values;
        public DateTime Time;
    }

    public class CustomerLogService
    {
        private static ArrayList _received = ArrayList.Synchronized(new ArrayList());

        /// <summary>Every call kept in this run, in order.</summary>
        public static ArrayList Received
        {
            get { return _received; }
        }

        private static bool Keep(string method, params string[] values)
        {
            if (values[0] == null || values[0].Trim().Length == 0) return false;
            ReceivedCall call = new ReceivedCall();
            call.Method = method;
            call.Values = values;
            call.Time = DateTime.Now;
            _received.Add(call);
            return true;
        }

        public event LoginCompletedEventHandler LoginCompleted;

        public event RegisterCompanyCompletedEventHandler RegisterCompanyCompleted;

        public void LoginAsync(string companyname, string proxyname, string servicetelephone, string versionno, string application, string smallversion, string desc)
        {
            bool kept = Keep("Login", companyname, proxyname, servicetelephone, versionno, application, smallversion, desc);
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state =>
            {
                if (this.LoginCompleted != null)
                {
                    this.LoginCompleted(this, new LoginCompletedEventArgs(kept, null, null));
                }
            }, null);
        }

        public void RegisterCompanyAsync(string companyname, string linkman, string telephone, string email)
        {
            bool kept = Keep("RegisterCompany", companyname, linkman, telephone, email);
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state =>
            {
                if (this.RegisterCompanyCompleted != null)
                {
                    this.RegisterCompanyCompleted(this, new RegisterCompanyCompletedEventArgs(kept, null, null));
                }
            }, null);
        }
    }
}
