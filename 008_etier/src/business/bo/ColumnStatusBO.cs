namespace etier.business.bo{
	using ABusinessFactory=util.CSharpBusiness;
	using etier.db;
	using etier.business.bi;
	using etier.business.util;
public class ColumnStatusBO: DefaultColumnStatusBO, etier.business.bi.ColumnStatusBI{
}}
