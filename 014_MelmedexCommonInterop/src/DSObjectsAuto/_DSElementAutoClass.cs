/*
 * Declares a COM-imported class for IDSElementAuto that reads three ints from the COM object: the
 * node count, its own index, and the node index at a given position. All three are read through
 * extern InternalCall members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4cadca8a-8103-434b-8818-9b2b6740c0f1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSElementAutoClass : IDSElementAuto
    {
        /// <summary>
        /// get_NodeIndex is a method with an argument rather than a property, at DispId 1. The int
        /// argument has no In attribute, but as a value type it is passed in by value either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int get_NodeIndex(int index);
        /// <summary>
        /// NumNodes and Index are get-only, so neither can be assigned from managed code through
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int NumNodes
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Index
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
    }
}
