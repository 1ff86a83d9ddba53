/*
 * An IUnknown-based COM interface that fills itself through fillFromFile and then answers queries
 * about coordinate systems, sections and layers. fillFromFile takes no input and returns nothing.
 * The int counts from getNumberOfCoordSys, getNumberOfSections and getNumberOfLayers pair with the
 * index parameters of the other getters, and several of those getters also take an int unitSystem.
 * No member carries a DispId, so calls rely only on vtable order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f5a525b3-24e1-495e-8055-ba798caf7faf")]
    public interface ICAEExternalEnhancedModelRep
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void fillFromFile();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getNumberOfCoordSys();

        /// <summary>
        /// Hidden from IntelliSense. pCoordSys is an IntPtr passed by value, so a result can reach
        /// the caller only through memory the pointer already addresses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getCoordSys([In] int index, [In] int unitSystem, [Out] IntPtr pCoordSys);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getNumberOfSections();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getOffset([In] int sectionIndex, [In] int unitSystem);

        /// <summary>
        /// This follows the same IntPtr pattern as getCoordSys. The int return value is separate
        /// from whatever is written through ppElementIds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        int getElementIds([In] int sectionIndex, [Out] IntPtr ppElementIds);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        int getElementCoordSysIndices([In] int sectionIndex, [Out] IntPtr ppCoordSysIndices);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getNumberOfLayers([In] int sectionIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getMaterialGUID([In] int sectionIndex, [In] int layerIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getThickness([In] int sectionIndex, [In] int layerIndex, [In] int unitSystem);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double getAngle([In] int sectionIndex, [In] int layerIndex, [In] int unitSystem);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getCoordSysScope([In] int index);

        /// <summary>
        /// bsName is copied into a BSTR. pNPlyPieces is a true out parameter, while ppPlyPieces is
        /// passed by value like the other IntPtr arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getAnalysisPlyData([MarshalAs(UnmanagedType.BStr), In] string bsName, out int pNPlyPieces, [Out] IntPtr ppPlyPieces);
    }
}
