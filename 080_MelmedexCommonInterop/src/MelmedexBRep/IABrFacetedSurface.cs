using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     BRepIFaceted Surface interface for Polyhedral data
    [Guid("90541bd9-3866-464a-889a-9fd786630288")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrFacetedSurface
    {
        // Summary:
        //     gets the sizes of needed arrays for data transfer between engine and ConsoleApp
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedSurfInfo(out int numIndices, out int numVertices, out int numTopoIds);
        //
        // Summary:
        //     Gets the pointer to memory, where data is stored from the specified DLL
        //
        // Parameters:
        //   numIndices:
        //     Specifies the on input allocated space for integers (indices) and on output
        //     the number of used elements
        //
        //   numVertices:
        //     Specifies the on input allocated space for doubles (vertices) and on output
        //     the number of used elements
        //
        //   pNumTopoIds:
        //     tells the client side, how much information of topoids are present in full
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedSurfData([In] int numIndices, [In] int numVertices, [In] int numTopos, out int pIndices, out double pVertices, out double pNormals, out uint pTopoIds, out int pNumTopoIds);
        //
        // Summary:
        //     Sets projection of tessellation to underlying geometry
        //
        // Parameters:
        //   bVal:
        //     TRUE or FALSE
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectToUnderlyingGeometry([In] int bVal);
        //
        // Summary:
        //     Gets if projection to underlying geometry is activated or not
        //
        // Parameters:
        //   pbVal:
        //     TRUE or FALSE
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProjectToUnderlyingGeometry(out int pbVal);
        //
        // Summary:
        //     Subdivision of tessellation loops
        //
        // Parameters:
        //   iNumSubdivision:
        //     Number of subdivision
        //
        //   dAngle:
        //     Angle
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SubdiviseLoops([In] int iNumSubdivision, [In] double dAngle);
    }
}
