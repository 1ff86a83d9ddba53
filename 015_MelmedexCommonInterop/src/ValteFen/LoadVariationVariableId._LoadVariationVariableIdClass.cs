/*
 * Wraps a COM object that holds a pair of values, an eLoadVariationVariableType Type and an
 * unsigned Index, both readable and writable. Each get and set is forwarded to the COM object
 * created under the class Guid, so the values live in that object rather than in managed fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    [Guid("a17f92ab-5ec3-438f-9f0c-7a9943147cd4")]
    [ClassInterface(ClassInterfaceType.None), ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _LoadVariationVariableIdClass : object, ILoadVariationVariableId
    {
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType Type
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Index is a uint, so assigning from an int needs a cast; in unchecked code a negative int
        /// such as -1 becomes 4294967295.
        /// </summary>
        [DispId(2)]
        public virtual extern uint Index
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
