using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace etier.util.zip
{
	/// <summary>
	/// ZipUtility: packs and unpacks the update package ("updatefiles") of ClientUpdaterForm,
	/// handed on to ICSharpCode.SharpZipLib. Written from its callers.
	/// </summary>
	public class ZipUtility
	{
		public enum CompressLevel
		{
			Best = 9
		}

		/// <summary>
		/// Packs the files (names relative to strBaseDir) into strZipFile.
		/// </summary>
		public static void Zip(string strZipFile, string[] filenames, string strBaseDir, string password, CompressLevel level)
		{
			using (ZipOutputStream zos = new ZipOutputStream(File.Create(strZipFile)))
			{
				zos.SetLevel((int)level);
				if (password != null && password.Length > 0)
				{
					zos.Password = password;
				}
				foreach (string filename in filenames)
				{
					string name = filename.Trim();
					if (name.Length == 0)
					{
						continue;
					}
					string path = Path.Combine(strBaseDir, name);
					ZipEntry entry = new ZipEntry(ZipEntry.CleanName(name));
					entry.DateTime = File.GetLastWriteTime(path);
					zos.PutNextEntry(entry);
					using (FileStream fs = File.OpenRead(path))
					{
						fs.CopyTo(zos);
					}
					zos.CloseEntry();
				}
			}
		}

		/// <summary>
		/// Unpacks strZipFile into strTargetDir, keeping the folders of its entries.
		/// </summary>
		public static void Unzip(string strTargetDir, string strZipFile, string password)
		{
			FastZip fastzip = new FastZip();
			if (password != null && password.Length > 0)
			{
				fastzip.Password = password;
			}
			fastzip.ExtractZip(strZipFile, strTargetDir, null);
		}
	}
}
