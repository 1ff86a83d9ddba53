/*
 * Checks a solver against a physics type and an analysis type, writing the answer into the
 * caller's ref bool instead of returning it.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("2fc1629a-19ba-4f51-a35a-97d6197dccf2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolverValidation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckSolverValidity(DSPhysicsType ePhysicsType, DSSimulationType eAnalysisType, ref bool vbIsValid);
    }
}
