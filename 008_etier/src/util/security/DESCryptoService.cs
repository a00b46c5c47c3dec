using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace etier.util.security
{
	/// <summary>
	/// Summary description for DESCryptoService.
	/// </summary>
	public class DESCryptoService
	{
		/// <summary>
		/// The static encryption methods for encrypt the file.
		/// </summary>
		/// <param name="sInputFilename">Input file name.</param>
		/// <param name="sOutputFilename">Output file name.</param>
		/// <param name="sKey">Key string.</param>
		public static void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);

			FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);

			// The ASCII bytes of sKey are used as both key and IV, so sKey must be exactly 8 ASCII
			// characters; any other length makes the Key setter throw.
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

			// A 64 bit key and IV is required for this provider.
			// Set secret key For DES algorithm.
			// A 64 bit key and IV is required for this provider.
			DES.Key = System.Text.Encoding.ASCII.GetBytes(sKey);

			// Set initialization vector.
			DES.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

			// Create a DES encryptor from the key and IV.
			ICryptoTransform desencrypt = DES.CreateEncryptor();

			// Create crypto stream set to read and do a 
			// DES encryption transform on incoming bytes.
			CryptoStream cryptostream = new CryptoStream(fsEncrypted, desencrypt, CryptoStreamMode.Write);

			// Read the contents of the raw file.
			byte[] bin = new byte[fsInput.Length];
			// The whole input file is read into one array in a single call.
			fsInput.Read(bin, 0, bin.Length);

			// Write out encrypted content to the output file.
			cryptostream.Write(bin, 0, bin.Length);
			// Closing the crypto stream writes the final padded block, so it must be closed before
			// fsEncrypted.
			cryptostream.Close();
			fsInput.Close();
			fsEncrypted.Close();
		}

		/// <summary>
		/// Decrypt encrypted file to orginal file.
		/// </summary>
		/// <param name="sInputFilename">Input file name</param>
		/// <param name="sOutputFilename">Output file name</param>
		/// <param name="sKey">Key string</param>
		public static void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			// Needs the same 8-character key used by EncryptFile; a different key or damaged input
			// throws at the final block, leaving a partial output file.
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

			// A 64 bit key and IV is required for this provider.
			// Set secret key For DES algorithm.
			DES.Key = System.Text.Encoding.ASCII.GetBytes(sKey);

			// Set initialization vector.
			DES.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

			//Create file stream to read encrypted file back.
			FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);

			// Create DES Decryptor from key and IV.
			ICryptoTransform desdecrypt = DES.CreateDecryptor();

			//Create crypto stream set to read and do a 
			//DES decryption transform on incoming bytes.
			CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);

			// Only BaseStream is written to, so the output gets the raw decrypted bytes with no
			// text encoding applied.
			StreamWriter sw = new StreamWriter(sOutputFilename);

			byte[] buffer = new byte[4096];
			int read;
			while ((read = cryptostreamDecr.Read(buffer, 0, buffer.Length)) > 0)
				sw.BaseStream.Write(buffer, 0, read);

			sw.Flush();
			sw.Close();
		}

		/// <summary>
		/// Returns null when the input is not Base64 or cannot be decrypted. It reverses Encode
		/// only while both use the same key and IV bytes.
		/// </summary>
		public static string Decode(string userLicense)
		{
			try
			{
				byte []AES_KEY = {1, 2, 3, 4, 5, 6, 7, 8};
				byte []AES_IV = {1, 2, 3, 4, 5, 6, 7, 8};

				byte[] byDec = null;

				try
				{
					byDec = Convert.FromBase64String(userLicense);
				}
				catch
				{
					return null;
				}
											
				DESCryptoServiceProvider des  = new DESCryptoServiceProvider();
				MemoryStream msDecrypt = new MemoryStream(byDec);
				
				CryptoStream csDecrypt=new CryptoStream(msDecrypt,des.CreateDecryptor(AES_KEY,AES_IV),CryptoStreamMode.Read);

				StreamReader srDecrypt = new StreamReader(csDecrypt);

				string encryptedText = srDecrypt.ReadToEnd();
				return encryptedText;
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		public static string Encode(string strInfo)
		{
			byte []AES_KEY = {1, 2, 3, 4, 5, 6, 7, 8};
			byte []AES_IV = {1, 2, 3, 4, 5, 6, 7, 8};

			DESCryptoServiceProvider des  = new DESCryptoServiceProvider();

			MemoryStream msDecrypt = new MemoryStream();
			CryptoStream csDecrypt=new CryptoStream(msDecrypt, des.CreateEncryptor(AES_KEY,AES_IV),CryptoStreamMode.Write);

			StreamWriter srDecrypt = new StreamWriter(csDecrypt);

			srDecrypt.Write(strInfo); 
			srDecrypt.Flush();
			// FlushFinalBlock must follow the writer flush so every buffered character is
			// encrypted before padding is added; later writes would throw.
			csDecrypt.FlushFinalBlock();
			srDecrypt.Flush();

			// GetBuffer can be longer than the data, so Length bounds it. The output is a multiple
			// of 8 bytes: a 5-character input gives 8 bytes, which is 12 Base64 characters.
			return Convert.ToBase64String(msDecrypt.GetBuffer(), 0, (int)msDecrypt.Length);
		}


		public DESCryptoService()
		{
		}
	}
}
