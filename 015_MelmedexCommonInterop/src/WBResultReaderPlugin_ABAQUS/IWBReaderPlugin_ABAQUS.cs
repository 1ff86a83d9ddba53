using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.WBResultReaderPlugIn;

namespace Melmedex.Common.Interop.WBResultReaderPlugin_ABAQUS
{
    /// <summary>
    /// Interface IWBReaderPlugin_ABAQUS
    /// </summary>
    [Guid("212e5f67-ae48-4609-a7b4-9efda4929325")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBReaderPlugin_ABAQUS
    {

        /// <summary>
        /// Gets the element set names.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl elementSetNames
        {
            // Returns a COM string collection interface, not a managed array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Gets the element set ids.
        /// </summary>
        /// <param name="ElementSetName">Name of the element set.</param>
        /// <param name="ElementNumber">The element number.</param>
        /// <param name="ElementIds">The element ids.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_elementSetIds(
            [In] [MarshalAs(UnmanagedType.BStr)] string ElementSetName,  out System.Int32 ElementNumber,  [Out] IntPtr ElementIds
        );

        /// <summary>
        /// Gets the result code.
        /// </summary>
        /// <param name="resultType">Type of the result.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getResultCode(
            [In] System.Int32 resultType
        );

        /// <summary>
        /// Sets the vki result XML map mivaza addin.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void setVkiResultXmlMapMivazaAddin();

        /// <summary>
        /// Sets the is mivaza addin flag.
        /// </summary>
        /// <param name="val">The flag value.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void setIsMivazaAddin(
            [In] System.Int32  val
        );

        /// <summary>
        /// Gets the nodal results.
        /// </summary>
        /// <param name="nbNodes">The nb nodes.</param>
        /// <param name="nComp">The n comp.</param>
        /// <param name="nodeIds">The node ids.</param>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="pNodalResults">The p nodal results.</param>
        /// <param name="pNComp">The p n comp.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getNodalResults(
            [In] System.Int32 nbNodes,
            [In] System.Int32 nComp,
            [In] ref System.Int32  nodeIds,
            [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult  resultType,
            [Out] IntPtr pNodalResults,
            out System.Int32 pNComp
        );

        /// <summary>
        /// Gets the elemental results.
        /// </summary>
        /// <param name="nbElems">The nb elems.</param>
        /// <param name="nComp">The n comp.</param>
        /// <param name="maxNumNodes">The maximum number nodes.</param>
        /// <param name="elemIds">The elem ids.</param>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="pElementalResults">The p elemental results.</param>
        /// <param name="pNStr">The p n str value.</param>
        /// <param name="pNComp">The p n comp.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getElementalResults(
            [In] System.Int32 nbElems,
            [In] System.Int32 nComp,
            [In] System.Int32 maxNumNodes,
            [In] ref System.Int32  elemIds,
            [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult  resultType,
            [Out] IntPtr pElementalResults,
            out System.Int32 pNStr,
            out System.Int32 pNComp
        );
    }
}
