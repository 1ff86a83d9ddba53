
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    public interface IPmAssembly
    {
        /// <summary>
        /// The full path of the CAD file the assembly was attached from, as on IPmPart.
        /// </summary>
        string CADFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        IPmParameterColl Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IPmPreferenceObject PreferenceObject { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The assembly's parts; bRecursive is an int flag, as EnumParts takes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmPartColl get_Parts([In] int bRecursive);
        /// <summary>
        /// The assembly's name, as on IPmPart.
        /// </summary>
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Every attribute of class eAttriType on the assembly with the given name, as on IPmPart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_AttributesByName([In] Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType eAttriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// The assembly's entity state, as on IPmPart.
        /// </summary>
        Melmedex.Common.Interop.DSPartMgrTypes.eEntityState EntityState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The assembly's sub-assemblies; bRecursive is an int flag, as get_Parts takes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAssemblyColl get_Assemblies([In] int bRecursive);
        /// <summary>
        /// The CAD system the assembly comes from, as on IPmPart.
        /// </summary>
        string CADSource { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Adds a parameter to the assembly, as on IPmPart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddParameter([In] [MarshalAs(UnmanagedType.Interface)] IPmParameter piParam);
        /// <summary>
        /// Creates an attribute of class eAttriType named bsName on the assembly itself and gives it
        /// back through ppiAttri.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateAndAddAttribute([In] Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType eAttriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [MarshalAs(UnmanagedType.Interface)] out IPmAttribute ppiAttri);
        /// <summary>
        /// Sets the assembly's reference key (uiKeySize bytes), as on IPmPart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefKey([In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);
        /// <summary>
        /// The ids of the assembly's parts, as the block modeler asks for them (091 HexaBlocking); the flag says
        /// which parts (GeomOutpuFlag), 1 all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.AnsUINTColl GetPartIds([In] int flag);
    }
}
