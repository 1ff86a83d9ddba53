/*
 * Wraps a COM class with three extern methods: two take a step number and one takes a count. The
 * runtime sends each call to the COM object, and this class does no checking of its own.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("edbb57c2-7442-4658-afa9-49da23238918")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAELoadStepClass : ICAELoadStep
    {
        /// <summary>
        /// The managed side enforces no call order between these methods, so any order the COM
        /// object needs rests with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void putLoadStepStatus([In] uint stepNum, [In] bool val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getLoadStepStatus([In] uint stepNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void putNumberOfSteps([In] uint numSteps);
    }
}
