/*
 * Wraps a creatable COM object that deals in rigid transforms keyed by a source string. Source
 * names travel as BSTRs and translation and rotation values as IAnsDoubleColl interface pointers,
 * with AddTransform's inputs mirrored by GetTransform's out parameters, while Sources returns a
 * BSTR collection and AlignmentAction is read-only. The class itself declares no fields, so
 * whatever is kept between calls lives in the native object.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("62a01784-08f3-4180-9cc7-f6be8276f946")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSModelAssemblyUpdateRigidTransformsEventArgsClass : IDSModelAssemblyUpdateRigidTransformsEventArgs {
        
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Sources {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In()] Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction alignmentAction);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTransform([In()] [MarshalAs(UnmanagedType.BStr)] string bsSource, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piTranslation, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, [In()] bool vbTransformOriginal);
        
        /// <summary>
        /// All three outputs are out parameters, so the caller's variables are overwritten with
        /// what the native side returns: the first two arrive as interface pointers and the flag as
        /// a COM bool.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string bsSource, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppiTranslation, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, out bool pvbTransformOriginal);
        
        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction AlignmentAction {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
