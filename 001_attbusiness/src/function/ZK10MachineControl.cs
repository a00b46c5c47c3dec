/*
 * Overrides the fingerprint transfer of ZKMachineControl for ZK10 terminals, moving finger
 * templates as strings through the _axCZKEM SDK object. Both methods connect on demand and give up
 * when the link still isn't up.
 */
using System.Data;

namespace att.business.function
{
    public class ZK10MachineControl : ZKMachineControl
    {
        public override DataView DownloadFingerStr(string enrollno, string employeeid)
        {
            if (!IsConnected)
                Connect();

            if (!IsConnected)
                return null;

            dataset.DSAttFingerPrint _ds = new att.business.dataset.DSAttFingerPrint();
            DataTable _table = _ds.t_attfingerprint;
            DataView _dv = _table.DefaultView;
            DataRowView _dr;

            // Tries finger indices 0 through 9 and skips any index where GetUserTmpExStr returns
            // false, so a user with two stored templates yields two rows and one with none yields
            // an empty view.
            for (int i = 0; i < 10; i++)
            {
                string strTemp = "";
                int tmpLength = 0;
                int flag = 0;
                if (!_axCZKEM.GetUserTmpExStr(this.MachineNumber, enrollno, i, out flag, out strTemp, out tmpLength))
                    continue;

                
                _dr = _dv.AddNew();
                _dr["fingerindex"] = i;
                _dr["textprint"] = strTemp;
                _dr["employeeid"] = employeeid;
                _dr.EndEdit();
               
            }


            return _dv;
        }

        public override bool UploadFingerStr(DataView dv)
        {
            if (!IsConnected)
                Connect();

            if (!IsConnected)
            {
                return false;
            }

            if (dv != null && dv.Count>0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    // The (int) cast unboxes, so fingerindex must hold an Int32; true reports that
                    // rows were sent, whatever each write returned.
                    _axCZKEM.SetUserTmpExStr(MachineNumber, dv[i]["enrollno"].ToString(), (int)dv[i]["fingerindex"], 1,dv[i]["textprint"].ToString());
                }
                return true;
            }
            return false;
        }

    }
}
