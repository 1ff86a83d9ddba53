/*
 * Exposes one use of an edge within a loop through a dual COM interface. From it a caller reaches
 * the edge and the loop, the partner use, the next and previous uses, two orientation values and
 * the owning bodies. Every member is a read-only getter, and each read is a separate call into
 * COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The getters' declaration order sets their vtable slots under ComImport, so it has to keep
    /// matching the COM definition even where the DispIds would allow another order.
    /// </summary>
    [Guid("f73fda7f-5985-4f5e-bb73-240548c178f5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IABrEdgeUse
    {
        // Edge is [read-only]
        [DispId(0x00000001)]
        IABrEdge Edge
        {
            [DispId(0x00000001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Loop is [read-only]
        [DispId(0x00000002)]
        IABrLoop Loop
        {
            [DispId(0x00000002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Partner is [read-only]
        [DispId(0x00000003)]
        IABrEdgeUse Partner
        {
            [DispId(0x00000003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Next is [read-only]
        [DispId(0x00000004)]
        IABrEdgeUse Next
        {
            // Following Next or Previous step by step walks from use to use, and each step costs
            // one more COM call.
            [DispId(0x00000004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Previous is [read-only]
        [DispId(0x00000005)]
        IABrEdgeUse Previous
        {
            [DispId(0x00000005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // IsOpposedToEdge is [read-only]
        [DispId(0x00000006)]
        int IsOpposedToEdge
        {
            // Both orientation values come back as plain int with no bool marshaling, so the
            // caller decides how to turn them into a flag.
            [DispId(0x00000006)]
            get;
        }

        // IsParamReversed is [read-only]
        [DispId(0x00000007)]
        int IsParamReversed
        {
            [DispId(0x00000007)]
            get;
        }

        // OwnerBodies is [read-only]
        [DispId(0x00000008)]
        IABrSurfaceBodyColl OwnerBodies
        {
            [DispId(0x00000008)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
