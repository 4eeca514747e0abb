// A stand-in for the Windows licence service, which is a licence server and so refuses every call.
// There is no COM on this machine; this class takes the service's place so that a caller can run.
// Every method returns Refused, sets its out counts, bytes and token to 0, and writes nothing into
// the caller's buffers. No argument, setting or date makes it grant.
namespace SMServiceLib.Stubs
{
    public sealed class LicenseServiceStandIn : SMServiceLib.LicenseInterface, SMServiceLib.SecMan
    {
        public const int Refused = -1;

        public int Ping(uint token) => Refused;

        public int aquire_License(byte productID, out uint LID_elems, System.IntPtr licenseID, out uint ld_elems, System.IntPtr license, out uint token)
        {
            LID_elems = ld_elems = token = 0;
            return Refused;
        }

        public int aquire_LicenseByDID(byte productID, string dongleID, out uint LID_elems, System.IntPtr licenseID, out uint ld_elems, System.IntPtr license, out uint token)
        {
            LID_elems = ld_elems = token = 0;
            return Refused;
        }

        public int release_License(uint token) => Refused;

        public int DetachLicense(byte[] dongleID, uint productID, System.DateTime end_date) => Refused;

        public int AttachLicense(byte[] dongleID, uint productID) => Refused;

        public int SetSerialNumber(byte[] oldSN, byte[] newSN) => Refused;

        public int write_License(byte[] dongleID, byte[] license) => Refused;

        public int remove_License(byte[] dongle_id, uint productID) => Refused;

        public int get_AllLicenseData(out uint bytes, System.IntPtr license_data)
        {
            bytes = 0;
            return Refused;
        }
    }
}
