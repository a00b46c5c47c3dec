/*
 * Adds nothing to DefaultColumnStatusBO beyond implementing ColumnStatusBI.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using etier.business.bi;
	using etier.business.util;
public class ColumnStatusBO: DefaultColumnStatusBO, etier.business.bi.ColumnStatusBI{
}}
