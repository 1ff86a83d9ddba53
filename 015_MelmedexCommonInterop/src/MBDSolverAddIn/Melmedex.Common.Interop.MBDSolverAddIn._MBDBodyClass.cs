/*
 * Declares the COM wrapper for a body object. Each member is an extern InternalCall stub, so the
 * CLR forwards every call through IMBDBody to the native object and no managed logic runs here.
 * Scalar data such as mass and size are properties. Centroid, transform, inertia and principal
 * axes move as fixed-length double arrays through Set/Get pairs, and each Get fills an array the
 * caller has already allocated.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes constructing the class ask COM for the coclass registered
    /// under that CLSID, so the Guid must match the registration. ClassInterface None generates no
    /// class interface, so members are reached through IMBDBody.
    /// </summary>
    [ComImport()]
    [Guid("06c9feb2-9d61-40cf-af21-f9e688726ff2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDBodyClass : object, IMBDBody
    {
        
        // Methods
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCentroid([In()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] cog);
        
        /// <summary>
        /// The array is marked In and Out, so values the native side writes appear in the caller's
        /// array. Pass an array of the three elements the declaration fixes.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCentroid([In()][Out()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] cog);
        
        /// <summary>
        /// Transforms travel as a flat array of 12 doubles. Use the same 12-element layout in
        /// SetTransform and GetTransform.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTransform([In()][MarshalAs(UnmanagedType.LPArray, SizeConst=12)] double[] trMat);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTransform([In()][Out()][MarshalAs(UnmanagedType.LPArray, SizeConst=12)] double[] trMat);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetInertia([In()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] inertia);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInertia([In()][Out()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] inertia);
        
        /// <summary>
        /// Set and Get share the nine-element size, so an array read back can be passed straight in
        /// again.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPrincipalAxes([In()][MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] principalAxes);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPrincipalAxes([In()][Out()][MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] principalAxes);
        
        // Properties
        [DispId(1)]
        public virtual extern uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        
        /// <summary>
        /// Name is marshalled as a BSTR in both directions, so the string is converted on each get
        /// and set.
        /// </summary>
        [DispId(2)]
        public virtual extern string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(3)]
        public virtual extern double Mass { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        
        [DispId(4)]
        public virtual extern double Size { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        
        /// <summary>
        /// Late-bound callers use these dispatch IDs, so they must stay as the type library defines
        /// them.
        /// </summary>
        [DispId(13)]
        public virtual extern MBDStiffnessType StiffnessType { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    }
}
