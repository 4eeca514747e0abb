/*
 * Checks the managed interop declarations against the native service. One test builds a 568-byte
 * record by hand at fixed offsets and reads it back through SM_LICENSE_DATA. The other checks that
 * each interface names its coclass, and that every interface method matches its implementation in
 * types, names, attributes and marshalling.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using SMServiceLib;
using Xunit;

public class InteropTests
{
    [Fact]
    public void LicenseRecordIsReadFromTheNativeLayout()
    {
        // Expected layout: the dongle id is at bytes 0 to 8, product id is an Int32 at 12, 512
        // data bytes start at 16, four dates are at 528, 536, 544 and 552, and origin is an Int32
        // at 560.
        IntPtr buffer = Marshal.AllocHGlobal(568);
        try
        {
            // Zeroing first keeps the bytes between fields, such as 9 to 11, fixed.
            for (int i = 0; i < 568; i++)
                Marshal.WriteByte(buffer, i, 0);
            for (int i = 0; i < 9; i++)
                Marshal.WriteByte(buffer, i, (byte)('A' + i));
            Marshal.WriteInt32(buffer, 12, 7);
            for (int i = 0; i < 512; i++)
                Marshal.WriteByte(buffer, 16 + i, (byte)i);
            var times = new[] { new DateTime(2026, 1, 2), new DateTime(2026, 3, 4), new DateTime(2026, 5, 6), new DateTime(2026, 7, 8) };
            // Dates are written as OLE Automation doubles, so the struct's DateTime fields must
            // marshal from that form.
            for (int i = 0; i < 4; i++)
                Marshal.WriteInt64(buffer, 528 + 8 * i, BitConverter.DoubleToInt64Bits(times[i].ToOADate()));
            Marshal.WriteInt32(buffer, 560, 3);

            var record = Marshal.PtrToStructure<SM_LICENSE_DATA>(buffer);

            Assert.Equal(568, Marshal.SizeOf<SM_LICENSE_DATA>());
            Assert.Equal("ABCDEFGHI", System.Text.Encoding.ASCII.GetString(record.license_id.dongle_id));
            Assert.Equal(7u, record.license_id.product_id);
            Assert.Equal(Enumerable.Range(0, 512).Select(i => (byte)i), record.license_data.data);
            Assert.Equal(times, new[] { record.disk_begin_time, record.disk_end_time, record.dongle_begin_time, record.dongle_end_time });
            Assert.Equal(tagLICENSE_ORIGIN.LORIG_BOTH, record.origin);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

    [Fact]
    public void CallsReachTheServiceThroughMatchingDeclarations()
    {
        Assert.Equal(typeof(LicenseInterfaceClass), typeof(LicenseInterface).GetCustomAttribute<CoClassAttribute>().CoClass);
        Assert.Equal(typeof(SecManClass), typeof(SecMan).GetCustomAttribute<CoClassAttribute>().CoClass);

        // The interface map pairs each interface method with the coclass method implementing it,
        // so the counts must agree.
        foreach (var (coClass, face) in new[] { (typeof(LicenseInterfaceClass), typeof(ILicenseInterface)), (typeof(SecManClass), typeof(ISecMan)) })
        {
            var map = coClass.GetInterfaceMap(face);
            Assert.Equal(face.GetMethods().Length, map.TargetMethods.Length);
            for (int i = 0; i < map.InterfaceMethods.Length; i++)
                Assert.Equal(Describe(map.InterfaceMethods[i]), Describe(map.TargetMethods[i]));
        }
    }

    /// <summary>
    /// The return parameter comes first. A missing MarshalAs leaves empty parts, so an attribute
    /// present on only one side makes the strings differ.
    /// </summary>
    static string[] Describe(MethodInfo method) =>
        method.GetParameters().Prepend(method.ReturnParameter).Select(p =>
        {
            var marshal = p.GetCustomAttribute<MarshalAsAttribute>();
            return $"{method.Name} {p.ParameterType} {p.Name} {p.Attributes} {marshal?.Value} {marshal?.SizeConst}";
        }).ToArray();
}
