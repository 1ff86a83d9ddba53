/*
 * Declares a COM interface that reads a native body interaction. It covers suppression, how the
 * geometry is defined, the component selection, the contact type, friction values and
 * bonded-contact limits. Every member is a getter that writes into an [In, Out] ref argument, so
 * callers initialise each variable before the call. The member order fixes the vtable slots after
 * IUnknown and must not change.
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
    [Guid("769de8ac-2f96-4433-be9e-f12502e282ea")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBodyInteraction
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed([In] [Out] ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy([In] [Out] ref DSGeometryDefineByType eGeomDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection([In] [Out] ref uint compSelId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactType([In] [Out] ref DSContactType eContactType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStaticFrictionCoefficient([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDynamicFrictionCoefficient([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDecayFrictionConstant([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBondedMaximumOffset([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBondedBreakable([In] [Out] ref DSBondedBreakable pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalForceLimit([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalForceExponent([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShearForceLimit([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShearForceExponent([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalStressLimit([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalStressExponent([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShearStressLimit([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShearStressExponent([In] [Out] ref double pVal);
    }
}
