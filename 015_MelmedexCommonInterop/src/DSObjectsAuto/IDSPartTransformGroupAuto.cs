/*
 * Declares a dual COM interface through which managed code reaches an unmanaged object that
 * carries a name, tags, child collections and a list of part transforms. The runtime supplies the
 * implementation because the interface is marked ComImport. Calls run either through vtable slots
 * in the order members are declared here, or through IDispatch using the DispId values.
 * Collections and newly created items come back as IDispatch pointers typed as object, so callers
 * cast them or use late binding. Most transform queries take a transform id that selects the entry
 * they read.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID must match the interface id the COM object answers to in QueryInterface; if it does
    /// not, casting the runtime callable wrapper to this interface throws InvalidCastException.
    /// </summary>
    [Guid("311b18b1-bb63-4cd5-9c46-2f20cf0586da")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPartTransformGroupAuto
    {
        
        [DispId(1)]
        string Name
        {
            // The getter marshals the returned BSTR into a managed string, and the setter converts
            // the managed string back into a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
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
        /// The parent is returned as an untyped IDispatch object, so callers cast it to whatever
        /// interface they expect.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }
        
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }
        
        /// <summary>
        /// The enum comes from the DSObjectTypes namespace and is marshaled by its underlying
        /// integer value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// Creates the item on the COM side and hands it back as an IDispatch object for the caller
        /// to fill in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(9)]
        object AddComment();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(11)]
        object AddFigure();
        
        [DispId(12)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(12)]
            get;
        }
        
        [DispId(13)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            get;
        }
        
        /// <summary>
        /// DispId 8 sits after 12 and 13 here; the vtable follows declaration order rather than
        /// DispId numbers, so this member must keep its position.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }
        
        [DispId(15)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(15)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(16)]
        object AddImage();
        
        [DispId(17)]
        bool ShowAnnotations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, acting as the get and put halves of one indexed
        /// member exposed as explicit methods; the uint index rules out negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The tag to remove is matched by its string value rather than by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Exposed as a method rather than a property because it needs a string argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        [DispId(14)]
        object PartTransforms
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(10)]
        object AddPartTransform();
        
        /// <summary>
        /// Unlike the other transform members, this one takes a signed int, so a uint transform id
        /// needs a cast before it is passed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void PerformAllTransforms(int id);
        
        [DispId(19)]
        bool TransformMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(22)]
        object get_PartsToTransform([In()] uint transformId);
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it must be a COM object or a
        /// managed object that can be exposed through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(23)]
        object AddPartTransformFromSm([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMg);
        
        /// <summary>
        /// The three object arguments are passed by reference as IDispatch pointers, and the
        /// trailing sbyte is a one-byte flag passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void get_TransformData([In()] uint transformId, [In()] [MarshalAs(UnmanagedType.IDispatch)] ref object before, [In()] [MarshalAs(UnmanagedType.IDispatch)] ref object after, [In()] [MarshalAs(UnmanagedType.IDispatch)] ref object scopedParts, [In()] sbyte original);
        
        [DispId(25)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            set;
        }
        
        /// <summary>
        /// Returns one IDispatch object and also takes scopedParts by reference, so the caller
        /// supplies a variable for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(26)]
        object get_AllTransformData([In()] uint transformId, [In()] [MarshalAs(UnmanagedType.IDispatch)] ref object scopedParts);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(27)]
        object AddPartTransformFromSelectedItemsInTree();
        
        [DispId(28)]
        bool RegenerateContacts
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            set;
        }
        
        /// <summary>
        /// The transforms argument is passed by reference, so the caller supplies a variable for
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void get_OriginalTransformData([In()] uint transformId, [In()] [MarshalAs(UnmanagedType.IDispatch)] ref object transforms);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        bool get_ShowWarningMessage([In()] uint transformId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void RefreshAssemblyUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool HasMeshReadOnlyScoping();
        
        /// <summary>
        /// Has no DispId attribute and is declared last, so early-bound callers reach it through
        /// the final vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeshIfRequired();
    }
}
