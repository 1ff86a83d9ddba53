/*
 * Declares COM wrapper classes for a set of CAE objects: a root, a unit-system adaptor, a result
 * probe, a rotating force, a rotation and a scoping collection. Each class is marked ComImport
 * with a class GUID, so creating one with new asks COM to create that class instead of building a
 * managed object. Every member is extern with InternalCall, so the runtime passes each call
 * through the implemented interface to the native object. ClassInterfaceType.None means no class
 * interface is generated, and callers reach members through the listed interfaces. Strings marshal
 * as BSTR and object results as COM interface pointers.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("dcbf33cd-c7f3-4628-82d0-9d3f7b25fa85")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _CAERepClass : ICAERoot
    {
        /// <summary>
        /// Goal and InProcess can be read and written, while ProjectName and ProductVersion below
        /// are read-only. Each value is an ICAEPropertyValue interface pointer, not a plain value.
        /// </summary>
        public virtual extern ICAEPropertyValue Goal { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern ICAEPropertyValue InProcess { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern ICAEPropertyValue ProjectName { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern ICAEPropertyValue ProductVersion { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("45e21725-6358-4bf2-aaec-e07764af2314")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAERepUnitSystemAdaptorDSClass : ICAERepUnitSystemAdaptorDS
    {
        /// <summary>
        /// The DispId values 1 and 2 must match the dispatch identifiers of the native type, or
        /// late-bound calls reach the wrong method.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getUnits([In] int iCategory, [In] int iUnits, [MarshalAs(UnmanagedType.BStr)] out string sUnits);
        /// <summary>
        /// The result comes back only through the out BSTR parameter, because the method itself
        /// returns void.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCategory([In] int iCategory, [MarshalAs(UnmanagedType.BStr)] out string sUnits);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [Guid("fa5e9b94-deaf-4442-bbd8-6579b7e25c20")]
    public class _CAEResultProbeClass : ICAEResultProbe
    {
        /// <summary>
        /// Each of the three checks is a separate native call that returns its own bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isScopingByGeometry();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isScopingByLocation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isScopingById();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None)]
    [Guid("cb9818a1-7814-4748-80c0-fe27eae41382")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAERotatingForceClass : ICAERotatingForce
    {
        /// <summary>
        /// The setter marshals the managed string to a BSTR on the way in, and the getter converts
        /// the returned BSTR back.
        /// </summary>
        public virtual extern string Scoping { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("652f99e7-783a-49ea-9592-e7ada5f00bf8"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _CAERotationClass : ICAERotation
    {
        /// <summary>
        /// The vector is returned as an interface pointer to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();
    }

    [ComImport, Guid("a876b481-64f3-4525-a361-61704aabea4f"), ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEScopingClass : ICAEScoping, Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerable
    {
        /// <summary>
        /// The collection views take DispIds 1 to 4, and Add and Remove continue with 5 and 6.
        /// </summary>
        [DispId(1)]
        public virtual extern ICAENodes Nodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        public virtual extern ICAEFaces Faces { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        public virtual extern ICAEElements Elements { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        public virtual extern ICAEEdges Edges { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Members are added and removed by int value.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Remove([In] int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator GetEnumerator();
    }

}
