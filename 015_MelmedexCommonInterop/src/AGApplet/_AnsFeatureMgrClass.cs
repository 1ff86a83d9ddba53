/*
 * Exposes a COM class to managed code as a runtime-callable wrapper: constructing it activates the
 * COM class named by the Guid, and every member is an extern stub that the runtime forwards to the
 * COM object under its DispId. Most data is reached through pairs of a count property and an
 * indexed get_ method. Each item comes back as an untyped IDispatch object that callers must cast
 * or late-bind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGApplet
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so late-bound clients
    /// see only the members of IAnsFeatureMgr.
    /// </summary>
    [ComImport, Guid("ba2c3f68-81db-4f79-8bd3-353e083d65fd"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AnsFeatureMgrClass : IAnsFeatureMgr
    {
        [DispId(1)]
        public virtual extern int FeatureCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// IDispatch return marshaling hands back a COM object wrapper typed as object, so the
        /// concrete type comes from the COM server and not from this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Feature(int index);
        [DispId(3)]
        public virtual extern int BodyCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Body(int index);
        [DispId(5)]
        public virtual extern int BodyGroupCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_BodyGroup(int index);
        [DispId(7)]
        public virtual extern int InstanceCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Instance(int index);
        /// <summary>
        /// Takes a feature object back in as IDispatch and converts the BSTR result to a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FeatureID([MarshalAs(UnmanagedType.IDispatch)] object pFeature);
        [DispId(10)]
        public virtual extern uint UniverseCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Universe([In] uint index);

        /// <summary>
        /// Takes a signed int, while get_Universe and HasUniverse take uint, so callers must pass
        /// matching types to each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_UniverseFromID([In] int uid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern bool HasUniverse([In] uint uid);

        [DispId(14)]
        public virtual extern uint LatticeCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Lattice([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern bool HasLattice([In] uint uid);
        [DispId(17)]
        public virtual extern int ShareTopoFeatIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }

        /// <summary>
        /// Read as its own COM property, so nothing shown here derives it from FeatureCount.
        /// </summary>
        [DispId(18)]
        public virtual extern int TotalFeatureCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; }
    }
}
