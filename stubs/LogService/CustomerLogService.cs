// Stand-in for the vendor's web service proxy att.LogService.CustomerLogService (behind
// att.web.WebService): no network; each ...Async call completes through the caller's
// synchronization context and raises its ...Completed event with a true result.
using System;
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

    public class CustomerLogService
    {
        public event LoginCompletedEventHandler LoginCompleted;

        public event RegisterCompanyCompletedEventHandler RegisterCompanyCompleted;

        public void LoginAsync(string companyname, string proxyname, string servicetelephone, string versionno, string application, string smallversion, string desc)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state =>
            {
                if (this.LoginCompleted != null)
                {
                    this.LoginCompleted(this, new LoginCompletedEventArgs(true, null, null));
                }
            }, null);
        }

        public void RegisterCompanyAsync(string companyname, string linkman, string telephone, string email)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state =>
            {
                if (this.RegisterCompanyCompleted != null)
                {
                    this.RegisterCompanyCompleted(this, new RegisterCompanyCompletedEventArgs(true, null, null));
                }
            }, null);
        }
    }
}
