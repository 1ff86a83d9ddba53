/*
 * Wraps a native cross-field computation. Initialize hands in node coordinates and face indices
 * with their counts, Execute returns a CROSSFIELDRETURN_TYPE, and the Get methods read results
 * back. Vtable order must match the native interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("d7c7c758-8190-434e-824c-3f9d28bd30e1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICrossFieldService
    {
        /// <summary>
        /// pdNodes and piFaces arrive natively as pointers, so the arrays behind them must be as
        /// long as the native code reads for numNodes and numFaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize(int numNodes, ref double pdNodes, int numFaces, ref uint piFaces);

        /// <summary>
        /// The result travels by ref, so the caller's variable is overwritten with the native
        /// status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Execute(ref CROSSFIELDRETURN_TYPE _value);

        /// <summary>
        /// crosses is a raw address passed by value, so results can land only in memory the caller
        /// already has at it. piNumberNodes goes both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetCrossField(ref int piNumberNodes, IntPtr crosses);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetConstraintTypes(ref int numNodes, ref int numConstraints, IntPtr piConstraintTypes);

        /// <summary>
        /// xyz is a pointer to the caller's doubles. The three IntPtr outputs follow the same
        /// caller-memory rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetCFatXYZ(ref double xyz, IntPtr CFx, IntPtr CFy, IntPtr CFz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetSingularities(ref int piNumberSingularities, IntPtr piSingularitiesIndices, IntPtr piSingularitiyTypes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDirichletEnergy(ref double pdDirichletEnergy);
    }
}
