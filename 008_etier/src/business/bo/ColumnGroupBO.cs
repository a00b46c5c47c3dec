/*
 * Adds nothing to DefaultColumnGroupBO beyond implementing ColumnGroupBI.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using etier.business.bi;
	using etier.business.util;
public class ColumnGroupBO: DefaultColumnGroupBO, etier.business.bi.ColumnGroupBI{
}}
