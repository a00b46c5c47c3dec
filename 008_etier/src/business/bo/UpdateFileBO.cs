/*
 * Moves update files between disk and the binary sourcefile column of s_updatefile, matching
 * records to a version number by substring search on versionnos. UpdateFromFile needs UPDATEFILEID
 * set and Retrieve to succeed before it reads a local file and writes its bytes and name into that
 * record. DownloadFilesByVersionNo writes the bytes of each matching record into a folder through
 * Copy, keeping a .bak of any file it replaces.
 */
using System;
using System.Data;
using etier.db;
using etier.util.system;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// UpdateFileBO 的摘要说明
    /// </summary>
    public class UpdateFileBO:DefaultUpdateFileBO,UpdateFileBI
    {
        #region 根据版本编号查询
        /// <summary>
        /// 根据版本编号查询
        /// </summary>
        /// <param name="versionno"></param>
        /// <returns></returns>
        public DataView QueryByVersionNo(string versionno)
        {
            if (versionno != null && versionno.Length > 0)
            {
                // The like '%…%' search means version 1.2 matches every record whose versionnos
                // text contains 1.2.
                string strWhere = "versionnos like '%" + versionno.Replace("'", "''") + "%'";
                return QueryByCondition(strWhere);
            }
            ProcessException("查询失败", "版本编号不能为空!");
            return null;
        }
        #endregion
        #region 更新文件
        /// <summary>
        /// 从指定文件里更新文件流
        /// </summary>
        /// <param name="strPath">需更新的文件</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool UpdateFromFile(string strPath)
        {
            bool re = false;
            if (UPDATEFILEID == null || UPDATEFILEID.Length == 0)
            {
                this.ProcessException("更新文件失败", "更新文档编号不能为空！");
                re = false;
            }
            else if (Retrieve())
            {
                // Retrieve has loaded FILENAME, so a null path reuses the stored file name as the
                // path to read.
                if (strPath == null)
                {
                    strPath = FILENAME;
                }
                try
                {
                    //获得文件名称
                    int index = strPath.LastIndexOf("\\");
                    // Only the part after the last backslash is kept, so dir\a.dll gives a.dll,
                    // and a path without a backslash is kept whole.
                    if (index > -1)
                    {
                        FILENAME = strPath.Substring(index + 1);
                    }
                    else
                    {
                        FILENAME = strPath;
                    }

                    //打开一个文件读取器
                    System.IO.FileStream fs = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    //创建一个字节数组，把文件流读入字节数组
                     Byte[] fileByteArray = new Byte[fs.Length];
                    // Reads the whole file into one array sized from the stream length cast to
                    // int.
                    fs.Read(fileByteArray, 0, (int)fs.Length);
                    fs.Close();
                    
                    //建立SqlCommand对象
                    string sqlInsert = "update s_updatefile set filename='" + FILENAME.Replace("'", "''") + "', sourcefile=@sourcefile where updatefileid='" + UPDATEFILEID.Replace("'", "''") + "'";
                    IDataParameter param = DBAccessFactory.GetDBAccess().CreateParameter(DataTypes.BinaryData);
                    param.ParameterName = "@sourcefile";
                    param.Value = fileByteArray;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlInsert, new IDataParameter[] { param });
                    re = true;
                }
                catch (Exception e)
                {
                    // Any read or update error is reported and gives false.
                    ProcessException("更新文件失败", e.Message);
                    re = false;
                }
            }
            else
            {
                ProcessException("更新文件失败", "此文档编号不存在，请确认！");
                re = false;
            }
            return re;
        }
        #endregion
        /// <summary>
        /// 根据版本编号下载文件
        /// </summary>
        /// <param name="versionno">版本编号</param>
        /// <param name="strFolder">保存目录</param>
        public bool DownloadFilesByVersionNo(string versionno, string strFolder)
        {
            try
            {
                //开始访问库
                string strSQL = null;
                string where = "versionnos like '%"+(versionno ?? "").Replace("'", "''")+"%'";
                strSQL = "select filename,sourcefile from s_updatefile where " + where;

                //执行SQL
                DataView srcDV = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "s_updatefile");
                // A null view gives false. An empty result still returns true, after the folder
                // step.
                if (srcDV != null)
                {
                    //如果指定的目录为空,则使用当前目录
                    if (strFolder == null || strFolder.Length == 0)
                        strFolder = ".";
                    //如果指定目录不存在,则创建
                    if (strFolder != null && strFolder.Length > 0 && !System.IO.Directory.Exists(strFolder))
                    {
                        // Creates the folder, along with any missing parent folders.
                        System.IO.Directory.CreateDirectory(strFolder);
                    }
                    //循环下载
                    for (int i = 0; i < srcDV.Count; i++)
                    {
                        //读取数据流                        
                        Byte[] source=null;
                        // A row without a file name stops the whole download with false, and files
                        // written for earlier rows stay on disk.
                        string srcname = srcDV[i]["filename"].ToString();   //原文件名
                        if (srcname.Length > 0)
                            source = (Byte[])srcDV[i]["sourcefile"];
                        else
                        {
                            this.ProcessException("打开关联文件失败", "关联文件名称不存在！");
                            return false;
                        }
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(source);
                        //控制文件路径
                        string strPath = strFolder + @"\" + srcname;
                        // Files are written directly in the folder under their stored names.
                        if (System.IO.File.Exists(strPath))
                        {
                            // An existing file is copied to name.bak, overwriting any older
                            // backup, then deleted so File.Create starts empty.
                            System.IO.File.Copy(strPath, strPath + ".bak", true);
                            System.IO.File.Delete(strPath);
                        }
                        //将数据流读入文件流
                        System.IO.FileStream fs = System.IO.File.Create(strPath);
                        Copy(ms, fs);
                        ms.Close();
                        fs.Close();
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                ProcessException("打开关联文件失败", e.Message);
            }
            return false;
        }
        #region 将数据流读入数据流
        /// <summary>
        /// Copies chunks of up to 4095 bytes from each stream's current position until Read returns
        /// 0. Neither stream is closed here.
        /// </summary>
        private void Copy(System.IO.Stream source, System.IO.Stream target)
        {
            byte[] data = new byte[4095];
            int rd = source.Read(data, 0, data.Length);
            while (rd > 0)
            {
                target.Write(data, 0, rd);
                rd = source.Read(data, 0, data.Length);
            }
        }
        #endregion
    }
}
