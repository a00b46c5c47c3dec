/*
 * Extends DefaultFileBI with methods that take or return path strings, and one that returns a byte
 * array.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// File业务对象的接口定义
	/// </summary>
	public interface FileBI:DefaultFileBI,BusinessInterface
	{
		bool UpdateFromFile(string strPath);

		string OpenFile();

		string OpenFileTo(string strPath);

		byte[] GetBinaryFile();
	}
}
