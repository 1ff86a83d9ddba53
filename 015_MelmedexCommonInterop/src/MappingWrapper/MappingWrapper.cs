/*
 * Declares the COM interface of a mapping manager, along with enums of named integer codes for
 * alignment nodes, memory clearing, value conversions, diagnostics keys, file formats and
 * file-info keys. The manager hands out IAnsMappingSystem objects through CreateSystem, and Map
 * and Interpolate each take such a system back as their argument.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// For a ComImport interface the runtime binds members to vtable slots by declaration order, so
    /// reordering or inserting members changes which native method each call reaches;
    /// InterfaceIsDual also permits IDispatch access.
    /// </summary>
    [Guid("3a6f8d23-bf31-43c7-b9f8-c5e8b059949a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAnsMappingManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMappingSystem CreateSystem();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Map([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMappingSystem pSystem);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Interpolate([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMappingSystem pSystem);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In()] [MarshalAs(UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// UnitsDirectory has only a setter, so the value it is given cannot be read back through
        /// this interface.
        /// </summary>
        string UnitsDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMappingValidationSettings CreateValidationSettings();
    }
    
    /// <summary>
    /// Explicit values fix each member's number regardless of declaration order; the four members
    /// run 0 through 3.
    /// </summary>
    public enum AlignmentNodeType
    {
        
        FrontBottom = 0,
        
        RearBottom = 1,
        
        RearTop = 2,
        
        FrontTop = 3,
    }
    
    /// <summary>
    /// Members 1, 2 and 4 are separate bits, and AllMemory is 3, which equals SourceMeshMemory |
    /// TargetMeshMemory and so excludes TargetMeshValuesOnly (4); no member has value 0, so
    /// default(ClearTypes) names nothing.
    /// </summary>
    public enum ClearTypes
    {
        
        SourceMeshMemory = 1,
        
        TargetMeshMemory = 2,
        
        TargetMeshValuesOnly = 4,
        
        AllMemory = 3,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(ConversionOptions), which is 0, matches no member; these
    /// values are sequential codes, not combinable bits.
    /// </summary>
    public enum ConversionOptions
    {
        
        ElementValueToNodal = 1,
        
        NodalValueToElement = 2,
        
        NodalToElementAverage = 3,
        
        NodalToElementShape = 4,
        
        ElementNodalToNodalAverage = 5,
    }
    
    public enum DiagnosticsKey
    {
        
        UnmappedNodeIds = 0,
        
        MappedNodeIds = 1,
        
        OutsideNodeIds = 2,
    }
    
    /// <summary>
    /// UnknownFileFormat is 0, so an unset FileFormatTypes value defaults to it.
    /// </summary>
    public enum FileFormatTypes
    {
        
        UnknownFileFormat = 0,
        
        CDBFormat = 1,
        
        CFDPostFormat = 2,
        
        DelimitedFormat = 3,
        
        UserDefinedFormat = 4,
        
        MappingXMLFormat = 5,
        
        CondPlusInfoFormat = 6,
        
        BoolPlusInfoFormat = 7,
        
        ODBPlusPlusFormat = 8,
        
        CadenceBRDFormat = 9,
        
        CadenceMCMFormat = 10,
        
        CadenceSIPFormat = 11,
        
        PrirezaNeutralFormat = 12,
        
        EDBFormat = 13,
        
        AqwaHydroDatabaseFormat = 14,
    }
    
    public enum FileInfoKey
    {
        
        LocationForFiles = 0,
        
        DiagnosticFileName = 1,
        
        ProgressFileName = 2,
        
        ExternalDataXMLFileName = 3,
        
        MappingASCIIDataFile = 4,
        
        MappingXMLDataFile = 5,
        
        MappingCDBDataFile = 6,
    }
}
