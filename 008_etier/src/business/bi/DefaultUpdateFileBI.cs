/*
 * Describes an update file record, whose version numbers sit in the single string VERSIONNOS, and
 * UpdateFileBI, which queries by version, loads from a file, downloads to a folder and updates
 * server version numbers.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultUpdateFileBI:BusinessInterface,BaseBI
	{
		string UPDATEFILEID
		{
			get;
			set;
		}
		string VERSIONNOS
		{
			get;
			set;
		}
		string FILENAME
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

	public interface UpdateFileBI:DefaultUpdateFileBI,BusinessInterface
	{
		DataView QueryByVersionNo(string versionno);
		bool UpdateFromFile(string filename);		
		bool DownloadFilesByVersionNo(string versionno, string strFolder);
		bool UpdateServerVersionNo(string versionno,string[] filenames);
	}
}
