/*
 * Declares a COM interface over a native result object that holds indexed sets of doubles.
 * Alongside the sets it keeps a mesh number for each set, set-level information, a geometry type
 * and column-wise minimum and maximum lookups. Most outputs come back through [In, Out] ref
 * parameters, which C# requires the caller to assign before the call. The method order fixes the
 * vtable layout after IUnknown, and a failing HRESULT becomes an exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsElem;
using Melmedex.Common.Interop.CAERepObjects;
using Melmedex.Common.Interop.CommonObjects;
using Melmedex.Common.Interop.CoreDSOptObjects;
using Melmedex.Common.Interop.DSAPLICore;
using Melmedex.Common.Interop.DSMesh;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSOpt;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.ResultGuts;
using Melmedex.common.interop.appcommunication;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("26ee23c8-04e2-47ab-aec3-37d3b50e9f71")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBaseResults
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSets([In] [Out] ref int num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSetInfo([In] DSSetInformation setInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSetInfo([Out] out DSSetInformation pSetInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSet([In] int index, [In] IntPtr _set);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSet([In] int index, [In] [Out] ref double _set);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMax([In] [Out] ref double num, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMin([In] [Out] ref double num, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxAndLoc([In] [Out] ref double num, [In] [Out] ref int index, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinAndLoc([In] [Out] ref double num, [In] [Out] ref int index, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMeshNum([In] int index, [In] int MeshNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshNum([In] int index, [In] [Out] ref int pMeshNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometryType([In] DSGeometryType gType);

        /// <summary>
        /// bResolve is a signed byte rather than a bool, so it crosses as exactly one byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void resolveValuesAtPhase([In] sbyte bResolve, [In] double dPhase);
    }
}
