/*
 * Declares eight read-write string properties over BusinessInterface; PARENTTYPEID and KINDID are
 * plain string keys, so no hierarchy is enforced by the types.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Type业务对象的接口定义
	/// </summary>
	public interface DefaultTypeBI:BusinessInterface
	{
		string TYPEID{set; get;}
		string TYPENAME{set; get;}
		string KINDID{set; get;}
		string PARENTTYPEID{set; get;}
		string ATTR1{set; get;}
		string ATTR2{set; get;}
		string ATTR3{set; get;}
		string DESCRIPTION{set; get;}
	}
}
