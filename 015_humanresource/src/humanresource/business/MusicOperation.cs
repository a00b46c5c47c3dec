/*
 * Keeps a music file path and an update flag in a two-line text file in the directory that was
 * current when the type loaded: the path is on line one and "1" or "0" is on line two. Every write
 * deletes and recreates the file through the shared static writer. SetMusicPath leaves that writer
 * open; SetAlterTime closes and clears it in its finally block. Read and write failures are
 * swallowed, so callers see only empty or false results.
 */
using System;
using System.IO;
using System.Text;

namespace humanresource.business
{
	public class MusicOperation
	{
        /// <summary>
        /// A relative name that is always joined to curdirectory before use.
        /// </summary>
        private static string FileName = "MusicPath.text";
        /// <summary>
        /// Captured once when the type first loads. Reads, CheckFilePath and CreateFile all join
        /// this directory with the name, so the current directory at call time does not matter.
        /// </summary>
        private static string curdirectory = Directory.GetCurrentDirectory();
        public MusicOperation()
		{
		}

		#region 辅助函数
		/// <summary>
		/// 判断路径文件是否存在
		/// </summary>
		/// <param name="filepath"></param>
		/// <param name="isSet">是否是对路径文件操作,如果为true,则删除原来的路径文件</param>
        private static bool CheckFilePath(string filepath, bool isSet)
        {
            bool bIsExists = false;
            // With isSet true, an existing file is deleted and false is returned, which tells the
            // caller to create a fresh one; for example, an existing file with isSet true returns
            // false, and a missing one returns false in both modes.
            filepath = curdirectory + "\\" + filepath;

            try
            {
                bIsExists = File.Exists(filepath);
                if (bIsExists)
                {
                    if (isSet)
                    {
                        File.Delete(filepath);
                        bIsExists = false;
                    }
                }
            }
            catch (Exception ex)
            {
                string strErr = ex.Message;
            }
            return bIsExists;
        }
		/// <summary>
		/// 创建路径文件
		/// </summary>
        private static bool CreateFile()
        {
            bool bIsSucceed = false;
            try
            {
                // Replaces the shared writer and leaves it open, so the caller's later writes land
                // in the new file.
                myStreamWriter = File.CreateText(curdirectory + "\\" + FileName);
                bIsSucceed = true;
            }
            catch (Exception ex)
            {
                string strErr = ex.Message;
            }

            return bIsSucceed;
        }
		#endregion

		#region 音乐路径操作函数
        static StreamWriter myStreamWriter = null;
        /// <summary>
        /// 获取路径文件中读取的路径
        /// </summary>
        /// <returns></returns>
        public static string GetMusicPath()
        {
            // Stays empty when the file is missing; an empty file makes ReadLine return null.
            string MusicPath = string.Empty;
            try
            {
                if (CheckFilePath(FileName,false))
                {
                    //若FileName的文本文件存在,则打开并读取文本文件
                    StreamReader sr = File.OpenText(curdirectory + "\\" + FileName);

                    MusicPath = sr.ReadLine(); //读取文本文件的第一行

                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                string strErr = ex.Message;
            }
            return MusicPath;
        }

		/// <summary>
		/// 设置路径文件中的音乐路径
		/// </summary>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public static bool SetMusicPath(string filepath)
		{
			try
			{
                // If the old file was removed or did not exist, a new one must be created before
                // writing; this returns false only when that creation fails.
                if (!CheckFilePath(FileName, true) && !CreateFile())
                    return false;
                StringBuilder sb = new StringBuilder();
                sb.Append(filepath);

                myStreamWriter.Write(sb.ToString());  //写入路径
                myStreamWriter.Flush();
			}
			catch(Exception ex)
			{
				string strErr = ex.Message;
			}
			return true;
		}

        #endregion

        #region 是否更新操作
        /// <summary>
        /// 获取是否更新
        /// </summary>
        /// <returns></returns>
        public static bool GetAlterTime()
        {
            // True only when line two parses to exactly 1; for example "0" or a missing or blank
            // line gives false, and non-numeric text makes int.Parse throw to the caller.
            if (CheckFilePath(FileName, false))
            {
                //若FileName的文本文件存在,则打开并读取文本文件
                StreamReader sr = File.OpenText(curdirectory + "\\" + FileName);
                sr.ReadLine(); //跳过第一行
                string str = sr.ReadLine(); //读取第二行,判断是否需要更新
                if (str == null || str.Length == 0)
                {
                    return false;
                }
                int iAlter = int.Parse(str); //0不需要更新,1需要更新
                sr.Close();
                if (iAlter != 1)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置是否更新
        /// </summary>
        /// <param name="isalter"></param>
        /// <returns></returns>
        public static bool SetAlterTime(bool isalter)
        {
            try
            {
                // Only when no writer is open is the stored path read back, so that the recreated
                // file still has it on line one.
                string oldPath = myStreamWriter == null ? GetMusicPath() : null;
                if (!CheckFilePath(FileName, true) && !CreateFile())
                    return false;
                StringBuilder sb = new StringBuilder();
                sb.Append(oldPath);

                if (isalter)    //如果需要更新,写入1
                {
                    sb.Append(Environment.NewLine + "1");
                }
                else  //如果不需要更新,写入0
                {
                    sb.Append(Environment.NewLine + "0");
                }
                myStreamWriter.Write(sb.ToString());
                myStreamWriter.Flush();
            }
            catch (Exception ex)
            {
                string strErr = ex.Message;
                return false;
            }
            finally
            {
                // Closing here writes out the file and resets the shared writer, so the next write
                // opens a new one.
                if (myStreamWriter != null)
                {
                    myStreamWriter.Close();
                    myStreamWriter = null;
                }
            }
            return true;
        }
        #endregion
    }
}
