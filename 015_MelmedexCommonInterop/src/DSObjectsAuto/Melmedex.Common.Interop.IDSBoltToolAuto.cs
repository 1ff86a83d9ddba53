/*
 * Declares the COM dual interface through which managed code drives an unmanaged bolt tool object.
 * Strings cross as BSTR and object references as IDispatch, so most returned objects must be cast
 * to a concrete interface before use. The members cover identity and tree navigation, creation of
 * child items (comments, results, charts, tables, figures, images), bolt scoping and string tags.
 * Because the interface is ComImport and dual, early-bound calls use the vtable slot given by
 * declaration order, so reordering or inserting members breaks calls even when the DispIds stay
 * the same.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface ID requested from the unmanaged object, so it must match the IID
    /// the host registers, or the cast to this interface fails.
    /// </summary>
    [Guid("5db57520-5d55-47e2-a530-cbf725f534f2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSBoltToolAuto
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(4)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(5)] get; }
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddResult([MarshalAs(UnmanagedType.IDispatch)][In] object piSelectMgr, [In] uint resType);
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddResultChart([MarshalAs(UnmanagedType.IDispatch)][In] object piSelectMgr, [In] uint resType, [In] int responseType);
        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddFigure();
        [DispId(13)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(13)] get; }
        [DispId(14)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(14)] get; }
        [DispId(15)]
        object Results { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(15)] get; }
        [DispId(16)]
        object ResultCharts { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(16)] get; }
        [DispId(20)]
        DSObjectTypes.DSGeometryDefineByType ScopingMethod { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] set; }
        [DispId(30)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(18)]
        object ResultTables { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(18)] get; }
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddResultTable([MarshalAs(UnmanagedType.IDispatch)] [In] object piSelectMgr, [In] uint resTableType);
        [DispId(240)]
        int NumScopingBolts { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(240)] get; }
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetScopingBolt([In] int Index);
        /// <summary>
        /// This get_ method and set_ScopedBoltActive share DispId 250, forming one indexed property
        /// keyed by bolt ID. C# cannot declare parameterized COM properties, so the pair is exposed
        /// as two methods.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ScopedBoltActive([In] uint BoltId);
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ScopedBoltActive([In] uint BoltId, [In] bool newVal);
        /// <summary>
        /// AddScopedBolt and RemoveScopedBolt change the tool's scoped bolt set one uint bolt ID at
        /// a time.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddScopedBolt([In] uint BoltId);
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveScopedBolt([In] uint BoltId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        void OperateOnSelection([MarshalAs(UnmanagedType.IDispatch)][In] object pSelection, [In] DSObjectTypes.DSToolScopingOperation Operation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        void ApplyDefaultScoping();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(304)]
        void VerifyToolScoping();
        [DispId(305)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OperateOnBoltList([MarshalAs(UnmanagedType.BStr)] [In] string BoltList, [In] DSObjectTypes.DSToolScopingOperation Operation);
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(8)] get; }
        [DispId(306)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(306)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(307)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, forming an indexed Tag property keyed by a uint
        /// position; TagCount, also uint, gives the number of tags to loop over.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr)][In] string newVal);
        /// <summary>
        /// AddTag and RemoveTag work by tag text rather than by position, and get_IsTagInUse checks
        /// whether a given text is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([MarshalAs(UnmanagedType.BStr)][In] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr)][In] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)][In] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }
    }
}
