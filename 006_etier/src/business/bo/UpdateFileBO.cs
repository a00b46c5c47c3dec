/*
 * Keeps update files as binary rows in s_updatefile, each tagged with version text in versionnos,
 * and writes them back to disk. UpdateServerVersionNo replaces one version. It deletes that
 * version's file rows and version record, inserts one row per existing file, and loads each file's
 * bytes with UpdateFromFile. It adds the version record only if every file succeeded.
 * DownloadFilesByVersionNo writes every matching stored file into a folder.
 */
using System;
using System.Data;
using System.IO;
using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// UpdateFileBO 的摘要说明。
	/// </summary>
	public class UpdateFileBO : DefaultUpdateFileBO, UpdateFileBI
	{
		#region 服务端代码

		private etier.business.bi.VersionBI _versionbi=new VersionBO();

		public DataView QueryByVersionNo(string versionno)
		{
			if(versionno!=null&&versionno.Length>0)
			{
				// This is a substring match, so '1.2' also selects rows whose versionnos holds
				// '11.2' or '1.2.5'.
				string sCondition="versionnos like '%"+versionno.Replace("'","''")+"%'";
				return QueryByCondition(sCondition);
			}
			else
			{
				this.ProcessException("查询失败","版本编号不能为空!");
				return null;
			}
		}

		/// <summary>
		/// 从本地文件中设置文件内容到数据库中
		/// </summary>
		/// <param name="strPath">为file的路径</param>
		/// <returns></returns>
		public bool UpdateFromFile(string strPath)
		{
			bool ret = false;
			if(this.UPDATEFILEID == null || this.UPDATEFILEID.Length == 0)
			{
				this.ProcessException("更新文件失败","更新文档编号不能为空！");
				ret = false;
			}
			else if(this.Retrieve())
			{
				// With no path given, the stored FILENAME is read as the path.
				if(strPath == null)
				{
					strPath = this.FILENAME;
				}

				try
				{
					// Only the part after the last backslash is stored, so C:\pkg\a.dll is saved
					// as a.dll.
					int iIndex = strPath.LastIndexOf(@"\");
					if(iIndex > -1)
					{
						FILENAME = strPath.Substring(iIndex+1);
					}
					else
					{
						FILENAME = strPath;
					}
					
					FileStream fb = new FileStream(strPath,FileMode.Open,FileAccess.Read);
					// The whole file is read into one buffer sized to its length, with a single
					// Read call.
					byte[] buffer = new byte[fb.Length];
					fb.Read(buffer,0,(int)fb.Length);
					fb.Close();
					// The name goes in as a quoted literal, while the bytes go through the
					// @sourcefile parameter.
					string Sql="update s_updatefile set filename='"+FILENAME.Replace("'","''")+"', sourcefile=@sourcefile where updatefileid='"+ UPDATEFILEID.Replace("'","''") +"'";
					IDbCommand cmd = DBAccessFactory.GetDBAccess().Command;
					cmd.CommandText = Sql;
					IDataParameter para = DBAccessFactory.GetDBAccess().CreateParameter(buffer.Length);
					para.ParameterName = "@sourcefile";
					para.Value = buffer;
					cmd.Parameters.Add(para);
					if(cmd.Connection.State != ConnectionState.Open)
					{
						cmd.Connection.Open();
					}
					cmd.ExecuteNonQuery();
					ret = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("更新文件失败",ex.Message);
					ret = false;
				}
			}
			else
			{
				this.ProcessException("更新文件失败","此文档编号不存在，请确认！");
				ret = false;
			}
			return ret;
		}

		public bool DownloadFilesByVersionNo(string versionno,string strFolder)
		{
			try
			{
				//从数据库中恢复内存流
				string sSQL=null;
				
				// A null version gives '%%', which matches every row with a non-null versionnos.
				string sCondition="versionnos like '%"+(versionno==null?"":versionno.Replace("'","''"))+"%'";
				sSQL = "select filename,sourcefile from s_updatefile where "+sCondition;
				DataView dv =DBAccessFactory.GetDBAccess().QueryDataView(sSQL,"s_updatefile");
				if(dv!=null)
				{
					if(strFolder==null||strFolder.Length==0)
					{
						strFolder=".";
					}
					if(strFolder!=null&&strFolder.Length>0&&!Directory.Exists(strFolder))
					{
						Directory.CreateDirectory(strFolder);
					}
					for (int i=0;i<dv.Count;i++)
					{
						//将数据库中的文件编码恢复为byte[]区间
						byte[] buffer=null;
						string filename=dv[i]["filename"].ToString();
						if(filename.Length>0)
						{
							buffer = (byte[])dv[i]["sourcefile"];
						}
						else
						{
							// Stops at the first row without a name, and files already written for
							// earlier rows stay on disk.
							this.ProcessException("打开关联文件失败","关联文件名称不存在！");
							return false;
						}
					
						string savefilename=Path.Combine(strFolder,filename);
						// Rejects a stored name that resolves outside strFolder, such as one
						// containing .. segments or a rooted path.
						if(!IsInsideFolder(strFolder,savefilename))
						{
							this.ProcessException("打开关联文件失败","关联文件名称无效！");
							return false;
						}
						//将该区间以内存流方式返回
						MemoryStream ms = new MemoryStream(buffer);
						// Any existing file is copied to name.bak, overwriting an older backup,
						// and is deleted before the new file is created.
						if(File.Exists(savefilename))
						{File.Copy(savefilename,savefilename+".bak",true);
							File.Delete(savefilename);
						}
						//将文件保存到本地
						FileStream fl=File.Create(savefilename);
						Copy(ms,fl);

						//关闭资源
						ms.Close();
						fl.Close();
					}
					return true;
				}
				
			}
			catch(Exception ex)
			{
				
				this.ProcessException("打开关联文件失败",ex.Message);
			}
			return false;
		}
		//更新服务器端文件数据包
		public bool UpdateServerVersionNo(string versionno,string[] filenames)
		{
			bool ret = true;
			string sVersionNo = versionno==null?"":versionno.Replace("'","''");
			// Deletion matches versionnos exactly, unlike the substring match used when querying.
			this.DeleteByCondition("versionnos='"+sVersionNo+"'");
			_versionbi.DeleteByCondition("versionno='"+sVersionNo+"'");
			for(int i=0;i<filenames.Length;i++)
			{
				// Empty or missing paths are skipped without affecting the result.
				if(filenames[i].Length>0 && File.Exists(filenames[i]))
				{
					// FILENAME holds the full path for the insert. UpdateFromFile then finds the
					// row by UPDATEFILEID, reads the file and shortens the name.
					this.FILENAME = filenames[i];
					VERSIONNOS = versionno;
					if(this.Insert())
					{
						if(!this.UpdateFromFile(filenames[i]))
						{
							ret=false;
						}
					}
					else
					{
						ret=false;
					}
				}
			}
			if(ret)
			{
				_versionbi.VERSIONNO = versionno;
				ret=_versionbi.Insert();
			}
			return ret;

		}

		private static bool IsInsideFolder(string folder, string path)
		{
			// The trailing separator keeps C:\out from accepting C:\outer\x, which shares the
			// prefix C:\out.
			string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		private void Copy(Stream source, Stream target)
		{   // Accepts two streams and copies one to the other
			// An array to temporarily hold the retrieved bytes
			byte[] b = new byte[4095];
			// Copies in 4095-byte chunks until Read returns 0 at the end of the stream.
			int result = source.Read(b, 0, b.Length);  // Read the input stream into the array
			while (result > 0) {                       // If some bytes were read...
				target.Write(b, 0, result);            // Write them to the output stream
				result = source.Read(b, 0, b.Length);  // Read the input stream into the array
			}	
		}
		#endregion	

	}
}
