/*
 * Declares a native dual COM interface as a set of properties and methods, none of which has a
 * managed body, so every call goes across the COM boundary to the native object. Code casts a
 * runtime callable wrapper to this type. Each call then reaches the native object either through
 * its vtable, in declaration order, or through IDispatch by the DispId numbers. Strings travel as
 * BSTR, object values as IDispatch or typed interface pointers, bool as VARIANT_BOOL and enums as
 * their integer values. Groups of members repeat one shape: a switch, a scoping enum, an int and
 * an IDispatch selection, or per-entry get_/set_ method pairs for the weld and connect worksheets
 * that take an entry index. Failing HRESULTs come back as exceptions, and because early binding
 * uses slot positions, the order of members here is part of the contract.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes the type a managed description of an existing COM interface:
    /// casting a wrapper to it issues QueryInterface for this IID and throws InvalidCastException
    /// if the native object does not support it. InterfaceIsDual means it derives from IDispatch,
    /// so early-bound slots start after the three IUnknown and four IDispatch slots: the Name
    /// getter is slot 7, its setter 8 and the ID getter 9, with every later accessor following in
    /// declaration order. Inserting or moving a member shifts every slot after it.
    /// </summary>
    [ComImport]
    [Guid("b87eb752-1e5a-4579-affc-4885e3078117")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshControlAuto
    {
        /// <summary>
        /// Read-write string carried as a BSTR both ways. The getter and setter share DispId 1; a
        /// late-bound Invoke tells them apart by the property-get and property-put flags, while
        /// early-bound calls use their two adjacent vtable slots.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The marshaler copies the returned BSTR into a new managed string and frees the
            // native buffer, so the caller has nothing to release; a null BSTR comes back as null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The In attribute marshals the value inward only; the marshaler builds a temporary
            // BSTR for the call and frees it afterwards. Assigning null sends a null BSTR, and
            // what that means is decided by the native object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }


        /// <summary>
        /// Read-only: only a getter is declared, so assigning Class does not compile. It is a plain
        /// int rather than an enum, so nothing on the managed side limits which numbers can come
        /// back.
        /// </summary>
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }


        /// <summary>
        /// Returned as an IDispatch pointer that the runtime wraps and types as object; a null
        /// pointer arrives as null. Callers cast it to a concrete COM interface, which performs
        /// QueryInterface and throws InvalidCastException when the native object does not support
        /// that interface.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Same marshaling as Parent. The runtime keeps one wrapper per COM object identity, so if
        /// the native side hands back the same object on each read, the managed references compare
        /// equal; whether it does is decided natively.
        /// </summary>
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// DispId 346 sits between DispIds 5 and 10 in declaration order. Late binding goes by the
        /// number and early binding by the slot, and the two orders are independent, so moving this
        /// member in source changes its slot but not its DispId.
        /// </summary>
        [DispId(346)]
        int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(346)]
            get;
        }


        /// <summary>
        /// An enum crosses the boundary as its underlying integer, so any value cast to
        /// DSGeometryDefineByType, named or not, reaches the setter unchanged, and the getter can
        /// return a number that matches no named member.
        /// </summary>
        [DispId(10)]
        DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }


        /// <summary>
        /// Plain int declared next to GeometryDefineBy and the set-only GeometrySelection. The
        /// interface itself places no constraint linking the three, so each is written by its own
        /// call in whatever order the caller chooses.
        /// </summary>
        [DispId(11)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }


        /// <summary>
        /// Set-only: with no getter, code cannot read the selection back through this interface and
        /// must keep its own reference if it needs it later. The value is marshaled as IDispatch: a
        /// wrapper passes its underlying COM pointer, while an ordinary managed object would be
        /// exposed through a COM callable wrapper.
        /// </summary>
        [DispId(12)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Set-only IDispatch like GeometrySelection; a read such as var g = control.SlaveGeometry
        /// fails at compile time rather than at run time.
        /// </summary>
        [DispId(13)]
        object SlaveGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Also set-only. LowComponentSelection, declared much later under DispId 121, is the int
        /// member with the same prefix; the two are separate calls with no order enforced here.
        /// </summary>
        [DispId(14)]
        object LowGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Read-only IDispatch reference; as with Parent, the caller casts the returned object
        /// before calling anything on it.
        /// </summary>
        [DispId(352)]
        object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(352)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Read-write enum under DispId 353. The setter passes whatever integer the DSMeshControls
        /// value holds, so any range check happens in the native object.
        /// </summary>
        [DispId(353)]
        DSMeshControls ControlType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(353)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(353)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int-valued, while ContactRegionName further down returns a string under DispId 382; the
        /// two are independent calls.
        /// </summary>
        [DispId(15)]
        int ContactRegion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }


        /// <summary>
        /// Bool in a COM interface marshals as VARIANT_BOOL by default, so true crosses as -1 and
        /// false as 0, and a nonzero value coming back reads as true.
        /// </summary>
        [DispId(16)]
        bool SubValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only and typed as int, not bool, so callers compare it with a number; C# will not
        /// accept it directly as a condition.
        /// </summary>
        [DispId(17)]
        int Active
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }


        /// <summary>
        /// SubType, SubMethod, SubMultizoneMapped and SubMultizoneFree are all read-write ints
        /// under DispIds 18, 25, 26 and 27, each a separate round trip.
        /// </summary>
        [DispId(18)]
        int SubType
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
        /// Read-write int, while the three coordinate properties after it are read-only doubles;
        /// setting this value gives no write access to those coordinates through this interface.
        /// </summary>
        [DispId(19)]
        int SphereCenter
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
        /// Each coordinate is fetched by its own call, so reading X, Y and Z takes three round
        /// trips, and nothing here returns them together as one snapshot.
        /// </summary>
        [DispId(20)]
        double SphereCenterX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }


        [DispId(21)]
        double SphereCenterY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }


        [DispId(22)]
        double SphereCenterZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }


        /// <summary>
        /// Read-write double passed by value; doubles are copied as they are, so NaN and infinities
        /// reach the native side unchanged, with no range check on the managed side.
        /// </summary>
        [DispId(23)]
        double InnerRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-write int under DispId 24; no unit or range is declared for it here.
        /// </summary>
        [DispId(24)]
        int Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            set;
        }


        [DispId(25)]
        int SubMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }


        [DispId(26)]
        int SubMultizoneMapped
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }


        [DispId(27)]
        int SubMultizoneFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }


        /// <summary>
        /// DispIds 341 to 344 belong to the four members from here to CartesianSize but are
        /// declared in the order 341, 343, 342, 344; only the vtable order is tied to this source
        /// order.
        /// </summary>
        [DispId(341)]
        int DecompositionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(341)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(341)]
            [param: In]
            set;
        }


        [DispId(343)]
        int SweepNumberOfDivisions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(343)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(343)]
            [param: In]
            set;
        }


        [DispId(342)]
        double SweepThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(342)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(342)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-write double under DispId 344, the last of the four out-of-sequence members before
        /// the numbering drops back to 28.
        /// </summary>
        [DispId(344)]
        double CartesianSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(344)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(344)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int rather than an enum, so the allowed values are known only to the native object.
        /// </summary>
        [DispId(28)]
        int ElementMidsideNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int chooser declared just before the influence, source and target geometry properties;
        /// its setter and theirs are separate calls, and the interface imposes no order between
        /// them.
        /// </summary>
        [DispId(29)]
        int SourceTargetSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }


        /// <summary>
        /// Set-only IDispatch, unlike SourceGeometry and TargetGeometry below, which also have
        /// getters.
        /// </summary>
        [DispId(30)]
        object InfluenceGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Read-write IDispatch: the getter returns a wrapper typed as object that must be cast,
        /// and the setter sends the IDispatch pointer of whatever object is assigned.
        /// </summary>
        [DispId(31)]
        object SourceGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            // Inward-only IDispatch argument; a null assignment sends a null pointer, and its
            // handling is up to the native object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(32)]
        object TargetGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Sweep sizing inputs: an int type code, the double ESize and the int NDiv under DispIds
        /// 34 to 36, each read and written through its own call.
        /// </summary>
        [DispId(34)]
        int SweepESizeType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }


        [DispId(35)]
        double ESize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }


        [DispId(36)]
        int NDiv
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }


        /// <summary>
        /// SizingType is an int code. SizingCurvatureAngle, SizingTransition and
        /// CurvatureNormalAngle are doubles declared far apart in source, which matters only for
        /// their slot positions.
        /// </summary>
        [DispId(37)]
        int SizingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }


        [DispId(38)]
        double SizingCurvatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }


        /// <summary>
        /// SweepBiasType and SweepBiasValue pair an int code with a double; BiasOption and
        /// BiasGrowthRate later form a separate pair under DispIds 104 and 105.
        /// </summary>
        [DispId(40)]
        int SweepBiasType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }


        [DispId(41)]
        double SweepBiasValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }


        /// <summary>
        /// Method with no arguments returning an IDispatch reference under DispId 354. A failing
        /// HRESULT becomes an exception. A normal return carries whatever pointer the native side
        /// set, possibly null, typed as object and cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(354)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// Read-only IDispatch under DispId 242; Figures and Images use 243 and 244, and the
        /// AddFigure and AddImage methods return untyped results the same way as AddComment.
        /// </summary>
        [DispId(242)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(242)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        [DispId(243)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(243)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Read-only IDispatch under DispId 6; ParameterSet under DispId 8 is a separate read-only
        /// reference, and the interface says nothing about how the two relate.
        /// </summary>
        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Read-only enum: the integer from the native side is cast to eObjectState, so a switch
        /// over it needs a default branch for numbers with no named member.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }


        /// <summary>
        /// Same shape as AddComment: no arguments, an IDispatch result under DispId 355, and any
        /// native failure reported as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(355)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// ConstrainBoundary and the PinchSnap members form a block of ints and doubles under
        /// DispIds 86, 87 and 101 to 103; the gap in numbering has no effect on slot layout.
        /// </summary>
        [DispId(86)]
        int ConstrainBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [param: In]
            set;
        }


        [DispId(87)]
        int PinchSnapBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            set;
        }


        [DispId(101)]
        int PinchSnapDefinedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            set;
        }


        /// <summary>
        /// PinchSnapTolerance and PinchSnapESizeFactor are independent doubles; nothing here checks
        /// either against the other.
        /// </summary>
        [DispId(102)]
        double PinchSnapTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            set;
        }


        [DispId(103)]
        double PinchSnapESizeFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }


        /// <summary>
        /// isOnWire, isOnSheet and isOnSolid are read-only ints, not bools, under consecutive
        /// DispIds 356 to 358, and each is a separate query.
        /// </summary>
        [DispId(356)]
        int isOnWire
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(356)]
            get;
        }


        [DispId(357)]
        int isOnSheet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(357)]
            get;
        }


        [DispId(358)]
        int isOnSolid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(358)]
            get;
        }


        /// <summary>
        /// Int code with getter and setter; like the other int codes here, its valid values are not
        /// declared on the managed side.
        /// </summary>
        [DispId(42)]
        int MatchDefinedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }


        /// <summary>
        /// Three read-write ints named SectorZAxis, SectorZAxis_1 and SectorZAxis_2 under DispIds
        /// 43 to 45, each set by its own call.
        /// </summary>
        [DispId(43)]
        int SectorZAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }


        [DispId(44)]
        int SectorZAxis_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }


        [DispId(45)]
        int SectorZAxis_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }


        /// <summary>
        /// First of eighteen read-only doubles under DispIds 359 to 376: nine without a suffix
        /// followed by the same nine with the _2 suffix. Each is read by its own call, and none can
        /// be written through this interface.
        /// </summary>
        [DispId(359)]
        double SectorZCenterX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(359)]
            get;
        }


        [DispId(360)]
        double SectorZCenterY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(360)]
            get;
        }


        [DispId(361)]
        double SectorZCenterZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(361)]
            get;
        }


        /// <summary>
        /// The six SectorZV members of each set follow the three center values in the same order in
        /// both sets, which keeps the DispIds of matching members exactly nine apart, for example
        /// 362 and 371.
        /// </summary>
        [DispId(362)]
        double SectorZVXX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(362)]
            get;
        }


        [DispId(363)]
        double SectorZVXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(363)]
            get;
        }


        [DispId(364)]
        double SectorZVXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(364)]
            get;
        }


        [DispId(365)]
        double SectorZVZX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(365)]
            get;
        }


        [DispId(366)]
        double SectorZVZY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(366)]
            get;
        }


        [DispId(367)]
        double SectorZVZZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(367)]
            get;
        }


        /// <summary>
        /// Start of the _2 set; a caller reading both sets in full issues eighteen separate calls.
        /// </summary>
        [DispId(368)]
        double SectorZCenterX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(368)]
            get;
        }


        [DispId(369)]
        double SectorZCenterY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(369)]
            get;
        }


        [DispId(370)]
        double SectorZCenterZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(370)]
            get;
        }


        [DispId(371)]
        double SectorZVXX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(371)]
            get;
        }


        [DispId(372)]
        double SectorZVXY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(372)]
            get;
        }


        [DispId(373)]
        double SectorZVXZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(373)]
            get;
        }


        [DispId(374)]
        double SectorZVZX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(374)]
            get;
        }


        [DispId(375)]
        double SectorZVZY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(375)]
            get;
        }


        [DispId(376)]
        double SectorZVZZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(376)]
            get;
        }


        /// <summary>
        /// ExplicitDefineType is an int code, while ExplicitMaxElementSize and
        /// ExplicitMinElementSize are doubles under DispIds 47 and 57, with several members between
        /// them in source.
        /// </summary>
        [DispId(46)]
        int ExplicitDefineType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }


        [DispId(47)]
        double ExplicitMaxElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }


        /// <summary>
        /// Unsigned, so values up to 4294967295 fit: 3000000000 is valid even though it exceeds
        /// int.MaxValue (2147483647). A negative int needs an explicit cast, and in unchecked code
        /// -1 becomes 4294967295.
        /// </summary>
        [DispId(48)]
        uint MaxNumElements
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }


        /// <summary>
        /// DefineDefTol and DefineMinESize are ints rather than bools, so they are written with
        /// numbers.
        /// </summary>
        [DispId(49)]
        int DefineDefTol
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }


        /// <summary>
        /// RelativeContactSize is an int while AbsoluteContactSize is a double; they are
        /// independent properties under DispIds 50 and 51.
        /// </summary>
        [DispId(50)]
        int RelativeContactSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }


        [DispId(51)]
        double AbsoluteContactSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }


        /// <summary>
        /// MinElementSize and MaxElementSize are separate doubles; the interface does not check
        /// that one stays below the other, so any ordering rule between them lives in the native
        /// object.
        /// </summary>
        [DispId(52)]
        double MinElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }


        [DispId(53)]
        double MaxElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }


        /// <summary>
        /// FillSmallHoles and BackupMethod are int-valued; FillHole, declared much later, is a
        /// separate bool.
        /// </summary>
        [DispId(54)]
        int FillSmallHoles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }


        [DispId(55)]
        int BackupMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }


        [DispId(56)]
        int DefineMinESize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }


        [DispId(57)]
        double ExplicitMinElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }


        /// <summary>
        /// NumCellsAcrossGap is an int, while LocalNumCellGap further down is a double under DispId
        /// 124, so the two take different numeric types.
        /// </summary>
        [DispId(58)]
        int NumCellsAcrossGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only bool under DispId 60; DisplayMeshControlMessages and MeshControlMessage are
        /// reached through their own calls.
        /// </summary>
        [DispId(60)]
        bool ControlMessages
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }


        /// <summary>
        /// Void method with no arguments under DispId 377; a failing HRESULT surfaces as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(377)]
        void DisplayMeshControlMessages();

        /// <summary>
        /// Read-only IDispatch reference typed as object and cast by the caller like the other
        /// object results.
        /// </summary>
        [DispId(378)]
        object AnsMeshControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(378)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Read-only int under DispId 379, declared without a setter.
        /// </summary>
        [DispId(379)]
        int TopologyType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(379)]
            get;
        }


        /// <summary>
        /// Read-only string, separate from the set-only GeometrySelection object: code can read
        /// this text even though it cannot read that object back.
        /// </summary>
        [DispId(380)]
        string GeometrySelectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(380)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// Read-only string. Early-bound calls reach it only by slot, so renaming it in C# changes
        /// nothing there. A late-bound caller that resolves members by name must use this exact
        /// spelling.
        /// </summary>
        [DispId(381)]
        string AttatchedSourceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(381)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// Read-only BSTR, converted to a managed string and freed by the marshaler.
        /// </summary>
        [DispId(382)]
        string ContactRegionName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(382)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// Read-only IDispatch under DispId 8, separate from Parameters under DispId 6.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Inflation inputs: InflationOption and InflationAlgorithm are int codes;
        /// FirstLayerHeight, ExpansionFactor and MaximumThickness are doubles; NumLayers is an int.
        /// </summary>
        [DispId(61)]
        int InflationOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }


        [DispId(62)]
        double FirstLayerHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }


        [DispId(64)]
        int NumLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }


        [DispId(65)]
        double ExpansionFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }


        [DispId(66)]
        double MaximumThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only double in a run of read-write members; with no setter it cannot be assigned
        /// through this interface.
        /// </summary>
        [DispId(67)]
        double MinEdgeSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
        }


        [DispId(68)]
        int InflationAlgorithm
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }


        [DispId(244)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(244)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Same pattern as AddComment and AddFigure, under DispId 383.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(383)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// MethodElementOption and AutoManualMode are int codes, with the double MergeTolerance
        /// between them under DispId 70.
        /// </summary>
        [DispId(69)]
        int MethodElementOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }


        [DispId(70)]
        double MergeTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }


        [DispId(71)]
        int AutoManualMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }


        /// <summary>
        /// Carries no DispId attribute, unlike its neighbours, so early-bound calls reach it only
        /// through its slot. The dispid argument is a plain int, and nothing ties it at compile
        /// time to the DispId numbers declared here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayString([In] int dispid);

        /// <summary>
        /// Read-only BSTR under DispId 384; the returned text is copied and the native buffer
        /// freed.
        /// </summary>
        [DispId(384)]
        string MeshControlMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(384)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// Void method taking an int by value; having no In attribute changes nothing, because a
        /// value-type argument only travels inward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(385)]
        void SetDataAfterResume(int iDatabaseVersion);

        /// <summary>
        /// Int, not bool, under DispId 72.
        /// </summary>
        [DispId(72)]
        int MatchMeshWherePossible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: In]
            set;
        }


        /// <summary>
        /// SpecifiedSides, SpecifiedCorners and SpecifiedEnds are read-write IDispatch properties
        /// under DispIds 73 to 75. Each getter returns an untyped wrapper, and each setter sends
        /// the assigned object's IDispatch pointer.
        /// </summary>
        [DispId(73)]
        object SpecifiedSides
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(74)]
        object SpecifiedCorners
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(75)]
        object SpecifiedEnds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// The DispIds of these four members, 33, 39, 63 and 59, fill gaps left earlier in the
        /// numbering, so late-bound numbers jump around while the vtable follows this source order.
        /// </summary>
        [DispId(33)]
        int SweepShape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }


        [DispId(39)]
        double SizingTransition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }


        [DispId(63)]
        double TransitionRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }


        [DispId(59)]
        double CurvatureNormalAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }


        /// <summary>
        /// BFCartSpacingOption (DispId 77) is declared before BFCartSubType (DispId 76). The BFCart
        /// block runs to DispId 84 and resumes at 134 to 137, all ints and doubles except the three
        /// vertex properties.
        /// </summary>
        [DispId(77)]
        int BFCartSpacingOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            set;
        }


        [DispId(76)]
        int BFCartSubType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [param: In]
            set;
        }


        /// <summary>
        /// BFCartKeyPoints is an int and BFCartTolerance a double, each read and written
        /// separately.
        /// </summary>
        [DispId(78)]
        int BFCartKeyPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            [param: In]
            set;
        }


        [DispId(79)]
        double BFCartTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [param: In]
            set;
        }


        /// <summary>
        /// BFCartVerticesX, Y and Z are read-write IDispatch objects, one per axis, each exchanged
        /// by its own call.
        /// </summary>
        [DispId(80)]
        object BFCartVerticesX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(81)]
        object BFCartVerticesY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(82)]
        object BFCartVerticesZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// BFCartProjFactor is a double; BFCartCoordSys after it is an int, not the eAnsCSysData
        /// enum that StackerDirection uses.
        /// </summary>
        [DispId(83)]
        double BFCartProjFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            set;
        }


        [DispId(84)]
        int BFCartCoordSys
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }


        /// <summary>
        /// BFCartProjZPlane is an int under DispId 134, where the BFCart numbering resumes after
        /// its jump from 84.
        /// </summary>
        [DispId(134)]
        int BFCartProjZPlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [param: In]
            set;
        }


        /// <summary>
        /// Three per-axis doubles under DispIds 135 to 137, each read and written separately.
        /// </summary>
        [DispId(135)]
        double BFCartSizeScaleFactorX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In]
            set;
        }


        [DispId(136)]
        double BFCartSizeScaleFactorY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In]
            set;
        }


        [DispId(137)]
        double BFCartSizeScaleFactorZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In]
            set;
        }


        /// <summary>
        /// Declared as a method with a get_ prefix rather than as a property, under its own DispId
        /// 386, so C# callers invoke it with parentheses; the int argument is passed through
        /// unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(386)]
        int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// Returns a BSTR converted to a managed string and freed by the marshaler; DispId 387.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(387)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Same shape as the unit string lookup, under DispId 388.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(388)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// FirstAspectRatio and LastAspectRatio are doubles under DispIds 89 and 97, separated in
        /// source by the boundary members.
        /// </summary>
        [DispId(89)]
        double FirstAspectRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            [param: In]
            set;
        }


        /// <summary>
        /// BoundaryDefineBy is a DSGeometryDefineByType like GeometryDefineBy. The
        /// BoundaryComponentSelection after it is a BSTR string, whereas the other
        /// ComponentSelection members in this interface are ints.
        /// </summary>
        [DispId(94)]
        DSGeometryDefineByType BoundaryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param: In]
            set;
        }


        [DispId(95)]
        string BoundaryComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// PITetraFeatureAngle, PITetraTransition and PITetraGrowthRate sit in different places
        /// under DispIds 96, 92 and 93; only the names and numbers group them.
        /// </summary>
        [DispId(96)]
        double PITetraFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            [param: In]
            set;
        }


        [DispId(97)]
        double LastAspectRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-write double under DispId 98.
        /// </summary>
        [DispId(98)]
        double MeshControlHoleTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(98)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(98)]
            [param: In]
            set;
        }


        /// <summary>
        /// MaximumLayers is an int under DispId 85, separate from NumLayers under DispId 64.
        /// </summary>
        [DispId(85)]
        int MaximumLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            set;
        }


        /// <summary>
        /// BiasOption is an int code and BiasGrowthRate a double, independent of SweepBiasType and
        /// SweepBiasValue.
        /// </summary>
        [DispId(104)]
        int BiasOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }


        [DispId(105)]
        double BiasGrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }


        /// <summary>
        /// C# has no named indexed properties, so the indexed Tag property appears as a get_Tag and
        /// set_Tag pair sharing DispId 10006, which a late-bound call tells apart by the get or put
        /// flag. The index is uint, the same type as TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        /// <summary>
        /// Writes the string at the given uint index as a BSTR; the marshaler frees its temporary
        /// copy after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// DispIds 10002 to 10006 set the tag members apart from the other settings. AddTag takes
        /// one BSTR and returns nothing, so a caller learns where the new tag landed only by
        /// re-reading TagCount and the tags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Declared among the tag members, so its slot comes after AddTag and before RemoveTag;
        /// moving it shifts both.
        /// </summary>
        [DispId(106)]
        int MZSurfaceMeshMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In]
            set;
        }


        /// <summary>
        /// Takes the tag text, not an index, under DispId 10004. What happens when the tag is not
        /// present is decided natively and, if it fails, reported as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Method form of an indexed bool property keyed by a string; the VARIANT_BOOL result
        /// becomes a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned count. A loop should test i &lt; TagCount rather than i &lt;= TagCount - 1:
        /// with a count of 0, TagCount - 1 in unchecked code wraps to 4294967295, and the loop
        /// would run instead of stopping at once.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }


        /// <summary>
        /// Read-write IDispatch under DispId 107, exchanged as an untyped object like
        /// SourceGeometry.
        /// </summary>
        [DispId(107)]
        object SizeBiasReverseGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// PreserveBoundaries is an int and LocalMinSize a double under DispIds 108 and 109.
        /// </summary>
        [DispId(108)]
        int PreserveBoundaries
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            set;
        }


        [DispId(109)]
        double LocalMinSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            [param: In]
            set;
        }


        /// <summary>
        /// get_-prefixed method taking an int and returning a VARIANT_BOOL as bool under DispId
        /// 390; like the unit lookups, it is called as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(390)]
        bool get_IsDispidParameterizeable([In] int dispid);

        /// <summary>
        /// MappedMeshOption is an int code under DispId 110.
        /// </summary>
        [DispId(110)]
        int MappedMeshOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [param: In]
            set;
        }


        /// <summary>
        /// SourceScopingMethod uses the DSGeometryDefineByType enum and SourceNamedSelection is a
        /// BSTR string; they are separate properties, so setting one leaves the other unchanged on
        /// the managed side.
        /// </summary>
        [DispId(111)]
        DSGeometryDefineByType SourceScopingMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In]
            set;
        }


        [DispId(112)]
        string SourceNamedSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// SweepSizeBehavior is an int; SweepEdges after it is a read-write IDispatch object like
        /// SpecifiedSides.
        /// </summary>
        [DispId(113)]
        int SweepSizeBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In]
            set;
        }


        [DispId(114)]
        object SweepEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ReuseBlocking is an int, not a bool.
        /// </summary>
        [DispId(115)]
        int ReuseBlocking
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In]
            set;
        }


        [DispId(92)]
        int PITetraTransition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param: In]
            set;
        }


        [DispId(93)]
        double PITetraGrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int-valued under DispId 88, so it is written with a number rather than true or false.
        /// </summary>
        [DispId(88)]
        int WriteICEMCFDFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In]
            set;
        }


        /// <summary>
        /// UpdateSizes and NamedSelectionTreatment are int codes under DispIds 116 and 117.
        /// </summary>
        [DispId(116)]
        int UpdateSizes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [param: In]
            set;
        }


        [DispId(117)]
        int NamedSelectionTreatment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In]
            set;
        }


        /// <summary>
        /// Declared as a method rather than a read-only property, so it is called with parentheses;
        /// DispId 391, with a VARIANT_BOOL result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(391)]
        bool isActivePostPinch();

        /// <summary>
        /// No DispId attribute and no arguments; returns a BSTR as a managed string and is reached
        /// early-bound only through its slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MeshControlStringIDForType();

        /// <summary>
        /// The only property here with no DispId on either the property or its accessors;
        /// early-bound get and set use their two slots, and a late-bound caller would have to
        /// resolve it by name.
        /// </summary>
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        /// <summary>
        /// TargetQuality, TargetSkewness and TargetNLQuality are doubles under DispIds 118 to 120;
        /// no ranges are declared here.
        /// </summary>
        [DispId(118)]
        double TargetQuality
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In]
            set;
        }


        [DispId(119)]
        double TargetSkewness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [param: In]
            set;
        }


        [DispId(120)]
        double TargetNLQuality
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int read-write, with a prefix matching the set-only LowGeometrySelection declared near
        /// the top.
        /// </summary>
        [DispId(121)]
        int LowComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }


        /// <summary>
        /// LocalAdvancedSizeFunction and LocalProximitySources are int codes; the Local doubles
        /// after them take DispIds 124 to 126.
        /// </summary>
        [DispId(122)]
        int LocalAdvancedSizeFunction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In]
            set;
        }


        [DispId(123)]
        int LocalProximitySources
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In]
            set;
        }


        [DispId(124)]
        double LocalNumCellGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            [param: In]
            set;
        }


        [DispId(125)]
        double LocalDefeaturingTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In]
            set;
        }


        [DispId(126)]
        double LocalProximityMinSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            [param: In]
            set;
        }


        /// <summary>
        /// TargetMinLength is a double under DispId 127.
        /// </summary>
        [DispId(127)]
        double TargetMinLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In]
            set;
        }


        /// <summary>
        /// ElementSizeScale, DefeatureSizeScale, MinSizeScale and ProximityMinSizeScale are four
        /// independent doubles under DispIds 128 to 131.
        /// </summary>
        [DispId(128)]
        double ElementSizeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In]
            set;
        }


        [DispId(129)]
        double DefeatureSizeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [param: In]
            set;
        }


        [DispId(130)]
        double MinSizeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [param: In]
            set;
        }


        [DispId(131)]
        double ProximityMinSizeScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In]
            set;
        }


        /// <summary>
        /// UseCurvatureSize and UseProximitySize are bools crossing as VARIANT_BOOL, unlike the
        /// int-valued switches elsewhere in this interface.
        /// </summary>
        [DispId(132)]
        bool UseCurvatureSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In]
            set;
        }


        [DispId(133)]
        bool UseProximitySize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In]
            set;
        }


        /// <summary>
        /// Copy target and source settings. Each side has a set-only IDispatch geometry and an int
        /// component, and only the target side has a DSGeometryDefineByType.
        /// </summary>
        [DispId(138)]
        DSGeometryDefineByType CopyTargetDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In]
            set;
        }


        /// <summary>
        /// Set-only, like GeometrySelection: the assigned object cannot be read back here.
        /// </summary>
        [DispId(139)]
        object CopyTargetGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(140)]
        int CopyTargetComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [param: In]
            set;
        }


        /// <summary>
        /// Set-only IDispatch for the source side under DispId 141.
        /// </summary>
        [DispId(141)]
        object CopySourceGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(142)]
        int CopySourceComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            [param: In]
            set;
        }


        /// <summary>
        /// SlicerStart, SlicerGap and SlicerTolerance and their PostSlicer counterparts are
        /// independent doubles; the interface does not relate the two groups.
        /// </summary>
        [DispId(143)]
        double SlicerStart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In]
            set;
        }


        [DispId(144)]
        double SlicerGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            [param: In]
            set;
        }


        [DispId(145)]
        double SlicerTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            [param: In]
            set;
        }


        [DispId(146)]
        double PostSlicerStart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            [param: In]
            set;
        }


        [DispId(147)]
        double PostSlicerGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            [param: In]
            set;
        }


        [DispId(148)]
        double PostSlicerTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In]
            set;
        }


        /// <summary>
        /// PostSlicerOverlappingAngle is a double under DispId 149.
        /// </summary>
        [DispId(149)]
        double PostSlicerOverlappingAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In]
            set;
        }


        /// <summary>
        /// PostSlicerAggressiveNodeMove has DispId 151 but comes before PostSlicerMinSliceVolume
        /// with 150, another place where slot order and DispId order differ.
        /// </summary>
        [DispId(151)]
        bool PostSlicerAggressiveNodeMove
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [param: In]
            set;
        }


        [DispId(150)]
        double PostSlicerMinSliceVolume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [param: In]
            set;
        }


        /// <summary>
        /// The PreSlicer members mix one bool with four doubles; EnablePreSlicer, declared later
        /// under DispId 163, is a separate bool.
        /// </summary>
        [DispId(152)]
        bool PreSlicerFixAdjacentFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [param: In]
            set;
        }


        [DispId(153)]
        double PreSlicerSliverFaceHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            [param: In]
            set;
        }


        [DispId(154)]
        double PreSlicerSliverHeightBaseRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [param: In]
            set;
        }


        [DispId(155)]
        double PreSlicerFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            [param: In]
            set;
        }


        [DispId(156)]
        double PreSlicerCornerAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            [param: In]
            set;
        }


        /// <summary>
        /// The three ImproveSlicer doubles under DispIds 157 to 159 are separate from the PreSlicer
        /// values of the same kind.
        /// </summary>
        [DispId(157)]
        double ImproveSlicerSliverFaceHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            [param: In]
            set;
        }


        [DispId(158)]
        double ImproveSlicerFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            [param: In]
            set;
        }


        [DispId(159)]
        double ImproveSlicerCornerAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            [param: In]
            set;
        }


        /// <summary>
        /// GenerateSlicerOnFacets and AggressiveTetImproveNewOp are bools; the latter's DispId 171
        /// sits out of sequence between 160 and 163.
        /// </summary>
        [DispId(160)]
        bool GenerateSlicerOnFacets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            [param: In]
            set;
        }


        [DispId(171)]
        bool AggressiveTetImproveNewOp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            [param: In]
            set;
        }


        [DispId(163)]
        bool EnablePreSlicer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int, not bool, under DispId 91.
        /// </summary>
        [DispId(91)]
        int SkipMeshing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param: In]
            set;
        }


        /// <summary>
        /// No DispId; takes an int and returns an IDispatch object typed as object, which the
        /// caller casts before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAnchorFaces([In] int iSubset);

        /// <summary>
        /// InfluenceVolume is an int and AffectedDistance a double under DispIds 161 and 162.
        /// </summary>
        [DispId(161)]
        int InfluenceVolume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            [param: In]
            set;
        }


        [DispId(162)]
        double AffectedDistance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            [param: In]
            set;
        }


        /// <summary>
        /// WeldSurfaceNamedSelection0 and 1 are ints; the set-only WeldSurfaceGeometrySelection0
        /// and 1 objects, declared later, use DispIds 215 and 216.
        /// </summary>
        [DispId(164)]
        int WeldSurfaceNamedSelection0
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            [param: In]
            set;
        }


        [DispId(165)]
        int WeldSurfaceNamedSelection1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            [param: In]
            set;
        }


        /// <summary>
        /// Control-level double; the per-entry value is read and written through
        /// get_WeldWorksheetEdgeMeshSize and set_WeldWorksheetEdgeMeshSize with an index.
        /// </summary>
        [DispId(166)]
        double EdgeMeshSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            [param: In]
            set;
        }


        /// <summary>
        /// GenerateEndCaps is an int here, while the per-entry get_WeldWorksheetGenerateEndCaps
        /// returns bool, so the two use different types.
        /// </summary>
        [DispId(167)]
        int GenerateEndCaps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(167)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(167)]
            [param: In]
            set;
        }


        /// <summary>
        /// WriteWeldDefinitionFile is an int, and WeldDefFileDirectory is a BSTR string passed as
        /// given, with no path check on the managed side.
        /// </summary>
        [DispId(168)]
        int WriteWeldDefinitionFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            [param: In]
            set;
        }


        [DispId(169)]
        string WeldDefFileDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(169)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(169)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// MeshInCenter is an int under DispId 170.
        /// </summary>
        [DispId(170)]
        int MeshInCenter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            [param: In]
            set;
        }


        /// <summary>
        /// First of several groups built from a bool switch, a DSGeometryDefineByType, an int
        /// component selection and a read-write IDispatch geometry selection. SuppressEdges, the
        /// ThinFace, SharpAngle and PinchFaces scoping members, FillHole and ShortEdge repeat the
        /// shape under their own DispIds.
        /// </summary>
        [DispId(172)]
        bool MergeFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            [param: In]
            set;
        }


        [DispId(173)]
        DSGeometryDefineByType MergeFacesGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            [param: In]
            set;
        }


        [DispId(174)]
        int MergeFacesComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-write, unlike the set-only GeometrySelection near the top; the getter returns an
        /// untyped wrapper.
        /// </summary>
        [DispId(175)]
        object MergeFacesGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// SuppressEdges group under DispIds 176 to 179, in the same bool, enum, int, object order
        /// as MergeFaces.
        /// </summary>
        [DispId(176)]
        bool SuppressEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(176)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(176)]
            [param: In]
            set;
        }


        [DispId(177)]
        DSGeometryDefineByType SuppressEdgesGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            [param: In]
            set;
        }


        [DispId(178)]
        int SuppressEdgesComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            [param: In]
            set;
        }


        [DispId(179)]
        object SuppressEdgesGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// RemoveThinFaces, RemoveSharpAngleFaces and PinchFaces are bools under DispIds 180 to
        /// 182; ThinFaceWidth, SharpAngle and PinchTolerance follow as doubles under 183 to 185.
        /// </summary>
        [DispId(180)]
        bool RemoveThinFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            [param: In]
            set;
        }


        [DispId(181)]
        bool RemoveSharpAngleFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            [param: In]
            set;
        }


        [DispId(182)]
        bool PinchFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            [param: In]
            set;
        }


        [DispId(183)]
        double ThinFaceWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            [param: In]
            set;
        }


        [DispId(184)]
        double SharpAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            [param: In]
            set;
        }


        [DispId(185)]
        double PinchTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            [param: In]
            set;
        }


        /// <summary>
        /// ProjectCornersToTop is a bool and ParticleDiameter a double under DispIds 186 and 187.
        /// </summary>
        [DispId(186)]
        bool ProjectCornersToTop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(186)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(186)]
            [param: In]
            set;
        }


        [DispId(187)]
        double ParticleDiameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(187)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(187)]
            [param: In]
            set;
        }


        /// <summary>
        /// ThinFace scoping group: bool, enum, int and object under DispIds 188 to 191. SharpAngle
        /// repeats it under 192 to 195 and PinchFaces under 196 to 199.
        /// </summary>
        [DispId(188)]
        bool ThinFaceUseScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(188)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(188)]
            [param: In]
            set;
        }


        [DispId(189)]
        DSGeometryDefineByType ThinFaceGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            [param: In]
            set;
        }


        [DispId(190)]
        int ThinFaceComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            [param: In]
            set;
        }


        [DispId(191)]
        object ThinFaceGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(192)]
        bool SharpAngleUseScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(192)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(192)]
            [param: In]
            set;
        }


        [DispId(193)]
        DSGeometryDefineByType SharpAngleGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(193)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(193)]
            [param: In]
            set;
        }


        [DispId(194)]
        int SharpAngleComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(194)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(194)]
            [param: In]
            set;
        }


        [DispId(195)]
        object SharpAngleGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(195)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(195)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        [DispId(196)]
        bool PinchFacesUseScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(196)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(196)]
            [param: In]
            set;
        }


        [DispId(197)]
        DSGeometryDefineByType PinchFacesGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(197)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(197)]
            [param: In]
            set;
        }


        [DispId(198)]
        int PinchFacesComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(198)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(198)]
            [param: In]
            set;
        }


        [DispId(199)]
        object PinchFacesGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(199)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(199)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Control-level weld settings start here. Many have a per-entry worksheet counterpart that
        /// takes an int index, and the two are separate values in this interface.
        /// </summary>
        [DispId(200)]
        int WeldControlSource
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [param: In]
            set;
        }


        [DispId(201)]
        int WeldControlModeledAs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            [param: In]
            set;
        }


        /// <summary>
        /// Bool flag; the interface itself does not stop a caller from reading or writing worksheet
        /// entries whatever its value.
        /// </summary>
        [DispId(202)]
        bool WeldControlUseWorksheet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only unsigned count, while every per-entry weld accessor takes a signed int index.
        /// A cast such as (int)count keeps counts up to 2147483647, and 3000000000 would become
        /// -1294967296 in unchecked code.
        /// </summary>
        [DispId(203)]
        uint WeldWorksheetNumEntries
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
        }


        /// <summary>
        /// Each per-entry worksheet value appears as a get_ and set_ method pair sharing one
        /// DispId, here 204, because C# has no named indexed properties. Each method must keep its
        /// place in declaration order to match the native slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        uint get_WeldWorksheetSurf0([In] int index);

        /// <summary>
        /// Indexed setter taking the index first, then the value; an index the native side rejects
        /// comes back as a failing HRESULT and is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        void set_WeldWorksheetSurf0([In] int index, [In] uint val);

        /// <summary>
        /// Same uint-valued get/set pair under DispId 205; the WeldCurve pair under 206 follows
        /// with the same types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        uint get_WeldWorksheetSurf1([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        void set_WeldWorksheetSurf1([In] int index, [In] uint val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        uint get_WeldWorksheetWeldCurve([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        void set_WeldWorksheetWeldCurve([In] int index, [In] uint val);

        /// <summary>
        /// Double-valued entry accessors for edge mesh size, weld angle and offset layer height use
        /// DispIds 207 to 209.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        double get_WeldWorksheetEdgeMeshSize([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        void set_WeldWorksheetEdgeMeshSize([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        double get_WeldWorksheetWeldAngle([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        void set_WeldWorksheetWeldAngle([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        double get_WeldWorksheetOffsetLayerHeight([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        void set_WeldWorksheetOffsetLayerHeight([In] int index, [In] double val);

        /// <summary>
        /// Per-entry int under DispId 210, the same type as WeldControlNumLayers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        int get_WeldWorksheetNumLayers([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        void set_WeldWorksheetNumLayers([In] int index, [In] int val);

        /// <summary>
        /// Per-entry bool crossing as VARIANT_BOOL; DeactivateWeldWorksheetEntries, declared later,
        /// is a separate method with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        bool get_WeldWorksheetActive([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        void set_WeldWorksheetActive([In] int index, [In] bool val);

        /// <summary>
        /// Takes no arguments and returns nothing, so the new entry's index is not reported; a
        /// caller re-reads WeldWorksheetNumEntries to see the new count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        void WeldWorksheetAddEntry();

        /// <summary>
        /// Deletes one entry by int index, and there is no batch form, so removing several takes
        /// one call each. The count is re-read between calls, since the interface does not say how
        /// the remaining indexes move.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        void WeldWorksheetDeleteEntry([In] int index);

        /// <summary>
        /// Set-only IDispatch for the first weld surface under DispId 215; it cannot be read back
        /// here.
        /// </summary>
        [DispId(215)]
        object WeldSurfaceGeometrySelection0
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(215)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Set-only IDispatch for the second weld surface under DispId 216.
        /// </summary>
        [DispId(216)]
        object WeldSurfaceGeometrySelection1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(216)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Read-write int, while WeldCurveGeometrySelection after it is set-only IDispatch.
        /// </summary>
        [DispId(217)]
        int WeldCurveComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(217)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(217)]
            [param: In]
            set;
        }


        [DispId(218)]
        object WeldCurveGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(218)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Control-level weld values from here to WeldControlCurveScoping are plain doubles, ints
        /// and bools under DispIds 219 to 225.
        /// </summary>
        [DispId(219)]
        double WeldControlWeldAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(219)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(219)]
            [param: In]
            set;
        }


        [DispId(220)]
        double WeldControlOffsetLayerHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(220)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(220)]
            [param: In]
            set;
        }


        [DispId(221)]
        int WeldControlNumLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(221)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(221)]
            [param: In]
            set;
        }


        [DispId(222)]
        int WeldControlMaterial
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(222)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(222)]
            [param: In]
            set;
        }


        [DispId(223)]
        double WeldControlThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(223)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(223)]
            [param: In]
            set;
        }


        [DispId(224)]
        double WeldControlSharpAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(224)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(224)]
            [param: In]
            set;
        }


        [DispId(225)]
        bool WeldControlCurveScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(225)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(225)]
            [param: In]
            set;
        }


        /// <summary>
        /// Bool under DispId 226, read and written like the other VARIANT_BOOL properties.
        /// </summary>
        [DispId(226)]
        bool Criteria
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(226)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(226)]
            [param: In]
            set;
        }


        /// <summary>
        /// Returns an int and takes no arguments. What the number counts is not declared, so the
        /// entry count comes from re-reading WeldWorksheetNumEntries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(227)]
        int WeldWorksheetAddEntriesForWeldCurves();

        /// <summary>
        /// Marshaled as a typed interface pointer rather than IDispatch, so the result is already
        /// an IAnsUINTColl and needs no cast; a null pointer arrives as null.
        /// </summary>
        [DispId(228)]
        IAnsUINTColl ListCurveProtosNotOnWeld
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(228)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// get_-prefixed method taking an int and returning a BSTR as a managed string under DispId
        /// 229.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(229)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameOfPrototype([In] int prototype);

        /// <summary>
        /// Takes two int arguments, index then subset, and returns a VARIANT_BOOL as bool;
        /// AddConnectWorksheetScopeToSelection later takes only the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        bool AddWeldWorksheetScopeToSelection([In] int index, [In] int subset);

        /// <summary>
        /// Per-entry double pair under DispId 231, declared apart from the other per-entry doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        double get_WeldWorksheetSharpAngle([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        void set_WeldWorksheetSharpAngle([In] int index, [In] double val);

        /// <summary>
        /// XLocation, YLocation and ZLocation are read-write doubles set by three separate calls;
        /// no method here sets them together.
        /// </summary>
        [DispId(232)]
        double XLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            [param: In]
            set;
        }


        [DispId(233)]
        double YLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            [param: In]
            set;
        }


        [DispId(234)]
        double ZLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int under DispId 235, not an enum.
        /// </summary>
        [DispId(235)]
        int Axis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            [param: In]
            set;
        }


        /// <summary>
        /// BFCartUseVoxelization is an int; the three members after it hold two doubles and an int
        /// under DispIds 238 to 240.
        /// </summary>
        [DispId(237)]
        int BFCartUseVoxelization
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            [param: In]
            set;
        }


        [DispId(238)]
        double BFCartStlVoxelSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            [param: In]
            set;
        }


        [DispId(239)]
        double BFCartStlWallThickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(239)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(239)]
            [param: In]
            set;
        }


        [DispId(240)]
        int BFCartStlSubsampleRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int, not bool, under DispId 241.
        /// </summary>
        [DispId(241)]
        int WeldControlGenerateNamedSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            [param: In]
            set;
        }


        /// <summary>
        /// WeldControlCreateUsing and WeldControlCreationCriteria are ints, and their values are
        /// not named here.
        /// </summary>
        [DispId(245)]
        int WeldControlCreateUsing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(245)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(245)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-write int paired with the set-only WeldEdgesGeometrySelection, which cannot be read
        /// back.
        /// </summary>
        [DispId(246)]
        int WeldEdgesComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(246)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(246)]
            [param: In]
            set;
        }


        [DispId(247)]
        object WeldEdgesGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(247)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Control-level height, length, pitch and width are doubles; each has a per-entry
        /// counterpart under DispIds 255 to 258 that takes an index.
        /// </summary>
        [DispId(248)]
        double WeldControlHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(248)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(248)]
            [param: In]
            set;
        }


        [DispId(249)]
        double WeldControlLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(249)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(249)]
            [param: In]
            set;
        }


        [DispId(250)]
        double WeldControlPitch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            [param: In]
            set;
        }


        [DispId(251)]
        int WeldControlCreationCriteria
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            [param: In]
            set;
        }


        [DispId(252)]
        double WeldControlWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int code under DispId 253.
        /// </summary>
        [DispId(253)]
        int WeldControlType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            [param: In]
            set;
        }


        /// <summary>
        /// Per-entry edges value under DispId 254, with a uint value and an int index, the same
        /// types as the Surf0, Surf1 and WeldCurve accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        uint get_WeldWorksheetEdges([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        void set_WeldWorksheetEdges([In] int index, [In] uint val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        double get_WeldWorksheetHeight([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void set_WeldWorksheetHeight([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        double get_WeldWorksheetLength([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        void set_WeldWorksheetLength([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        double get_WeldWorksheetWidth([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        void set_WeldWorksheetWidth([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        double get_WeldWorksheetPitch([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        void set_WeldWorksheetPitch([In] int index, [In] double val);

        /// <summary>
        /// Per-entry material id as a signed int under DispId 259.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        int get_WeldWorksheetMaterialId([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        void set_WeldWorksheetMaterialId([In] int index, [In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        double get_WeldWorksheetThickness([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        void set_WeldWorksheetThickness([In] int index, [In] double val);

        /// <summary>
        /// Typed interface pointer, so the collection is usable without a cast; its contents are
        /// whatever the native object supplies.
        /// </summary>
        [DispId(261)]
        IAnsUINTColl MaterialIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(261)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// WeldControlAdjustHeight is a bool. The tolerance, count and offsets after it each have
        /// per-entry counterparts under DispIds 267 to 270.
        /// </summary>
        [DispId(262)]
        bool WeldControlAdjustHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            [param: In]
            set;
        }


        [DispId(263)]
        double WeldAbsoluteTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(263)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(263)]
            [param: In]
            set;
        }


        /// <summary>
        /// Control-level int, the same type as the per-entry get_WeldWorksheetNumWelds.
        /// </summary>
        [DispId(264)]
        int WeldNumWelds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(264)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(264)]
            [param: In]
            set;
        }


        [DispId(265)]
        double WeldOffset1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(265)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(265)]
            [param: In]
            set;
        }


        [DispId(266)]
        double WeldOffset2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(266)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(266)]
            [param: In]
            set;
        }


        /// <summary>
        /// Per-entry absolute tolerance as a double pair under DispId 267.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(267)]
        double get_WeldWorksheetAbsTol([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(267)]
        void set_WeldWorksheetAbsTol([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(268)]
        int get_WeldWorksheetNumWelds([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(268)]
        void set_WeldWorksheetNumWelds([In] int index, [In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(269)]
        double get_WeldWorksheetOffset1([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(269)]
        void set_WeldWorksheetOffset1([In] int index, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        double get_WeldWorksheetOffset2([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        void set_WeldWorksheetOffset2([In] int index, [In] double val);

        /// <summary>
        /// Control-level smoothing bool with a per-entry bool counterpart under DispId 272.
        /// </summary>
        [DispId(271)]
        bool WeldControlSmoothing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(271)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(271)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(272)]
        bool get_WeldWorksheetSmoothing([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(272)]
        void set_WeldWorksheetSmoothing([In] int index, [In] bool val);

        /// <summary>
        /// Lap angle tolerance as a double, with the per-entry form under DispId 274.
        /// </summary>
        [DispId(273)]
        double WeldLapAngleTol
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(273)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(273)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(274)]
        double get_WeldWorksheetLapAngleTol([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(274)]
        void set_WeldWorksheetLapAngleTol([In] int index, [In] double val);

        /// <summary>
        /// Per-entry end caps as bool, whereas the control-level GenerateEndCaps is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(275)]
        bool get_WeldWorksheetGenerateEndCaps([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(275)]
        void set_WeldWorksheetGenerateEndCaps([In] int index, [In] bool val);

        /// <summary>
        /// FillHole group: bool switch, int component selection, enum and read-write IDispatch.
        /// Here the enum comes after the int, unlike MergeFaces, which fixes a different slot
        /// order.
        /// </summary>
        [DispId(276)]
        bool FillHole
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(276)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(276)]
            [param: In]
            set;
        }


        [DispId(277)]
        int FillHoleComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(277)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(277)]
            [param: In]
            set;
        }


        [DispId(278)]
        DSGeometryDefineByType FillHoleGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(278)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(278)]
            [param: In]
            set;
        }


        [DispId(279)]
        object FillHoleGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(279)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(279)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// The per-entry growth rate (DispId 281) is declared before the control-level
        /// WeldControlOffsetLayerGrowthRate (DispId 280); slot order follows the source, not the
        /// DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(281)]
        double get_WeldWorksheetOffsetLayerGrowthRate([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(281)]
        void set_WeldWorksheetOffsetLayerGrowthRate([In] int index, [In] double val);

        [DispId(280)]
        double WeldControlOffsetLayerGrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(280)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(280)]
            [param: In]
            set;
        }


        /// <summary>
        /// A bool, a single tolerance double and a tolerance list string are all independent
        /// properties; nothing on the managed side parses or checks the list text.
        /// </summary>
        [DispId(282)]
        bool ConnectControlUseToleranceList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(282)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(282)]
            [param: In]
            set;
        }


        [DispId(283)]
        double ConnectControlTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(283)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(283)]
            [param: In]
            set;
        }


        [DispId(284)]
        string ConnectControlToleranceList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(284)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(284)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// ConnectControlConnectionSize and ConnectControlCoplanarAngleTol are doubles under
        /// DispIds 285 and 286.
        /// </summary>
        [DispId(285)]
        double ConnectControlConnectionSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(285)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(285)]
            [param: In]
            set;
        }


        [DispId(286)]
        double ConnectControlCoplanarAngleTol
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(286)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(286)]
            [param: In]
            set;
        }


        /// <summary>
        /// ConnectControlPerformIntersections and ConnectControlSplitFacesOnConnection are bools
        /// crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(287)]
        bool ConnectControlPerformIntersections
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(287)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(287)]
            [param: In]
            set;
        }


        [DispId(288)]
        bool ConnectControlSplitFacesOnConnection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(288)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(288)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int declared among the connect members; its DispId 289 falls within the connect
        /// numbering.
        /// </summary>
        [DispId(289)]
        int WeldControlTentDirection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(289)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(289)]
            [param: In]
            set;
        }


        /// <summary>
        /// Control-level int; the per-entry get_ConnectWorksheetEdgeMergeOption also uses int.
        /// </summary>
        [DispId(290)]
        int ConnectControlEdgeMergeOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(290)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(290)]
            [param: In]
            set;
        }


        /// <summary>
        /// Bool flag; the connect entries below have their own count and accessors, separate from
        /// the weld worksheet.
        /// </summary>
        [DispId(291)]
        bool ConnectControlUseWorksheet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(291)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(291)]
            [param: In]
            set;
        }


        /// <summary>
        /// Per-entry bool under DispId 292, in the same get_/set_ pair shape as the weld worksheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(292)]
        bool get_ConnectWorksheetEntryActive([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(292)]
        void set_ConnectWorksheetEntryActive([In] int index, [In] bool val);

        /// <summary>
        /// Per-entry uint id with a signed int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(293)]
        uint get_ConnectWorksheetNSId([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(293)]
        void set_ConnectWorksheetNSId([In] int index, [In] uint val);

        /// <summary>
        /// Per-entry tolerance list as a BSTR; the returned text is copied and the native buffer
        /// freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(294)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ConnectWorksheetTolList([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(294)]
        void set_ConnectWorksheetTolList([In] int index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(295)]
        int get_ConnectWorksheetEdgeMergeOption([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(295)]
        void set_ConnectWorksheetEdgeMergeOption([In] int index, [In] int val);

        /// <summary>
        /// Signed int count, unlike the unsigned WeldWorksheetNumEntries, so it compares with the
        /// int index without a cast.
        /// </summary>
        [DispId(296)]
        int ConnectWorksheetNumEntries
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(296)]
            get;
        }


        /// <summary>
        /// Delete, add and clear are three separate methods; ConnectWorksheetClearEntries has no
        /// weld worksheet counterpart in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(297)]
        void ConnectWorksheetDeleteEntry([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(298)]
        void ConnectWorksheetAddEntry();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(299)]
        void ConnectWorksheetClearEntries();

        /// <summary>
        /// Bool under DispId 300.
        /// </summary>
        [DispId(300)]
        bool ConnectControlRecording
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            [param: In]
            set;
        }


        /// <summary>
        /// Takes only an entry index and returns a bool, whereas the weld form also takes a subset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(301)]
        bool AddConnectWorksheetScopeToSelection([In] int index);

        /// <summary>
        /// Deviation settings: two doubles and two ints under DispIds 302 to 305.
        /// </summary>
        [DispId(302)]
        double DeviationControlTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(302)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(302)]
            [param: In]
            set;
        }


        [DispId(303)]
        double DeviationMinSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(303)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(303)]
            [param: In]
            set;
        }


        [DispId(304)]
        int DeviationNumDivisions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(304)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(304)]
            [param: In]
            set;
        }


        [DispId(305)]
        int DeviationControlType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(305)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(305)]
            [param: In]
            set;
        }


        /// <summary>
        /// Washer settings: an int layer count, height and growth rate doubles, a shrink-move int
        /// and its tolerance double.
        /// </summary>
        [DispId(306)]
        int WasherNumLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(306)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(306)]
            [param: In]
            set;
        }


        [DispId(307)]
        double WasherLayerHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(307)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(307)]
            [param: In]
            set;
        }


        [DispId(308)]
        double WasherGrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(308)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(308)]
            [param: In]
            set;
        }


        [DispId(309)]
        int WasherShrinkMove
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(309)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(309)]
            [param: In]
            set;
        }


        [DispId(310)]
        double WasherShrinkMoveTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(310)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(310)]
            [param: In]
            set;
        }


        /// <summary>
        /// Takes a file name as a BSTR and returns nothing. The path is not checked on the managed
        /// side, and file errors reported by the native side arrive as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(392)]
        void ImportWeldWorksheet([In][MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Export counterpart with the same argument shape, under DispId 393.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(393)]
        void ExportWeldWorksheet([In][MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// WeldControlThicknessType is an int; the max and min thickness factors after it are
        /// doubles.
        /// </summary>
        [DispId(312)]
        int WeldControlThicknessType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(312)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(312)]
            [param: In]
            set;
        }


        [DispId(313)]
        double WeldControlMaxThicknessFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(313)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(313)]
            [param: In]
            set;
        }


        [DispId(314)]
        double WeldControlMinThicknessFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(314)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(314)]
            [param: In]
            set;
        }


        /// <summary>
        /// Per-entry minimum factor under DispId 316.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(316)]
        double get_WeldWorksheetMinThicknessFactor([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(316)]
        void set_WeldWorksheetMinThicknessFactor([In] int index, [In] double val);

        /// <summary>
        /// Has no DispId and is hidden from IntelliSense by EditorBrowsable(Never), but it is still
        /// callable. Early-bound calls reach it through its slot after
        /// set_WeldWorksheetMinThicknessFactor, so that position must be kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        double get_WeldWorksheetMaxThicknessFactor([In] int index);

        /// <summary>
        /// Setter half of the hidden pair, also without a DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void set_WeldWorksheetMaxThicknessFactor([In] int index, [In] double val);

        /// <summary>
        /// Bool under DispId 311, declared after members with higher DispIds.
        /// </summary>
        [DispId(311)]
        bool WeldControlCreateOffsetLayer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(311)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(311)]
            [param: In]
            set;
        }


        /// <summary>
        /// CollapseShortEdges bool and ShortEdgeLength double, followed by the bool, enum, int and
        /// object scoping members under DispIds 319 to 322.
        /// </summary>
        [DispId(317)]
        bool CollapseShortEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(317)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(317)]
            [param: In]
            set;
        }


        [DispId(318)]
        double ShortEdgeLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(318)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(318)]
            [param: In]
            set;
        }


        [DispId(319)]
        bool ShortEdgeUseScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(319)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(319)]
            [param: In]
            set;
        }


        [DispId(320)]
        DSGeometryDefineByType ShortEdgeGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(320)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(320)]
            [param: In]
            set;
        }


        [DispId(321)]
        int ShortEdgeComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(321)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(321)]
            [param: In]
            set;
        }


        [DispId(322)]
        object ShortEdgeGeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(322)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(322)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Read-only int under DispId 394; get_CreatedWeldWorksheetProto gives a per-entry int
        /// under DispId 399.
        /// </summary>
        [DispId(394)]
        int CreatedWeldProto
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(394)]
            get;
        }


        /// <summary>
        /// Read-only per-entry int with no set_ partner; its parameter is named idx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(395)]
        int get_WeldWorksheetStatus([In] int idx);

        /// <summary>
        /// Control-level int; the per-entry form under DispId 324 is also an int.
        /// </summary>
        [DispId(323)]
        int WeldControlCrossSection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(323)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(323)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(324)]
        int get_WeldWorksheetCrossSectionId([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(324)]
        void set_WeldWorksheetCrossSectionId([In] int index, [In] int val);

        /// <summary>
        /// Typed IAnsUINTColl, usable without a cast, like MaterialIds.
        /// </summary>
        [DispId(325)]
        IAnsUINTColl CrossSectionIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(325)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// Read-only typed collection under DispId 396; the method after it takes two collections
        /// of the same type.
        /// </summary>
        [DispId(396)]
        IAnsUINTColl CurrentSelectedItems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(396)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// Both arguments are IAnsUINTColl interface pointers with no In or Out attribute, which
        /// for interface references means inward. A null argument sends a null pointer, and its
        /// handling is up to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(397)]
        void UpdateCurrentSelectedItems([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl newlySelectedItems, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl newlyUnselectedItems);

        /// <summary>
        /// Read-only int under DispId 398.
        /// </summary>
        [DispId(398)]
        int WeldStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(398)]
            get;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(399)]
        int get_CreatedWeldWorksheetProto([In] int index);

        /// <summary>
        /// Read-write BSTR under DispId 400, passed as given.
        /// </summary>
        [DispId(400)]
        string WeldControlNameFilter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Takes an ISharedIntArray interface pointer inward and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(326)]
        void PromoteToWeldControl([In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray pVal);

        /// <summary>
        /// Two methods with no arguments under DispIds 401 and 333; each is a single call with no
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        void ResetSelectedItemsInWeldWorksheet();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(333)]
        void DeactivateWeldWorksheetEntries();

        /// <summary>
        /// The intersection tag text is a read-write BSTR property and also what the clear and
        /// append methods after it operate on; each is a separate call, and the interface enforces
        /// no order.
        /// </summary>
        [DispId(327)]
        string WeldControlIntersectionTag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(327)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(327)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(328)]
        void WeldControlClearIntersectionTag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(329)]
        void WeldControlAppendIntersectionTag([In][MarshalAs(UnmanagedType.BStr)] string val);

        /// <summary>
        /// Per-entry tag string pair under DispId 330, followed by per-entry clear and append
        /// methods under 331 and 332 that take the same int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(330)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_WeldWorksheetIntersectionTag([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(330)]
        void set_WeldWorksheetIntersectionTag([In] int index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(331)]
        void WeldWorksheetClearIntersectionTag([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(332)]
        void WeldWorksheetAppendIntersectionTag([In] int index, [In][MarshalAs(UnmanagedType.BStr)] string val);

        /// <summary>
        /// UseSplitAngle is a bool and SplitAngle a double under DispIds 334 and 335.
        /// </summary>
        [DispId(334)]
        bool UseSplitAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            [param: In]
            set;
        }


        [DispId(335)]
        double SplitAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            [param: In]
            set;
        }


        /// <summary>
        /// Two int-to-int lookups under DispIds 403 and 404, named as conversions between global
        /// and visible numbering. The per-entry accessors take a plain int, and this interface does
        /// not mark which numbering they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(403)]
        int get_WorksheetGlobalToVisibleIndex([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(404)]
        int get_WorksheetVisibleToGlobalIndex([In] int idx);

        /// <summary>
        /// Takes a BSTR column text and an int mode named AscOrDscOrNormal; the mode values are not
        /// declared here, so any number passes on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(402)]
        void WorksheetSortColumnsBasedOn([In][MarshalAs(UnmanagedType.BStr)] string pStr, [In] int AscOrDscOrNormal);

        /// <summary>
        /// Error and warning counts and their index arrays come from four separate calls, so a
        /// count and an array read one after the other are two separate snapshots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(405)]
        int WeldWorksheetNumError();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(406)]
        int WeldWorksheetNumWarning();

        /// <summary>
        /// Returns a typed ISharedIntArray interface pointer, so no cast is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(407)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISharedIntArray GetWeldWorksheetErrorIndices();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(408)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISharedIntArray GetWeldWorksheetWarningIndices();

        /// <summary>
        /// Method with no arguments and no result, under DispId 409.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(409)]
        void FindWeldWorksheetCommonTaggedIntersectionCrvs();

        /// <summary>
        /// Double under DispId 336, declared between the intersection tag search and generation
        /// methods.
        /// </summary>
        [DispId(336)]
        double WeldControlIntersectionTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            [param: In]
            set;
        }


        /// <summary>
        /// No arguments and no result; its clear counterpart after it takes a single bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(337)]
        void GenerateWeldIntersectionTag();

        /// <summary>
        /// The vbIncludeInactive argument crosses as VARIANT_BOOL, -1 for true and 0 for false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(338)]
        void ClearAutoWeldIntersectionTag([In] bool vbIncludeInactive);

        /// <summary>
        /// Bool under DispId 410, the highest DispId in this interface.
        /// </summary>
        [DispId(410)]
        bool WeldControlIndependentWeldSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(410)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(410)]
            [param: In]
            set;
        }


        /// <summary>
        /// StackerCoordinateSystem is an int, while StackerDirection uses the eAnsCSysData enum.
        /// </summary>
        [DispId(339)]
        int StackerCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(339)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(339)]
            [param: In]
            set;
        }


        /// <summary>
        /// Last member, so its getter and setter take the final two slots; adding members after it
        /// leaves every earlier slot in place, provided the native interface adds them in the same
        /// position.
        /// </summary>
        [DispId(340)]
        eAnsCSysData StackerDirection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [param: In]
            set;
        }

    }
}
