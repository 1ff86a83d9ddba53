/*
 * Exposes an unmanaged COM object's criteria, alert value, current value and pass/fail result to
 * managed code. Values come back through ref parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Methods are called by vtable slot, so their declared order must match the native interface.
    /// </summary>
    [Guid("c07dc27f-08b6-4904-a369-eceb6385fd4e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSAlert
    {
        void getCriteria(ref Melmedex.Common.Interop.DSObjectTypes.DSMinMax pVal);
        void putCriteria(Melmedex.Common.Interop.DSObjectTypes.DSMinMax newVal);
        void getAlertValue(ref double pVal);
        void putAlertValue(double newVal);
        void getCurrentValue(ref double pVal);
        void getResult(ref Melmedex.Common.Interop.DSObjectTypes.DSPassFailResult pVal);
        void getDispalyResultId(ref int pDsid);
    }
}
