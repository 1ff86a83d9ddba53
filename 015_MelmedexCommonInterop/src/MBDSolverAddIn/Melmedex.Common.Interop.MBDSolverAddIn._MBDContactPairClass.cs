/*
 * Declares the COM wrapper for a contact pair between two bodies, held entirely as readable and
 * writable properties: id, name, contact type, both body ids, restitution, friction coefficient,
 * detection mode and region type. No methods are declared, so the object only carries values, and
 * each access is an extern call forwarded through IMBDContactPair.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("2931b616-be85-4380-b199-3a8ff72ea9f9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDContactPairClass : object, IMBDContactPair
    {
        
        // Properties
        [DispId(1)]
        public virtual extern uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(2)]
        public virtual extern string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        public virtual extern MBDContactType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        /// <summary>
        /// Body1Id and Body2Id are independent properties, and nothing in this wrapper checks that
        /// they differ or refer to existing bodies.
        /// </summary>
        [DispId(4)]
        public virtual extern uint Body1Id { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(5)]
        public virtual extern uint Body2Id { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        /// <summary>
        /// Restitution and FrictionCoefficient are plain doubles with no range enforced here.
        /// </summary>
        [DispId(6)]
        public virtual extern double Restitution { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(7)]
        public virtual extern double FrictionCoefficient { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        /// <summary>
        /// The property shares its name with its enum type, which C# allows. Inside this class the
        /// name resolves to the property where a value is expected and to the type where a type is
        /// expected.
        /// </summary>
        [DispId(8)]
        public virtual extern RBDContactDetection RBDContactDetection { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(9)]
        public virtual extern MBDContactRegionType MBDContactRegionType { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    }
}
