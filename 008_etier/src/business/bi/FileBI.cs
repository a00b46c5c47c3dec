/*
 * Adds file loading from a path, opening, and reading the content as a byte array.
 */
using etier.db;
using etier.util;
using etier.business.common;


namespace etier.business.bi
{
	public interface FileBI:DefaultFileBI,BusinessInterface
	{
		bool UpdateFromFile(string strPath);
		string OpenFile();
		string OpenFileTo(string strPath); 		
		byte[] GetBinaryFile();
	}
}
