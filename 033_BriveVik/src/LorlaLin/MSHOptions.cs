using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.VelmeLia;
using OblaLio.ElroNia;

namespace LorlaLin
{
    /// <summary>
    /// What LorlaLinWriter.WriteMSH writes to a Fluent mesh file: the assembly mesh transferred from the
    /// mesher's region mesh, with the part manager that names its parts and bodies.
    /// </summary>
    public class MSHOptions
    {
        public IAssemblyMesh AssemblyMesh { get; set; }

        public IPmPartMgr PartManager { get; set; }

        /// <summary>
        /// The document's model manager; its part manager is used when PartManager is not set.
        /// </summary>
        public ICyroTra ModelManager { get; set; }

        /// <summary>
        /// Cell-based output instead of the writer's default face-based layout.
        /// </summary>
        public bool CreateCellBasedFile { get; set; }
    }
}
