/*
 * Supplies the default concrete factory, in which every Get method builds and returns a new
 * business object, so no instance is shared between calls. Most methods return the plain BO for
 * their interface. The piecework detail, insurance effect and insurance register methods instead
 * return Extend subclasses. Those subclasses refuse changes to records dated on or before a lock
 * date held in system parameters. The four custom-column methods return different classes behind
 * the one CustomerColumnBI interface.
 */
using salary.business.bi;
using salary.business.bo;
using humanresource.business.bi;

namespace salary.business
{
    /// <summary>
    /// DBBOFactory 数据库业务工厂类
    /// </summary>
    /// 
    public class DBBOFactory:ABOFactory
    {
        #region
        /// <summary>
        /// Each call creates a new AccountBO, so a caller that needs state across operations must
        /// keep the returned object itself.
        /// </summary>
        public override AccountBI GetAccountBI()
        {
            return new AccountBO();
        }
        /// <summary>
        /// The SalaryItemBO returned here is the class that renumbers item columns and rewrites
        /// calculated-item formulas when a new item order is saved.
        /// </summary>
        public override SalaryItemBI GetSalaryItemBI()
        {
            return new SalaryItemBO();
        }
        public override EmployeeAccountBI GetEmployeeAccountBI()
        {
            return new EmployeeAccountBO();
        }
        public override PiecepayCardBI GetPiecepayCardBI()
        {
            return new PiecepayCardBO();
        }
        public override PiecepayDetailBI GetPiecepayDetailBI()
        {
            // Returns the extended class, so deletes, inserts and updates of piecework detail rows
            // are checked against the piecework lock date before they reach the base class.
            return new ExtendPiecepayDetailBO();
        }

	    public override salary.business.bi.ProductProcedureBI GetProductProcedureBI()
	    {
		    return new ProductProcedureBO();
	    }
	    public override AdjustPriceBI GetAdjustPriceBI()
	    {
		    return new AdjustPriceBO();
	    }
	    public override SalaryBI GetSalaryBI()
	    {
		    return new SalaryBO();
	    }
        
        public override PEItemBI GetPEItemBI()
        {
            return new PEItemBO();
        }
        public override PERuleBI GetPERuleBI()
        {
            return new PERuleBO();
        }
        public override PERule_PEItemBI GetPERule_PEItemBI()
        {
            return new PERule_PEItemBO();
        }
        public override PERule_EmployeeBI GetPERule_EmployeeBI()
        {
            return new PERule_EmployeeBO();
        }
        public override PerformanceBI GetPerformanceBI()
        {
            return new PerformanceBO();
        }
        public override PESubItemBI GetPESubItemBI()
        {
            return new PESubItemBO();
        }
        public override PELevelBI GetPELevelBI()
        {
            return new PELevelBO();
        }
        public override PerformanceDetailBI GetPerformanceDetailBI()
        {
            return new PerformanceDetailBO();
        }
        public override Role_peitemBI GetRole_peitemBI()
        {
            return new Role_peitemBO();
        }
        public override  ItemFormatBI GetItemFormatBI()
        {
            return new ItemFormatBO();
        }
        public override AttendanceItemBI GetAttendanceItemBI()
        {
            return new AttendanceItemBO();
        }
        public override AttendanceBI GetAttendanceBI()
        {
            return new AttendanceBO();
        }
        public override FunctionBI GetFunctionBI()
        {
            return new FunctionBO();
        }
        public override PayedItemFormatBI GetPayedItemFormatBI()
        {
            return new PayedItemFormatBO();
        }
        public override Account_deptBI GetAccount_DeptBI()
        {
            return new Account_deptBO();
        }

        public override  TempSalaryBI GetTempSalaryBI()
        {
            return new TempSalaryBO();
        }

        public override ERCompanyBI GetERCompanyBI()
        {
            return new ERCompanyBO();
        }
        
        public override InsuranceBI GetInsuranceBI()
        {
            return new InsuranceBO();
        }
        public override InsuranceEffectBI GetInsuranceEffectBI()
        {
            // Returns the extended class, which checks each record's effect date against the
            // insurance lock date before any change.
            return new ExtendInsuranceEffectBO();
        }
        public override InsuranceRegisterBI GetInsuranceRegisterBI()
        {
            // Returns the extended class, which applies the same insurance lock date to each
            // record's register date.
            return new ExtendInsuranceRegisterBO();
        }
        //考核
        public override EvaluationBI GetEvaluationBI()
        {
            return new EvaluationBO();
        }
        public override EvaluationItemBI GetEvaluationItemBI()
        {
            return new EvaluationItemBO();
        }
        public override EvaluationAccountBI GetEvaluationAccountBI()
        {
            return new EvaluationAccountBO();
        }
        public override EvaluationDetailBI GetEvaluationDetailBI()
        {
            return new EvaluationDetailBO();
        }

        //自定义列表类
        public override CustomerColumnBI GetInsuranceCustomerColumnBI()
        {
            // Each custom-column method picks the concrete column class for one list: insurance
            // here, then insurance effect, piecework card and piecework detail.
            return new InsuranceCustomerColumnBO();
        }

        public override CustomerColumnBI GetInsuranceEffectCustomerColumnBI()
        {
            return new InsuranceEffectCustomerColumnBO();
        }

        public override CustomerColumnBI GetPiecepayCardCustomerColumnBI()
        {
            return new PiecepayCardCustomerColumnBO();
        }

        public override CustomerColumnBI GetPiecepayDetailCustomerColumnBI()
        {
            return new PiecepayDetailCustomerColumnBO();
        }

        /// <summary>
        /// Work stage and work task objects are created the same way, as one new instance per call.
        /// </summary>
        public override WorkStageBI GetWorkStageBI()
        {
            return new WorkStageBO();
        }

        public override WorkTaskBI GetWorkTaskBI()
        {
            return new WorkTaskBO();
        }
        #endregion
    }
}
