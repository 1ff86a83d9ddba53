/*
 * Declares the runtime-callable wrapper for a creatable COM class whose CLSID is the Guid. Calling
 * new activates the COM object, and each extern member forwards to its IAnsMappingManager
 * implementation. CreateSystem returns the IAnsMappingSystem that Map and Interpolate take, Remove
 * takes a string id, and CreateValidationSettings returns a validation settings object.
 * ClassInterface None means no class interface is generated, so callers go through
 * IAnsMappingManager.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MappingWrapper
{
    [
        ComImport,
        Guid("1bfab005-4de9-43b1-b93c-ea4ed03f7487"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        ClassInterface(ClassInterfaceType.None),
    ]
    public class _AnsMappingManagerClass : IAnsMappingManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMappingSystem CreateSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Map([In, MarshalAs(UnmanagedType.Interface)] IAnsMappingSystem pSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Interpolate([In, MarshalAs(UnmanagedType.Interface)] IAnsMappingSystem pSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string id);

        /// <summary>
        /// Only a setter is declared, so the directory can be assigned but never read back through
        /// this class.
        /// </summary>
        public virtual extern string UnitsDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMappingValidationSettings CreateValidationSettings();
    }
}
