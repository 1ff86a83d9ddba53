// Stand-in for Trumpf.Licensing.Base.TcLicenseItem (TRUMPF licence client, no registry serves it): the licence of one
// product of one firm.
namespace Trumpf.Licensing.Base
{
    public class TcLicenseItem
    {
        public TcLicenseItem(uint firmCode, uint productCode)
        {
            FirmCode = firmCode;
            ProductCode = productCode;
        }

        public uint FirmCode { get; }

        public uint ProductCode { get; }

        public override string ToString()
        {
            return FirmCode + ":" + ProductCode;
        }
    }
}
