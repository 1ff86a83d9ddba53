/*
 * Pushes replacement geometry and facet data into a native object through four vtable calls. Each
 * call takes flat arrays passed by reference to their first element, together with explicit
 * counts. The IsoTopologic variants follow the same pattern, and UpdateIsoTopologicGeometry also
 * takes a normals buffer that UpdateGeometry lacks.
 */
using Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;


using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep
    {
    /// <summary>
    /// The members carry DispIds, but the interface is IUnknown-only, so calls bind by vtable order
    /// and the DispIds take no part.
    /// </summary>
    [ComImport, Guid("aa19a826-658b-44c3-8eca-756b99543763"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrUpdate
        {
        /// <summary>
        /// intSize and dblSize are the only lengths the native side receives for iArray and dArray;
        /// pass ref ints[0] and ref doubles[0] from arrays at least that long.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateGeometry([In]  eABrTopoType eType, [In]  int intSize, [In]  ref int iArray, [In]  int dblSize, [In]  ref double dArray);
        
        
        /// <summary>
        /// pPoints and pNormals are governed by the single pointSize count, and pNormals has no
        /// count parameter of its own.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateFacets([In]  int indexSize, [In]  ref int indexArray, [In]  int pointSize, [In]  ref double pPoints, [In]  ref double pNormals);
        
        
        /// <summary>
        /// Same layout as UpdateGeometry, with an extra pNormals buffer that has no separate count.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateIsoTopologicGeometry([In]  eABrTopoType eType, [In]  int intSize, [In]  ref int iArray, [In]  int dblSize, [In]  ref double dArray, [In]  ref double pNormals);
        
        
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateIsoTopologicFacets([In]  int indexSize, [In]  ref int indexArray, [In]  int pointSize, [In]  ref double pPoints, [In]  ref double pNormals);
        
        
        }
    }
