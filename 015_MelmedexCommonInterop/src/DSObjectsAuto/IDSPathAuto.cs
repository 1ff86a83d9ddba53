/*
 * Declares the managed view of a COM dual interface for a path feature object, so that .NET code
 * can call it either through its vtable or late-bound through IDispatch by the DispId on each
 * member. Every member is implemented by the COM object and nothing runs in managed code. Strings
 * cross as BSTRs and child objects come back as IDispatch references. Several selection inputs
 * have only setters. Tags are reached through method pairs that share one DispId. Because
 * early-bound calls use vtable slots, the order of declarations matters as much as the DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Methods implemented by a path feature object for scripting.
    /// </summary>
    [ComImport]
    [Guid("CC051C7B-F474-49c3-9323-42EDB09EBA90")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPathAuto
    {
        /// <summary>
        /// The DispId is repeated on each accessor so that late-bound get and put both go to id 1.
        /// The BStr marshalling copies the string across in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The parent comes back as an untyped IDispatch reference. The caller must cast it to the
        /// interface it expects, and a cast the COM object does not support throws
        /// InvalidCastException.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// State is declared before Parameters even though its DispId is higher. Vtable slots
        /// follow declaration order, not DispIds, so moving or inserting members here shifts every
        /// later slot and breaks early-bound calls, while late-bound calls by DispId keep working.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        object ParameterSet { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(27)]
        Melmedex.Common.Interop.DSObjectTypes.DSPathScopingType PathScopingType { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Under COM interop's default marshalling for bool this is passed as a VARIANT_BOOL.
        /// Adding a MarshalAs attribute of a different kind would change what the COM side
        /// receives.
        /// </summary>
        [DispId(11)]
        bool Suppressed { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// This is setter-only, so managed code can hand over an edge selection object but cannot
        /// read it back through this interface. StartLocationSelection, EndLocationSelection and
        /// OffsetShortEdgeSelection follow the same pattern.
        /// </summary>
        [DispId(28)]
        object EdgeSelection { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(12)]
        object StartLocationSelection { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(13)]
        int StartCoordinateSystemSelection { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The start and end coordinates are separate double properties, so a caller changes one
        /// point by setting its X, Y and Z one after another.
        /// </summary>
        [DispId(14)]
        double StartLocationX { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        double StartLocationY { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(16)]
        double StartLocationZ { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(17)]
        object EndLocationSelection { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(18)]
        int EndCoordinateSystemSelection { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(19)]
        double EndLocationX { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(20)]
        double EndLocationY { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(21)]
        double EndLocationZ { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(25)]
        int NumberOfSamplingPoints { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(26)]
        int CoordinateSystemSelection { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(22)]
        object Comments { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(23)]
        object Figures { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(24)]
        object Images { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddComment returns the newly created object as IDispatch, so the caller needs a cast to
        /// work with it. AddFigure and AddImage below return in the same way.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// filePath is marshalled in as a BSTR. The returned BSTR is converted to a managed string,
        /// and the marshaler releases the native copy.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateTabbedFile([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateEndPointsComputation();

        [DispId(65)]
        bool PathRayNeedUpdate { [DispId(65)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(65)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(66)]
        bool PathRayHitUseMesh { [DispId(66)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(66)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(29)]
        bool SnapToMesh { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// DoSnapToMesh and CanSnapToMesh report their results as bool return values rather than
        /// through out parameters.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoSnapToMesh();

        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSnapToMesh();

        [DispId(30)]
        bool ShowMesh { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoFlipPath();

        [DispId(70)]
        bool HasValidGeoSelection { [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed property. C# cannot declare a named property with an index argument, so they
        /// appear here as methods. Keep them together and in this order so that they stay in their
        /// vtable slots.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag take the tag text itself rather than an index, while get_Tag and
        /// set_Tag address tags by position.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This is exposed as a method because the property it stands for takes the tag to check as
        /// an argument.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, like the index taken by get_Tag and set_Tag, so no cast is needed
        /// when looping over tags.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The enum values cross as their underlying integers, so the managed enum must keep the
        /// same numeric values as the COM definition.
        /// </summary>
        [DispId(71)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType EdgeGeometryDefineBy { [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(72)]
        uint EdgeComponentSelection { [DispId(72)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(72)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(73)]
        uint NumberOfOffsetSubPaths { [DispId(73)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(73)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(74)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType OffsetShortEdgeGeometryDefineBy { [DispId(74)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(74)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(75)]
        object OffsetShortEdgeSelection { [DispId(75)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(76)]
        uint OffsetShortEdgeComponentSelection { [DispId(76)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(76)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// GeoOffsetPathInfo has no MarshalAs attribute, so the default marshalling for its
        /// declared interop type applies.
        /// </summary>
        [DispId(77)]
        Melmedex.Common.Interop.OffsetPathGeoInfo.OffsetPathGeoInfo GeoOffsetPathInfo { [DispId(77)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This is the last member. New members have to be added after it so that every existing
        /// vtable slot stays in place for early-bound callers.
        /// </summary>
        [DispId(78)]
        uint Environment { [DispId(78)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(78)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
