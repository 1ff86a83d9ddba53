#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport plus the GUID make this a COM interface. The runtime asks for that IID through
    /// QueryInterface when a COM object is cast to this type, so a wrong GUID makes the cast throw
    /// InvalidCastException. Because the interface is dual, the first seven vtable slots belong to
    /// IUnknown and IDispatch, and the members below follow in declaration order. For example, the
    /// Name getter takes slot 7, its setter slot 8 and the ID getter slot 9.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("227ca9de-d168-4f2a-8a3c-54d9e79672cb")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSSymmetryGroupAuto
    {
        /// <summary>
        /// The string is converted to and from a BSTR in both directions. The marshaler frees the
        /// BSTR it receives from the getter after copying it into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // The DispId and InternalCall attributes are repeated on each accessor. Each accessor
            // is a separate COM method with its own vtable slot, getter first, then setter.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute marks the value as travelling only to the server, so nothing is
            // copied back after the call.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, so it has no setter slot in the vtable, and assigning to it from
        /// C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // Like every member here, this getter does not declare PreserveSig. A failing HRESULT
            // from the object is therefore thrown as an exception, and the COM retval becomes the
            // return value.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class is returned as a plain 32-bit integer. Nothing here gives its values a meaning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The IDispatch pointer arrives typed as object. Reaching its members needs a cast to a
        /// known COM interface, or a late-bound call through dynamic or reflection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Children is returned the same way as Parent, as an IDispatch reference typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameters is a separate member from ParameterSet below. The two have distinct DispIds,
        /// 6 and 8, and distinct vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The enum is marshaled as its underlying integer without any range check. A value that
        /// matches no named member of the enum can still be returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both arguments are In only. The IDispatch object and the enum value are passed to the
        /// server, and the object it returns comes back as the retval.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddSymmetryRegion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSymmetryType sType);
        
        /// <summary>
        /// In COM interop, bool is marshaled by default as a VARIANT_BOOL, where true is -1 and
        /// false is 0. The marshaler converts it to and from the managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool Suppressed
        {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's slot comes right after the getter's. Swapping the two accessors would
            // swap which COM method each one calls.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Comments pairs with AddComment below, which has DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        object Comments
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Figures pairs with AddFigure below, which has DispId 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        object Figures
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddComment (17) is declared before AddFigure (16). Vtable slots follow declaration
        /// order, not DispId order, so sorting these by DispId would make early-bound calls reach
        /// the wrong method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddComment();
        
        /// <summary>
        /// AddFigure takes no arguments, and its result comes back typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddFigure();
        
        /// <summary>
        /// ParameterSet has DispId 8 but sits after members with DispIds 16 and 17. Its position
        /// must stay where it is to keep its vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// VisualExpansion is a read-write 32-bit integer. The value is passed by value with no
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int VisualExpansion
        {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VisualSectors is marshaled the same way as VisualExpansion, and its slots follow
        /// directly after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int VisualSectors
        {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Images pairs with AddImage below. Both have DispIds in the 21 to 22 range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        object Images
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddImage, like the other Add methods, returns its result as an IDispatch reference typed
        /// as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddImage();
        
        /// <summary>
        /// This starts the first of three matching sets of seven properties: NumRepeat, Type,
        /// Method, DelX, DelY, DelZ and CSYS. Set k starts at DispId 23 + 7 × (k − 1), so set 2
        /// starts at 30 and set 3 at 37.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int ExpansionNumRepeat_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionType_1 takes DispId 24, the second slot of set 1. Type always comes second
        /// within each set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        int ExpansionType_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionMethod_1 takes DispId 25 and comes third in its set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int ExpansionMethod_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The three Del properties are doubles, passed by value as 8-byte floating-point numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        double ExpansionDelX_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelY_1 takes DispId 27 and sits between DelX (26) and DelZ (28).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        double ExpansionDelY_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelZ_1 takes DispId 28, the last of the three double-valued properties in set
        /// 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        double ExpansionDelZ_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionCSYS_1 takes DispId 29 and closes set 1. Its value is a plain 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        int ExpansionCSYS_1
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Set 2 begins here at DispId 30 and uses the same member order as set 1. Keeping the sets
        /// aligned makes the offset formula above hold for each set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        int ExpansionNumRepeat_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionType_2 takes DispId 31, which is 24 + 7, matching ExpansionType_1 in set 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        int ExpansionType_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionMethod_2 takes DispId 32, which is 25 + 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        int ExpansionMethod_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelX_2 takes DispId 33, which is 26 + 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        double ExpansionDelX_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelY_2 takes DispId 34, which is 27 + 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        double ExpansionDelY_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelZ_2 takes DispId 35, which is 28 + 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        double ExpansionDelZ_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionCSYS_2 takes DispId 36 and closes set 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        int ExpansionCSYS_2
        {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Set 3 begins here at DispId 37, which is 23 + 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        int ExpansionNumRepeat_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionType_3 takes DispId 38, which is 24 + 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int ExpansionType_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionMethod_3 takes DispId 39.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        int ExpansionMethod_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelX_3 takes DispId 40.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        double ExpansionDelX_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelY_3 takes DispId 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        double ExpansionDelY_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionDelZ_3 takes DispId 42.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        double ExpansionDelZ_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExpansionCSYS_3 takes DispId 43 and ends the third set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int ExpansionCSYS_3
        {
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006. Together they form one indexed property,
        /// declared as two methods because C# cannot declare a named indexed property. Through
        /// IDispatch the two are told apart by the get or put flag of the call. The index is an
        /// unsigned 32-bit value, so an int of −1 cast unchecked to uint is sent as 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// The index comes first and the new value last, which follows the COM convention for
        /// property-put arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag has no return value. Any failing HRESULT the object reports for the given string
        /// arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag takes the tag text itself, not an index. The interface sets no rule for a tag
        /// that is not present, beyond turning a failing HRESULT into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse is a parameterized property getter with DispId 10005. Its bool result is
        /// marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is unsigned, like the index of get_Tag. A loop counter of type uint can pass
        /// straight to get_Tag without casts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The path is sent as a BSTR and the options mask as a 32-bit integer, both unchanged.
        /// With no return value, the only feedback the call gives is an exception on a failing
        /// HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExportCyclicNodeMaps([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPath, [System.Runtime.InteropServices.InAttribute()] int iOptionsMASK);
        
        /// <summary>
        /// piSelectMgr must be a reference the marshaler can present as an IDispatch pointer. The
        /// new object comes back as the retval, typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddGeneralAxisymmetric([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// AddStage takes the same kind of piSelectMgr argument as AddGeneralAxisymmetric and
        /// returns its result the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddStage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// IsMultiStage is a read-only bool, marshaled as a VARIANT_BOOL. As the last declared
        /// member, it occupies the final vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        bool IsMultiStage
        {
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
