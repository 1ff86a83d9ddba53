/*
 * Declares the COM wrapper for a contact loader that collects contact bodies, pairs, surfaces,
 * curve points and fixed points and writes them to a file through Save. Its configuration
 * properties (mesh, part manager, active assembly, database names and unit system) are set-only,
 * so values passed in cannot be read back through this wrapper. Every member is an extern stub
 * forwarded through IMBDContactLoader.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("74882c2d-ffce-4c75-964c-4e1fb42f7172")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDContactLoaderClass : object, IMBDContactLoader
    {
        
        // Methods
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        /// <summary>
        /// fullBody is an int rather than a bool, so it crosses as a 32-bit integer.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContactBody([In()][MarshalAs(UnmanagedType.BStr)] string bodyName, [In()] uint dbId, [In()] uint gId, int fullBody);

        /// <summary>
        /// Besides four uint ids, the pair takes its name as a BSTR and three enum settings passed
        /// as their underlying values.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContactPair([In()] uint dbId1, [In()] uint dbId2, [In()] uint fId1, [In()] uint fId2, [In()][MarshalAs(UnmanagedType.BStr)] string contactName, [In()] MBDPinballType pinballType, [In()] double pballRadiusOrFactor, [In()] MBDContactRegionType eType, [In()] RBDContactDetection eContactDetection);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContactSurface([In()] uint dbId, [In()] uint parentId);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Edge and face ids arrive as raw pointers with separate counts, so the caller keeps
        /// iNumEdgeIds and iNumFaces entries in unmanaged memory for the call. dXYZ and mat are
        /// managed arrays of 3 and 9 doubles.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContactPointOnCurveEntity([In()] int iNumEdgeIds, [In()] System.IntPtr EdgeIds, [In()] int iNumFaces, [In()] System.IntPtr FaceIds, [In()] uint parentId, [In()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dXYZ, [In()][MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] mat);

        /// <summary>
        /// Unlike the curve-point method, this one takes its only array as the three-element
        /// position.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddFixedPoint([In()] uint pId, [In()][MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dXYZ, [In()] uint parentId);
        
        // Properties
        [DispId(1)]
        public virtual extern object Mesh { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        /// <summary>
        /// MarshalAs IDispatch passes the assigned object as an IDispatch pointer, so it must be
        /// usable through automation.
        /// </summary>
        [DispId(2)]
        public virtual extern object PartManager { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(3)]
        public virtual extern uint ActiveAssembly { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(4)]
        public virtual extern string PMDBName { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string MeshDBName { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The unit system is a raw int rather than an enum.
        /// </summary>
        [DispId(13)]
        public virtual extern int SolverUnitSystem { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    }
}
