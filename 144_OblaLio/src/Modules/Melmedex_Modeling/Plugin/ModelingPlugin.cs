/*
 * Exposes the host application through the modeling plugin interface. It reports the active
 * document's path and the process id, checks documents through the owning module, and exports a
 * named document. Export first tries to activate the first window of that document that shows a
 * Part. It stops unless the active window now shows the named document. Otherwise it pushes the
 * given parameters into the document, fixes the file extension and exports.
 */
using ElroNia.Plugin;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio;

namespace OblaLio.Modules.Melmedex_Modeling.Plugin
{
    class ModelingPlugin : IModelingPlugin
    {
        public ModelingPlugin(MelmedexModelingModule module)
        {
            _module = module;
        }

        /// <see cref="IModelingPlugin.ActiveDocumentName"/>
        public string ActiveDocumentName
        {
            get
            {
                var activeWindow = InteractionWindow.ActiveWindow;
                // With no active window the name is empty, and MakeDocumentActive and Export
                // compare that against the requested name.
                if (activeWindow == null)
                {
                    return string.Empty;
                }

                return DocManager.Instance.GetDocumentPath(activeWindow.Document);
            }
        }

        public ulong ProcessId
        {
            get
            {
                return (ulong) System.Diagnostics.Process.GetCurrentProcess().Id;
            }
        }

        /// <see cref="IModelingPlugin.Export"/>
        public void Export(string documentName, Dictionary<string, object> parameters, string exportFilePath, eExportFormat format)
        {
            MakeDocumentActive(documentName);

            var activeWindow = InteractionWindow.ActiveWindow;
            // Export continues only if the active window's path or document matches the request,
            // so a name that could not be activated leaves nothing exported.
            if (activeWindow == null || (!ActiveDocumentName.Equals(documentName) && activeWindow.Document != DocManager.Instance.GetDocument(documentName)))
            {
                return;
            }

            List<DrivenParameter> drivenParams = new List<DrivenParameter>();
            foreach(var parameter in parameters)
            {
                // Every parameter value must be a boxed double; a boxed int or any other type
                // makes the cast throw before anything is updated.
                drivenParams.Add(new DrivenParameter(parameter.Key, (double)parameter.Value));
            }

            FullEmbedding.UpdateParameters(activeWindow.Document, drivenParams);

            // Does the selected file have the appropriate extension.
            string desiredExportFileExtension = GetFileExtensionForFormat(format);

            var info = new FileInfo(exportFilePath);
            // The comparison ignores case, so "model.AMM" is kept as given.
            if (!info.Extension.Equals(desiredExportFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                // A wrong or missing extension gets the format's extension appended, not replaced;
                // for example, "out.txt" for Extra becomes "out.txt.msh". For an unknown format
                // the appended extension is empty, so the path is unchanged.
                exportFilePath += desiredExportFileExtension;
            }

            // Exports the active window's document, which is the named document.
            ApplicationManager.Application.Export(activeWindow.Document, exportFilePath);
        }

        public bool IsActiveMeshModelingDocument()
        {
            return _module.IsActiveDocumentValidForProcessing();
        }

        public bool IsMeshModelingDocument(string documentName)
        {
            IDocument doc = DocManager.Instance.GetDocument(documentName);
            // An unknown name is reported as not a mesh-modeling document without reaching the
            // module.
            if (doc == null)
            {
                return false;
            }
            return _module.IsDocumentValidForProcessing(doc);
        }

        // Returns the string specifying the file extension for a particular format.
        private string GetFileExtensionForFormat(eExportFormat format)
        {
            if (format == eExportFormat.Melmedex)
            {
                return ".amm";
            }
            else if (format == eExportFormat.Extra)
            {
                return ".msh";
            }
            else if (format == eExportFormat.ModelingMeshDoc)
            {
                return ".mmdoc";
            }

            // Formats other than the three listed give an empty extension.
            return string.Empty;
        }

        private void MakeDocumentActive(string documentName)
        {
            if (ActiveDocumentName.Equals(documentName))
            {
                return;
            }

            IDocument document = DocManager.Instance.GetDocument(documentName);
            if (document == null)
            {
                return;
            }

            // Only windows whose object is a Part qualify; with none, the active window stays as
            // it was.
            List<IInteractionWindow> part = (from win in InteractionWindow.GetDocumentWindows(document)
                                             where win.Object is Part
                                             select win).ToList();

            if (part.Count == 0)
            {
                return;
            }

            // The first such window is taken when the document has several.
            InteractionWindow.ActiveWindow = part.First();
        }

        private readonly MelmedexModelingModule _module;
    }
}
