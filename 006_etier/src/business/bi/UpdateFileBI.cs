/*
 * Adds a version query returning DataView and three bool operations over a file, a target folder,
 * or an array of file names.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// UpdateFile业务对象的接口定义
	/// </summary>
	public interface UpdateFileBI:DefaultUpdateFileBI,BusinessInterface
	{
		DataView QueryByVersionNo(string versionno);
		bool UpdateFromFile(string filename);
		bool DownloadFilesByVersionNo(string versionno,string strFolder);
		bool UpdateServerVersionNo(string versionno,string[] filenames);
	}
}
