/*
 * Declares a dual COM interface for a native linear-equation-solver setting. Type is a read/write
 * enum, and Name and MELMEDEXName are read-only BSTR strings. get_NameForType and
 * get_MELMEDEXNameForType take an _eLinearEquationSolver argument, so they are parameterized
 * getters written as methods.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1ad43885-4f08-4058-ae81-95f66754f5eb")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFELinearEquationSolver
    {
        /// <summary>
        /// There is no setter, so managed code cannot assign Name directly.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string MELMEDEXName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        _eLinearEquationSolver Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            // Setting Type is the only way to change what Name and MELMEDEXName return.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// Although the parameter is named newVal, it is only an input to a getter and is passed by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        string get_NameForType([In] _eLinearEquationSolver newVal);
        /// <summary>
        /// This is the parameterized counterpart of MELMEDEXName, returned as a BSTR and converted
        /// to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MELMEDEXNameForType([In] _eLinearEquationSolver newVal);
    }
}
