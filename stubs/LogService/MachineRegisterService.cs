// Stand-in for the vendor's web service proxy att.MachineRegisterService.CustomerLogService
// (003's MachineConfigForm asks it for a clock's register code): no network, and it makes no
// key: every request answers "0", the service's "not registered".
namespace att.MachineRegisterService
{
    public class CustomerLogService
    {
        public string RegisterMachine(string companyname, string serialno, string machinespec)
        {
            return "0";
        }
    }
}
