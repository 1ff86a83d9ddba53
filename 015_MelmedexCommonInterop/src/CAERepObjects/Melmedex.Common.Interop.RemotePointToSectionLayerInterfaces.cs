#pragma warning disable 1591

namespace Melmedex.Common.Interop.CAERepObjects {
    
    
    /// <summary>
    /// The GUID is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type, so it must match the native definition exactly. InterfaceIsIUnknown
    /// means the vtable starts right after the three IUnknown methods and has no IDispatch slots,
    /// so managed calls are bound purely by slot and the DispId values below do not steer them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e566a04f-3414-4418-97b9-d28634b276e2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERemotePointRep {
        
        /// <summary>
        /// A string property, so the compiler emits a get_LoadBehavior and a set_LoadBehavior
        /// accessor, and each takes its own vtable slot. Both accessors carry DispId 2, the usual
        /// way one dispatch member exposes a readable and writable property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LoadBehavior {
            // The BStr return marshalling makes the runtime turn the native BSTR into a managed
            // string and free the native copy. A null BSTR comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In and BStr attributes make the runtime allocate a BSTR from the managed string
            // for the length of the call, so the native side only reads it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The setter and getter of the X coordinate are plain methods rather than a C# property,
        /// because each needs a units string besides the value. They share DispId 3 like a
        /// parameterised property. The set_ method is declared before the get_ method, so it takes
        /// the earlier vtable slot, and the pair must keep that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void set_LocationX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits, [System.Runtime.InteropServices.InAttribute()] double dLocationX);
        
        /// <summary>
        /// No PreserveSig is applied, so the native method's HRESULT is hidden. Its trailing out
        /// value becomes this double return, and a failing HRESULT is thrown as an exception
        /// instead of yielding a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double get_LocationX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits);
        
        /// <summary>
        /// Same set-then-get layout as the X pair, on DispId 4. The units string is passed with the
        /// value on every call, so the interface itself fixes no unit for the coordinate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void set_LocationY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits, [System.Runtime.InteropServices.InAttribute()] double dLocationY);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double get_LocationY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits);
        
        /// <summary>
        /// Z pair on DispId 5, laid out like X and Y. A caller reading all three coordinates passes
        /// the same units string to each getter to get matching values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void set_LocationZ([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits, [System.Runtime.InteropServices.InAttribute()] double dLocationZ);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double get_LocationZ([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits);
        
        /// <summary>
        /// A uint is blittable, so it crosses unchanged as a 32-bit unsigned value. Identifiers
        /// above int.MaxValue therefore arrive intact, and changing the type to int would
        /// reinterpret them as negative.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        uint RefCoordSysId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Unlike the location setters, the double parameter here has no In attribute. For a
        /// by-value double this makes no difference to the call, since the value is copied onto the
        /// native stack either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void set_PinballSize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits, double dPinballSize);
        
        /// <summary>
        /// Getter for the same DispId 7 value. The HRESULT translation means a failure raises an
        /// exception rather than returning a sentinel number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double get_PinballSize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnits);
        
        /// <summary>
        /// A string-valued property on DispId 8, separate from the uint DOFMask on DispId 9.
        /// Nothing in these declarations ties the two together, so a caller setting one must decide
        /// separately whether to set the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string DOFMaskType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Unsigned 32-bit value, passed as is with no conversion. Any bit pattern from 0 to
        /// uint.MaxValue crosses the boundary unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        uint DOFMask {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The scoping is exchanged as a plain BSTR. Its format is not constrained by the
        /// declaration, so whatever string is set is handed to the native side as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string Scoping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Another blittable uint identifier on DispId 11, with getter and setter slots in the
        /// order they are declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        uint NodeReferenceId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// ICAEPoint3D. The wrapper holds a COM reference until it is released or collected, so
        /// callers that need deterministic release must call Marshal.ReleaseComObject themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEPoint3D getLocation();
    }
    
    /// <summary>
    /// InterfaceIsDual means the vtable carries the four IDispatch methods after IUnknown, so these
    /// members start at a later slot. Late-bound clients reach them by DispId 1 and 2, while
    /// managed code still binds by slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("07dcf335-3687-4f1b-b696-aa7a9dc83e55")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ICAERepUnitSystemAdaptorDS {
        
        /// <summary>
        /// Both integers go in by value and the result comes back through the out BSTR. Because the
        /// method returns void, the HRESULT is still checked and thrown on failure, and the out
        /// string stays null if the call throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void getUnits([System.Runtime.InteropServices.InAttribute()] int iCategory, [System.Runtime.InteropServices.InAttribute()] int iUnits, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string sUnits);

        /// <summary>
        /// It takes one integer and hands back a string through an out BSTR, using the same error
        /// path as getUnits. The out parameter keeps the name sUnits even though it is filled by a
        /// different call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void getCategory([System.Runtime.InteropServices.InAttribute()] int iCategory, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string sUnits);
    }
    
    /// <summary>
    /// Dual interface with a single conversion method, so its vtable is IUnknown, then IDispatch,
    /// then Convert.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("84207190-fa7c-4d52-a9fb-f762d1892d67")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ICAERepUnits {
        
        /// <summary>
        /// All four inputs go in by value or as BSTRs, and the result is written to dConverted. The
        /// method returns void, so a native failure surfaces as an exception, and dConverted is
        /// then never assigned for the caller to use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Convert([System.Runtime.InteropServices.InAttribute()] double dValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFromUnits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sToUnits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sUnitsCategory, out double dConverted);
    }
    
    /// <summary>
    /// IUnknown-only interface, so the DispIds on its members do not affect how managed calls are
    /// bound. Declaration order alone fixes the slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0218cfbd-a3c7-4862-a781-8970b2b6bdc0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEResultChart {
        
        /// <summary>
        /// String property on DispId 1 with BSTR marshalling both ways, the same pattern as the
        /// string properties of the point interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string ChartType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Axis bounds use the set-then-get method pairs seen on the point interface, each with a
        /// units string, here named bsUnits. MinX and MaxX share DispIds 2 and 3 with their
        /// getters, so the slot order is set_MinX, get_MinX, set_MaxX, get_MaxX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void set_MinX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dMinX);
        
        /// <summary>
        /// Returns the stored bound expressed in the requested units string. A failure is raised as
        /// an exception rather than returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double get_MinX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void set_MaxX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dMaxX);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double get_MaxX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void set_MinY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dMinY);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double get_MinY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void set_MaxY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dMaxY);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double get_MaxY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Plain int properties on DispIds 6 and 7. Their values cross unchanged as 32-bit signed
        /// integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int NumX {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int NumY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Takes one int and returns one double per call, so reading many values means one COM call
        /// each. The parameter shares its name with the NumX property, but it is a separate
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        double getXVals([System.Runtime.InteropServices.InAttribute()] int NumX);

        /// <summary>
        /// Same one-value-per-call shape as getXVals, on DispId 9.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        double getYVals([System.Runtime.InteropServices.InAttribute()] int NumY);

        /// <summary>
        /// One double per call for the given int, on DispId 10. The parameter is named NumZ,
        /// although the interface has no NumZ property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        double getZVals([System.Runtime.InteropServices.InAttribute()] int NumZ);

        /// <summary>
        /// Single-value getter on DispId 11, shaped like the other getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        double getYValImg([System.Runtime.InteropServices.InAttribute()] int Num);

        /// <summary>
        /// The three IntPtr arguments are passed as raw addresses, so the marshaller copies nothing
        /// and checks no lengths. The caller must supply unmanaged or pinned memory that holds at
        /// least inumResults doubles for each pointer and stays valid for the whole call. For
        /// example, Marshal.AllocHGlobal(n * sizeof(double)) filled with Marshal.Copy, and freed
        /// after the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void addResults([System.Runtime.InteropServices.InAttribute()] int inumResults, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sXUnitCategory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sXUnits, [System.Runtime.InteropServices.InAttribute()] System.IntPtr pXVals, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sYUnitCategory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sYUnits, [System.Runtime.InteropServices.InAttribute()] System.IntPtr pYVals, [System.Runtime.InteropServices.InAttribute()] System.IntPtr pYValImg);

        /// <summary>
        /// The xlimits and ylimits arrays are marshalled as C-style arrays declared with two
        /// elements each, and as In-only double arrays they are pinned, not copied back. ZVal is
        /// passed by ref, so native code receives the address of the caller's double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void addHistogramResults([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sXUnitCategory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sXUnits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] xlimits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sYUnitCategory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sYUnits, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] ylimits, [System.Runtime.InteropServices.InAttribute()] int numX, [System.Runtime.InteropServices.InAttribute()] int numY, [System.Runtime.InteropServices.InAttribute()] ref double ZVal);
    }
    
    /// <summary>
    /// IUnknown-based probe interface with three query methods starting at DispId 2. Binding
    /// follows slot order, not these numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6ddf5d00-5a70-476e-8198-0e387ae99832")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEResultProbe {

        /// <summary>
        /// With default COM interop marshalling the bool return maps to a VARIANT_BOOL out value,
        /// and that value is converted to a managed bool. The three predicates are separate calls,
        /// and nothing here makes them exclusive, so a caller should not assume that exactly one
        /// returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool isScopingByGeometry();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool isScopingByLocation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool isScopingById();
    }
    
    /// <summary>
    /// Root interface whose members all return ICAEPropertyValue wrappers rather than raw values,
    /// so reading a value takes a second call on the returned object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("864883d0-feec-416b-ae72-a8cb4fc854b1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERoot {
        
        /// <summary>
        /// Read-write interface property: the getter wraps the returned pointer in a runtime
        /// callable wrapper, and the setter passes the managed wrapper's underlying interface
        /// pointer back to native code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        ICAEPropertyValue Goal {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        ICAEPropertyValue InProcess {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so this member takes a single vtable slot and there is no
        /// managed way to assign it through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        ICAEPropertyValue ProjectName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Get-only like ProjectName. It is the last slot of this interface, so any added member
        /// must go after it to keep existing slots in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ICAEPropertyValue ProductVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// The interface has a single member, a string Scoping property on DispId 1. It has the same
    /// shape as the point interface's Scoping property, but the two are declared and dispatched
    /// separately.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b927d239-f292-4d53-a960-c10a7bcfdc82")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERotatingForce {
        
        /// <summary>
        /// The getter and setter take consecutive vtable slots with BSTR marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Scoping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// The only slot is a method returning an interface pointer, so a caller reaches the rotation
    /// data solely through the returned ICAEBCVector object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d9d162f4-d61a-4388-8e86-4717f4061ad7")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERotation {
        
        /// <summary>
        /// Each call returns a new runtime callable wrapper reference. Release follows the same COM
        /// reference rules as getLocation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEBCVector getVector();
    }
    
    /// <summary>
    /// Dual interface: the four get-only collection properties take the slots right after
    /// IDispatch, followed by Add and then Remove, in that order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("41d7efab-121d-4cb3-8991-d31c7b7c04be")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ICAEScoping {
        
        /// <summary>
        /// Get-only accessors each returning a wrapped interface for one kind of entity. Nodes,
        /// Faces, Elements and Edges are reached through separate calls and separate returned
        /// objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        ICAENodes Nodes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        ICAEFaces Faces {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        ICAEElements Elements {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        ICAEEdges Edges {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Passes a single int by value. Whether a repeated or unknown value is accepted is decided
        /// natively, and a refusal signalled by a failing HRESULT reaches the caller as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Add([System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Mirror of Add on DispId 6, with one int in and the same exception path for a failing
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Remove([System.Runtime.InteropServices.InAttribute()] int val);
    }
    
    /// <summary>
    /// Section layer interface: a string material name, then unit-qualified thickness and angle
    /// pairs, declared in that slot order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ab93ed14-55a6-4ad2-b86f-972085fe2110")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAESectionLayer {
        
        /// <summary>
        /// The material is identified by a BSTR string, not by an interface reference, so the name
        /// is all that crosses the boundary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string MaterialName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Thickness uses the set-then-get pair on DispId 2, with the value always accompanied by a
        /// units string such as the one passed to the matching getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void set_Thickness([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dThickness);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double get_Thickness([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Angle follows the same pair pattern on DispId 3. The units string says how dAngle is
        /// expressed, so a caller mixing two unit strings between set and get receives the value
        /// expressed in the second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void set_Angle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [System.Runtime.InteropServices.InAttribute()] double dAngle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double get_Angle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
    }
}
#pragma warning restore 1591
