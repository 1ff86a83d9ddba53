using System;

using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Serialization options for geometry embedded in a OblaLio document
    /// </summary>
    public class GeometrySerializationOptions
    {
        /// <summary>
        /// All three fields are set only in the constructors, so an instance never changes after
        /// construction.
        /// </summary>
        private readonly ModelerImplementation type;
        private readonly IModelerVersion saveVersion;
        private readonly ExportMultipleModelerBodiesDelegate exporter;

        /// <summary>
        /// Client provided options for modeler type, version and exporter
        /// </summary>
        public GeometrySerializationOptions(ModelerImplementation type, IModelerVersion saveVersion, ExportMultipleModelerBodiesDelegate exporter)
        {
            this.type = type;
            this.saveVersion = saveVersion;
            this.exporter = exporter;
        }

        /// <summary>
        /// Parameterless constructor uses current modeler options
        /// </summary>
        public GeometrySerializationOptions()
        {
            // Reads the active modeler once; the stored type and version reference stay as they
            // were even if the default modeler changes later.
            var modeler = DefaultModeler.Modeler;
            type = modeler.Type;
            saveVersion = modeler.Version;
            exporter = null;
        }

        /// <summary>
        /// modeler type in the output file
        /// </summary>
        public ModelerImplementation Type => type;

        /// <summary>
        /// modeler version used for saving
        /// </summary>
        public IModelerVersion SaveVersion => saveVersion;

        /// <summary>
        /// delegate used for multithreaded exporting
        /// </summary>
        public ExportMultipleModelerBodiesDelegate Exporter => exporter;
    }
}
