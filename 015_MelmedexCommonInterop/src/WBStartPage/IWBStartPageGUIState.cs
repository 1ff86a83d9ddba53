/*
 * Declares a dual COM interface of capability queries, each returning a bool. There are Can-Do and
 * Can-View pairs for several feature areas, Can-Read checks for data formats, build-platform
 * checks and a license-change check. Every member is a parameterless method except
 * IsAppletInstalled, which takes an applet name as a BSTR. No member carries a DispId, and calls
 * go through vtable slots in declaration order. The order here must therefore match the COM
 * interface exactly, because a query in the wrong place would invoke a different check.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport()]
    [Guid("492A28A9-64B0-44D8-B1AD-172BD36D7581")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBStartPageGUIState
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoDS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewDS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoDX();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewDX();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoFEServices();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewFEServices();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoMelmedexGUI();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoAGP();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewAGP();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoAPDLApplet();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoDXVT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadNastran();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanChangeLicense();

        /// <summary>
        /// These two are separate queries; nothing in this interface ties one result to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsUNIXBuild();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsWindowsBuild();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadEngineeringData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoCFX();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewCFX();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadAbaqus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadSTL();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadMelmedexCDWRITE();

        /// <summary>
        /// Unlike the fixed checks around it, this one tests whichever applet name the caller
        /// passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAppletInstalled([In(), MarshalAs(UnmanagedType.BStr)] string bsAppName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewMBD();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoMBD();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanReadMelmedexResults();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoBetaFeature();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoAIEnv();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoBladeModeler();

    }
}
