/*
 * Lets managed code create the COM object registered under the class GUID below and use it through
 * IPmSaveOptions. Each property is extern, so the runtime forwards every get and put to the COM
 * object under the DispId shown, and nothing is stored on the managed side. The int properties
 * pass as 32-bit values unchanged, and UseEntityState passes as its enum's underlying integer.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using Melmedex.Common.Interop.WBPlugInPM;

    /// <summary>
    /// The GUID is the CLSID used when this class is constructed with new. ClassInterfaceType.None
    /// leaves IPmSaveOptions as the only COM surface, and DispIds 1 to 6 must match that
    /// interface's members.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0b9fd959-b149-4706-a99c-a0b92e270c2b")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _PmSaveOptionsCOMClass : IPmSaveOptions
    {
        [DispId(1)]
        public virtual extern int SaveAttributes { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(2)]
        public virtual extern int SaveParameters { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(3)]
        public virtual extern eEntityState UseEntityState { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        public virtual extern int UseMarks { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        public virtual extern int SaveBRepData { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(6)]
        public virtual extern int SaveAssociativeData { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
