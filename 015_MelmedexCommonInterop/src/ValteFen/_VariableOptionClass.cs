/*
 * Binds a creatable COM variable-option class to .NET through extern InternalCall stubs, with
 * dispatch IDs 1 to 11 in order. Each call is forwarded to the COM object named by the Guid. Enum
 * values cross as integers, names as BSTRs, and other options or sub-options as interface
 * pointers. The four enum helpers map eMatlVarOption to a string and back, with a plain pair and a
 * locale pair.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("ab9e3da4-fda6-4461-ade0-5e2a8e2b05e8"), ClassInterface((short) 0), ComImport, TypeLibType((short) 2)]
    public class _VariableOptionClass : IVariableOption, IIOption
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern IVariableSubOptions SubOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Value holds an eMatlVarSubOption while Type holds an eMatlVarOption. Both are read-write
        /// under their own DispIds.
        /// </summary>
        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        /// <summary>
        /// The created sub-option comes back as an interface pointer that the runtime wraps.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVariableSubOption AddSubOption([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption eSubOptType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Clone([In, MarshalAs(UnmanagedType.Interface)] IVariableOption pOtherVarOpt);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption eVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption eVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// Unlike the variable class, this Equals returns its answer as bool. Because it takes
        /// IVariableOption, it overloads object.Equals rather than overriding it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IVariableOption pOtherInterface);
    }
}
