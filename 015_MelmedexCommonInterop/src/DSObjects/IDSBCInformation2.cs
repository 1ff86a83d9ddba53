/*
 * Declares a COM interface through which managed code reads boundary-condition values for elements
 * and nodes and reaches the native boundary-condition objects. The interface derives from
 * IUnknown, so its methods fill the vtable slots after the three IUnknown methods in declaration
 * order, and reordering or removing one would make calls land on the wrong native method. None of
 * the methods is marked PreserveSig, so each returns an HRESULT natively and a failing one
 * surfaces as an exception.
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
    [Guid("085909bc-49d3-476e-afe4-8bfaccea13db")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBCInformation2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementValuesArray([In] uint nElems, [In] [Out] ref uint elementIds, [In] [Out] ref uint faceIds, [In] [Out] ref double values);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeValuesArray([In] uint nNodes, [In] [Out] ref uint nodeIds, [In] [Out] ref double values);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAllAnsBCs([MarshalAs(UnmanagedType.Interface)] [Out] out IAnsIDispColl ppIAnsBCColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] [In] object piLoadVarDisp, [MarshalAs(UnmanagedType.IDispatch)] [Out] out object pAnsBC, [Out] out AnsBCLVType pbcLVType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIsAnsBCCheckedForEnvironment([In] uint envId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pAnsBC, out bool pvbChecked);
    }
}
