/*
 * Adjusts a resource's stock quantity by loading its record, changing QUANTITY, and saving it with
 * Update; borrowing subtracts the amount and returning adds it back.
 */
using etier.business;
using etier.db;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    ///资源管理业务对象 
    /// </summary>
    public class ResBO : DefaultResBO, ResBI
    {

        /// <summary>
        /// 借出
        /// </summary>
        /// <param name="resid"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public bool BorrowRes(string resid, decimal amount)
        {
            // The key is set first so that the following Retrieve loads the resource named by
            // resid.
            base.IDValue = resid;

            if (
                Retrieve() &&  //检索资源
                QUANTITY.Length > 0  //库存数量不能为空
                )
            {
                // QUANTITY is held as text, so it is parsed, reduced and written back; stock "10"
                // borrowed by 3 becomes "7" before Update stores it.
                QUANTITY = (decimal.Parse(this.QUANTITY) - amount).ToString();
                return Update();               
            }

            // False means the record was not retrieved or its quantity was empty; nothing is saved
            // then.
            return false;
        }

        /// <summary>
        /// 归还
        /// </summary>
        /// <param name="resid"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public bool ReturnRes(string resid, decimal amount)
        {
            base.IDValue = resid;

            if (
                Retrieve() &&  //检索资源
                QUANTITY.Length > 0  //库存数量不能为空
                )
            {
                // This mirrors borrowing: "7" returned by 3 becomes "10".
                QUANTITY = (decimal.Parse(this.QUANTITY) + amount).ToString();
                return Update();
            }

            return false;
        }

    }
}
