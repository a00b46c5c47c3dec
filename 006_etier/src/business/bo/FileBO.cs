/*
 * Stores a file's bytes in the u_file table and writes them back out to disk. UpdateFromFile reads
 * a local file whole and saves its name and contents into the row for the current FILEID. It uses
 * a provider-specific command chosen from GlobalParams.dbType. OpenFile and OpenFileTo read the
 * stored bytes and rebuild the file through Copy, either at the stored name or at a path the
 * caller gives; GetBinaryFile returns the bytes directly. Failures go through ProcessException and
 * come back as false or null rather than as exceptions.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO;
using etier.util;
using etier.util.system;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// 关联文件管理BO
	/// </summary>
	public class FileBO : DefaultFileBO
	{

		#region 对象更改方法，继承自default中的基础方法
		/// <summary>
		/// 从指定文件更新文件内容
		/// </summary>
		/// <param name="strPath">更新文件名,为空时取当前记录的物理文件名</param>
		/// <returns>成功返回true</returns>
		public bool UpdateFromFile(string strPath)
		{
			bool ret=false;
			// FILEID must be set before the call; Retrieve then loads the rest of the record,
			// including PHYSICALNAME.
			if(this.FILEID==null||this.FILEID.Length==0)
			{
				this.ProcessException("更新文件失败","文件编号不能为空！");
				ret=false;
			}
			else if(this.Retrieve())
			{
				if(strPath==null)
				{
					// When no path is given, the stored physical name itself is opened, so it is
					// resolved against the current working directory.
					strPath=this.PHYSICALNAME;
				}
				try
				{
					//获取文件名
					int idx=strPath.LastIndexOf("\\");
					// Only the part after the last backslash is stored. Example: C:\docs\plan.doc
					// is saved as plan.doc.
					if(idx>-1)
					{
						this.PHYSICALNAME=strPath.Substring(idx+1);
					}
					else
					{
						this.PHYSICALNAME=strPath;
					}
					//读文件,文件按二进制只读方式打开
					FileStream fs=new FileStream(strPath,FileMode.Open,FileAccess.Read);
					// The whole file is read into one array sized to the file's length.
					byte[] mydata=new byte[fs.Length];
					//文件读入数据，参数1是数据缓冲区，参数2是数据需要写入到buffer的起始偏移量
					//参数3是从源流要写入到buffer的最大字节数
					fs.Read(mydata,0,(int)fs.Length);
					fs.Close();
					string strConn=GlobalParams.dbConnectionString;
					// SqlClient binds parameters by name, so this form uses @sourcefile.
					string strSql= "update u_file set PHYSICALNAME='" + SqlText.Escape(this.PHYSICALNAME) + "', sourcefile=@sourcefile where fileid='" + SqlText.Escape(this.FILEID) + "'";
					// OleDb and Odbc bind parameters by position, so this form marks the blob with
					// ?; there, the name given to Parameters.Add is not used for matching.
					string strSqlPos= "update u_file set PHYSICALNAME='" + SqlText.Escape(this.PHYSICALNAME) + "', sourcefile=? where fileid='" + SqlText.Escape(this.FILEID) + "'";
					if(GlobalParams.dbType==DatabaseType.OleDB)
					{
						OleDbConnection conn= new OleDbConnection(strConn);
						conn.Open();
						OleDbCommand cmd= new OleDbCommand(strSqlPos,conn);
						cmd.Parameters.Add("@sourcefile",mydata);
						cmd.ExecuteNonQuery();
						conn.Close();
					}
					else if(GlobalParams.dbType==DatabaseType.MsSQL)
					{
						SqlConnection conn= new SqlConnection(strConn);
						conn.Open();
						SqlCommand cmd= new SqlCommand(strSql,conn);
						cmd.Parameters.Add("@sourcefile",mydata);
						cmd.ExecuteNonQuery();
						conn.Close();
					}
					else if(GlobalParams.dbType==DatabaseType.ODBC)
					{
						OdbcConnection conn= new OdbcConnection(strConn);
						conn.Open();
						OdbcCommand cmd= new OdbcCommand(strSqlPos,conn);
						cmd.Parameters.Add("@sourcefile",mydata);
						cmd.ExecuteNonQuery();
						conn.Close();
					}
					// This line is reached for every database type, including one that has no
					// branch above, in which case nothing was written.
					ret=true;
				}
				catch(System.Exception e)
				{
					// Any failure in reading the file, connecting or running the command ends
					// here, and the method returns false.
					this.ProcessException("更新关联文件失败",e.Message);
					ret=false;
				}
			}
			else
			{
				this.ProcessException("更新关联文件失败","此文档编号不存在，请确认！");
				ret=false;
			}
			return ret;
		}

		//复制数据流
		private void Copy(System.IO.Stream source, System.IO.Stream target)
		{
			//声明一个字节数组，用来存储从文件读取来的数据
			byte[] buf = new byte[4095];
			//用来存储读取到的字节数，并初始化为从文件中读取到的第一个数据
			int readLen = source.Read(buf, 0, buf.Length);
			// Copies in chunks of up to 4095 bytes until Read returns 0, which marks the end of
			// the source.
			while (readLen > 0)//判断是否已经读取到文件末尾
			{
				//把从文件流中读取到的数据,写入到另外一个文件流中,
				//参数1：从文件流中读取到的数据,参数2:从数据流中那个字节开始写入,参数3：一共写入多少字节
				target.Write(buf, 0, readLen);
				readLen = source.Read(buf, 0, buf.Length);//把下面一个流读取进来
			}
		}

        public string OpenFile()
		{
			//取并打开文件
			try
			{
				if(this.FILEID!=null&&this.FILEID.Length!=0)
				{
					// The physical name is also used as the output path, so the file is rebuilt
					// relative to the current working directory.
					string sql="select physicalname,sourcefile from u_file where fileid='"+SqlText.Escape(this.FILEID)+"'";
					object[] ar= DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
					byte[] sourceFile=null;
					if(ar!=null&&ar.Length>0)
					{
						try
						{
							// A DBNull blob turns into an empty string and is reported as a
							// missing file; a byte array turns into its type name, which is never
							// empty.
							if(ar[1]!=null&&ar[1].ToString().Length>0)
							{
								// If the column holds something other than binary data, the cast
								// fails and the catch just below handles it.
								sourceFile=(byte[])ar[1];
							}
							else
							{
								this.ProcessException("打开文件失败","文件不存在！");
								return null;
							}
						}
						catch(System.Exception e)
						{
							this.ProcessException("打开文件失败",e.Message);
							return null;
						}
						System.IO.MemoryStream stream= new System.IO.MemoryStream(sourceFile);
						string tempFile=ar[0].ToString();
						//写文件
						string strPath=tempFile;
						// Any file already at the path is deleted first, so the new content fully
						// replaces it.
						if(System.IO.File.Exists(strPath))
							System.IO.File.Delete(strPath);
						System.IO.FileStream ddd=System.IO.File.Create(strPath);	
						this.Copy(stream,ddd);
						stream.Close();
						ddd.Close();
						// Returns the path that was written, so the caller can open it.
						return strPath;
					}
					else
					{
						this.ProcessException("打开文件失败","文件不存在！");
						return null;
					}
					
				}
				else
				{
					this.ProcessException("打开文件失败","没有设定文件编号！");
					return null;
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("打开文件失败",e.Message);
				return null;
			}
		}

		public string OpenFileTo(string strPath)
		{
			//取并打开文件
			try
			{
				if(this.FILEID!=null&&this.FILEID.Length!=0)
				{
					// Works like OpenFile, except that only the blob is read and the output goes
					// to the caller's path.
					string sql="select sourcefile from u_file where fileid='"+SqlText.Escape(this.FILEID)+"'";
					object[] ar= DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
					byte[] sourceFile=null;
					if(ar!=null&&ar.Length>0)
					{
						try
						{
							if(ar[0]!=null&&ar[0].ToString().Length>0)
							{
								sourceFile=(byte[])ar[0];
							}
							else
							{
								this.ProcessException("打开文件失败","文件不存在！");
								return null;
							}
						}
						catch(System.Exception e)
						{
							this.ProcessException("打开文件失败",e.Message);
							return null;
						}

						System.IO.MemoryStream stream= new System.IO.MemoryStream(sourceFile);
						string tempFile=strPath;
						//写文件
						string strPath1=tempFile;
						if(System.IO.File.Exists(strPath1))
							System.IO.File.Delete(strPath1);
						System.IO.FileStream wfs=System.IO.File.Create(strPath1);	
						this.Copy(stream,wfs);
						stream.Close();
						wfs.Close();
						// On success the caller's path is returned as given; null means some step
						// failed.
						return tempFile;
					}
					else
					{
						this.ProcessException("打开文件失败","文件不存在！");
						return null;
					}					
				}
				else
				{
					this.ProcessException("打开文件失败","没有设定文件编号！");
					return null;
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("打开文件失败",e.Message);
				return null;
			}
		}
		
		public byte[] GetBinaryFile()
		{
			try
			{
				// FILEID is not checked first; a missing row and an empty blob both return null
				// without reporting an error.
				string sql="select filename,sourcefile from u_file where fileid='"+SqlText.Escape(this.FILEID)+"'";
				object[] ar= DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(ar!=null&&ar.Length>0)
				{
					if(ar[1]!=null&&ar[1].ToString().Length>0)
					{
						byte[] reval=new byte[ar[1].ToString().Length];
						reval=(byte[])ar[1];			
						return reval;
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			catch(System.Exception e)
			{
				// Only failures in the query or the cast are reported.
				this.ProcessException( "打开关联文件失败",e.Message);
				return null;
			}
		}
		#endregion
	}
}
