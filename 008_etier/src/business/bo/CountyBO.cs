namespace etier.business.bo{
	using ABusinessFactory=util.CSharpBusiness;
	using etier.db;
	using etier.business.bi;
	using etier.business.util;
public class CountyBO: DefaultCountyBO, etier.business.bi.CountyBI{
}}
