// The library's one short example: acquires a licence for a product, then reads every licence record.
// Where there is no COM (anything but Windows), the stand-in in stubs/ takes the service's place.
using System;
using System.Runtime.InteropServices;
using SMServiceLib;
using SMServiceLib.Stubs;

// Anything that does not parse as a byte (0 to 255) prints the usage text and exits with 1.
// Examples are a missing argument or "300".
if (args.Length < 1 || !byte.TryParse(args[0], out byte productID))
{
    Console.WriteLine("usage: dotnet run --project example -- PRODUCT_ID [DONGLE_ID]");
    return 1;
}

// On Windows both objects are created through COM. Elsewhere LicenseServiceStandIn implements
// both, and each of its calls returns -1 with zeroed outputs.
LicenseInterface licence = OperatingSystem.IsWindows() ? new LicenseInterface() : new LicenseServiceStandIn();
SecMan secMan = OperatingSystem.IsWindows() ? new SecMan() : new LicenseServiceStandIn();

// The acquire call writes into these unmanaged buffers, which are sized to the native structs.
// They are freed once the token is no longer needed.
IntPtr licenseID = Marshal.AllocHGlobal(Marshal.SizeOf<RCC_LICENSE_ID>());
IntPtr license = Marshal.AllocHGlobal(Marshal.SizeOf<RCC_LICENSE_DATA>());
uint idElems, dataElems, token;
// A second argument selects the dongle-specific acquire. Only status 0 leads to a ping and a
// release of the returned token.
int status = args.Length > 1
    ? licence.aquire_LicenseByDID(productID, args[1], out idElems, licenseID, out dataElems, license, out token)
    : licence.aquire_License(productID, out idElems, licenseID, out dataElems, license, out token);
Console.WriteLine($"acquire product {productID}: status {status}, token {token}");
if (status == 0)
{
    Console.WriteLine($"ping: status {licence.Ping(token)}");
    Console.WriteLine($"release: status {licence.release_License(token)}");
}
Marshal.FreeHGlobal(licenseID);
Marshal.FreeHGlobal(license);

const int MaxRecords = 256;
int recordSize = Marshal.SizeOf<SM_LICENSE_DATA>();
// The buffer has room for 256 records. The loop reads only whole records within the reported
// bytes: with 568-byte records and bytes 1136, it reads offsets 0 and 568, and with bytes 0 it
// reads nothing.
IntPtr records = Marshal.AllocHGlobal(MaxRecords * recordSize);
status = secMan.get_AllLicenseData(out uint bytes, records);
Console.WriteLine($"licence records: status {status}, {bytes} bytes");
for (int offset = 0; offset + recordSize <= bytes; offset += recordSize)
{
    var record = Marshal.PtrToStructure<SM_LICENSE_DATA>(records + offset);
    Console.WriteLine($"product {record.license_id.product_id}, origin {record.origin}, disk end {record.disk_end_time:d}, dongle end {record.dongle_end_time:d}");
}
Marshal.FreeHGlobal(records);
return 0;
