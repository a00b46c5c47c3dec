/*
 * Declares seven read-write string properties and a parameterless Parse returning bool, so all
 * input and output pass through the properties rather than arguments.
 */
namespace etier.business.bi
{
	/// <summary>
	/// Summary description for IDCardParser.
	/// </summary>
	public interface IDCardParserBI
	{
		string IDCardNo{set; get;}
		string ProvinceName{ set; get;}
		string CityName{set; get;}
		string CountyName{set; get;}
		string Birthday{set; get;}
		string Sex{set; get;}
		string ErrMsg { set;get;}

		bool Parse() ;
	}
}
