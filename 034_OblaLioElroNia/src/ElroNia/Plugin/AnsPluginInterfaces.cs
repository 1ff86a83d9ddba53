using System.Collections.Generic;

namespace ElroNia.Plugin
{
    /// <summary>
    /// The values are ints starting at zero in declaration order, so inserting a member shifts the
    /// numbers of those after it.
    /// </summary>
    public enum eExportFormat : int
    {
        AMMFormat,
        MSHFormat,
        MMDOCFormat,
        // The formats CyroTra's plugin manager (035) asks a modeling plugin for, after the three above:
        // FMD (its default), the workbench's data stream (WBDSTR) and CDB.
        FMD,
        WBDSTR,
        CDB,
        // The modeling plugin's spellings (144 ModelingPlugin): the native .amm format, the extra .msh
        // format and the modeling mesh document .mmdoc.
        Melmedex = AMMFormat,
        Extra = MSHFormat,
        ModelingMeshDoc = MMDOCFormat
    };
    public interface IModelingPluginManager
    {
        void RegisterPlugin(IModelingPlugin plugin);
    }

    public interface IModelingPlugin
    {
        ulong ProcessId { get; }

        string ActiveDocumentName { get; }

        /// <summary>
        /// The format argument selects the file type written to exportFilePath; the parameters
        /// dictionary is passed through as given.
        /// </summary>
        void Export(string documentName, Dictionary<string, object> parameters, string exportFilePath, eExportFormat format);

        bool IsActiveMeshModelingDocument();

        bool IsMeshModelingDocument(string documentName);
    }
}
