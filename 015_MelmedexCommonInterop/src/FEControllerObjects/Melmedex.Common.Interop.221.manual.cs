/*
 * Declares two COM interfaces that .NET code calls through runtime-callable wrappers. The first
 * covers a single coordinate system: integer id and type, origin, Euler angles, two double
 * parameters, two integer singularity values, three axis directions and a display name. The second
 * covers a collection of such objects: count, a grouped view, lookup, adding, clearing and id
 * generation. Neither interface has managed code, so the runtime forwards every call to the COM
 * object behind it. The collection takes and returns IFECoordinateSystem pointers, which is the
 * only link between the two interfaces.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime ask the COM object for this exact interface ID
    /// when a wrapper is cast to IFECoordinateSystem, so the cast fails with InvalidCastException
    /// if the object does not implement it. Because the interface is dual, the declaration order of
    /// members fixes the early-bound vtable slots and the DispIds serve IDispatch callers, so
    /// reordering members or renumbering DispIds breaks binding to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute]
    [System.Runtime.InteropServices.GuidAttribute("a6ac6b79-9b51-4f98-ac35-40d00e9f9183")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFECoordinateSystem
    {
        /// <summary>
        /// Getter and setter share DispId 1 and are told apart by the IDispatch property-get and
        /// property-put flags; in the vtable the getter slot comes before the setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Id { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        /// <summary>
        /// This is declared as a method rather than a property because it takes an argument; the
        /// other coordinate system is passed in as a COM interface pointer, and InAttribute marks
        /// it as input only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool get_IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem pIFECoordinateSystem);

        /// <summary>
        /// Same get/set pattern as Id, on DispId 3, holding an integer whose meaning is not set by
        /// this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Type { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(3)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(3)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        /// <summary>
        /// The three origin components are passed by value, so the caller's variables are never
        /// changed by this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetOrigin(double dXOrig, double dYOrig, double dZOrig);

        /// <summary>
        /// The origin comes back through ref parameters, so C# requires each variable to be
        /// assigned before the call; the marshaller sends those values in and copies back whatever
        /// the COM object writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetOrigin(ref double pdXOrig, ref double pdYOrig, ref double pdZOrig);

        /// <summary>
        /// Like SetOrigin, the three angles are passed by value; GetEulerAngles at DispId 7 is the
        /// matching read path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetEulerAngles(double dThetaXY, double dThetaYZ, double dThetaZ);

        /// <summary>
        /// Parameter names do not affect vtable or DispId binding, only the slot position and the
        /// order of the three ref doubles do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void GetEulerAngles(ref double pdThetaXY, ref double pdThetayZ, ref double pdThetaZX);

        /// <summary>
        /// Parm1 and Parm2 are plain read/write doubles on DispIds 8 and 9, each taking a getter
        /// and a setter slot in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        double Parm1 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(8)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(8)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        double Parm2 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(9)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(9)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        /// <summary>
        /// ThetaSingularity and PhiSingularity are read/write integers on DispIds 10 and 11,
        /// following the same accessor layout as Id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int ThetaSingularity { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(10)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(10)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int PhiSingularity { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(11)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(11)] [param: System.Runtime.InteropServices.InAttribute()] set; }

        /// <summary>
        /// The axis direction is returned as three components in ref doubles, the same way as
        /// GetOrigin; GetYAxis and GetZAxis follow on DispIds 13 and 14 with identical signatures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void GetXAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void GetYAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void GetZAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

        /// <summary>
        /// Both accessors marshal the string as a BSTR: the setter converts the managed string to a
        /// BSTR for the call, and the getter converts the returned BSTR to a managed string and
        /// frees it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        string DisplayName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(15)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(15)] [param: System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// This collection interface has its own interface ID and the same dual-interface rules, so
    /// slot order and DispIds must match the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e416065f-d565-4235-912d-1ffd5f313bfc")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFECoordinateSystems
    {
        /// <summary>
        /// Count has only a getter, so it takes a single vtable slot and cannot be set from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(1)] get; }

        /// <summary>
        /// Grouped returns another IFECoordinateSystems, so the result supports the same members as
        /// this collection; each access hands back a COM interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystems Grouped { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(2)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// Like IsEqualTo, this takes a coordinate system as an input interface pointer and returns
        /// an integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int get_IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem pIFECoordinateSystem);

        /// <summary>
        /// Gets a item from the collection by index
        /// </summary>
        /// <param name="lIndex">The index</param>
        /// <returns>An item from the collection</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);

        /// <summary>
        /// get_ItemById and get_Item both take an int and return a coordinate system, but they are
        /// separate slots and DispIds, so calling the wrong one passes the number to a different
        /// COM method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);

        /// <summary>
        /// The coordinate system is passed as an input interface pointer and nothing is returned,
        /// so any result is reported only through the COM HRESULT, which the runtime turns into an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem pIFECoordinateSystem);

        /// <summary>
        /// Clear takes no arguments and returns nothing; the wrappers callers already hold for
        /// items stay valid as managed objects after this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Clear();

        /// <summary>
        /// This has the same signature as get_ItemById but a separate DispId and vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.FEControllerObjects.IFECoordinateSystem GetCoordinateSystemObj([System.Runtime.InteropServices.InAttribute()] int lId);

        /// <summary>
        /// DispId 9 is not used in this interface, so late-bound callers must invoke
        /// GenerateUniqueId as 10; its vtable slot still follows directly after
        /// GetCoordinateSystemObj.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int GenerateUniqueId();
    }
}
