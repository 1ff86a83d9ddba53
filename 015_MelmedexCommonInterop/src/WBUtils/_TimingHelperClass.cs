/*
 * Exposes a COM timing component through three calls that all take a timer name. StartTimer and
 * StopTimer return nothing, and GetElapsedTime returns a double for the name given. The class
 * holds no fields, so whatever a name refers to is kept inside the COM instance, and the calls for
 * one timer have to go to the same object.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("8fdcaf3e-9cd9-4770-9e42-ea82be94dea5")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _TimingHelperClass : global::Melmedex.Common.Interop.WBUtils.ITimingHelper
    {
        
        /// <summary>
        /// The name is marshaled as a fresh BSTR on every call, so the three methods can only be
        /// linked by the name's text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void StartTimer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string timerName);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void StopTimer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string timerName);
        
        /// <summary>
        /// The elapsed figure is a double computed by the component; nothing here fixes its unit or
        /// converts it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern double GetElapsedTime([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string timerName);
    }
}
