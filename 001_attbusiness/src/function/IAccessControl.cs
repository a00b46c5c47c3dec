/*
 * Declares get/set pairs for an access-control device: bell schedule, door status, time zones,
 * time-zone groups and per-user time zones. Unlike the other device interfaces, it does not extend
 * BaseBI.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;





using etier.business;

using System.Net.Sockets;

using System.Reflection.Emit;

using att.business.dataset;

namespace att.business.function
{
    /// <summary>
    /// 门禁控制接口：铃声、门状态、时间段。
    /// </summary>
    public interface IAccessControl
    {
        bool SetBellTime(int bellcount, string[] belltime, bool[] bellstatus);
        /// <summary>
        /// bellcount goes with the parallel arrays belltime and bellstatus.
        /// </summary>
        bool GetBellTime(ref int bellcount, ref string[] belltime, ref bool[] bellstatus);

        string GetDoorStatus();
        bool SetDoorStatus(string status);

        bool SetTimeZone(DataView dv);
        DataView GetTimeZone();

        bool SetTimeZoneGroup(DataView dv);
        DataView GetTimeZoneGroup();

        bool SetUserTimeZone(string enrollno, int tzgroup, int tz1, int tz2);
        /// <summary>
        /// The getter returns three zone values (tz1 to tz3), while SetUserTimeZone takes only tz1
        /// and tz2.
        /// </summary>
        bool GetUserTimeZone(string enrollno, ref int tzgroup, ref int tz1, ref int tz2, ref int tz3);
    }

}
