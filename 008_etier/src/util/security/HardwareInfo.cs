/*
 * Reads hardware identifiers through WMI: the MAC address of the first IP-enabled network adapter,
 * or a logical drive's volume serial number, with null when no adapter matches.
 */
using System.Management;

namespace etier.util.security
{
	/// <summary>
	/// Summary description for HardwareInfo.
	/// </summary>
	public class HardwareInfo
	{
		public static string GetNetCardMacAddress()
		{
			ManagementClass cimobject = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = cimobject.GetInstances();

			foreach (ManagementObject mo in moc)
			{
				if((bool)mo["IPEnabled"])
				{
					return mo["MacAddress"].ToString();
				}
			}
			return null;
		}


		public static string GetVolumeSerialNumber( char deviceid  ) 
		{
			// Only lowercase letters 'a' to 'z' are accepted, so 'C' returns null instead of being
			// queried.
			if( (deviceid > 'z') || (deviceid < 'a') ) 
			{
				 return null;
			}				
			ManagementObject   disk   =   new ManagementObject( 
				"win32_logicaldisk.deviceid=\""+deviceid+":\"" );
			disk.Get(); 
			return disk.GetPropertyValue("VolumeSerialNumber").ToString();
		}
	}
}
