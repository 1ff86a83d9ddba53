/*
 * Declares two COM interfaces for walking boundary-representation topology on the native side.
 * IAnsConfigurationUpdaterCOM returns an entity's vertices, faces and owner bodies through out
 * parameters. It exposes a face's edge loops and a volume's shells by a count call followed by
 * per-index fetches. Each fetched loop or shell comes back as an
 * IAnsConfigurationUpdaterFrameInfoCOM, which reports its frame classification, senses and
 * entities. Methods bind to vtable slots by declaration order, so members must not be reordered or
 * inserted.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace WelsaFen.Engine.COM
{

    [Guid("f7f47bde-5554-47b2-ac92-4abfb53291c5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsConfigurationUpdaterCOM
    {
        void GetEdgeVertices([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge,
                             [Out, MarshalAs(UnmanagedType.Interface)] out ReferenceManager.COM.IMelvirenModelerReferenceCollCOM vertices);

        void GetEdgeFaces([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge,
                          [Out, MarshalAs(UnmanagedType.Interface)] out ReferenceManager.COM.IMelvirenModelerReferenceCollCOM faces);

        void GetEntityOwnerBodies([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology,
                                  [Out, MarshalAs(UnmanagedType.Interface)] out ReferenceManager.COM.IMelvirenModelerReferenceCollCOM bodies);

        /// <summary>
        /// The count it returns tells the caller how many loops to fetch with GetFaceEdgeLoop for
        /// the same face; GetNumVolumeShells and GetVolumeShell follow the same count-then-fetch
        /// pattern.
        /// </summary>
        void GetNumFaceEdgeLoops([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                                 out uint numFaceLoops);

        void GetFaceEdgeLoop([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                             [In] uint index, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsConfigurationUpdaterFrameInfoCOM loopsInfo);

        void GetNumVolumeShells([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM volume, 
                                out uint numVolumeShells);

        void GetVolumeShell([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM volume,
                            [In] uint index, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsConfigurationUpdaterFrameInfoCOM shellInfo);

        /// <summary>
        /// SizeParamIndex counts parameters from zero with topology included, so index 2 is
        /// intArraySize and index 4 is doubleArraySize. If the native side reports intArraySize =
        /// 5, the marshaler builds a managed Int32[5] from the returned buffer, and doubleArray is
        /// sized the same way from doubleArraySize.
        /// </summary>
        void GetGeomDetails([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology, out eABrTopoType topoType,
                            out uint intArraySize, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] out Int32[] intArray,
                            out uint doubleArraySize, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] out Double[] doubleArray,
                            [Out, MarshalAs(UnmanagedType.Interface)] out IABrEvaluator evaluator);

        void GetMassProperty([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM volume, out double massProperty);

        [return: MarshalAs(UnmanagedType.I4)]
        eABrTopoType GetBodyType([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM volume);
    }


    [Guid("83bcd7c1-33be-453e-87a9-4d00e4571db6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsConfigurationUpdaterFrameInfoCOM
    {
        void GetFrameClassification(out eABrFrameClass eClass);

        /// <summary>
        /// Both collections come back from one native call, each through its own out parameter as a
        /// separate interface pointer.
        /// </summary>
        void GetEntityInfo([Out, MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl senses,
                           [Out, MarshalAs(UnmanagedType.Interface)] out ReferenceManager.COM.IMelvirenModelerReferenceCollCOM entities);
    }

}
