/*
 * Combines the time-slot fields of DefaultAttClassBI with the base contracts and adds no members.
 */
using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	public interface AttClassBI : DefaultAttClassBI, BusinessInterface, BaseBI
	{
	}
}
