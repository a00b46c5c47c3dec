/*
 * Specialises DefaultColumnDefinitionBO, which holds all of the t_columndefinition read and write
 * logic, and adds no members of its own.
 */
namespace humanresource.business.bo
{
    #region using
	using etier.util; 
	using etier.db;
	using etier.business;
	using humanresource.business.bi;
    #endregion
    /// <summary>
    /// ColumnDefinitionBO 的摘要说明。
    /// </summary>
    public class ColumnDefinitionBO:DefaultColumnDefinitionBO,ColumnDefinitionBI
    {
		public ColumnDefinitionBO():base()
		{
		}
 	}
}
