/*
 * Reads and writes a load combination's coefficients and base load case indices by position, with
 * getNumBaseLoadCases giving the count; members keep native vtable order.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// COM interface of a load combination object.
    /// </summary>
    [ComImport]
    [Guid("183a411f-b982-40fd-9e76-633f5a75d33f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSLoadCombination
    {
        Int32 getNumBaseLoadCases();

        /// <summary>
        /// Failing HRESULTs raise exceptions.
        /// </summary>
        double getCoefficient([In]Int32 index);

        void setCoefficient([In]Int32 index, [In]double newVal);

        Int32 getBaseLoadCaseIndex([In]Int32 index);

        void setBaseLoadCaseIndex([In]Int32 index, [In]Int32 newVal);
    }
}
