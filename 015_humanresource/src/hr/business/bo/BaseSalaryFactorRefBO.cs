/*
 * Gives the inherited DefaultBaseSalaryFactorRefBO behaviour the BaseSalaryFactorRefBI interface
 * and adds nothing of its own.
 */
using etier.db;
using etier.business;

using hr.business.bi;

namespace hr.business.bo
{
	/// <summary>
	/// BaseSalaryFactorRefBO 的摘要说明。
	/// </summary>
	public class BaseSalaryFactorRefBO:DefaultBaseSalaryFactorRefBO,BaseSalaryFactorRefBI
	{
		public BaseSalaryFactorRefBO()
		{
		}
	}
}
