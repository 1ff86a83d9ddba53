/*
 * Wraps the native object browser coclass. Each extern member forwards its call to the COM object,
 * so all state lives there. Objects are read and written through get_Object and set_Object by int
 * index, and ObjectCount reports their count separately from PropCount. Property metadata comes in
 * two forms. get_PropName, get_PropDisplayName and get_PropGroupName take an int index, while the
 * value, type, range, edit and file getters take a property name passed as a BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>The Melmedex.Common.Interop.WBControls namespace contains the classes required for WorkBench control COM libraries.</summary>
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>WorkBench object browser object.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2f701363-5f9d-4918-bf27-63505650ad6a")]
    public class _WBObjectBrowserClass : IWBObjectBrowser
    {
        [DispId(1)]
        public virtual extern int PropCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// get_Object and set_Object share DispId 2 as the get and put of one indexed COM property.
        /// C# cannot declare a named indexed property, so the pair appears as two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Object([In] int index = 0);

        /// <summary>
        /// The optional index comes before the required newVal, which C# default-value syntax does
        /// not allow, so Optional with DefaultParameterValue(0) gives it the same default of 0 as
        /// the getter. Because positional arguments fill index first, relying on the default needs
        /// a named argument, as in set_Object(newVal: obj).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void set_Object([In] [Optional] [DefaultParameterValue(0)] int index, [In] [MarshalAs(UnmanagedType.IDispatch)] object newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PropName(int index);

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so the value arrives boxed as
        /// whatever type the native side stored in the variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropValue([MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// set_PropValue shares DispId 4 with get_PropValue as the put side of one property keyed
        /// by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void set_PropValue([MarshalAs(UnmanagedType.BStr)] string bsName, [In] [MarshalAs(UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// get_PropType returns int under DispId 5, while get_PropertyType under DispId 21 returns
        /// uint for the same kind of name key. They are separate dispatch members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int get_PropType([MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// The parameter getters pair the name key with a uint index, unlike the int index taken by
        /// get_PropName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PropParamString([MarshalAs(UnmanagedType.BStr)] string bsPropName, uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern uint get_PropParamValue([MarshalAs(UnmanagedType.BStr)] string bsPropName, uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern int get_PropParamCount([MarshalAs(UnmanagedType.BStr)] string bsPropName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropRangeMin([MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropRangeMax([MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// The range, increment and unit-free value getters also return VARIANTs, so callers must
        /// check the boxed type before converting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropValueWithoutUnits([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool get_AllowEdit([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool get_Valid([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Increment([In] [MarshalAs(UnmanagedType.BStr)] string bsPropName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool get_Checkable([In] [MarshalAs(UnmanagedType.BStr)] string bsPropName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern uint get_DispId([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void Clear();

        /// <summary>
        /// ObjectCount is read-only, like PropCount under DispId 1.
        /// </summary>
        [DispId(18)]
        public virtual extern int ObjectCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PropDisplayName(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PropGroupName(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern uint get_PropertyType([MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// get_DefaultDirectory and get_FileFilter return a BSTR for each property name. The
        /// runtime copies it into a managed string and frees the native BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DefaultDirectory([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FileFilter([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool get_Lazy([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    }
}
