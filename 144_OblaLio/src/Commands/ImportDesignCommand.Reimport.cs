using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Core.Design;
using OblaLio.Modeler;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Commands
{
    public partial class ImportDesignCommand
    {
        static readonly string[] modelerBodyExtensions = { ".x_b", ".x_t", ".sab", ".sat" };

        /// <summary>
        /// Before a re-import builds the assembly, the bodies of each part node are loaded into its
        /// container at the import scale (LoadPartBodies then uses them as they are), and the
        /// persistence data gives components, bodies, faces and edges the ids of the earlier
        /// import, keyed by the names its labeler gives. Face names are prefixed with the part
        /// name when there is more than one node. A brute-force import loads its bodies as
        /// lightweight and makes no nominal bodies, so it has no ids to keep; with
        /// dataArrayNeedsSurgery the first node takes the drawing's SAT data while the assembly is
        /// built, so it is not loaded here.
        /// </summary>
        void ProcessAssemblyDataForReimport(DocumentImportType documentImportType, string importedPartName, IList<TranUtil.DataArray> data, double scaleFactor, bool dataArrayNeedsSurgery)
        {
            if (documentImportType == DocumentImportType.BruteForce)
            {
                return;
            }

            IDocument document = this.importedPart.Context.Document;
            IModel model = DefaultModeler.Modeler.CreateModel();
            for (int i = 0; i < data.Count; i++)
            {
                TranUtil.DataArray node = data[i];
                if (node.PartGeometryContainer == null)
                {
                    node.PartGeometryContainer = new GeometryContainer();
                }

                if ((dataArrayNeedsSurgery && i == 0) || !node.LeafNode || !node.PartGeometryContainer.IsEmpty())
                {
                    continue;
                }

                string transFile = node.TranslatedFile;
                if (string.IsNullOrEmpty(transFile))
                {
                    continue;
                }

                string extension = Path.GetExtension(transFile);
                if (Array.FindIndex(modelerBodyExtensions, e => e.Equals(extension, StringComparison.OrdinalIgnoreCase)) < 0)
                {
                    continue;
                }

                GeometryContainer container = node.PartGeometryContainer;
                TranslatorHelper.LoadModelerBodies((int)document.RuntimeKey, model, transFile, extension, node, this.entry, scaleFactor, ref container);
                node.PartGeometryContainer = container;
            }

            this.melmedexIdToObjectId.AssignObjectIdsToEntities(data, data.Count > 1, document.GetNewObjectId, document.TryBumpingToObjectId);
        }
    }
}
