/*
 * Mirror of the after-change interface for before-change details. It has the same single query by
 * change bill id and returns a DataView of the before-change rows.
 */
using System.Xml.Serialization;
using System.Data;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	public interface ChangeBeforeDetailBI : DefaultChangeBeforeDetailBI, BusinessInterface, BaseBI
	{
        /// <summary>
        /// 返回指定调班单的调前明细记录
        /// </summary>
        /// <param name="changebillid"></param>
        /// <returns></returns>
		DataView QueryShiftDetailByChangeBillID(string changebillid);
	}
}
