/*
 * Declares the managed view of a dual COM interface for an object that moves nodes, so callers
 * reach it through a runtime callable wrapper either by vtable or by IDispatch using the DispIds
 * shown. Strings cross as BSTRs and sub-objects come back as IDispatch references typed as object.
 * Moves are submitted by node index or node id, singly or in batches, and recorded moves are read
 * back entry by entry through indexed getters that take a uint index. The interface also covers
 * tags, comments, figures, images, geometry settings and undo.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The interface <c>IDSNodeMoveAuto</c> definition.
    /// </summary>
#pragma warning disable 0108
    [ComImport]
    [Guid("c2dfe529-5310-4929-8ce3-6af9440e6c3d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSNodeMoveAuto
    {
        /// <summary>
        /// For a ComImport interface the declaration order fixes the vtable slot of each accessor
        /// and method, so reordering, inserting or removing members breaks early-bound calls even
        /// when every DispId stays the same.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // InternalCall leaves no managed body, and the runtime forwards the call to the COM
            // object; the same holds for every member here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Getter and setter share DispId 1, following the COM propget/propput pairing, so
            // late-bound callers see one read-write Name property.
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

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The IDispatch marshalling gives only a plain object, so callers must cast it to a known
        /// interface or use late binding to reach its members.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named property with a parameter, so the indexed Tag property appears
        /// as a get_/set_ method pair that shares DispId 10006.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// With no MarshalAs, a bool return on a COM interface method is marshalled as VARIANT_BOOL
        /// by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void MoveNode([In] uint nodeIndex, [In] int protoId, [In] double newLocationX, [In] double newLocationY, [In] double newLocationZ);

        /// <summary>
        /// Differs from MoveNode only in its DispId and the lastMoveOfBatch flag, which the caller
        /// supplies on every call in a batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void BatchMoveNode([In] uint nodeIndex, [In] int protoId, [In] double newLocationX, [In] double newLocationY, [In] double newLocationZ, [In] bool lastMoveOfBatch);

        [DispId(11)]
        uint MoveCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// This getter and the six coordinate getters below all take the same kind of uint index,
        /// so one recorded move is read by passing one index to each of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        uint get_NodeId([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        double get_OldLocationX([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        double get_OldLocationY([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        double get_OldLocationZ([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        double get_NewLocationX([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        double get_NewLocationY([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        double get_NewLocationZ([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void UndoLast();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void UndoAll();

        [DispId(21)]
        uint NumberOfNodesMoved
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// Unlike MoveNode, no protoId is passed and the node is chosen by its id rather than by
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void MoveNodeById([In] uint nodeId, [In] double newLocationX, [In] double newLocationY, [In] double newLocationZ);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void BatchMoveNodeById([In] uint nodeId, [In] double newLocationX, [In] double newLocationY, [In] double newLocationZ, [In] bool lastMoveOfBatch);

        [DispId(24)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(25)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Each Add method returns its new object as a bare IDispatch reference, just like the
        /// Comments, Figures and Images collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(28)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// The enum has no MarshalAs attribute, so it crosses the boundary as its underlying
        /// integer value in both directions.
        /// </summary>
        [DispId(33)]
        Melmedex.Common.Interop.DSObjectTypes.DSNodeMoveType MoveType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }

        [DispId(34)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so managed callers can assign the selection through this
        /// interface but cannot read it back.
        /// </summary>
        [DispId(35)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(36)]
        string DisplacementFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes no arguments, so whatever it works on must already be set on the object
        /// beforehand, for example through the properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void MorphNodes();
    }
#pragma warning restore 0108
}
