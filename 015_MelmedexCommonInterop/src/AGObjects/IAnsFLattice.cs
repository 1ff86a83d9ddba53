/*
 * Declares the managed view of a COM lattice object with a dual interface, so .NET code can read
 * and set its grid counts, positions, angles and sizes, and reach its per-cell values and child
 * objects. No member has a body: the runtime wraps the native object and routes each call either
 * through the vtable, in declaration order, or through IDispatch by DispId. Indexed values such as
 * cell universes, inside counts and amounts are exposed as paired get_/set_ methods that share one
 * DispId and take the cell indices first. Strings cross as BSTR and returned objects as IDispatch
 * pointers.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;

    /// <summary>
    /// The GUID must match the interface ID the native object answers to, or casting a wrapper to
    /// this type throws InvalidCastException. Because the interface is dual, member order fixes the
    /// vtable slots, so inserting, removing or reordering members breaks early-bound calls even
    /// when every DispId stays correct.
    /// </summary>
    [Guid("75573229-0735-4b8d-84a9-1a5867b7ab97")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsFLattice
    {
        /// <summary>
        /// The getter and setter each take their own vtable slot, getter first, and share DispId 1,
        /// which late-bound callers pair with the property-get or property-put flag.
        /// </summary>
        [DispId(1)]
	string Name
	{
            // The string is marshaled as a BSTR in both directions: the getter's result becomes a
            // managed string and the setter's value is converted to a BSTR for the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
	}

        /// <summary>
        /// Only a getter is declared, so this property occupies one vtable slot; adding a setter
        /// here would shift every later slot.
        /// </summary>
        [DispId(2)]
        agmTypes.ansFeatureState State {[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get;}

        [DispId(3)]
        int UniverseID {[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get;}

        [DispId(4)]
        agmTypes.ansLatticeType LatticeType
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
	}

        /// <summary>
        /// Read here as a string, but written only through PutBasePlane, which takes an object
        /// instead of a string.
        /// </summary>
        [DispId(5)]
        string BasePlane
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Like BasePlane, read as a string and written only through PutFilledBody with an object.
        /// </summary>
        [DispId(6)]
        string FilledBody
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// XRows, YRows and ZRows are plain ints with no range check on this side; any limit lies
        /// with the native object.
        /// </summary>
        [DispId(7)]
        int XRows
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
	}

        [DispId(8)]
        int YRows
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
	}

        [DispId(9)]
        int ZRows
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
	}

        [DispId(10)]
        double XPosition
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
	}

        [DispId(11)]
        double YPosition
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
	}

        [DispId(12)]
        double XAngle
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
	}

        [DispId(13)]
        double YAngle
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
	}

        [DispId(14)]
        double HexagonalAngle
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
	}

        [DispId(15)]
        double Length
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
	}

        [DispId(16)]
        double Width
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
	}

        [DispId(17)]
        double Radius
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
	}

        [DispId(18)]
        double Thickness
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
	}

        /// <summary>
        /// The enum from agmTypes crosses the call as its underlying integer value.
        /// </summary>
        [DispId(19)]
        agmTypes.melvirenYN LatticeMatrixEdit
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
	}

        /// <summary>
        /// C# cannot declare a named indexed property, so DispId 20 is split into a getter method
        /// and a setter method that share the number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        int get_CellUniverse([In] int row, [In] int col, [In] int depth);

        /// <summary>
        /// The value to store comes last, after row, col and depth, following the property-put
        /// convention that the new value is the final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void set_CellUniverse([In] int row, [In] int col, [In] int depth, [In] int universe);

        [DispId(21)]
        int CurrentZ
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
	}

        [DispId(22)]
        int Symmetry
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In]
            set;
	}

        /// <summary>
        /// The result is the runtime wrapper for an IDispatch pointer, typed as object; callers
        /// cast it to the interface they expect, and a failed cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(23)]
        object get_BodyAt([In] int i, [In] int j, [In] int k);

        /// <summary>
        /// Takes a fourth index k after x, y and z, so k here is not the cell index k of
        /// get_BodyAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(24)]
        object get_InsideAt([In] int x, [In] int y, [In] int z, [In] int k);

        /// <summary>
        /// get_NbInside and set_NbInside share DispId 25 in the same get/put pattern as the
        /// CellUniverse pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        int get_NbInside([In] int row, [In] int col, [In] int depth);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void set_NbInside([In] int row, [In] int col, [In] int depth, [In] int nb);

        /// <summary>
        /// Takes a uid, the same kind of argument that IncRef and DecRef take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        int get_NbRefBy([In] int uid);

        [DispId(27)]
        int NbRef {[MethodImpl(MethodImplOptions.InternalCall)][DispId(27)]get;}

        /// <summary>
        /// NbRef is read-only and no index range for ri is declared here; the bounds come from the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        int get_Ref([In] int ri);

        /// <summary>
        /// Unlike the other cell accessors, all four indices are uint, so int values must be cast;
        /// casting -1 yields 4294967295 rather than an error, and the native object receives that
        /// value. The setter sharing DispId 29 adds the amount as a fifth, final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        double get_Amount([In] uint row, [In] uint col, [In] uint depth, [In] uint uind);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void set_Amount([In] uint row, [In] uint col, [In] uint depth, [In] uint uind, [In] double amount);

        /// <summary>
        /// NumChildren pairs with Child(index) to expose child objects; no index range is declared
        /// on this side.
        /// </summary>
        [DispId(30)]
        int NumChildren {[MethodImpl(MethodImplOptions.InternalCall)][DispId(30)]get;}

        /// <summary>
        /// DispIds jump to 101 here; late-bound clients address members by these numbers, so they
        /// must stay as the native object defines them. These query methods return int rather than
        /// bool, so callers test the number themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int FeatureType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int ModelState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressed();

        /// <summary>
        /// getChange and setChange form a get/set pair as two methods with separate DispIds, unlike
        /// the indexed pairs that share one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int getChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void setChange([In] int change);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();

        /// <summary>
        /// propname is passed by reference as a BSTR and marked In, as in isCheckable below,
        /// whereas GetDimensionReference takes its name as a plain BSTR by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isApplyCancel([MarshalAs(UnmanagedType.BStr), In] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int probGeomPresent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(114)]
        string GetIcon();

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer; this is the write path for BasePlane,
        /// whose getter returns a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void PutBasePlane([MarshalAs(UnmanagedType.IDispatch), In] object bObj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        void PutFilledBody([MarshalAs(UnmanagedType.IDispatch), In] object bObj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void ProcessSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        void Preview();

        /// <summary>
        /// These getters return values through out doubles rather than a return value;
        /// GetPlanePosition and GetCellPosition each hand back a single double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        void GetPlanePosition(out double pos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void GetPlaneAxes(out double vx, out double vy, out double vz);

        /// <summary>
        /// The cell is named by i, j and k, as in get_BodyAt, and the result comes back in pos.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        void GetCellPosition([In] int i, [In] int j, [In] int k, out double pos);

        /// <summary>
        /// IncRef and DecRef each take one uid and return nothing, so a failing HRESULT from the
        /// native object surfaces as a COMException rather than a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        void IncRef([In] int uid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        void DecRef([In] int uid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(124)]
        object Child([In] int index);

        /// <summary>
        /// The nine IUO getters each return one double through an out parameter and mirror the
        /// names of the XPosition through Thickness properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        void GetXPositionIUO(out double xpos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        void GetYPositionIUO(out double ypos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        void GetXAngleIUO(out double xangle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        void GetYAngleIUO(out double yangle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        void GetHexagonalAngleIUO(out double angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        void GetRadiusIUO(out double radius);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        void GetLengthIUO(out double length);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        void GetWidthIUO(out double width);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        void GetThicknessIUO(out double thickness);

        /// <summary>
        /// The coordinates go as a raw address with no size or layout declared; the caller must
        /// allocate the memory and keep it valid for the call, since the marshaler passes the
        /// pointer as a plain integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        void PutCoordSys([In] IntPtr coords);

        /// <summary>
        /// Takes the same raw pointer kind as PutCoordSys; the caller supplies the memory, and no
        /// size is passed alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        void GetCoordSysIUO(IntPtr coords);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        void MarkAsImported();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        int IsImported();

        /// <summary>
        /// DispIds 201 to 203 take a property name as a BSTR string by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(201)]
        string GetDimensionReference([MarshalAs(UnmanagedType.BStr), In] string propname);

        /// <summary>
        /// Nine arguments in fixed order, eight BSTR strings then an int; the last is spelled
        /// _checked because checked is a C# keyword.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([MarshalAs(UnmanagedType.BStr), In] string propName, [MarshalAs(UnmanagedType.BStr), In] string dimName, [MarshalAs(UnmanagedType.BStr), In] string typeName, [MarshalAs(UnmanagedType.BStr), In] string minDef, [MarshalAs(UnmanagedType.BStr), In] string minVal, [MarshalAs(UnmanagedType.BStr), In] string maxDef, [MarshalAs(UnmanagedType.BStr), In] string maxVal, [MarshalAs(UnmanagedType.BStr), In] string paramName, [In] int _checked);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(203)]
        string GetDimensionReferenceType([MarshalAs(UnmanagedType.BStr), In] string propname);

        /// <summary>
        /// Returns int like the other query methods, leaving the caller to interpret the number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        int ContainsUniverse([In] int universe);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(235)]
        double GetCellCenterForUniverse([In] int universe);

        /// <summary>
        /// These two properties follow the same getter-then-setter slot order; appending new
        /// members after them leaves every earlier vtable slot unchanged.
        /// </summary>
        [DispId(236)]
        double InscribedDiameter
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            [param: In]
            set;
	}

        [DispId(237)]
        double CircumscribedDiameter
	{
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            [param: In]
            set;
	}
    }
}
