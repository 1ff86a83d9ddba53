/*
 * Declares the managed view of a COM dual interface for a gasket object. It uses the same DispIds
 * as the gap tool interface for the common members (1 to 7) and the tag members (10002 to 10006).
 * Beyond those it exposes mesh method, face mesh type, element order, a source/target selection
 * mode and source and target geometry, each read and written directly on the COM object.
 * Enum-typed properties use types from DSObjectTypes and cross as their underlying integer values.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{


    /// <summary>
    /// As a dual interface, the member order here fixes the vtable slots, so declarations stay in
    /// place even though DispIds 10 to 15 appear out of order.
    /// </summary>
    [ComImport()]
    [Guid("078CC8A8-F2FE-422A-B8E7-7AF76946FF63")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGasketAuto
    {

        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            get;
        }

        /// <summary>
        /// A plain int rather than an enum, so the managed side passes any value through unchecked.
        /// </summary>
        [DispId(10)]
        int MeshMethod
        {
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In()]
            set;
        }

        [DispId(15)]
        int FaceMeshType
        {
            [DispId(15)]
            get;
            [DispId(15)]
            [param: In()]
            set;
        }

        /// <summary>
        /// An enum from DSObjectTypes. A value outside its defined members still marshals as its
        /// integer and is left for the COM object to handle.
        /// </summary>
        [DispId(14)]
        DSObjectTypes.DSSourceTargetSelection SrcTrgSelection
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In()]
            set;
        }

        [DispId(13)]
        DSObjectTypes.DSElementOrder ElementOrder
        {
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In()]
            set;
        }

        [DispId(11)]
        string SourceGeometry
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(12)]
        string TargetGeometry
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// These tag members reuse the gap tool's DispIds, so late-bound code can address tags on
        /// either object by the same names and IDs.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);

        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only and unsigned, reported by the COM object rather than tracked on the managed
        /// side.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            get;
        }
    }
}
