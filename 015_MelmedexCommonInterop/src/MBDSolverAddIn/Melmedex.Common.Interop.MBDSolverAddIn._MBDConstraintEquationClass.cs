/*
 * Declares the COM wrapper for a constraint equation, forwarded through IMBDConstraintEquation.
 * Each AddTerm call supplies a term index, a joint id, a degree of freedom and a coefficient.
 * SetNumberOfTerms, SetConstant and SetMotionType set the remaining values.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("77cb0032-d833-4828-b340-f589fdd24898")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDConstraintEquationClass : object, IMBDConstraintEquation
    {
        
        // Methods
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTerm([In()] int iTerm, [In()] uint iJointId, [In()] uint iDof, [In()] double dCoef);

        /// <summary>
        /// The term count is a uint while AddTerm takes its index as an int, so cast when looping
        /// up to the count.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNumberOfTerms([In()] uint nTerm);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConstant([In()] double dConst);

        /// <summary>
        /// MotionType is a plain int rather than an enum, so the compiler does not restrict the
        /// values passed.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMotionType([In()] int MotionType);
        
        // Properties
        [DispId(1)]
        public virtual extern uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(2)]
        public virtual extern string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
