/*
 * Declares the managed view of a COM object, found by the GUID below, that groups construction
 * geometry such as paths, surfaces, solids, STL items, images, figures and comments. Each item is
 * created by an Add method that returns it as an untyped IDispatch object. AddPath, AddSurface,
 * AddSolid and AddStl take an IDispatch argument named piSelectMgr, while AddPathFromResult takes
 * a result ID instead. UpdateSolids refreshes solids for a set of IDs, and UpdateAllSolids
 * refreshes them all. Name, ID, Class, Parent, Children, State, Comments, Figures and the tag
 * members share their DispIds with IDSConstraintEquationAuto.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// The GUID must match the native interface for the cast to succeed; as a dual interface,
    /// vtable slots follow declaration order, so members must keep their present order.
    /// </summary>
    [ComImport()]
    [GuidAttribute("f31ee502-bcc3-4408-b45d-44f7ea837489")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConstructionGeometryGroupAuto {
            
        /// <summary>
        /// The string crosses as a BSTR in both directions.
        /// </summary>
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
            
        [DispIdAttribute(2)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
            
        [DispIdAttribute(3)]
        int Class {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
            
        [DispIdAttribute(4)]
        object Parent {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(5)]
        object Children {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8) both come back as untyped IDispatch
        /// objects.
        /// </summary>
        [DispIdAttribute(6)]
        object Parameters {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        /// <summary>
        /// The enum type is written fully qualified because this file has no using for
        /// DSObjectTypes.
        /// </summary>
        [DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
        }
            
        [DispIdAttribute(8)]
        object ParameterSet {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(10)]
        object Comments {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(11)]
        object Figures {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(12)]
        object Images {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        /// <summary>
        /// AddComment uses DispId 20 here but 12 on IDSConstraintEquationAuto, so late-bound
        /// callers must use this interface's own DispIds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddComment();
            
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddFigure();
            
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddImage();
            
        /// <summary>
        /// A managed object passed here is exposed to the COM side through IDispatch, and a failure
        /// HRESULT becomes an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddPath([In()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object piSelectMgr);
            
        /// <summary>
        /// Declared with DispId 27 before AddSurface's 24; its vtable slot comes from this
        /// position, not from the DispId.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddPathFromResult([In()] uint resultId);
            
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddSurface([In()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object piSelectMgr);
            
        /// <summary>
        /// The bool marshals as VARIANT_BOOL in both directions.
        /// </summary>
        [DispIdAttribute(25)]
        bool ShowMesh {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [param: InAttribute()]
            set;
        }
            
        [DispIdAttribute(26)]
        object Paths {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The tag members use the same DispIds 10002 to 10006 as on IDSConstraintEquationAuto,
        /// with get_Tag and set_Tag sharing 10006 and taking a uint index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10003)]
        void AddTag([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10004)]
        void RemoveTag([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10005)]
        bool get_IsTagInUse([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string tagToCheck);
        
        [DispIdAttribute(10002)]
        uint TagCount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10002)]
            get;
        }
            
        /// <summary>
        /// AddSolid follows the tag members in the vtable even though its DispId, 28, is below
        /// theirs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddSolid([In()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object piSelectMgr);
            
        /// <summary>
        /// pIds is passed as an untyped IDispatch object, so the interface does not enforce the
        /// shape of the ID set.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        void UpdateSolids([In()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object pIds);
            
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        void UpdateAllSolids();
            
        /// <summary>
        /// The last declared member, so its vtable slot comes after UpdateAllSolids.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddStl([In()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object piSelectMgr);
    }
}
