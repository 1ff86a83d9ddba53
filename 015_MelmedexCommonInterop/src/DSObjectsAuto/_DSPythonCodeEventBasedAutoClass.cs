/*
 * Wraps a second creatable COM class, with its own GUID, that implements
 * IDSPythonCodeEventBasedAuto. Its three read-write properties are extern stubs that the runtime
 * forwards to the created COM object, and two of them use types from the imported DSObjectTypes
 * namespace.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("037B735C-F4CB-41F6-A7A2-3D4C5CCEF669")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSPythonCodeEventBasedAutoClass : IDSPythonCodeEventBasedAuto
    {
        /// <summary>
        /// SolverTarget and TargetCallback carry no MarshalAs, so the default marshaling of their
        /// declared types decides how they cross to COM.
        /// </summary>
        [DispId(200)]
        public virtual extern DSCommandEditorTarget SolverTarget
        {
            [DispId(200)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(200)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(201)]
        public virtual extern DSPythonCodeTargetCallback TargetCallback
        {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The getter and the setter both use DispId 202, the number late-bound callers use for
        /// this flag.
        /// </summary>
        [DispId(202)]
        public virtual extern bool Suppressed
        {
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
