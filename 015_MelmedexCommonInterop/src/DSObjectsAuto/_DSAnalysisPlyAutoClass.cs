/*
 * Wraps a registered COM analysis ply object so managed code can create it with new and call its
 * members, each an extern InternalCall that the runtime forwards to the COM object through
 * IDSAlertAuto's sibling interface IDSAnalysisPlyAuto. Besides the identity, hierarchy, comment,
 * image and tag members it shares with the alert class, it exposes figures, ply data (Identifier,
 * Thickness, Angle, GlobalPlyNumber, MaterialId, NameInSource) and a per-element list read by
 * index. To walk the elements, read NumberOfElements first and then call get_ElementId or
 * get_ElementLayerNumber with each index. No managed state is kept, so each access is a call into
 * the COM server.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// With no class interface generated and ComImport set, new creates the COM object from the
    /// CLSID in Guid, which must be registered for creation to succeed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B065A482-E134-4D72-BDA8-2A8672A6E6CD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _DSAnalysisPlyAutoClass : IDSAnalysisPlyAuto
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Images, Comments and their Add methods use DispIds 10 to 13 here, unlike the alert
        /// class, so a late-bound caller must look up the DispIds of this type rather than reuse
        /// the alert class's numbers.
        /// </summary>
        [DispId(10)]
        public virtual extern object Images
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        [DispId(12)]
        public virtual extern object Comments
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// AddFigure below returns the created figure as an IDispatch object, and Figures returns
        /// the collection as IDispatch, typed as object here, so callers cast it or use late
        /// binding.
        /// </summary>
        [DispId(14)]
        public virtual extern object Figures
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the read and write halves of one indexed Tag
        /// property; the uint index is never negative, and any upper bound is checked by the COM
        /// server.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NumberOfElements gives the count of entries reachable through get_ElementId and
        /// get_ElementLayerNumber; the index base and the bounds are set by the COM server.
        /// </summary>
        [DispId(16)]
        public virtual extern uint NumberOfElements
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(17)]
        public virtual extern string Identifier
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Thickness, Angle and MaterialId expose only getters; the Put_ methods at the end of the
        /// class are the members here that take new values of the same types.
        /// </summary>
        [DispId(18)]
        public virtual extern double Thickness
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(19)]
        public virtual extern double Angle
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(20)]
        public virtual extern uint GlobalPlyNumber
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(21)]
        public virtual extern string MaterialId
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(22)]
        public virtual extern string NameInSource
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes a uint element index and returns an int ID, one call per element; looping from
        /// zero to NumberOfElements works only if the server uses zero-based indices.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ElementId([In()] uint elementIdx);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ElementLayerNumber([In()] uint elementIdx);

        /// <summary>
        /// Sends the string as a BSTR input; this method, Put_Thickness and Put_Angle carry no
        /// DispId attribute, unlike every other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_MaterialId([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Passes the double by value as an input-only argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_Thickness([In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_Angle([In()] double newVal);
    }
}
