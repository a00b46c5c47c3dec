/*
 * Fills labor-contract Excel templates with data for one contract. The first two methods load the
 * contract by id, then load its employee through the contract's EMPLOYEEID. Each then copies its
 * template to a fixed output name and opens the copy in a visible Excel instance through COM
 * automation. Finally it writes company settings, employee fields and contract dates into fixed
 * cells. The third method only copies its template and lets the shell open the copy. All paths are
 * relative, so they resolve against the process's current directory.
 */
using System;
using System.Windows.Forms;
using System.IO;
using humanresource.business;
using humanresource.business.bi;
using System.Diagnostics;
using System.Reflection;

namespace HumanResource.report
{
    /// <summary>
    /// 报表导出
    /// </summary>
    public class ExportReport
    {      

        /// <summary>
        /// 生成合同报表
        /// </summary>
        public static void GeneratorContractReport1(string contractid)
        {
            // A missing template makes the method return silently, with no message and no file.
            if (File.Exists("report/合同模版一.xls"))
            {
                // The contract and employee objects work by setting IDValue and then calling
                // Retrieve, after which their properties hold the loaded record.
                EmployeeBI empbi = humanresource.business.ABusinessFactory.BusinessFactory. EmployeeBI;
                ContractBI contrbi = humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
                etier.business.bi.SystemParamBI systembi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
                Excel.Application excel = null;
                try
                {
                    // IDValue has to be set before Retrieve. If Retrieve returns false, execution
                    // falls through to finally and nothing is exported or shown.
                    contrbi.IDValue = contractid;
                    if (contrbi.Retrieve())
                    {
                        // The employee key comes from the loaded contract, so the contract
                        // retrieval has to succeed first.
                        empbi.IDValue = contrbi.EMPLOYEEID;
                        if (empbi.Retrieve())
                        {
                            // The overwrite flag replaces any earlier output of the same name.
                            // Values are written only into the copy, so the template in the report
                            // folder stays unchanged.
                            File.Copy("report/合同模版一.xls","劳动合同1.xls",true);                           
                            excel = new Excel.Application();
                            // Open is given an absolute path built from the current directory,
                            // matching where File.Copy put the relative copy. Missing.Value fills
                            // every optional COM parameter so Excel uses its defaults.
                            excel.Application.Workbooks.Open(Path.Combine(Directory.GetCurrentDirectory(),"劳动合同1.xls"),System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value); 
                            // Excel is made visible so the user can see the workbook. Screen
                            // redrawing is turned off while the cells are written and turned back
                            // on before returning.
                            excel.Visible = true;
                            excel.ScreenUpdating = false;
                            //甲方公司名称
                            excel.Cells[2,4] = systembi.QueryValueByName("企业名称");
                            //法人代表
                            excel.Cells[2, 10] = systembi.QueryValueByName("法人代表");
                            //地址
                            excel.Cells[3, 3] = systembi.QueryValueByName("联系地址");
                            //联系电话
                            excel.Cells[3, 10] = systembi.QueryValueByName("联系电话");

                            //员工姓名
                            excel.Cells[4, 4] = empbi.EMPLOYEENAME;
                            //性别
                            excel.Cells[ 4, 8] = empbi.SEX;
                            //出生年月
                            excel.Cells[4, 10] = empbi.BIRTHDAY;
                            //地址
                            excel.Cells[5, 3] = empbi.ADDRESS;

                            //联系电话
                            excel.Cells[5, 10] = empbi.TELEPHONE;
                            //身份证号
                            excel.Cells[6, 3] = empbi.IDCARDNO;

                            //合同开始时间
                            excel.Cells[9, 3] = contrbi.STARTDATE ;
                            //合同结束时间
                            excel.Cells[9, 7] = contrbi.ENDDATE ;

                            
                            //起始日期
                            excel.Cells[10,1] = contrbi.STARTDATE ;
                            //年数
                            excel.Cells[10, 6] = contrbi.DIFFNUMBER;


                            //所属岗位
                            excel.Cells[12, 4] = empbi.POSITIONNAME;
                            // Cells are addressed as one-based (row, column). The signing date
                            // goes into two cells on row 40, columns 3 and 9.
                            excel.Cells[40, 3] = contrbi.SIGNDATE ;
                            excel.Cells[40, 9] = contrbi.SIGNDATE ;
                            // Redrawing is restored only on this success path. The workbook and
                            // Excel stay open for the user because Quit is never called.
                            excel.ScreenUpdating = true;
                            return;
                        }                   
                    }                
                }
                catch (Exception ex)
                {
                    // The first argument of MessageBox.Show is the body text and the second is the
                    // caption. The exception text therefore appears in the window title.
                    MessageBox.Show("导出失败",ex.Message) ;
                }
                finally
                {
                    // Clearing the local reference and forcing a collection lets the COM wrapper
                    // be released. This does not close the visible Excel window.
                    excel = null;
                    GC.Collect();
                }
            }  
        }
        /// <summary>
        /// Same flow as the first report with a different template, a different cell layout and an
        /// extra CONTACTADDRESS field. The dates are placed by HASENDDATE, compared exactly against
        /// the string "是". Any other value, including null, writes start and end dates to rows
        /// 16–17. A match writes only the start date and duration to rows 19–20.
        /// </summary>
        public static void GeneratorContractReport2(string contractid)
        {
            if (File.Exists("report/合同模版二.xls"))
            {
                EmployeeBI empbi = humanresource.business.ABusinessFactory.BusinessFactory. EmployeeBI;
                ContractBI contrbi = humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
                etier.business.bi.SystemParamBI systembi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
                Excel.Application excel = null;
                try
                {
                    contrbi.IDValue = contractid;
                    if (contrbi.Retrieve())
                    {
                        empbi.IDValue = contrbi.EMPLOYEEID;
                        if (empbi.Retrieve())
                        {
                            // The output name differs from the first report's, so both contracts
                            // can exist side by side in the working directory.
                            File.Copy("report/合同模版二.xls","劳动合同2.xls",true);                           
                            excel = new Excel.Application();
                            excel.Application.Workbooks.Open(Path.Combine(Directory.GetCurrentDirectory(),"劳动合同2.xls"),System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value,System.Reflection.Missing.Value
                            ,System.Reflection.Missing.Value); 
                            // As in the first report, Excel is shown while redrawing is paused for
                            // the writes that follow.
                            excel.Visible = true;
                            excel.ScreenUpdating = false;
                            //甲方公司名称	
                            excel.Cells[2,6] = systembi.QueryValueByName("企业名称");
                            //法人代表
                            excel.Cells[3, 7] = systembi.QueryValueByName("法人代表");
                            //甲方地址
                            excel.Cells[4, 4] = systembi.QueryValueByName("联系地址");
                            //甲方代表
                            excel.Cells[5, 4] = systembi.QueryValueByName("法人代表");
                                //乙方姓名
                            excel.Cells[7, 6] = empbi.EMPLOYEENAME;
                            //性别
                            excel.Cells[8, 4] = empbi.SEX;
                            //出生年月
                            excel.Cells[8, 13] = empbi.BIRTHDAY;
                            //身份证号
                            excel.Cells[9, 5] = empbi.IDCARDNO;
                            //联系电话
                            excel.Cells[9, 13] = empbi.TELEPHONE;
                            //户口所在地
                            excel.Cells[10, 4] = empbi.ADDRESS;
                            //家庭住址
                            excel.Cells[11, 4] = empbi.CONTACTADDRESS;
                                                        

                                //是否有固定期限
                            if (contrbi.HASENDDATE != "是")
                            {
                                //起始时间
                                excel.Cells[16, 10] = contrbi.STARTDATE;
                                //结束时间
                                excel.Cells[16, 14] = contrbi.ENDDATE;

                                //起始时间
                                excel.Cells[17,5] = contrbi.STARTDATE;
                                //合同时间
                                excel.Cells[17, 10] = contrbi.DIFFNUMBER;
                            }
                            else
                            {
                                //起始时间
                                excel.Cells[19,10] = contrbi.STARTDATE;
                                //起始时间
                                excel.Cells[20,1] = contrbi.STARTDATE;
                                //合同时间
                                excel.Cells[20,6] = contrbi.DIFFNUMBER;
                            }
                            //签订合同时间
                            excel.Cells[86,4] = contrbi.SIGNDATE ;
                            // The signing date is written twice on row 86, in columns 4 and 12.
                            excel.Cells[86,12] = contrbi.SIGNDATE;

                            // Redrawing resumes only after all cells are written, so the user sees
                            // the finished sheet at once.
                            excel.ScreenUpdating = true;
                            // Returning from inside try still runs finally, which releases the
                            // reference while the workbook stays open.
                            return;
                        }                   
                    }                
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败",ex.Message) ;
                }
                finally
                {
                    excel = null;
                    GC.Collect();
                }
            }  
        }
        /// <summary>
        /// Unlike the other two methods, this one loads no records and fills no cells. Its
        /// contractid argument is not read. It has no try block, so copy or start failures reach
        /// the caller.
        /// </summary>
        public static void GeneratorContractReport3(string contractid)
        {
            if (File.Exists("report/合同模版三.xls"))
            {
                File.Copy("report/合同模版三.xls","劳动合同3.xls",true);                           
                // Passing a document name to Process.Start opens it with the application
                // registered for the .xls extension.
                Process.Start("劳动合同3.xls");
            }  
        }  
    }
}
