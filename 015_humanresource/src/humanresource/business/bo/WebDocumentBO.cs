/*
 * Document business object that keeps each document's file on a web file server. UpdateFromFile
 * uploads a local file and stores its path in FILENAME. OpenAssociatedFile downloads the file to
 * that path when it is missing locally. Both point the file client at a URL built from the
 * document ID.
 */
namespace humanresource.business.bo 
{
  using System.IO;
	/// <summary>
	/// 业务对象: WebDocumentBO
	/// 功能描述: 文档业务对象
	/// </summary>
	public class WebDocumentBO : DocumentBO, humanresource.business.bi.DocumentBI
	{
		/// <summary>
		/// One file client per instance. Both methods rewrite its UrlString before each transfer.
		/// </summary>
		WebFileOperate webfileoper=new WebFileOperate("Http://docserver.example/hrserver");

		public WebDocumentBO()
		{
			this.webfileoper.FireActionMessage += new ActionEventHandler(this.webfileoper_FireActionMessage);
		}

		public bool UpdateFromFile(string strPath)
		{
			
			// Fails through ProcessException when no DOCUMENTID is set or no record with that ID
			// exists.
			bool bret=false;
			if(this.DOCUMENTID==null || this.DOCUMENTID.Length==0)
			{
				this.ProcessException("上传关联文件失败","文档编号不能为空！");
				bret = false;
			}
			else if(this.Retrieve())
			{
              // The URL is rebuilt from a fixed base plus DOCUMENTID, not appended, so repeated
              // calls do not grow it. If UrlString is empty, the method returns false without
              // ProcessException.
              if(webfileoper.UrlString!=null && webfileoper.UrlString.Length>0)
              {
				webfileoper.UrlString="Http://docserver.example/hrserver/"+this.DOCUMENTID;
              }
              else
              {
                return false;
              }
				if(!this.webfileoper.UploadFile(strPath)){
					return false;
				}

				// FILENAME records the local path that was uploaded. Update then saves it with the
				// record.
				this.FILENAME = strPath;
				bret=this.Update();
			}
			else
			{
				this.ProcessException("更新关联文件失败","此文档编号不存在，请确认！");
				bret = false;
			}
			
			return bret;
		}

		public string OpenAssociatedFile()
		{
			if(this.DOCUMENTID != null && this.DOCUMENTID.Length!=0)
			{
				this.Retrieve();
				// File.Exists returns false for a null or missing path, so a download is tried
				// into FILENAME. An existing local file is returned without contacting the server.
				if(!System.IO.File.Exists(this.FILENAME)){
                  if(webfileoper.UrlString!=null && webfileoper.UrlString.Length>0)
                  {
                    webfileoper.UrlString="Http://docserver.example/hrserver/"+this.DOCUMENTID;
                  }
                  else
                  {
                    return null;
                  }
					if(!this.webfileoper.DownloadFile(this.FILENAME)){
						return null;
					}
				}
				return this.FILENAME;
			}
			else
			{   
				this.ProcessException("打开关联文件失败","没有设定文档编号！");
				return null;
			}

		}

		private void webfileoper_FireActionMessage(object sender, ActionEventArgs e)
		{
			
		}

	}
}
