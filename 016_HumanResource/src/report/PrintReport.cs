/*
 * Prints a report template by id: loads the template record, builds a parameter table of ArrayList
 * values from the caller's values or the template's defaults, then opens a viewer chosen by the
 * template type. Three template types are handled: a Crystal Reports form fed with the template's
 * file path, an Excel report class loaded by reflection from the template's file, and an Excel
 * server form given the file name. The three business objects are fields reused across calls, and
 * their IDValue is set before each Retrieve or OpenFile.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Runtime .InteropServices;
using etier.report;
using etier.business;

namespace HumanResource.report
{
	/// <summary>
	/// Summary description for PrintReport.
	/// </summary>
	public class PrintReport:IPrintReport 
	{
		private etier.business.bi.ReportTemplateBI _reporttempbi = etier.business.ABusinessFactory.BusinessFactory.CreateReportTemplateBI();
		private etier.business.bi.RTempParamsBI _tempparamsbi = etier.business.ABusinessFactory.BusinessFactory.CreateRTempParamsBI();
		private etier.business.bi.FileBI _filebi = etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();

		public PrintReport(){}

		#region IPrintReport ³ÉÔ±
		public void Print(string reporttempid,Hashtable htParams)
		{
			// A null or empty id returns without showing anything.
			if(reporttempid==null || reporttempid.Length<=0) return;
			
			_reporttempbi.IDValue = reporttempid;

			if(_reporttempbi.Retrieve())
			{
				// Single quotes are doubled so the id stays inside the SQL string literal.
				DataView dvParams = _tempparamsbi.QueryByCondition("reporttemplateid='"+reporttempid.Replace("'","''")+"'");
				Hashtable htInParam = new Hashtable();

				if(dvParams.Count > 0)
				{
					foreach(DataRowView drv in dvParams)
					{
						// A caller value is used only when it is a non-empty list; otherwise the
						// template's default value is wrapped in a one-item list.
						ArrayList alParam = (htParams==null?null:(ArrayList)htParams[drv["paramname"]]);
				
						if(alParam!=null && alParam.Count>0)
						{
							htInParam[drv["paramname"]] = alParam;
						}
						else
						{
							alParam = new ArrayList();
							alParam.Add(drv["defaultvalue"]);
							htInParam[drv["paramname"]] = alParam;
						}
					}
				}

				//传入当前用户的username
				if(etier.util.system.AppGlobalParams.loginBI != null)
				{
					ArrayList username=new ArrayList();
					username.Add(etier.util.system.AppGlobalParams.loginBI.Username);
					// Add, unlike the indexer above, throws if a template parameter already uses
					// this key.
					htInParam.Add("loginbi_username",username);
				}
				


				//水晶报表
				if(_reporttempbi.TEMPLATETYPE == "水晶报表" && _reporttempbi.FILEID.Length>0)
				{
					CrystalReportMainForm cf = new CrystalReportMainForm();
					cf.ParamValues = htInParam;
					
					_filebi.IDValue = _reporttempbi.FILEID;
					cf.ReportPath = _filebi.OpenFile();
					cf.ShowDialog();
					
					// Returning here skips the other template-type branches.
					return;
				}
                
				//打印模块
				if(_reporttempbi.TEMPLATETYPE == "打印模块"  && _reporttempbi.FILEID.Length>0)
				{
					try
					{
														
						_filebi.IDValue = _reporttempbi.FILEID;

						if(_filebi.Retrieve())
						{
							string filePath = _filebi.PHYSICALNAME ;
                            
							try
							{
								// Any failure to delete or reopen the file is swallowed, so the
								// stored physical name is kept.
								File.Delete(filePath);

								filePath = _filebi.OpenFile();
							}
							catch{}

							// The text before the first dot names the assembly, so "Reports.dll"
							// loads "hr.ExcelReport,Reports"; a path without a dot throws and is
							// reported below.
							string className = filePath.Substring(0,filePath.IndexOf('.'));
							IExcelReport excel = (IExcelReport)Activator.CreateInstance(Type.GetType("hr.ExcelReport,"+className));

							excel.ParamValues = htInParam;
								
							excel.Print();
														
						}
                        
					}
					catch(Exception ee)
					{
						MessageBox.Show(ee.Message);
					}
				}
					
				/*使用excel服务器 */
				if(_reporttempbi.TEMPLATETYPE == "Excel服务器")
				{
					// This branch does not check FILEID and passes the file name rather than a
					// path.
					MyExcelMainForm me = new MyExcelMainForm();
					me.ParamValues = htInParam;
					me.ReportName = _reporttempbi.FILENAME;
					me.ShowDialog();
				}
			}
		}
		#endregion
	}
}
