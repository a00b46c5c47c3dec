using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SharpZip
{
	/// <summary>
	/// ZipReader: the update package (Files.zip) that frmClientUpdater downloads, unpacked with
	/// ICSharpCode.SharpZipLib into the program's folder, each entry at its own path. Written from its caller.
	/// </summary>
	public class ZipReader : IDisposable
	{
		private string _zipfile;
		private ZipFile _zip = null;

		public ZipReader(string zipfile)
		{
			_zipfile = zipfile;
		}

		/// <summary>
		/// Writes every file of the package to its place under the program's folder; false on any failure.
		/// </summary>
		public bool CreateFilesFromPackage()
		{
			string basedir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
			try
			{
				_zip = new ZipFile(_zipfile);
				foreach (ZipEntry entry in _zip)
				{
					string target = Path.GetFullPath(Path.Combine(basedir, entry.Name));
					if (!target.StartsWith(basedir))
					{
						return false;
					}
					if (entry.IsDirectory)
					{
						Directory.CreateDirectory(target);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					using (Stream input = _zip.GetInputStream(entry))
					using (FileStream output = File.Create(target))
					{
						input.CopyTo(output);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				Dispose();
			}
		}

		public void Dispose()
		{
			if (_zip != null)
			{
				_zip.Close();
				_zip = null;
			}
		}
	}
}
