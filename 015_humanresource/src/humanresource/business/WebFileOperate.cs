/*
 * Moves one file between the local disk and an HTTP URL with WebClient, running each transfer on
 * its own background thread and reporting outcomes through the FireActionMessage event.
 * DownloadFile waits at most three seconds for its thread and returns a flag that the thread
 * clears only on a WebException. UploadFile returns as soon as its thread starts, so upload
 * success or failure arrives only as an event. Both read the target from UrlString, and the file
 * names reach the threads through instance fields.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
namespace humanresource.business
{
	
	public class WebFileOperate
	{
		private ActionEventHandler ed;
		public event ActionEventHandler FireActionMessage
		{
			// Synchronized locks the instance while adding or removing, so handlers registered
			// from different threads are not lost.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				ed += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				ed -= value;
			}
		}

		private string urlstring;
		public string UrlString
		{
			get
			{
				return urlstring;
			}
			set
			{
				urlstring = value;
			}
		}

		private string upfilename;
		public string UpFileName
		{
			get
			{
				return upfilename;
			}
			set
			{
				upfilename = value;
			}
		}

		private string downloadfilename;
		public string DownLoadFileName
		{
			get
			{
				return downloadfilename;
			}
			set
			{
				downloadfilename = value;
			}
		}
		
		private Thread uploadthread;
		private Thread downloadthread;
		private bool isDownload = true;
		public WebFileOperate()
		{
		}

		public WebFileOperate(string strurl)
		{
			urlstring = strurl;
		}

		protected void OnActionMessage(bool issucceed,string strMsg)
		{
			// Also called from the worker threads, so handlers run on that thread, and a form
			// handler must marshal to its own thread before touching controls.
			if(ed != null)
				ed(this,new ActionEventArgs(issucceed,strMsg));
		}

		private bool IsValidUrl(string url)
		{
			// Only checks, case-insensitively, that the text starts with "http", so both http and
			// https pass; a null URL throws here and the caller's catch returns false.
			string urlstr = url.ToLower();
			if(!urlstr.StartsWith("http"))
				return false;
			return true;
		}

		private bool IsValidFile(string filename)
		{
			if(!File.Exists(filename))
				return false;
			else
			{
				// The upload thread reads the file name from this field, so it must be set before
				// that thread starts.
				upfilename = filename;
				return true;
			}
		}

		public bool DownloadFile(string strpath)
		{
			try
			{
				this.isDownload = true;
				// A blank path or a URL not starting with "http" returns false without raising any
				// event.
				if(IsValidUrl(urlstring) && strpath != null && strpath.Trim().Length > 0)
				{
					downloadfilename = strpath;
					downloadthread = null;
					downloadthread = new Thread(new ThreadStart(DownloadFileThread));
					downloadthread.Start();
					// Waits at most 3000 ms. A download still running at that point returns true,
					// because isDownload is still set, and a WebException after the wait is
					// reported only by the event.
					downloadthread.Join(3000);
					return isDownload;
				}
				else
					return false;
			}
			catch(Exception ex)
			{
				string  msg = ex.Message;
				OnActionMessage(false,"请确认你的服务器路径和文件路径的正确性!");
				return false;
			}
		}

		private void DownloadFileThread()
		{
			try
			{
				WebClient wC = new WebClient();
				wC.Headers.Add("Content-Tyep", "application/x-www-form-urlencoded");
				// Saves to the path given to DownloadFile, replacing any file already there.
				wC.DownloadFile(urlstring,downloadfilename);
			}
			catch(WebException e)
			{
				isDownload = false;
				OnActionMessage(false,e.Message);
				if(downloadthread.IsAlive)
					downloadthread.Abort();
			}
		}
		public bool UploadFile(string upfilepath)
		{
			try
			{
				// IsValidFile runs only when the URL passes, so upfilename keeps its old value
				// when the URL is rejected.
				if(IsValidUrl(urlstring) && IsValidFile(upfilepath))
				{
					uploadthread = null;
					uploadthread = new Thread(new ThreadStart(UploadFilesThread));
					uploadthread.Start();
					// True only means the thread started; the result of the transfer comes later
					// through FireActionMessage.
					return true;
				}
				else
				{
					OnActionMessage(false,"请确认你的服务器路径和文件路径的正确性!");
					return false;
				}
			}
			catch(Exception ex)
			{
				string  msg = ex.Message;
				return false;
			}
		}

		private void UploadFilesThread()
		{
			try
			{
				WebClient wC=new WebClient();
				wC.Headers.Add("Content-Tyep","application/x-www-form-urlencoded");         
				FileStream fs = new FileStream(upfilename,FileMode.Open,FileAccess.Read);
				BinaryReader r = new BinaryReader(fs);
				// Reads the whole file into memory and sends it as the body of an HTTP PUT to
				// UrlString.
				Byte[] postArray = r.ReadBytes((int)fs.Length);
				fs.Close();
				r.Close();          
				wC.UploadData(urlstring,"PUT",postArray);  
				// Success is reported only after UploadData returns without throwing.
				OnActionMessage(true,"上传成功!");
			}
			catch(WebException e)
			{
				// File open and read errors are reported by the handlers below.
				OnActionMessage(false,e.Message);
				if(uploadthread.IsAlive)
					uploadthread.Abort();
			}
			catch(IOException e)
			{
				OnActionMessage(false,e.Message);
			}
			catch(UnauthorizedAccessException e)
			{
				OnActionMessage(false,e.Message);
			}
		}

	}
}
