/*
 * Checks the local client against the server and brings the older side up to date. On load,
 * version.xml gives the local version and the business layer gives the server's highest version.
 * Pending SQL scripts from dbupdate.xml are applied to the database first. Then one of two paths
 * runs: download and unzip a newer package, or zip the files listed in filelist.xml and upload
 * them as the new server version. Each transfer runs on a worker thread while the UI thread polls
 * the shared _bDownloaded and _bSuccess flags.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.business.bi;
using Microsoft.Win32;
using System.Threading;
using etier.util;
using etier.util.system;
using etier.business;
using System.Data;
using etier.db;
using System.IO;
using etier.util.zip;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ClientUpdater
{
	public class ClientUpdaterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label txtCurrentVersion;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label txtNewVersion;
		private System.Windows.Forms.Button btnUpdateServer;
		private System.Windows.Forms.Label txtStatus;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ClientUpdaterForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtCurrentVersion = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNewVersion = new System.Windows.Forms.Label();
			this.btnUpdateServer = new System.Windows.Forms.Button();
			this.txtStatus = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "当前版本：";
			// 
			// txtCurrentVersion
			// 
			this.txtCurrentVersion.ForeColor = System.Drawing.Color.Red;
			this.txtCurrentVersion.Location = new System.Drawing.Point(96, 16);
			this.txtCurrentVersion.Name = "txtCurrentVersion";
			this.txtCurrentVersion.Size = new System.Drawing.Size(224, 23);
			this.txtCurrentVersion.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(144, 88);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "更新本地";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "服务器版本：";
			// 
			// txtNewVersion
			// 
			this.txtNewVersion.ForeColor = System.Drawing.Color.Red;
			this.txtNewVersion.Location = new System.Drawing.Point(96, 56);
			this.txtNewVersion.Name = "txtNewVersion";
			this.txtNewVersion.Size = new System.Drawing.Size(224, 23);
			this.txtNewVersion.TabIndex = 6;
			// 
			// btnUpdateServer
			// 
			this.btnUpdateServer.Location = new System.Drawing.Point(232, 88);
			this.btnUpdateServer.Name = "btnUpdateServer";
			this.btnUpdateServer.TabIndex = 7;
			this.btnUpdateServer.Text = "更新服务器";
			this.btnUpdateServer.Click += new System.EventHandler(this.btnUpdateServer_Click);
			// 
			// txtStatus
			// 
			this.txtStatus.ForeColor = System.Drawing.Color.Red;
			this.txtStatus.Location = new System.Drawing.Point(80, 128);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(232, 23);
			this.txtStatus.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 128);
			this.label2.Name = "label2";
			this.label2.TabIndex = 9;
			this.label2.Text = "状态：";
			// 
			// ClientUpdaterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(330, 155);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnUpdateServer);
			this.Controls.Add(this.txtNewVersion);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtCurrentVersion);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ClientUpdaterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统升级";
			this.Load += new System.EventHandler(this.ClientUpdaterForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// With "-http" as the first argument, the other updater form runs instead of this one.
			if (args.Length > 0 && args[0] == "-http")
			{
				Application.Run(new frmClientUpdater());
				return;
			}
			Application.Run(new ClientUpdaterForm());
		}
		/// <summary>
		/// Runs on the worker thread. _bSuccess is set before _bDownloaded, so the polling loop
		/// reads the result only after the flag flips.
		/// </summary>
		private void DownloadFiles()
		{
			_bSuccess = _updatefilebi.DownloadFilesByVersionNo(txtNewVersion.Text, null);
			_bDownloaded = true;
		}

		private void UploadFiles()
		{
			_bSuccess = _updatefilebi.UpdateServerVersionNo(txtCurrentVersion.Text, new string[]{"updatefiles"});
			_bDownloaded = true;
		}

		/// <summary>
		/// Compares dot-separated versions part by part; the sign of the result gives the order.
		/// For example, "app.2.10" against "app.2.9": "app" ties, 2 ties, then 10 &gt; 9, so the
		/// result is positive.
		/// </summary>
		private static int CompareVersion(string a, string b)
		{
			string[] pa = a.Split('.');
			string[] pb = b.Split('.');
			for (int i = 0; i < pa.Length && i < pb.Length; i++)
			{
				int na, nb;
				// A part is compared numerically only when both sides parse as int; otherwise the
				// strings are compared.
				int c = (int.TryParse(pa[i], out na) && int.TryParse(pb[i], out nb)) ? na.CompareTo(nb) : string.Compare(pa[i], pb[i]);
				if (c != 0)
				{
					return c;
				}
			}
			// When every shared part is equal, the version with more parts counts as greater:
			// "a.1" against "a.1.0" gives -1.
			return pa.Length.CompareTo(pb.Length);
		}

		#region 成员变量
		/// <summary>
		/// These three hold the three dot-parts read from version.xml.
		/// </summary>
		private string soft;
		private string versionno;
		private string smallversion;
		private Thread thread;
		private VersionBI _versionbi = new etier.business.bo.VersionBO();
		private etier.business.bi.UpdateFileBI _updatefilebi = new etier.business.bo.UpdateFileBO();
		private etier.business.bi.DBUpdateBI _dbupdatebi = new etier.business.bo.DBUpdateBO();
		/// <summary>
		/// Comma-separated names from the first line of filelist.xml; these are the files packed
		/// into the upload zip.
		/// </summary>
		private string[] _filenames = null;
		/// <summary>
		/// Set true by a worker thread when its transfer ends; the UI loops spin until then.
		/// </summary>
		private bool _bDownloaded = false;
		private bool _bSuccess = false;
		#endregion

		#region 事件处理

		private void ClientUpdaterForm_Load(object sender, System.EventArgs e)
		{
			Log.LogFilePath = "log.txt";
            
            // The form stays hidden unless a branch below needs user input; otherwise it closes
            // without showing.
            this.Visible = false;
			_versionbi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(_bi_FireBusinessError);
			_updatefilebi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(_bi_FireBusinessError);
			soft = VersionFile.GetSoftwareName();
			versionno = VersionFile.GetVersionName();
			smallversion = VersionFile.GetSmallVersion();
			txtCurrentVersion.Text = soft + "." + versionno + "." + smallversion;

            // The globals are filled before the version and database calls below run.
            etier.util.system.GlobalParams.applicationName = etier.util.VersionFile.GetSoftwareName();
            etier.util.system.GlobalParams.dbConnectionString = etier.db.ConnectInfo.GetConnectInfo(etier.util.system.GlobalParams.applicationName);
            etier.util.system.GlobalParams.dbType = etier.db.ConnectInfo.GetDBType(etier.util.system.GlobalParams.applicationName);

            string maxversionno = _versionbi.GetMaxVersionNO(soft, versionno);
			txtNewVersion.Text = maxversionno;
			//数据库一致性判断与处理
			if (File.Exists("dbupdate.xml"))
			{
				try
				{
					DataSet ds = new DataSet();
					ds.ReadXml("dbupdate.xml");
					DataView dv = ds.Tables[0].DefaultView;
					if (dv.Count > 0)
					{
						// After sorting, the last row holds the highest script number in the file.
						dv.Sort = DBUpdateEnColumn.DBUPDATENO;
						int maxdbupdateno = int.Parse(dv[dv.Count-1][DBUpdateEnColumn.DBUPDATENO].ToString());
						int maxlocaldbupdateno = _dbupdatebi.GetMaxUpdateNO();
						if (maxdbupdateno > maxlocaldbupdateno)
						{
							// Keeps only scripts newer than the highest number already recorded
							// locally. For example, local 5 and file rows 3 to 8 leave rows 6, 7
							// and 8.
							dv.RowFilter = DBUpdateEnColumn.DBUPDATENO + ">" + maxlocaldbupdateno;
							if (dv.Count > 0)
							{
								this.Visible = true;
								if (MessageBox.Show("数据库已经更新，是否通过脚本更新数据库？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
								{
									txtStatus.Text = "正在更新数据库脚本....";
									System.Windows.Forms.Application.DoEvents();
									// Empty copy of the schema that collects only the rows that
									// ran, so only those get recorded.
									DataTable dtApplied = ds.Tables[0].Clone();
									foreach (DataRowView drv in dv)
									{
										try
										{
											string sqlscript = "";
											if (drv[DBUpdateEnColumn.SQLSCRIPT].ToString().Length > 0)
											{
												sqlscript = drv[DBUpdateEnColumn.SQLSCRIPT].ToString();
												// Turns lines holding just "GO" into ';' so the
												// script splits into separate commands. For example,
												// "CREATE ...\nGO\nINSERT ..." becomes two commands.
												sqlscript=Regex.Replace(sqlscript, @"^\s*GO\s*$", ";", RegexOptions.Multiline);
												string[] cmds=sqlscript.Split(new char[]{';'});

												// All commands of one script run in a single
												// transaction, so a failing script leaves none of
												// its commands applied.
												DBAccessFactory.GetDBAccess().BeginTransaction();
												for (int i=0;i<cmds.Length;i++)
												{
													if (cmds[i].Trim().Length>0)
													{
														DBAccessFactory.GetDBAccess().ExecNonQuery(cmds[i]);
													}
												}
												DBAccessFactory.GetDBAccess().EndTransaction(true);
											}
										}
										catch (Exception e1)
										{
											// Rolls back the failed script. Answering No stops all
											// later scripts; Yes skips this one and leaves it
											// unrecorded.
											DBAccessFactory.GetDBAccess().EndTransaction(false);
											if (MessageBox.Show("脚本" + drv[DBUpdateEnColumn.DBUPDATENO]+ "更新失败："+e1.Message+"，是否继续","警告",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)!=DialogResult.Yes)
											{
												txtStatus.Text = "数据库脚本更新失败！";
												break;
											}
											continue;
										}
										// The id is cleared before import. Rows with an empty
										// script still count as applied.
										drv[DBUpdateEnColumn.DBUPDATEID] = System.DBNull.Value;
										drv.EndEdit();
										dtApplied.ImportRow(drv.Row);
									}
									// Recorded applied rows raise the local maximum, so the same
									// scripts are not offered on the next start.
									if (dtApplied.Rows.Count > 0 && _dbupdatebi.InsertRows(dtApplied.DefaultView))
									{
										MessageBox.Show("数据库更新成功！");
									}
								}
							}
						}
					}
				}
				catch (Exception e1)
				{
					// Any error while reading the file or recording rows is only logged, and the
					// version check below still runs.
					Log.AddLog("数据库脚本更新失败：" + e1.Message);
				}
			}
			//系统版本判断与处理
			if (CompareVersion(txtNewVersion.Text, txtCurrentVersion.Text)>0)
			{
				btnUpdateServer.Visible = false;
				btnOk.Enabled = true;
                this.Visible = true;
                return;
			}
			else if (File.Exists("filelist.xml")&&(CompareVersion(txtNewVersion.Text, txtCurrentVersion.Text)<0))
			{
                this.Visible = true;
				// Reached only when the local version is ahead and filelist.xml exists. Answering
				// No leaves the form open.
				if (MessageBox.Show("客户端已经升级了版本，是否更新到服务器，让所有其它客户端同步更新？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					btnUpdateServer.Enabled = false;
					btnUpdateServer_Click(null,null);
					btnUpdateServer.Enabled = true;
                    return;
				}
				
			}
			else
			{
				// Versions are equal, or the local one is ahead with no file list; nothing to do.
				this.Close();
			}
		}

		/// <summary>
		/// Downloads the server version as the file "updatefiles", unzips it over the working
		/// directory and rewrites version.xml.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (txtNewVersion.Text.Length>0)
			{
				_bDownloaded = false;
				thread = new Thread(new ThreadStart(DownloadFiles));
				thread.IsBackground = true;
				thread.Start();
				int j = 0;
				// Pumps messages every 300 ms to animate the status. The dots grow from 1 to 11,
				// then reset once j passes 10.
				while (!_bDownloaded)
				{
					if (j==0)
					{
						txtStatus.Text = "正在更新.";
					}
					else
					{
						txtStatus.Text += ".";
					}
					j++;
					if (j>10)
					{
						j = 0;
					}
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(300);
				}
				if (_bSuccess)
				{
					try
					{
						// Unzip happens before the delete and the version write, so a failed unzip
						// leaves version.xml unchanged.
						ZipUtility.Unzip(".", "updatefiles",null);
						File.Delete("updatefiles");
						VersionFile.UpdateVersionFile(txtNewVersion.Text);
						txtCurrentVersion.Text = txtNewVersion.Text;
						MessageBox.Show("客户端系统升级成功！","升级成功");
                        // Restarts the main application when its executable sits in the working
                        // directory.
                        if (File.Exists(GlobalParams.applicationName + ".exe"))
                        {
                            Process.Start(GlobalParams.applicationName+".exe");
                        }
                        this.Close();
					}
					catch (System.Exception e1)
					{
						MessageBox.Show(e1.Message,"升级错误");
					}
				}
			}
		}
		#endregion

		#region 上传服务器的方法
		/// <summary>
		/// Packs the files named in filelist.xml into "updatefiles" and uploads them under the
		/// current local version.
		/// </summary>
		private void btnUpdateServer_Click(object sender, System.EventArgs e)
		{
			// Only the first line is read. A missing or empty first line returns without closing
			// the form.
			StreamReader sr = File.OpenText("filelist.xml");
			string line = sr.ReadLine();
			sr.Close();
			if (line!=null)
			{
				_filenames = line.Split(new char[]{','});
			}
			else
			{
				return;
			}
			if (_filenames!=null && _filenames.Length>0)
			{
				try
				{
					//1.生成文件
					if (File.Exists("updatefiles"))
					{
						File.Delete("updatefiles");
					}
					// Any previous "updatefiles" was deleted first, so the archive holds only the
					// listed files.
					ZipUtility.Zip("updatefiles", _filenames, ".",null,ZipUtility.CompressLevel.Best);
					_bDownloaded = false;
					thread = new Thread(new ThreadStart(UploadFiles));
					thread.IsBackground = true;
					thread.Start();
					int j = 0;
					while (!_bDownloaded)
					{
						if (j==0)
						{
							txtStatus.Text = "正在更新.";
						}
						else
						{
							txtStatus.Text += ".";
						}
						j++;
						if (j>10)
						{
							j = 0;
						}
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(300);
					}
					// If the upload reports failure, no message is shown and the form still closes
					// below.
					if (_bSuccess)
					{
						MessageBox.Show("服务器系统升级成功！");
						this.Close();
					}
				}
				catch (System.Exception e1)
				{
					// Rolls back any open transaction and keeps the form open so the user can
					// retry.
					DBAccessFactory.GetDBAccess().EndTransaction(false);
					MessageBox.Show(e1.Message,"升级失败");
					return;
				}
			}
			this.Close();
		}
		#endregion

		#region 其他事件处理
		/// <summary>
		/// Shared handler for both business objects; shows the error text with the operation info
		/// as the caption.
		/// </summary>
		private void _bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}
		#endregion
	}
}
