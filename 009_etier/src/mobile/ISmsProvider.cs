/*
 * Defines a contract for SMS senders that connect, send a text to a number, disconnect, and expose
 * port, credentials and an error message.
 */
using System.Windows.Forms;

namespace etier.mobile
{
    public interface ISmsProvider
    {
        bool Connect();
        void Disconnect();
        string MobileType { get; }
        int ComPort { get;set;}
        string Username { get;set;}
        string Password { get; set;}
        string ErrorMsg { get; set; }
        bool SendText(string strnumber, string strtext);
    }
}
