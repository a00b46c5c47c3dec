/*
 * Updates the local client when the form loads. It reads a file-server address from
 * Program/Program/Setting.xml under the startup directory, recreates client/temp, downloads
 * Files.zip into it and calls the zip reader's CreateFilesFromPackage. On success it deletes the
 * whole client directory, starts Program/Program.exe and exits. A download or extraction failure
 * shows an error box and exits. All of this runs inside the Load handler on the UI thread, so
 * DownLoad updates the dialog's progress bar and text boxes from its read loop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;     
using System.Xml.XPath ; 

namespace ClientUpdater
{
	/// <summary>
	/// Description: 本类负责升级本地程序
	/// </summary>
	public class frmClientUpdater : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in Form1_Load before the download. Dispose releases it and nulls the field, so a
		/// later Dispose call skips it.
		/// </summary>
		SharpZip.ZipReader zip = null ; // Zip对象

		/// <summary>
		/// request, response and streamResponse are fields, but only DownLoad sets and closes them.
		/// </summary>
		HttpWebRequest request;
		HttpWebResponse response;
		System.IO.Stream streamResponse;

		System.Windows.Forms.ProgressBar pgDown;
		System.Windows.Forms.ProgressBar pgFiles;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label lblFiles;
		System.Windows.Forms.Label lblFileName;
		System.Windows.Forms.Button cmdOK;
		System.Windows.Forms.Button cmdCancel;

		//默认地址
		string p_url = null ; //服务端主目录地址，指向客户端安装文件
		/// <summary>
		/// Set to Application.StartupPath in Form1_Load. Every temp, client and Files.zip path is
		/// this value with a forward-slash path appended.
		/// </summary>
		string p_base_dir = null ; //当前目录的绝对路径

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtClientVersion;
		private System.Windows.Forms.TextBox txtCurrentInfo;
		private System.Windows.Forms.Label lblCurrentInfo;
		System.Windows.Forms.Label lblAlert;

		/// <summary>
		/// 初始化界面
		/// </summary>
		public frmClientUpdater()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The zip reader and designer components are released only on an explicit Dispose, not
			// from a finalizer.
			if( disposing )
			{
				if ( zip!= null)
				{
					zip.Dispose();
					zip = null ;
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pgDown = new System.Windows.Forms.ProgressBar();
			this.pgFiles = new System.Windows.Forms.ProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblFiles = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtClientVersion = new System.Windows.Forms.TextBox();
			this.txtCurrentInfo = new System.Windows.Forms.TextBox();
			this.lblCurrentInfo = new System.Windows.Forms.Label();
			this.lblAlert = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pgDown
			// 
			this.pgDown.Location = new System.Drawing.Point(16, 156);
			this.pgDown.Name = "pgDown";
			this.pgDown.Size = new System.Drawing.Size(380, 20);
			this.pgDown.TabIndex = 1;
			// 
			// pgFiles
			// 
			this.pgFiles.Location = new System.Drawing.Point(16, 224);
			this.pgFiles.Name = "pgFiles";
			this.pgFiles.Size = new System.Drawing.Size(380, 20);
			this.pgFiles.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label2.Location = new System.Drawing.Point(16, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "[";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label3.Location = new System.Drawing.Point(16, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "[";
			// 
			// lblFiles
			// 
			this.lblFiles.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblFiles.Location = new System.Drawing.Point(384, 216);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Size = new System.Drawing.Size(12, 20);
			this.lblFiles.TabIndex = 8;
			this.lblFiles.Text = "]";
			// 
			// lblFileName
			// 
			this.lblFileName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblFileName.Location = new System.Drawing.Point(384, 152);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(12, 20);
			this.lblFileName.TabIndex = 7;
			this.lblFileName.Text = "]";
			// 
			// cmdOK
			// 
			this.cmdOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.cmdOK.Location = new System.Drawing.Point(223, 332);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "升级(&G)";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.cmdCancel.Location = new System.Drawing.Point(312, 332);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "退出(&Q)";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(16, 248);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "当前版本";
			// 
			// txtClientVersion
			// 
			this.txtClientVersion.BackColor = System.Drawing.Color.Gainsboro;
			this.txtClientVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtClientVersion.Location = new System.Drawing.Point(16, 264);
			this.txtClientVersion.Multiline = true;
			this.txtClientVersion.Name = "txtClientVersion";
			this.txtClientVersion.Size = new System.Drawing.Size(123, 56);
			this.txtClientVersion.TabIndex = 13;
			this.txtClientVersion.Text = "";
			// 
			// txtCurrentInfo
			// 
			this.txtCurrentInfo.BackColor = System.Drawing.Color.Gainsboro;
			this.txtCurrentInfo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtCurrentInfo.Location = new System.Drawing.Point(152, 264);
			this.txtCurrentInfo.Multiline = true;
			this.txtCurrentInfo.Name = "txtCurrentInfo";
			this.txtCurrentInfo.Size = new System.Drawing.Size(152, 56);
			this.txtCurrentInfo.TabIndex = 14;
			this.txtCurrentInfo.Text = "";
			// 
			// lblCurrentInfo
			// 
			this.lblCurrentInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCurrentInfo.Location = new System.Drawing.Point(152, 248);
			this.lblCurrentInfo.Name = "lblCurrentInfo";
			this.lblCurrentInfo.Size = new System.Drawing.Size(200, 16);
			this.lblCurrentInfo.TabIndex = 15;
			this.lblCurrentInfo.Text = "当前文件";
			// 
			// lblAlert
			// 
			this.lblAlert.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblAlert.ForeColor = System.Drawing.Color.Firebrick;
			this.lblAlert.Location = new System.Drawing.Point(0, 16);
			this.lblAlert.Name = "lblAlert";
			this.lblAlert.Size = new System.Drawing.Size(408, 56);
			this.lblAlert.TabIndex = 16;
			this.lblAlert.Text = "请先关闭正在使用的程序，使用“取消”按钮退出以后重新进行程序升级";
			// 
			// frmClientUpdater
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(410, 329);
			this.Controls.Add(this.lblAlert);
			this.Controls.Add(this.lblCurrentInfo);
			this.Controls.Add(this.txtCurrentInfo);
			this.Controls.Add(this.txtClientVersion);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pgFiles);
			this.Controls.Add(this.pgDown);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmClientUpdater";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自动升级程序";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Description: 本方法实现采用远程下载方式实现异常升级
		/// Input: 无
		/// Output: 如果更新成功通知升级程序
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			//获取服务端客户程序更新地址
			XPathDocument xmldoc = new XPathDocument (Application.StartupPath + "/Program/Program/Setting.xml");
			XPathNavigator  nav = xmldoc.CreateNavigator(); 
			nav.MoveToRoot();
			nav.MoveToFirstChild();
			// Walks the nodes under the document's first child. Where a node's first attribute
			// value is FileServer, the value reached by the next MoveToNext becomes p_url. If
			// nothing matches, p_url stays null.
			if (nav.MoveToFirstChild())
			{
				while(nav.MoveToNext()) 
				{
					nav.MoveToFirstAttribute();
					if (nav.Value=="FileServer")
					{
						if (nav.MoveToNext())
						{
							// DownLoad appends Files.zip to this value directly, so it must end
							// with a slash; a base ending in /update/ yields /update/Files.zip.
							p_url = nav.Value;
						}
					}
				}
			}

			//===============================================			
			pgDown.Value=0;
			pgFiles.Value = 0;
			
			//根据一阶段升级自动生成的配置文件获得当前升级需要更新的文件列表
			//在本地新建临时目录，用于存放暂时更新的文件
			//获取当前程序运行的绝对路径
			p_base_dir = Application.StartupPath;
			
			System.IO.DirectoryInfo dir_temp ;

			//创建一个存放暂时更新数据的临时目录
			try
			{
				// An exception from opening the reader or from recreating client/temp goes to the
				// catch below, which reports the message and exits.
				zip = new SharpZip.ZipReader( p_base_dir + "/client/temp/Files.zip" ) ;
				dir_temp = new System.IO.DirectoryInfo (p_base_dir + "/client/temp" );
				if (dir_temp.Exists)
				{
					// Delete(true) removes the directory with all its contents, so each run starts
					// with an empty client/temp.
					dir_temp.Delete(true);
				}
				dir_temp.Create() ;
			}
			catch(Exception er)
			{
				MessageBox.Show("升级客户程序时出现以下问题\n\n" + er.Message, "客户端自动升级",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Application.Exit returns to its caller, so the return is what stops the rest of
				// Load from running.
				Application.Exit();
				return;
			}



			//执行下载操作
			if (DownLoad()==false)
			{
				// For request and write failures, DownLoad has already shown its own box; this
				// general one follows it.
				MessageBox.Show("升级客户端程序出错", "客户端自动升级",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				zip.Dispose() ;
				Application.Exit();
				return;
			}
			//通过解压操作将临时目录更新完整，将文件放置到其指定的位置
			if (zip.CreateFilesFromPackage()==false)
			{
				MessageBox.Show("升级客户端程序出错", "客户端自动升级",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
				return;
			}
			else
			{

				//删除Client换成Program程序成功，更改版本文件名
				System.IO.DirectoryInfo clent = new System.IO.DirectoryInfo(p_base_dir + "/client");
				// The recursive delete also removes client/temp and the downloaded Files.zip. It
				// runs only after CreateFilesFromPackage has returned true.
				if (clent.Exists)
				{
					clent.Delete(true) ;
				}

                zip.Dispose() ;

				MessageBox.Show("客户端程序已经升级成功", "客户端自动升级",
					MessageBoxButtons.OK, MessageBoxIcon.Information);

				try
				{
					System.Diagnostics.Process.Start( System.Windows.Forms.Application.StartupPath + "/Program/Program.exe" );
				}
				catch( Exception er )
				{
					MessageBox.Show("启动客户端程序出错\n\n" + er.Message, "客户端自动升级",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					// Placed in finally so the updater exits whether or not Program.exe started.
					Application.Exit();
				}
			}
		}

		/// <summary>
		/// Description: 本方法实现采用远程下载方式实现更新
		/// Input: 无
		/// Output: 下载成功返回true
		/// </summary>
		private bool DownLoad()
		{
			//根据已经获得的升级信息（这里将包括升级的路径和文件），
			//采用http下载文件后临时存放在本地程序中的Temp目录中

			//获取升级必备的临时目录和下载文件放置的目标目录
			string loc_temp_path = p_base_dir + "/client/temp/" ;
			//获取服务器URL地址，用于下载更新文件
			string down_files_path = p_url + "Files.zip" ;
			//设置第一级下载进度提示
			txtClientVersion.Text = "";
			txtCurrentInfo.Text = "";
			pgDown.Value = 0;
			pgFiles.Value = 0;

			try
			{
				// If p_url is null the address is just Files.zip. WebRequest.Create rejects that
				// as a relative URI, and the catch returns false, as it does for HTTP and timeout
				// errors.
				request = (HttpWebRequest)WebRequest.Create(down_files_path);
				// Timeout limits the wait for GetResponse; reads from the body stream are governed
				// by ReadWriteTimeout instead.
				request.Timeout = 6*1000;//6秒超时
				response = (HttpWebResponse)request.GetResponse();
			}
			catch(Exception err)
			{
				MessageBox.Show("下载文件Files.zip失败\n\n" + err.Message, "客户端自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			pgFiles.Value=0;
			// Uses a scale of 100000 so that dividing by 1000 below gives whole percents.
			pgFiles.Maximum = 100000;
			pgDown.Value = 0;
			pgDown.Maximum = 100000;
			txtClientVersion.AppendText("文件名\r\tFiles.zip\r\n");
			// ContentLength is -1 when the server sends no length, which prints here as 0K after
			// integer division.
			txtClientVersion.AppendText("文件大小\r\t" + (response.ContentLength/1024).ToString() + "K\r\n");
			int value = 0;
			long lastLength = 0;

			//采用Stream方式下载文件
			streamResponse = response.GetResponseStream();
			// 256-byte buffer. Read returns the number of bytes it filled and 0 at the end of the
			// body, which ends the loop.
			System.Byte[] tmp = new System.Byte[256];
			// FileMode.Create overwrites any Files.zip already in client/temp.
			System.IO.FileStream fs = new System.IO.FileStream ( loc_temp_path + "Files.zip", System.IO.FileMode.Create); 
			long fullLength = response.ContentLength;
			while( (value = streamResponse.Read (tmp,0,tmp.Length))>0)
			{
				try
				{
					fs.Write(tmp,0,value);
				}
				catch(Exception err)
				{
					MessageBox.Show("写文件" + loc_temp_path + "Files.zip失败\n\n" + err.Message, "客户端自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error );
					fs.Close() ;
					streamResponse.Close();
					return false;
				}
				lastLength = lastLength + (long)value;
				// fullLength > 0 skips the update when the length is unknown. lastLength <=
				// fullLength keeps the value within Maximum if more bytes arrive than announced.
				if (fullLength > 0 && lastLength <= fullLength)
				{
					// lastLength is a long, so the multiplication cannot overflow an int. For
					// example, 524288 of 2097152 bytes gives 25000, shown below as 25%.
					pgFiles.Value = (int)(100000 * lastLength / fullLength);
				}
				lblFileName.Text = (pgFiles.Value/1000).ToString() + "%";
			}
			fs.Close() ;
			streamResponse.Close() ;
			response.Close() ;
			// Bytes actually read, in whole KB, for comparison with the announced size written
			// earlier.
			txtClientVersion.AppendText("读回字节数\r\t" + (lastLength/1024).ToString() + "K\r\n");

			return true ;
		}

		/// <summary>
		/// Setting DialogResult closes the form when it was shown with ShowDialog, and the caller
		/// reads OK.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// 接受更新并确定重启应用
			this.DialogResult = DialogResult.OK;       
		}

		/// <summary>
		/// Ignore rather than Cancel lets the caller tell this button apart from closing the window
		/// with the title bar, which yields Cancel.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// 拒绝更新, 但应用仍将重启 (还是需要更新的)
			this.DialogResult = DialogResult.Ignore;
		}
	}
}
