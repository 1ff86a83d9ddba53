/*
 * Declares a COM interface over a native body group. It exposes the group's part reference,
 * suppression and visibility flags, name, mass properties, principal axes, prototypes, mesh
 * read-only state, generated-part flags and an extra mesh id. Methods declared with a return type
 * map that value to the native out-and-retval parameter, while the HRESULT still turns into an
 * exception on failure. The slot order follows the declaration order after IUnknown.
 */
using System;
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
    [Guid("8be5ed63-888b-4987-b54e-a9e7d88f4012")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBodyGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPart([In] [Out] ref DSRefData pPartId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPart([In] DSRefData partId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed([In] [Out] ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isHidden([In] [Out] ref sbyte pbIsHidden);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([In] [MarshalAs(UnmanagedType.BStr)] string s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();

        /// <summary>
        /// The method takes nothing and returns nothing, so a caller sees only success or an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPartMassProperties();

        /// <summary>
        /// dMass must be a caller-allocated array of nine doubles, which the native side fills in
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPrincipalAxes([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 9)] [In] [Out] double[] dMass);

        /// <summary>
        /// Both mass getters take envId, so each result belongs to one environment and comes back
        /// directly as the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getMass([In] uint envId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double getMassMomentOfInertia([In] uint envId, [In] int comp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getPrototypes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsMeshReadOnly([In] [Out] ref sbyte pbIsMeshReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSpotWeldGeneratedPart([In] [Out] ref sbyte pbIsGeneratedPart);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsExtraMeshGeneratedPart([In] [Out] ref sbyte pbIsGeneratedPart);

        /// <summary>
        /// Unlike the flag checks above it, this getter returns its id directly, and setExtraMeshId
        /// writes the same uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getExtraMeshId();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setExtraMeshId([In] uint idVal);
    }
}
