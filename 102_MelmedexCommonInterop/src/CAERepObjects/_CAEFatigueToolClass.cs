/*
 * Wraps a COM fatigue tool. Three count methods and getResults run on the same COM instance, so a
 * count and a later getResults call see that object's state between calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a7191b77-79f7-421f-8755-3928c114ef93")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFatigueToolClass : ICAEFatigueTool
    {
        /// <summary>
        /// piVector is passed in as a COM interface pointer for the COM call to use. The uint
        /// result is whatever that call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint getResults([In] bool bContours, [In][MarshalAs(UnmanagedType.Interface)] ICAEVector piVector);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int getNumContourResults();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int getNumChartResults();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int getNumResults();
    }
}
