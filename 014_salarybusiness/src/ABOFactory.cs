/*
 * Gives the salary business layer one shared factory that hands out business interfaces for
 * accounts, salary items, piecework, performance, attendance, insurance, evaluation, custom column
 * lists and work tasks. The static BOFactory property holds that factory. On first read it builds
 * a DBBOFactory, unless a caller has set another one first. Each Get method is abstract, so the
 * concrete factory decides which class stands behind each interface.
 */
using salary.business;
using salary.business.bi;
using salary.business.bo;
using humanresource.business;
using humanresource.business.bi;

namespace salary.business
{
    /// <summary>
    /// ABOFactory 的摘要说明。
    /// </summary>
    public abstract class ABOFactory:DBBusinessFactory
    {
        /// <summary>
        /// Backing store for BOFactory; it stays null until the first read or an explicit set.
        /// </summary>
        static private ABOFactory bofactory=null;
        static public ABOFactory BOFactory
        {
            get
            {
                // Creation is lazy, so setting the property to null makes the next read build a
                // fresh DBBOFactory.
                if(bofactory==null)
                {
                    bofactory=new DBBOFactory();
                }

                return bofactory;
            }
            // A factory set before the first read replaces the default for every later caller of
            // BOFactory.
            set{bofactory=value;}
        }
        //
        // 如下为系统定义的BusinessObject，系统框架会自动生成
        //
        public abstract AccountBI GetAccountBI();
		public abstract SalaryItemBI GetSalaryItemBI();
		public abstract EmployeeAccountBI GetEmployeeAccountBI(); 
		public abstract PiecepayCardBI GetPiecepayCardBI(); 
		public abstract PiecepayDetailBI GetPiecepayDetailBI();
		public abstract salary.business.bi.ProductProcedureBI GetProductProcedureBI();
		public abstract AdjustPriceBI GetAdjustPriceBI(); 
		public abstract SalaryBI GetSalaryBI(); 
        public abstract PEItemBI GetPEItemBI();
        public abstract PERuleBI GetPERuleBI();
        public abstract PERule_PEItemBI GetPERule_PEItemBI();
        public abstract PERule_EmployeeBI GetPERule_EmployeeBI();
        public abstract PerformanceBI GetPerformanceBI();
        public abstract PESubItemBI GetPESubItemBI();
        public abstract PELevelBI GetPELevelBI();
        public abstract PerformanceDetailBI GetPerformanceDetailBI();
        public abstract Role_peitemBI GetRole_peitemBI();
        public abstract ItemFormatBI GetItemFormatBI();
        public abstract AttendanceItemBI GetAttendanceItemBI();
        public abstract AttendanceBI GetAttendanceBI();
        public abstract FunctionBI GetFunctionBI();
        public abstract PayedItemFormatBI GetPayedItemFormatBI();
        public abstract Account_deptBI GetAccount_DeptBI();
        public abstract TempSalaryBI GetTempSalaryBI();
        public abstract ERCompanyBI GetERCompanyBI();
        public abstract InsuranceBI GetInsuranceBI();
        public abstract InsuranceEffectBI GetInsuranceEffectBI();
        public abstract InsuranceRegisterBI GetInsuranceRegisterBI();
        public abstract EvaluationBI GetEvaluationBI();
        public abstract EvaluationItemBI GetEvaluationItemBI();
        public abstract EvaluationAccountBI GetEvaluationAccountBI();
        public abstract EvaluationDetailBI GetEvaluationDetailBI();
        
        //
        //定制列表类
        //            
        public abstract CustomerColumnBI GetInsuranceCustomerColumnBI(); 
        /// <summary>
        /// Like its neighbours, this returns the shared CustomerColumnBI type, so callers choose
        /// the kind of list by the method they call, not by the return type.
        /// </summary>
        public abstract CustomerColumnBI GetInsuranceEffectCustomerColumnBI();
        public abstract CustomerColumnBI GetPiecepayCardCustomerColumnBI();
        public abstract CustomerColumnBI GetPiecepayDetailCustomerColumnBI();

        public abstract WorkStageBI GetWorkStageBI();
		public abstract WorkTaskBI GetWorkTaskBI();

        
    }

       
}
