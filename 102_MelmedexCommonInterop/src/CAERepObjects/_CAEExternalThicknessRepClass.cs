/*
 * Wraps a COM class for ICAEExternalThicknessRep. Its calls run on one COM instance, so thickness
 * values set and read per node id live in that object and not in .NET fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("92bef8d9-23dd-40ad-bc17-5eef46f6a560")]
    public class _CAEExternalThicknessRepClass : ICAEExternalThicknessRep
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void fillFromLoadVariation([In] int UnitSystem);

        /// <summary>
        /// These are plain methods, not a C# indexed property, so the node id goes in as a BSTR on
        /// every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_ThicknessValue([In][MarshalAs(UnmanagedType.BStr)] string bsNodeId, [In] double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ThicknessValue([In][MarshalAs(UnmanagedType.BStr)] string bsNodeId);
    }
}
