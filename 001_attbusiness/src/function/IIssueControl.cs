/*
 * Declares the contract for a card-issuing device. It has connection settings, connect/disconnect
 * and raw commands, plus card operations that write, read, top up and clear an employee number,
 * card number, name and amount.
 */
using System.Data.SqlClient;
using System.Windows.Forms;





using etier.business;

using System.Net;
using System.Net.Sockets;

using att.business.dataset;
using etier.business.common;

namespace att.business.function
{
    /// <summary>
    /// 发卡机控制接口。
    /// </summary>
    public interface IIssueControl : BaseBI
    {
        int MachineNumber { get; set; }
        string ConnectType { get; set; }
        string IPAddress { get; set; }
        int IPPort { get; set; }

        bool IsConnected { get; }
        string MachineControlType { get; }

        bool Connect();
        void Disconnect();

        bool SendCommand(string command);
        bool Issue(string employeeno, string cardno, string employeename, decimal amount);
        /// <summary>
        /// The amount is a decimal here, while the BI records keep AMOUNT and balances as strings,
        /// so values need converting between them.
        /// </summary>
        bool ReadCard(ref string employeeno, ref string cardno, ref string employeename, ref decimal amount);
        string GetMachineSpec();
        bool Charge(decimal amount);
        bool ClearCard();
    }
}
