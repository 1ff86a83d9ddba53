/*
 * Declares a managed view of a native COM dual interface for rigid transforms keyed by a source
 * string. Initialize takes a ModelAssemblyAlignmentAction, and the AlignmentAction getter returns
 * one. AddTransform takes a source string, two IAnsDoubleColl collections, a bool and a
 * ModelAssemblerTransformType. GetTransform takes a source string and returns the same four values
 * through out parameters. Sources returns an IAnsBSTRColl.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("f388a964-a646-4b8b-a570-654263b56216")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSModelAssemblyUpdateRigidTransformsEventArgs
    {

        /// <summary>
        /// Sources is read-only here and returns an interface pointer to the COM collection,
        /// wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Sources
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;

		}
        

		
        /// <summary>
        /// The alignment action crosses as the integer value of ModelAssemblyAlignmentAction, so
        /// managed and native enum values have to agree.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize([System.Runtime.InteropServices.In]  Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction alignmentAction);

        /// <summary>
        /// Translation and rotation are passed as IAnsDoubleColl interface pointers, so the native
        /// side gets references to the caller's collections, not copies of their numbers.
        /// vbTransformOriginal crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTransform([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSource, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piTranslation, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, [System.Runtime.InteropServices.In] bool vbTransformOriginal, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.ModelAssembly.ModelAssemblerTransformType transformType);

        /// <summary>
        /// The four results come back through out parameters that the runtime fills after the
        /// native call returns, and the two collections arrive wrapped. On a failing HRESULT an
        /// exception is thrown instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTransform([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSource, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppiTranslation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, out bool pvbTransformOriginal, out Melmedex.Common.Interop.ModelAssembly.ModelAssemblerTransformType pTransformType);

        /// <summary>
        /// AlignmentAction has only a getter, and Initialize is the one member of this interface
        /// that takes an alignment action.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction AlignmentAction
        {
			[System.Runtime.InteropServices.DispId(5)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	}
}
