/*
 * Reads and writes version.xml, whose first line is a DES-encoded "software.version.small" string.
 * The three parts are parsed once and cached in static fields; later getters reuse them.
 */
using System;
using System.IO;
using etier;
using etier.util;
using etier.util.security;

namespace etier.util 
{
    /// <summary>
    /// VersionFile 对象的内部结构。
    /// </summary>
    public class VersionFile
    {
        public static string VERSIONFILE = "version.xml";
        private static string versionname = null;
        private static string softwarename = null;
        private static string smallversion = null;
        public static string GetSoftwareName()
        {
            if (softwarename == null)
            {
                if (File.Exists(VersionFile.VERSIONFILE))
                {
                    StreamReader sr = File.OpenText(VersionFile.VERSIONFILE);
                    string versiontext = DESCryptoService.Decode(sr.ReadLine());
                    sr.Close();
                    if (versiontext != null)
                    {
                        string[] versions = versiontext.Split(new char[] { '.' });
                        // Only a string of exactly three parts is accepted. Otherwise the cache
                        // stays null, and the file is read again on the next call.
                        if (versions.Length == 3)
                        {
                            softwarename = versions[0];
                            versionname = versions[1];
                            smallversion = versions[2];
                        }
                    }
                }
            }
            return softwarename;
        }
        /// <summary>
        /// Overwrites the file with the encoded new version. The cached fields are not reset, so
        /// the getters keep returning the old parts in this process.
        /// </summary>
        public static void UpdateVersionFile(string versionname)
        {
            StreamWriter sw = File.CreateText(VERSIONFILE);
            if (sw != null)
            {
                sw.WriteLine(DESCryptoService.Encode(versionname));
                sw.Close();
            }
        }

        public static string GetVersionName()
        {
            if (versionname == null)
            {
                VersionFile.GetSoftwareName();
            }
            return versionname;
        }
        public static string GetSmallVersion()
        {
            // smallversion is filled together with versionname, so checking versionname is enough
            // to trigger the parse.
            if (versionname == null)
            {
                VersionFile.GetSoftwareName();
            }
            return smallversion;
        }
    }
}
