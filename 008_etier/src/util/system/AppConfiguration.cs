using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace etier.util.system
{
	/// <summary>
	/// Class with utils for manipulating application config files
	/// </summary>
	public class AppConfiguration
	{
		/// <summary>
		/// Gets the value of a specified parameter
		/// </summary>
		/// <param name="paramname">Parameter name</param>
		public static string GetValue(string paramname)
		{
			if(paramname==null || paramname.Length==0)
			{
				return null;
			}

			// The value comes from the running application's own config file.
			return ConfigurationSettings.AppSettings[paramname];
		}

		/// <summary>
		/// Sets a new value for a specified parameter
		/// </summary>
		/// <param name="paramname">Parameter name</param>
		/// <param name="paramvalue">Parameter value</param>
		/// <param name="applicationname">Application name</param>
		public static bool SetValue(string paramname,string paramvalue,string applicationname)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, Load does not fetch external DTDs or entities.
			xmlDoc.XmlResolver = null;
			string appDir = AppDomain.CurrentDomain.BaseDirectory.ToString();

			string xmlFileName = appDir + applicationname + ".exe.config";

			if(File.Exists(xmlFileName))
			{
				try
				{
					xmlDoc.Load(xmlFileName);

					// Every add element in the file is searched, not only those in appSettings;
					// the first one whose key matches wins.
					XmlNodeList list = xmlDoc.GetElementsByTagName("add");
	
					for(int i=0;i<list.Count;i++)
					{
						XmlAttribute valueAttribute = list[i].Attributes["key"];

						// If no key matches, the unchanged file is still saved and true is
						// returned. A match without a value attribute throws and returns false.
						if(valueAttribute!=null && valueAttribute.Value==paramname)
						{
							valueAttribute = list[i].Attributes["value"];
							valueAttribute.Value = paramvalue;
							break;
						}
					}

					xmlDoc.Save(xmlFileName);

					return true;
				}
				catch(Exception)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
