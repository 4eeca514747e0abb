#pragma warning disable 1591

namespace SMServiceLib
{
    /// <summary>
    /// The service's outgoing event interface. Its id is the one that the provider's Init looks up.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("6ED29917-B6CF-40AC-8423-9CE2C151EE4B"), 
        System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface _ISecManEvents
    {
    }
    /// <summary>
    /// Names the source interface and the provider through which the runtime reaches its events.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(SMServiceLib._ISecManEvents), typeof(SMServiceLib._ISecManEvents_EventProvider))]
    public interface _ISecManEvents_Event
    {
    }
    /// <summary>
    /// Implements the empty event interface and so stands as the COM sink for one subscription;
    /// ClassInterfaceType.None means COM sees only _ISecManEvents on it, with no generated class
    /// interface, and FHidden keeps it out of type-library browsing.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ISecManEvents_SinkHelper : _ISecManEvents
    {
        /// <summary>
        /// Cookie that identifies this sink's subscription at the connection point; Finalize hands
        /// it to Unadvise, and it stays 0 until something sets it.
        /// </summary>
        public int m_dwCookie;
        internal _ISecManEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
    /// <summary>
    /// State is filled in stages: the constructor stores only the container, Init resolves the
    /// connection point and creates the helper list, and Finalize consumes both, so the provider
    /// can only clean up after Init has run.
    /// </summary>
    internal sealed class _ISecManEvents_EventProvider :
                                SMServiceLib._ISecManEvents_Event,
                                    System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds _ISecManEvents_SinkHelper objects only; Finalize casts each item back to that
        /// type, so storing anything else here makes its loop throw InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // The interface id of the outgoing event interface.
            // FindConnectionPoint fails if it does not match an interface the COM object exposes.
            System.Guid guidCP = typeof(SMServiceLib._ISecManEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref guidCP, out m_ConnectionPoint);
            // Created right after the point is found, so a non-null m_ConnectionPoint is the sign
            // that both fields are ready for Finalize's loop.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public _ISecManEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException when pContainer is not a COM object exposing
            // IConnectionPointContainer; nothing else is set up until Init.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // All cleanup lives in Finalize; calling Dispose a second time is harmless because
            // that Finalize finds m_ConnectionPoint already null and returns at once.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Undoes every subscription and lets go of the connection point. Before Init has run
        /// there is nothing to undo.
        /// </summary>
        private void Finalize()
        {
            if (m_ConnectionPoint == null)
                return;
            // Each sink is unadvised with its own cookie, e.g. helpers holding cookies 1 and 2
            // lead to Unadvise(1) then Unadvise(2); an Unadvise that fails throws, and the release
            // below is then skipped.
            foreach (_ISecManEvents_SinkHelper helper in m_aEventSinkHelpers)
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
            // Drops the runtime callable wrapper's reference now rather than waiting for garbage
            // collection; nulling the field afterwards stops any later use of the released wrapper
            // and makes a repeat call return early.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
        }

    }
    /// <summary>
    /// Event interface of the license object; its Guid is what the license provider's Init passes
    /// to FindConnectionPoint.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("02376D58-F8DC-45EA-8EBC-A1890772002F"), 
        System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface _ILicenseInterfaceEvents
    {
    }
    /// <summary>
    /// Binds the license object's source interface to _ILicenseInterfaceEvents_EventProvider, the
    /// way _ISecManEvents_Event does for the security manager.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(SMServiceLib._ILicenseInterfaceEvents), typeof(SMServiceLib._ILicenseInterfaceEvents_EventProvider))]
    public interface _ILicenseInterfaceEvents_Event
    {
    }
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ILicenseInterfaceEvents_SinkHelper : _ILicenseInterfaceEvents
    {
        /// <summary>
        /// Subscription cookie for a license-event sink; the license provider's Finalize passes it
        /// to Unadvise.
        /// </summary>
        public int m_dwCookie;
        internal _ILicenseInterfaceEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
    /// <summary>
    /// Follows the same staged lifecycle as _ISecManEvents_EventProvider, but looks up and tracks
    /// the license object's event interface and its sink helpers.
    /// </summary>
    internal sealed class _ILicenseInterfaceEvents_EventProvider :
                                SMServiceLib._ILicenseInterfaceEvents_Event,
                                    System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Guid guidCP = typeof(SMServiceLib._ILicenseInterfaceEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref guidCP, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public _ILicenseInterfaceEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Undoes every subscription and lets go of the connection point. Before Init has run
        /// there is nothing to undo.
        /// </summary>
        private void Finalize()
        {
            if (m_ConnectionPoint == null)
                return;
            foreach (_ILicenseInterfaceEvents_SinkHelper helper in m_aEventSinkHelpers)
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
        }

    }
    /// <summary>
    /// FDispatchable lets the object be reached through IDispatch as well as through this
    /// interface's own methods.
    /// </summary>
    [
        System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("370BB6D0-E956-48BF-9C55-1A92BEF010BB"), 
        System.Runtime.InteropServices.ComConversionLoss, 
        System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)
    ]
    public interface ILicenseInterface
    {
        /// <summary>
        /// No PreserveSig is set, so for every method here a failing HRESULT surfaces as a
        /// COMException and the int that comes back is the method's retval value, not the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Ping([System.Runtime.InteropServices.In] uint token);
        
        /// <summary>
        /// productID is a single byte here but a uint in DetachLicense, AttachLicense and
        /// remove_License. licenseID and license are IntPtrs passed by value, so the native side
        /// writes through addresses the caller supplies; the caller must allocate those buffers
        /// first and read them back itself, while LID_elems, ld_elems and token come back as out
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int aquire_License(
            [System.Runtime.InteropServices.In] byte productID, 
            out uint LID_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr licenseID, 
            out uint ld_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr license, 
            out uint token);
        
        /// <summary>
        /// Same outputs as aquire_License, but the dongle is chosen by a string marshalled as a
        /// BSTR, unlike the 9-byte arrays the other methods take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int aquire_LicenseByDID(
            [System.Runtime.InteropServices.In] byte productID, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dongleID, 
            out uint LID_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr licenseID, 
            out uint ld_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr license, 
            out uint token);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int release_License([System.Runtime.InteropServices.In] uint token);
        
        /// <summary>
        /// end_date is a System.DateTime, which COM interop passes to the native side as an OLE
        /// Automation DATE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DetachLicense(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            [System.Runtime.InteropServices.In] uint productID, 
            [System.Runtime.InteropServices.In] System.DateTime end_date);
        
        /// <summary>
        /// productID carries no [In], but as a uint value it is passed in just the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AttachLicense(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            uint productID);
        
        /// <summary>
        /// Both serial-number arrays use the same 9-element size as the dongle ids elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSerialNumber(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] oldSN, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] newSN);
        
        /// <summary>
        /// The 9 and 512 sizes match RCC_LICENSE_ID.dongle_id and RCC_LICENSE_DATA.data, so those
        /// struct fields can be passed here as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int write_License(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=512)] byte[] license);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int remove_License(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongle_id, 
            [System.Runtime.InteropServices.In] uint productID);
    }
    /// <summary>
    /// What a caller creates with new LicenseInterface(): the runtime makes a LicenseInterfaceClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("370BB6D0-E956-48BF-9C55-1A92BEF010BB"), 
        System.Runtime.InteropServices.CoClass(typeof(SMServiceLib.LicenseInterfaceClass))
    ]
    public interface LicenseInterface : ILicenseInterface, _ILicenseInterfaceEvents_Event
    {
    }

    /// <summary>
    /// Pack=1 with one 512-byte ByValArray gives a native size of exactly 512 bytes; when
    /// marshalling to native, a data array shorter than 512 makes the marshaller throw
    /// ArgumentException.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    public struct RCC_LICENSE_DATA
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=512)]
        public byte[] data;
    }
    /// <summary>
    /// Security-manager interface; like ILicenseInterface it is marked dispatchable and has no
    /// PreserveSig, so failures arrive as COMException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("430146E0-EA92-4BA6-BD9B-D4F6CE2A14D9"), 
        System.Runtime.InteropServices.ComConversionLoss, 
        System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)
    ]
    public interface ISecMan
    {
        /// <summary>
        /// bytes comes back as an out value, while license_data is an address passed by value, so
        /// any data lands in a buffer the caller allocated beforehand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_AllLicenseData(out uint bytes, [System.Runtime.InteropServices.Out] System.IntPtr license_data);
    }
    /// <summary>
    /// What a caller creates with new SecMan(): the runtime makes a SecManClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("430146E0-EA92-4BA6-BD9B-D4F6CE2A14D9"), 
        System.Runtime.InteropServices.CoClass(typeof(SMServiceLib.SecManClass))
    ]
    public interface SecMan : ISecMan, _ISecManEvents_Event
    {
    }
    /// <summary>
    /// The Guid here is the class id the runtime uses to create the object whenever
    /// LicenseInterfaceClass, or the LicenseInterface coclass interface, is instantiated.
    /// ComSourceInterfaces takes interface names separated by null characters and ended by a double
    /// null; here it names only _ILicenseInterfaceEvents.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("78BCFDC1-6B63-4D31-8752-154A4E7E30B6"), 
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), 
        System.Runtime.InteropServices.ComSourceInterfaces("SMServiceLib._ILicenseInterfaceEvents\0\0"), 
        System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)
    ]
    public class LicenseInterfaceClass : ILicenseInterface, LicenseInterface, _ILicenseInterfaceEvents_Event
    {
        /// <summary>
        /// Every method in this class is extern with InternalCall: there is no managed body, and
        /// each call is dispatched to the COM object behind the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Ping([System.Runtime.InteropServices.In] uint token);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int aquire_License(
            [System.Runtime.InteropServices.In] byte productID, 
            out uint LID_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr licenseID, 
            out uint ld_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr license, 
            out uint token);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int aquire_LicenseByDID(
            [System.Runtime.InteropServices.In] byte productID, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dongleID, 
            out uint LID_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr licenseID, 
            out uint ld_elems, 
            [System.Runtime.InteropServices.Out] System.IntPtr license, 
            out uint token);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int release_License([System.Runtime.InteropServices.In] uint token);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int DetachLicense(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            [System.Runtime.InteropServices.In] uint productID, 
            [System.Runtime.InteropServices.In] System.DateTime end_date);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int AttachLicense(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            uint productID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetSerialNumber(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] oldSN, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] newSN);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int write_License(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongleID, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=512)] byte[] license);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int remove_License(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=9)] byte[] dongle_id, 
            [System.Runtime.InteropServices.In] uint productID);
    }
    /// <summary>
    /// Pack=4 puts dongle_id at offsets 0 to 8, then three padding bytes, so product_id starts at
    /// 12 and the struct takes 16 bytes in all.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    public struct RCC_LICENSE_ID
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=9)]
        public byte[] dongle_id;
        public uint product_id;
    }

    /// <summary>
    /// Values run 0 to 3 in declaration order, and LORIG_UNINIT (0) is what a default
    /// SM_LICENSE_DATA holds. LORIG_BOTH's 3 equals LORIG_DONGLE | LORIG_DISK (1 | 2), so a test
    /// such as (origin &amp; LORIG_DISK) != 0 holds for both LORIG_DISK and LORIG_BOTH.
    /// </summary>
    public enum tagLICENSE_ORIGIN
    {
        LORIG_UNINIT,
        LORIG_DONGLE,
        LORIG_DISK,
        LORIG_BOTH
    }
    /// <summary>
    /// With Pack=8, license_id fills 16 bytes and license_data 512, so the first time field starts
    /// at offset 528, already a multiple of 8, with no padding before it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    public struct SM_LICENSE_DATA
    {
        public RCC_LICENSE_ID license_id;
        public RCC_LICENSE_DATA license_data;
        public System.DateTime disk_begin_time;
        public System.DateTime disk_end_time;
        public System.DateTime dongle_begin_time;
        public System.DateTime dongle_end_time;
        public SMServiceLib.tagLICENSE_ORIGIN origin;
    }
    /// <summary>
    /// Created the same way as LicenseInterfaceClass but under its own class id; its
    /// source-interface list names only _ISecManEvents, the interface the SecMan provider connects
    /// to.
    /// </summary>
    [
        System.Runtime.InteropServices.ComImport, 
        System.Runtime.InteropServices.Guid("6B3B7470-A887-48CB-B20A-8F25E310A310"), 
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), 
        System.Runtime.InteropServices.ComSourceInterfaces("SMServiceLib._ISecManEvents\0\0"), 
        System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)
    ]
    public class SecManClass : ISecMan, SecMan, _ISecManEvents_Event
    {
        /// <summary>
        /// Like the license methods, this has no managed body; the call goes straight to the COM
        /// object, and both results arrive through the parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_AllLicenseData(out uint bytes, [System.Runtime.InteropServices.Out] System.IntPtr license_data);
    }
}

#pragma warning restore 1591
