/*
 * Wraps a creatable COM object whose only data is an integer ModelID, read and written through
 * extern accessors that forward to the native object under DispId 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7120bdcd-e1b5-4c5b-a8a5-1fd5943250a7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSLightweightRetrievalCompleteEventArgsClass : IDSLightweightRetrievalCompleteEventArgs {
        
        [DispId(1)]
        public virtual extern int ModelID {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
