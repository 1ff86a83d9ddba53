/*
 * Declares a COM-imported dual interface through which managed code reads and sets the properties
 * of an unmanaged object and calls its methods. The object has counts, numeric settings and a
 * state, takes edges to add or remove, and hands out bodies, children and hit-location groups by
 * index. Every accessor and method is InternalCall with MethodCodeType.Runtime, so the CLR
 * supplies the body. Early-bound calls go through the vtable, and late-bound calls go through
 * IDispatch using each DispId. Since the interface is ComImport and dual, vtable slots follow
 * declaration order, so members must not be reordered, inserted or removed unless the server
 * matches.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IAnsFWireTool Interface
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("dafe9c8a-4bd0-40de-bdbe-57ce316354cc")]
    [ComImport()]
    public interface IAnsFWireTool
    {
        
        /// <summary>
        /// Name Property.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The server's BSTR is turned into a managed string by the marshaler, which then frees
            // it, so the caller never owns unmanaged memory. Because PreserveSig is not set, a
            // failing HRESULT from the server is raised as an exception rather than returned.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // The setter shares DispId 1 with the getter, and IDispatch callers are told apart by
            // the property-get versus property-put flag. The value is copied into a temporary BSTR
            // that lives only for the call, so by COM convention the server copies it if it keeps
            // it.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// NumEdges Property.
        /// </summary>
        [DispId(2)]
        int NumEdges
        {
            // There is no setter, so this count is read-only from managed code. Add3dEdge and
            // Remove3dEdge are the members here that take an edge, but whether they change this
            // count is decided by the server.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Definition Property.
        /// </summary>
        [DispId(3)]
        Melmedex.Common.Interop.agmTypes.ansWireToolDefType Definition
        {
            // The value crosses as an ansWireToolDefType enum, marshaled by value as its
            // underlying integer.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // C# allows any integer to be cast to an enum, so a value the server does not define
            // is passed through without a managed-side check and is rejected, if at all, by the
            // server.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Fraction Property.
        /// </summary>
        [DispId(4)]
        double Fraction
        {
            // Doubles cross by value with no conversion, so the server sees exactly the bits the
            // caller holds, including NaN or infinity.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // No range is enforced here; any limit on the value is applied only by the server, and
            // its rejection surfaces as an exception.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Sigma Property.
        /// </summary>
        [DispId(5)]
        double Sigma
        {
            // Read and write share DispId 5; like Fraction, Omega and Delta, the value is a plain
            // double passed by value.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // A write is a separate cross-boundary call; setting several of these doubles in a row
            // makes one server round trip per property.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Omega Property.
        /// </summary>
        [DispId(6)]
        double Omega
        {
            // The DispId 6 getter returns the server's current value on each access; nothing is
            // cached on the managed side.
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // Like the other double setters, it passes the value unchanged, and the server alone
            // decides whether to accept it.
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Delta Property.
        /// </summary>
        [DispId(7)]
        double Delta
        {
            // Delta is the last of the four double settings with a DispId in the 4 to 7 run, and
            // late-bound callers must use 7.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // Writes go straight to the server; the order in which these properties are set
            // matters only if the server ties them together.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Pieces Property.
        /// </summary>
        [DispId(8)]
        int Pieces
        {
            // A signed 32-bit integer, so negative values can be written from managed code without
            // any check here.
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // The setter marshals the int by value; zero or negative input reaches the server
            // unchanged.
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// NumChildren Property.
        /// </summary>
        [DispId(9)]
        int NumChildren
        {
            // Read-only, so it can only be changed on the server side. Child takes an int index
            // and returns an IDispatch object as object, and its valid index range is enforced
            // only by the server.
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// State Property.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            // Read-only enum of ansFeatureState, marshaled as its underlying integer. A value
            // outside the enum's named members still arrives intact and must be handled by
            // callers.
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// NumJoints Property.
        /// </summary>
        [DispId(11)]
        int NumJoints
        {
            // Read-only count fetched from the server on each access; looping on it makes one COM
            // call per read unless it is cached first.
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// NumExpired Property.
        /// </summary>
        [DispId(12)]
        int NumExpired
        {
            // Another read-only server-side count with its own DispId 12; no setter exists, so it
            // cannot be reset from managed code.
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// FlipNormal Property.
        /// </summary>
        [DispId(13)]
        int FlipNormal
        {
            // Declared as int rather than bool, so it marshals as a 32-bit integer. Callers
            // compare it against the server's integer values instead of relying on a .NET bool
            // conversion.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // The setter passes the int unchanged; values other than those the server expects are
            // not filtered here.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Thickness Property.
        /// </summary>
        [DispId(14)]
        double Thickness
        {
            // A double read and written under DispId 14, with no unit or range handling on the
            // managed side.
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // Written as a plain double by value; validation, if any, happens in the server.
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// NumHitLocationGroups Property.
        /// </summary>
        [DispId(15)]
        int NumHitLocationGroups
        {
            // Read-only count. GetHitLocationGroup takes an int index and returns an
            // IAnsFHitLocationGroup, and whether an index is in range is checked only by the
            // server.
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// HitLocationGroups Property.
        /// </summary>
        [DispId(20)]
        int HitLocationGroups
        {
            // DispIds jump from 15 to 20 here, so late-bound callers must use 20 for this
            // property; the vtable slot still follows declaration order.
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // The setter shares DispId 20 with the getter and passes a signed int by value.
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// isGenerated Method.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IsGenerated();
        
        /// <summary>
        /// FeatureType Method.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int FeatureType();
        
        /// <summary>
        /// isDeleteable Method.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isDeleteable();
        
        /// <summary>
        /// isSuppressible Method.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isSuppressible();
        
        /// <summary>
        /// isSuppressed Method.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isSuppressed();
        
        /// <summary>
        /// getChange Method.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int getChange();
        
        /// <summary>
        /// setChange Method.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setChange(
                [In()] 
                int change);
        
        /// <summary>
        /// GetIcon Method.
        /// </summary>
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string GetIcon();
        
        /// <summary>
        /// ProcessSelection Method.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ProcessSelection();
        
        /// <summary>
        /// isActive Method.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IsActive();
        
        /// <summary>
        /// modelState Method.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ModelState();
        
        /// <summary>
        /// add3dEdge Method.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Add3dEdge(
                [In()] 
                [MarshalAs(UnmanagedType.Interface)] 
                IAnsEdge3d edge);
        
        /// <summary>
        /// remove3dEdge Method.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Remove3dEdge(
                [In()] 
                [MarshalAs(UnmanagedType.Interface)] 
                IAnsEdge3d edge);
        
        /// <summary>
        /// get_wire_tool_type Method.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Melmedex.Common.Interop.agmTypes.melvirenWireToolType GetWireToolType();
        
        /// <summary>
        /// isEditable Method.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isEditable();
        
        /// <summary>
        /// isApplyCancel Method.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isApplyCancel(
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                ref string propname);
        
        /// <summary>
        /// isCheckable Method.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isCheckable(
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                ref string propname, 
                [In()] 
                int groupIndex);
        
        /// <summary>
        /// GetNumBodies Method.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetNumBodies();
        
        /// <summary>
        /// GetBody Method.
        /// </summary>
        [DispId(119)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsBody GetBody(
                [In()] 
                int index);
        
        /// <summary>
        /// child Method.
        /// </summary>
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        object Child(
                [In()] 
                int index);
        
        /// <summary>
        /// isEdit Method.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int isEdit();
        
        /// <summary>
        /// SetGroupIndex Method.
        /// </summary>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int SetGroupIndex(
                [In()] 
                [MarshalAs(UnmanagedType.Struct)] 
                object groupName, 
                [In()] 
                int display);
        
        /// <summary>
        /// get_hitLocationGroup Method.
        /// </summary>
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFHitLocationGroup GetHitLocationGroup(
                [In()] 
                int index);
        
        /// <summary>
        /// CancelSelection Method.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CancelSelection();
        
        /// <summary>
        /// selectionChanged Method.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void selectionChanged();
        
        /// <summary>
        /// putSpotPreviewsInSelectionSet Method.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void putSpotPreviewsInSelectionSet();
        
        /// <summary>
        /// removeSpotPreviewsFromSelectionSet Method.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void removeSpotPreviewsFromSelectionSet();
        
        /// <summary>
        /// createOldSpots Method.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateOldSpots();
        
        /// <summary>
        /// backupHitLocations Method.
        /// </summary>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void BackupHitLocation();
        
        /// <summary>
        /// clearBackupHitLocations Method.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearBackupHitLocation();
        
        /// <summary>
        /// isVirtualMode Method.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IsVirtualMode();
        
        /// <summary>
        /// getDimensionReference Method.
        /// </summary>
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string GetDimensionReference(
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string propname);
        
        /// <summary>
        /// setParameter Method.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetParameter(
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string propName, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string dimName, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string typeName, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string minDef, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string minVal, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string maxDef, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string maxVal, 
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string paramName, 
                [In()] 
                int _checked);
        
        /// <summary>
        /// getDimensionReferenceType Method.
        /// </summary>
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string GetDimensionReferenceType(
                [In()] 
                [MarshalAs(UnmanagedType.BStr)] 
                string propname);
        
        /// <summary>
        /// probGeomPresent Method.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int probGeomPresent();
        
        /// <summary>
        /// ProcessContextMenuSelection Method.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ProcessContextMenuSelection(
                [In()] 
                int numSelected);
        
        /// <summary>
        /// GetGroupIndex Method.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetGroupIndex();
    }
}
