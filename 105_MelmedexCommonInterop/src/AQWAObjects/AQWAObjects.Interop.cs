/*
 * Wraps a regular-wave object that lives in a COM server, so that managed code can create it and
 * read or write its settings. The Guid is the CLSID of that server. Every member is extern with
 * InternalCall, so the runtime forwards each call to the COM object and runs no managed body. The
 * class keeps no state of its own, and each get reads a fresh value from the COM object. The
 * members shared with IAQWAObjectCommonHelper are implemented twice, once publicly and once
 * explicitly, with the same DispIds. Besides the properties, the class has methods that pass
 * through unchecked: ButtonPress (takes an IDispatch object), get_ParamNameByDispid, get_UnitType,
 * get_Children (returns a VARIANT as object) and StateCheck.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport together with Guid makes `new _AQWARegularWaveClass()` ask COM to create the
    /// object with that CLSID, and FCanCreate marks the type as creatable. ClassInterfaceType.None
    /// means no class interface is generated, so outside callers reach the object only through
    /// IAQWARegularWave or IAQWAObjectCommonHelper.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("4257a7c3-2d37-44ce-ab10-dff29aed54ff")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AQWARegularWaveClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWARegularWave, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// DispId: 51
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        public extern virtual uint ID
        {
            // ID has only a getter, so managed code can never assign it. The explicit
            // IAQWAObjectCommonHelper.ID below uses the same DispId 51, so both paths ask the COM
            // object for the same slot.
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 52
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        public extern virtual KAQWAClassID Class
        {
            // Returns a KAQWAClassID enum value that is marshaled as its underlying integer. No
            // range check happens here, so a number the enum does not name still comes back as a
            // cast value.
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 1
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public extern virtual string Name
        {
            // The BStr return means the COM object hands back a BSTR. The interop marshaler turns
            // it into a managed string and then frees the native copy, so the caller owns only the
            // managed string.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In with BStr copies the managed string into a temporary BSTR for the call and copies
            // nothing back. A null string crosses as a null BSTR, and the COM object decides how
            // to treat it.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId: 64
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        public extern virtual bool IsPropagated
        {
            // IsPropagated is read-only from managed code. Any change to it has to come from
            // inside the COM object.
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 65
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        public extern virtual bool IsLinked
        {
            // IsLinked is read-only, like IsPropagated. Each read goes to the COM object, so two
            // reads can differ if the object changes between them.
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 63
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        public extern virtual string LinkedItemName
        {
            // LinkedItemName is read-only and returned as a BSTR. Nothing in this class links its
            // value to IsLinked, so read both if code depends on them agreeing.
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 53
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        public extern virtual string Image
        {
            // Image is readable and writable on the class. The explicit
            // IAQWAObjectCommonHelper.Image implementation further down has only a getter, so code
            // that holds the helper interface cannot set it.
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes a BSTR in only and uses the same DispId 53 as the getter. That is
            // how COM tells a property put from a property get.
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId: 5
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public extern virtual string NameSuffix
        {
            // NameSuffix is a read-write string and is also exposed read-write through the helper
            // interface. Both paths use DispId 5.
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The string goes in as a BSTR and nothing is copied back. Whether the suffix changes
            // what Name returns is decided by the COM object, not here.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId: 6
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public extern virtual string Hash
        {
            // Hash is a plain read-write string here and in the helper interface. This class does
            // not compute or check it; the value is whatever the COM object stores or returns.
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Assigning a value forwards it unchanged under DispId 6, and the class does no
            // validation or formatting.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId: 54
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        public extern virtual string SelectedImage
        {
            // SelectedImage has only a getter, unlike Image, on both the class and the helper
            // interface.
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 55
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        public extern virtual int ChildrenCount
        {
            // ChildrenCount sits next to get_Children(int i), which returns a VARIANT-marshaled
            // object. No bounds check happens on the managed side, so an index outside the valid
            // range gets whatever result or failure the COM object produces.
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 56
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        public extern virtual int PropertiesCount
        {
            // PropertiesCount is an int read straight from the COM object. get_ParamNameByDispid
            // and get_UnitType take a dispid rather than a position, so this count is not an index
            // range for them.
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 2
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public extern virtual string Visibility
        {
            // The getter returns a BSTR that the marshaler converts and frees, the same way as
            // Name.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // This setter parameter has no MarshalAs, unlike the Name, Image, NameSuffix and Hash
            // setters, so the runtime's default string marshaling for a COM call applies here.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 59
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(59)]
        public extern virtual void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// DispId: 4
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public extern virtual KAQWAUpdateType UpdateType
        {
            // UpdateType is a KAQWAUpdateType enum, marshaled as its underlying integer in both
            // directions.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A value cast from any integer passes through unchecked, and the COM object decides
            // whether to accept it. The same DispId 4 serves the explicit helper implementation.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 7
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public extern virtual bool ShowIfBetaOnly
        {
            // ShowIfBetaOnly is a read-write flag with DispId 7. It is shared through
            // IAQWAObjectCommonHelper under the same number.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The flag is passed in only, and reading it back afterwards asks the COM object again
            // instead of returning a cached copy.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 60
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        public extern virtual KAQWAIconState UptoDateState
        {
            // UptoDateState is read-only and of type KAQWAIconState. It can change whenever the
            // COM object changes, so read it again rather than keep an old value.
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 61
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        public extern virtual bool IsAnalysisSpecific
        {
            // IsAnalysisSpecific is read-only, and its value comes from the COM object on each
            // read.
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 62
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        public extern virtual bool IsHiddenFromTree
        {
            // IsHiddenFromTree is read-only. It is the last of the common members before the
            // wave-specific DispIds that start at 101.
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId: 8
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// DispId: 9
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public extern virtual KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// DispId: 57
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(57)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object get_Children([global::System.Runtime.InteropServices.In] int i);
        /// <summary>
        /// DispId: 101
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public extern virtual KAQWARegWaveType Type
        {
            // The property named Type returns the KAQWARegWaveType enum, not System.Type. Code in
            // this scope that needs reflection should write System.Type in full.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The enum value is forwarded as an integer without validation.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 102
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public extern virtual double Direction
        {
            // Direction is a double read from the COM object. The unit and range are not stated or
            // enforced here.
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new direction is forwarded as a double, and no clamping or normalising happens
            // on the managed side.
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 103
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public extern virtual double Amplitude
        {
            // Amplitude is stored only in the COM object; the class has no field for it.
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is forwarded unchanged. Negative or zero values are not rejected here.
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 104
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public extern virtual double Period
        {
            // Period and Frequency are separate properties with their own DispIds, 104 and 105,
            // and nothing in this class keeps them consistent. After setting one, read the other
            // back from the COM object to see its effect.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new value is forwarded unchanged as a double, and any effect on Frequency is
            // decided by the COM object.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 105
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public extern virtual double Frequency
        {
            // Each read of Frequency is a new dispatch call, so its value reflects any earlier
            // Period assignment only if the COM object updates it.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Zero or negative values are not filtered on the managed side.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 106
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public extern virtual double Ramping
        {
            // Ramping is a double paired in DispId order with RampingMethod, 106 and 107. The
            // class does not check how the two values interact.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is forwarded unchanged under DispId 106.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 107
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public extern virtual KAQWARWRampingMethod RampingMethod
        {
            // RampingMethod returns a KAQWARWRampingMethod enum value, marshaled as an integer.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any integer cast to the enum passes through, and acceptance is up to the COM object.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId: 108
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(108)]
        public extern virtual void StateCheck();
        #region Explicit interface implementation for interface IAQWAObjectCommonHelper

        /// <summary>
        /// DispId: 51
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            // This explicit ID implementation is reachable only through an IAQWAObjectCommonHelper
            // reference. It carries the same DispId 51 as the public ID, so both routes read the
            // same value.
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 52
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        extern KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            // Class reached through the helper interface uses the same DispId 52 as the public
            // property.
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 1
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            // Name reached through the helper interface uses the same BStr return marshaling as
            // the public getter.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // This setter matches the public Name setter, with DispId 1, In and BStr. A write
            // through either path changes the same COM property.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId: 64
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            // IsPropagated is read-only through the helper interface as well.
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 65
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            // IsLinked is read-only through the helper interface as well.
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 63
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            // LinkedItemName is read-only here too, returned as a BSTR under DispId 63.
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 5
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            // NameSuffix is readable and writable through the helper interface, unlike Image.
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is the same as the public one: a BSTR passed in only, under DispId 5.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId: 6
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            // Hash is readable and writable through the helper interface with DispId 6.
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is the same as the public Hash setter, so the two paths cannot diverge on
            // the managed side.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId: 53
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            // This is a getter only. Through IAQWAObjectCommonHelper, Image cannot be assigned,
            // even though the class's public Image has a setter.
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 54
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            // SelectedImage is read-only through both the class and the helper interface.
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 55
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            // ChildrenCount is read-only with DispId 55. The helper implementations shown here
            // include no indexed child accessor.
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 56
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            // PropertiesCount is read-only with DispId 56 through the helper interface.
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 2
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            // The Visibility getter returns a BSTR here as well.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // As in the public setter, the parameter has no MarshalAs, so default string
            // marshaling applies.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 59
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// DispId: 4
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            // UpdateType through the helper interface is read-write with DispId 4.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is forwarded as an integer without validation.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 7
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            // ShowIfBetaOnly is read-write through the helper interface with DispId 7.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A write through this path and a write through the public property reach the same COM
            // slot.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 60
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        extern KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            // UptoDateState is read-only through the helper interface with DispId 60.
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 61
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            // IsAnalysisSpecific is read-only with DispId 61.
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId: 62
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            // IsHiddenFromTree is read-only with DispId 62, and it closes the explicit helper
            // members.
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        #endregion

        /// <summary>
        /// ParentID has no DispId attribute, unlike every other member, and no explicit helper
        /// counterpart in this class. It is still extern, so it runs no managed code.
        /// </summary>
        public extern virtual uint ParentID
        {
            // The getter is InternalCall like the rest, so the runtime supplies the call and this
            // class computes nothing.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
