using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSB100BPCLib
{
    /// <summary>
    /// Windows Forms host of the SB100BPC device control (SB100BPCLib.SB100BPCClass). The program
    /// uses only its OnReceiveEvent notification, which AxSB100BPCEventMulticaster raises here.
    /// Under Mono there is no ActiveX: AxHost never creates the control, so no event arrives.
    /// </summary>
    [DefaultEvent("OnReceiveEvent")]
    [AxHost.Clsid("{c07e2399-c98d-4765-b330-ecff265d98f8}")]
    [DesignTimeVisible(true)]
    public class AxSB100BPC : AxHost
    {
        private AxSB100BPCEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public event _DSB100BPCEvents_OnReceiveEventEventHandler OnReceiveEvent;

        public AxSB100BPC() : base("c07e2399-c98d-4765-b330-ecff265d98f8")
        {
        }

        /// <summary>
        /// Mono's AxHost throws on making or showing an ActiveX window; there is none here.
        /// </summary>
        protected override void CreateHandle()
        {
        }

        protected override void SetVisibleCore(bool value)
        {
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxSB100BPCEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.GetOcx(), this.eventMulticaster, typeof(SB100BPCLib._DSB100BPCEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnOnReceiveEvent(object sender, _DSB100BPCEvents_OnReceiveEventEvent e)
        {
            if (this.OnReceiveEvent != null)
            {
                this.OnReceiveEvent(sender, e);
            }
        }
    }
}
