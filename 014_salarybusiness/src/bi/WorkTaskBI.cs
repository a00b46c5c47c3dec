using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for WorkTask table
	/// </summary>
    public interface WorkTaskBI : DefaultWorkTaskBI
    {
        /// <summary>
        /// The strWhere text is a raw filter clause for piece-pay results.
        /// </summary>
        DataView QueryPiecePayByCondition(string strWhere);
    }
}
