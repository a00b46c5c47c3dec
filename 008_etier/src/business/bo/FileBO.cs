/*
 * Moves file contents between the u_file table and disk for the record whose FILEID is set.
 * UpdateFromFile reads a disk file into the sourcefile column. OpenFile and OpenFileTo write that
 * column back out to a disk path, and GetBinaryFile returns it as bytes. Failures are reported
 * through ProcessException and the methods return false or null instead of throwing, so callers
 * must check the result. UpdateFromFile needs Retrieve to succeed first, and that call also loads
 * the PHYSICALNAME used as the default source path.
 */
using System;

using etier.db;
using etier.util.system;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for FileBO.
	/// </summary>
	public class FileBO:DefaultFileBO,FileBI,BusinessInterface
	{
		public bool UpdateFromFile(string strPath)
		{
			bool boolRet = false;
			// A missing id is rejected before Retrieve runs, because Retrieve needs the id to find
			// the record.
			if(FILEID == null || FILEID.Length == 0)
			{
				ProcessException("更新文件失败","文件编号不能为空！");
				boolRet = false;
			}else if(Retrieve())
			{
				// With a null path, the stored PHYSICALNAME loaded by Retrieve is used as the
				// source path, so it must then point to a readable file.
				if(strPath == null)
					strPath = PHYSICALNAME; 
				
				try
				{
					// Only the last segment after the platform separator is stored. For example,
					// "C:\docs\a.txt" on Windows stores "a.txt", and a path with no separator is
					// stored whole.
					int startIndex = strPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
					if(startIndex > -1)
						PHYSICALNAME = strPath.Substring(startIndex+1);
					else
						PHYSICALNAME = strPath;
						
					System.IO.FileStream fs =  new System.IO.FileStream(strPath,System.IO.FileMode.Open,System.IO.FileAccess.Read);
					// The whole file is held in memory as one array sized to the stream length,
					// then sent as a single parameter value.
					byte[] fileimage = new byte[fs.Length];
					fs.Read(fileimage,0,(int)fs.Length);
					fs.Close();
					
					string strConnectionString = etier.util.system.GlobalParams.dbConnectionString;
					// The bytes travel as a parameter rather than inside the SQL text; only
					// PHYSICALNAME is written inline, with its quotes doubled by SqlText.Escape.
					System.Data.IDataParameter param = DBAccessFactory.GetDBAccess().CreateParameter(0);
					param.ParameterName = "@sourcefile";
					param.Value = fileimage;
					string sql = "update u_file set PHYSICALNAME='"+SqlText.Escape(PHYSICALNAME)+"', sourcefile=@sourcefile where fileid=" + FILEID;
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql,new System.Data.IDataParameter[]{param});
					boolRet = true;
				}
				catch(Exception err)
				{
					ProcessException("更新关联文件失败",err.Message);
					boolRet = false;
				}
			}else
			{
				ProcessException("更新关联文件失败","此文档编号不存在，请确认！");
				boolRet = false;
			}
			return boolRet;
		}

		
		private void Copy(System.IO.Stream source, System.IO.Stream target) 
		{
			// The buffer holds 4095 bytes. The source is read until Read returns 0, and each write
			// uses exactly the count that Read returned, so the last partial block is not padded.
			byte[] buf = new byte[4*1024-1];
			int bytes = source.Read(buf, 0, buf.Length);
			while(bytes>0) 
			{
				target.Write(buf, 0, bytes);
				bytes = source.Read(buf, 0, buf.Length);
			}
	
		}

		/// <summary>
		/// 打开关联文件
		/// </summary>
		/// <returns></returns>
		public string OpenFile()
		{
			try
			{
				if(FILEID != null && FILEID.Length != 0)
				{
					// Column 0 is the stored name, which is used as the output path; column 1
					// holds the file bytes.
					string sql = "select physicalname,sourcefile from u_file where fileid='"+SqlText.Escape(FILEID)+"'";
					object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
			
					byte[] fileimage =null;
					if(values != null && values.Length > 0)
					{
						try
						{
							// A null or empty column ends with a file-not-found message. A value
							// that is not a byte array makes the cast throw, and that exception's
							// message is reported instead.
							if(values[1] != null && values[1].ToString().Length > 0)
								fileimage = (byte[])values[1];
							else
							{
								ProcessException("打开文件失败","文件不存在！");
								return null;
							}
						}
						catch(Exception err)
						{
							ProcessException("打开文件失败",err.Message);
							return null;	
						}
				
						System.IO.MemoryStream ms = new System.IO.MemoryStream(fileimage);
						// The stored name is used as the path as it stands, so a bare name is
						// written relative to the process's current directory.
						string strPath = values[0].ToString();
			
						string newpath = strPath;
			
						// Any existing file at the path is deleted first, so each call overwrites
						// it.
						if (System.IO.File.Exists(newpath))
						{
							System.IO.File.Delete(newpath);
						}

						System.IO.FileStream fs = System.IO.File.Create(newpath);
						Copy(ms, fs);
						ms.Close();
						fs.Close();
						// Returns the path that was written, or null after any failure has been
						// reported.
						return newpath;
					}
					else
					{
						ProcessException("打开文件失败","文件不存在！");
						return null;
					}
				}
				else
				{
					ProcessException("打开文件失败","没有设定文件编号！");
					return null;
				}
			}
			catch(Exception err)
			{
				ProcessException("打开文件失败",err.Message);
				return null;
			}
		}

		/// <summary>
		/// 打开关联文件到指定文件
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns>返回文件路径</returns>
		public string OpenFileTo(string strPath)
		{
			try
			{
				if(FILEID != null && FILEID.Length != 0)
				{
					// Works like OpenFile, but only the bytes are selected and the caller's
					// strPath is the target, so column 0 holds the file content here.
					string sql = "select sourcefile from u_file where fileid='"+SqlText.Escape(FILEID)+"'";
					object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
			
					byte[] fileimage =null;
					if(values != null && values.Length > 0)
					{
						try
						{
							if(values[0] != null && values[0].ToString().Length > 0)
								fileimage = (byte[])values[0];
							else
							{
								ProcessException("打开文件失败","文件不存在！");
								return null;
							}
						}
						catch(Exception err)
						{
							ProcessException("打开文件失败",err.Message);
							return null;	
						}
				
						System.IO.MemoryStream ms = new System.IO.MemoryStream(fileimage);
			
						string newpath = strPath;
			
						// An existing file at strPath is replaced.
						if (System.IO.File.Exists(newpath))
						{
							System.IO.File.Delete(newpath);
						}

						System.IO.FileStream fs = System.IO.File.Create(newpath);
						Copy(ms, fs);
						ms.Close();
						fs.Close();
						return newpath;
					}
					else
					{
						ProcessException("打开文件失败","文件不存在！");
						return null;
					}
				}
				else
				{
					ProcessException("打开文件失败","没有设定文件编号！");
					return null;
				}
			}
			catch(Exception err)
			{
				ProcessException("打开文件失败",err.Message);
				return null;
			}
		}

		/// <summary>
		/// 返回付加文件的二进制数组
		/// </summary>
		/// <returns></returns>
		public byte[] GetBinaryFile()
		{			
			try
			{
				// Unlike the other methods, FILEID is not checked for emptiness first. A missing
				// record or an empty column returns null with no reported error; only exceptions
				// go to ProcessException.
				string sql = "select filename,sourcefile from u_file where fileid='"+SqlText.Escape(FILEID)+"'";
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
			
				if(values != null && values.Length > 0)
				{
					if(values[1] != null && values[1].ToString().Length > 0)
					{
						byte[] fileimage = new byte[values[1].ToString().Length];
						fileimage = (byte[])values[1];
						return fileimage;
					}
					else
						return null;
				}
				else
					return null;
			}
			catch(Exception err)
			{
				ProcessException("打开关联文件失败",err.Message);
				return null;
			}
		}
	}
}
