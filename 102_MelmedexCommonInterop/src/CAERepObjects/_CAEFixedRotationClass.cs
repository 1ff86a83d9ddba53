/*
 * Maps a creatable COM class onto ICAEFixedRotation. Scoping is an extern string property whose
 * get and set both marshal the value as a BSTR to and from the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("575ed557-aa6a-49d1-b06c-4918d6c7bf6c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _CAEFixedRotationClass : ICAEFixedRotation
    {
        public extern virtual string Scoping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
