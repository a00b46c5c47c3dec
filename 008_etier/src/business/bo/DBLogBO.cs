/*
 * Adds nothing to DefaultDBLogBO beyond implementing DBLogBI.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using etier.business.bi;
	using etier.business.util;
public class DBLogBO: DefaultDBLogBO, etier.business.bi.DBLogBI{
}}
