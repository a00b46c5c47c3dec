/*
 * Describes a version of a software item, linked by SOFTID, and VersionBI, which lists versions of
 * one item and computes maximum and new version numbers as strings.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;


namespace etier.business.bi
{
	public interface DefaultVersionBI:BusinessInterface,BaseBI
	{
		string VERSIONID
		{
			get;
			set;
		}
		string SOFTID
		{
			get;
			set;
		}
		string VERSIONNO
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}

	public interface VersionBI:DefaultVersionBI,BusinessInterface
	{
		DataView QueryBySoftID(string softid);
		string GetMaxVersionNO(string soft,string versionno);   
 		string GetNewVersion(string soft, string versionno, string smallversion);
	}
}
