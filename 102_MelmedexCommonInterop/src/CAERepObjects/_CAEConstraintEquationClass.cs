/*
 * Wraps a COM class with one method that returns a vector interface and a double Constant property
 * with a getter and setter, all forwarded by the runtime.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("86281402-c7ce-4475-adad-bcd2c716a858")]
	[ComImport]
    public class _CAEConstraintEquationClass : ICAEConstraintEquation
	{
			/// <summary>
			/// The result is passed as a COM interface pointer, so the caller receives it typed as
			/// ICAEVector.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		    [return: MarshalAs(UnmanagedType.Interface)]
			public virtual extern ICAEVector getDOFTerms();

        public virtual extern double Constant
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
	}
}
