/*
 * Wraps a creatable COM object that fills itself from a load variation for a given integer unit
 * system and holds a thickness value keyed by a node ID string. All three members are extern calls
 * forwarded through ICAEExternalThicknessRep.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEExternalThicknessRepClass represents COM component CAEExternalThicknessRep.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("92bef8d9-23dd-40ad-bc17-5eef46f6a560")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEExternalThicknessRepClass : ICAEExternalThicknessRep {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fillFromLoadVariation([In()] int UnitSystem);

        /// <summary>
        /// The thickness is keyed by a BSTR node ID, so it is a parameterized property and appears
        /// as a get_/set_ method pair rather than a C# property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ThicknessValue([In, MarshalAs(UnmanagedType.BStr)] string bsNodeId, [In()] double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_ThicknessValue([In, MarshalAs(UnmanagedType.BStr)] string bsNodeId);
    }
}
