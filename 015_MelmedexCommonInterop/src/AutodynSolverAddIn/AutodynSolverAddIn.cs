/*
 * Declares interop layouts and a COM class for exchanging expressions, unit strings and solver
 * identity with unmanaged code. The three structs hold their text in fixed-size char buffers
 * declared inline, so each struct has a fixed marshaled size whatever text it carries. Each struct
 * also has an integer array or set of int fields whose count matches its number of char buffers.
 * The proxy class has no managed bodies: COM interop routes Name, Solver and CheckSolverValidity
 * by dispatch IDs 1 to 3. The closing enum gives fixed numbers 0 to 4 to material variable
 * categories.
 */
namespace Melmedex.Common.Interop.AutodynSolverAddIn
{
    /// <summary>
    /// Holds six 1024-element char buffers and six 30-element char buffers, then a 12-element int
    /// array. Every array must be allocated before the struct is marshaled, because each is copied
    /// as an inline block of fixed length.
    /// </summary>
    public struct expressionstruct
    {
        /// <summary>
        /// ByValArray with SizeConst embeds the buffer directly in the marshaled struct instead of
        /// passing a pointer. Create this array with exactly 1024 elements, because the marshaler
        /// rejects an embedded array whose length does not match the declared size. Text longer
        /// than 1024 chars cannot fit.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONX;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONY;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONZ;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONRX;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONRY;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTIONRZ;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSX;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSY;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSZ;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSRX;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSRY;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CSOLVERUNITSRZ;

        /// <summary>
        /// Has twelve entries, the same number as the char buffers declared above it (six of 1024
        /// and six of 30).
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)]
        public int[] STRLENS;
    }

    /// <summary>
    /// Holds two 1024-element and two 30-element inline char buffers, followed by four plain int
    /// fields laid out in declaration order.
    /// </summary>
    public struct expressionEval
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] exp;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] cat;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] units;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] sunits;

        /// <summary>
        /// Four int fields follow, the same count as the four char buffers above. Because they are
        /// not arrays, they need no allocation before marshaling.
        /// </summary>
        public int size1;

        public int size2;

        public int size3;

        public int size4;
    }

    /// <summary>
    /// Holds one 1024-element buffer and two 30-element buffers, plus a three-slot int array.
    /// </summary>
    public struct thickExpStruct
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] CFUNCTION;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CFUNCTIONUNITS;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] CINDUNITS;

        /// <summary>
        /// Has three entries, matching the three char buffers in this struct.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] STRLENS;
    }

    /// <summary>
    /// ComImport with this Guid makes `new` activate the COM class registered under this CLSID
    /// instead of running managed construction.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1BE43159-0054-4B2F-9699-C04BAFD95563")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AutodynSolverProxyClass : IAutodynSolverProxy
    {

        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Solver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The validity result comes back through the ref bool instead of a return value. C#
        /// requires the caller to assign the variable before passing it, and the COM call can
        /// overwrite it. The two enum arguments are passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void CheckSolverValidity(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, ref bool vbIsValid);
    }

    /// <summary>
    /// Members carry explicit values 0 to 4. Keep these numbers unchanged, because an enum crosses
    /// interop as its integer value.
    /// </summary>
    public enum enumMatVarType
    {
        eMatVarType_EOS = 0,
        eMatVarType_STR = 1,
        eMatVarType_FAI = 2,
        eMatVarType_CRK = 3,
        eMatVarType_STO = 4,
    }
}
