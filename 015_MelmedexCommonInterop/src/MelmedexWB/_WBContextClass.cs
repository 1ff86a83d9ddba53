/*
 * Wraps a COM keyed collection that has a name, storing VARIANT values under VARIANT keys. Entries
 * can be reached by key through Item and Remove, or by position through ItemAt, KeyAt and
 * RemoveAt, with Count giving the size for positional loops. Every member is extern with
 * InternalCall, so storage, ordering and duplicate handling all live in the COM object behind
 * IWBContext. A failing HRESULT from any call surfaces in managed code as an exception.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// As with the other wrappers, this GUID is the class id that COM uses to create the object
    /// when the wrapper is constructed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3ae789a6-8562-484a-9deb-cc39990cb0a4")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _WBContextClass : IWBContext
    {
        
        /// <summary>
        /// The collection's name is read and written as a BSTR under dispatch id 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Struct marshals the key and the result as VARIANTs, so keys of any COM-compatible type
        /// can be passed. A VT_EMPTY result comes back as null, and what happens for an unknown key
        /// is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Item(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtKey);

        /// <summary>
        /// The COM object decides the valid range of lIndex. An index it rejects comes back as a
        /// failing HRESULT, which is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object ItemAt(
            [System.Runtime.InteropServices.InAttribute()] int lIndex);

        /// <summary>
        /// KeyAt uses the same index as ItemAt, so calling both for one position yields a matching
        /// key and value pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object KeyAt(
            [System.Runtime.InteropServices.InAttribute()] int lIndex);

        /// <summary>
        /// The key and value are both marshalled in as VARIANTs, and whether an existing key is
        /// replaced or rejected is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtKey, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvtValue);

        /// <summary>
        /// Count is read-only from managed code, and its value is the upper bound to use with
        /// ItemAt, KeyAt and RemoveAt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The key is matched by the COM object using the same VARIANT key form that Add and Item
        /// take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtKey);

        /// <summary>
        /// Positions of later entries may shift after a positional removal, so a loop that removes
        /// items while counting upward can skip entries.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAt(
            [System.Runtime.InteropServices.InAttribute()] int lIndex);

        /// <summary>
        /// Clear removes every entry through a single COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// The member is declared as an ordinary method with a parameter under dispatch id 10, so
        /// managed callers invoke it with a namespace string rather than as a property. The bool
        /// result uses the default COM bool marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsMemberOfNamespace(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsNamespace);
    }
}
