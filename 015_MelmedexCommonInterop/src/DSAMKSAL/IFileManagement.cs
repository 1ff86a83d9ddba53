/*
 * Reports file lists as IDispatch objects through two argument-free properties and two get_
 * methods. The methods take the physics type, simulation type and future intent. Those accessors
 * appear as plain methods with an out parameter because a C# property cannot take arguments.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("5228124a-3363-4663-bbfd-e90af2191e5a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileManagement
    {
        object AllPossibleFiles
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Properties and methods alternate here, and each getter or method takes the next vtable
        /// slot in order, so moving one shifts every later call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_PrerequisiteFiles(DSPhysicsType ePhysicsType, DSSimulationType eAnalysisType, DSFutureIntentType eFutureIntent, [MarshalAs(UnmanagedType.IDispatch)] out object pIAnsBSTRCollectionDisp);

        object AllInputFiles
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_AllOutputFilesToRetain(DSPhysicsType ePhysicsType, DSSimulationType eAnalysisType, DSFutureIntentType eFutureIntent, [MarshalAs(UnmanagedType.IDispatch)] out object pIAnsBSTRCollectionDisp);
    }
}
