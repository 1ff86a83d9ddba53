#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid lets `new` create the registered COM object, and
    /// ClassInterfaceType.None means members are reached only through the implemented interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5a41411c-93ed-4bf1-a02a-71b8c514c6be")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSNodeResultsAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSResultArrayAuto
    {
        /// <summary>
        /// The dispatch IDs 10 to 13 must match the COM type's dispatch IDs, because late-bound
        /// calls are resolved by these numbers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int Count
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Value([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// No range check is made on index here, so an invalid index is handled by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_TopValue([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_BottomValue([global::System.Runtime.InteropServices.InAttribute()] int index);
    }
}
