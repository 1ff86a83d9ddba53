/*
 * Loads faceted and mesh files into a part, one import entry (a TranUtil.DataArray) at a time. For
 * facet files, SetLoadFacetsOptions turns the file type and user settings into a LoadXamlOption
 * and a merge-faces flag. LoadXaml or LoadTmp then reads the bodies and stores a render list for
 * the part's document in GraphicsSceneContext.RenderListsIncomplete. The other Load methods first
 * give the entry a part if it has none, hand the file to a GraphicsSceneContext loader and throw a
 * CommandException when it fails. CreateConnectedMeshFromFacetData turns modeler facet sets into
 * meshes on a root part.
 */
using OblaLio.TranslatorUtilities;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Diagnostics;

namespace OblaLio.Commands
{
    public static class ImportFacetsHelper
    {
        /// <summary>
        /// Any CGR setting not matched by a case falls through as LoadXamlOption.Ignore.
        /// </summary>
        private static LoadXamlOption ConvertToLoadXamlOption(CatiaV5CGRInputOptions cgrInputOption)
        {
            LoadXamlOption option = LoadXamlOption.Ignore;
            switch (cgrInputOption)
            {
                case CatiaV5CGRInputOptions.LoadFacets:
                    option = LoadXamlOption.Facets;
                    break;
                case CatiaV5CGRInputOptions.LoadRapidSelectionModel:
                    option = LoadXamlOption.Highline;
                    break;
                case CatiaV5CGRInputOptions.LoadFacetsAndEdges:
                    option = LoadXamlOption.Normal;
                    break;
            }
            return option;
        }

        /// <summary>
        /// The U3D counterpart of the CGR mapping; any value not matched by a case gives Ignore.
        /// </summary>
        private static LoadXamlOption ConvertToLoadXamlOption(PdfU3DInputOptions u3dInputOption)
        {
            LoadXamlOption option = LoadXamlOption.Ignore;
            switch (u3dInputOption)
            {
                case PdfU3DInputOptions.LoadFacets:
                    option = LoadXamlOption.Facets;
                    break;
                case PdfU3DInputOptions.LoadFacetsAndEdges:
                    option = LoadXamlOption.Normal;
                    break;
                case PdfU3DInputOptions.LoadPreviewFacetsAndPTC:
                    option = LoadXamlOption.Highline;
                    break;
            }
            return option;
        }

        /// <summary>
        /// Maps the JT facet setting the same way, with Ignore as the fallback for unmatched
        /// values.
        /// </summary>
        private static LoadXamlOption ConvertToLoadXamlOption(JTFacetsInputOptions facetsInputOption)
        {
            LoadXamlOption option = LoadXamlOption.Ignore;
            switch (facetsInputOption)
            {
                case JTFacetsInputOptions.LoadFacets:
                    option = LoadXamlOption.Facets;
                    break;
                case JTFacetsInputOptions.LoadHighResolutionFacets:
                    option = LoadXamlOption.Highline;
                    break;
                case JTFacetsInputOptions.LoadFacetsAndEdges:
                    option = LoadXamlOption.Normal;
                    break;
            }
            return option;
        }

        /// <summary>
        /// Maps the Rhino mesh setting; here ConvertMeshToLinework is the value that gives Normal,
        /// and unmatched values give Ignore.
        /// </summary>
        private static LoadXamlOption ConvertToLoadXamlOption(RhinoMeshInputOptions rhinoMeshInputOption)
        {
            LoadXamlOption option = LoadXamlOption.Ignore;
            switch (rhinoMeshInputOption)
            {
                case RhinoMeshInputOptions.LoadMeshAsFacets:
                    option = LoadXamlOption.Facets;
                    break;
                case RhinoMeshInputOptions.LoadMeshAsHighDensityFacets:
                    option = LoadXamlOption.Highline;
                    break;
                case RhinoMeshInputOptions.ConvertMeshToLinework:
                    option = LoadXamlOption.Normal;
                    break;
            }
            return option;
        }

        /// <summary>
        /// Both outputs are reset first, so any file type not tested below leaves option Ignore and
        /// mergeFaces false. igrXaml gets Facets and never merges faces.
        /// </summary>
        internal static void SetLoadFacetsOptions(TranUtil.SuffixAndType entry, out LoadXamlOption option, out bool mergeFaces)
        {
            option = LoadXamlOption.Ignore;
            mergeFaces = false;

            if (entry.Type == FileTypes.igrXaml)
                option = LoadXamlOption.Facets;
            else if (entry.Type == FileTypes.CATIA5FacetJT)
            {
                // When lightweight assembly import is on, the format's own input option is skipped
                // and Ignore is used instead. mergeFaces is still read from the format's settings
                // either way.
                if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                {
                    option = LoadXamlOption.Ignore; // I3359164, need to overwrite options
                }
                else
                    option = ConvertToLoadXamlOption(UserSettings.Default.FileSettings.Catia.CGRInputOption);
                mergeFaces = UserSettings.Default.FileSettings.Catia.MergeFaces;
            }
            else if (entry.Type == FileTypes.U3DPdfPrc || entry.Type == FileTypes.U3DU3D)
            {
                // Both U3D file types share the PDF settings block and the same lightweight
                // override as the CGR branch.
                if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                {
                    option = LoadXamlOption.Ignore; // I3359164, need to overwrite options
                }
                else
                    option = ConvertToLoadXamlOption(UserSettings.Default.FileSettings.Pdf.U3DInputOption);
                mergeFaces = UserSettings.Default.FileSettings.Pdf.MergeFaces;
            }
            else if (entry.Type == FileTypes.JTFacetBody || entry.Type == FileTypes.JTFacetPart)
            {
                // Both JT facet types read the JT settings block, with the same lightweight
                // override.
                if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                {
                    option = LoadXamlOption.Ignore; // I3359164, need to overwrite options
                }
                else
                    option = ConvertToLoadXamlOption(UserSettings.Default.FileSettings.JT.FacetsInputOption);
                mergeFaces = UserSettings.Default.FileSettings.JT.MergeFaces;
            }
            else if (entry.Type == FileTypes.RhinoMesh)
            {
                // Rhino meshes follow the same pattern, using the Rhino settings block.
                if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                {
                    option = LoadXamlOption.Ignore; // I3359164, need to overwrite options
                }
                else
                    option = ConvertToLoadXamlOption(UserSettings.Default.FileSettings.Rhino.MeshInputOption);
                mergeFaces = UserSettings.Default.FileSettings.Rhino.MergeFaces;
            }
        }

        /// <summary>
        /// Works out the option and merge flag from the entry, then defers to the overload that
        /// takes them directly.
        /// </summary>
        internal static bool LoadXaml(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement, string meshBodyFile, TranUtil.SuffixAndType entry)
        {
            LoadXamlOption option;
            bool mergeFaces;

            SetLoadFacetsOptions(entry, out option, out mergeFaces);

            return LoadXaml(importedPart, designContext, dataElement, meshBodyFile, option, mergeFaces);
        }

        /// <summary>
        /// Returns true only when the reader yields at least one body. It returns false when the
        /// file yields no bodies or when the file is not found. Only the not-found case is reported
        /// to the user, and any other exception propagates to the caller.
        /// </summary>
        internal static bool LoadXaml(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement, string meshBodyFile, LoadXamlOption option, bool mergeFaces)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(meshBodyFile))
                {
                    // The entry keeps a part it already has; importedPart is only a default, and
                    // the document is taken from whichever part ends up on the entry.
                    if (dataElement.Part == null)
                        dataElement.Part = importedPart;

                    IDocument document = dataElement.Part.Context.Document;

                    List<LightWeightBodyInfo> bodies = new List<LightWeightBodyInfo>();
                    Color diffuseColor = dataElement.DiffuseColor;
                    // The loader adds the bodies it reads to the bodies list. The list's count
                    // afterwards decides whether a render list is built.
                    GraphicsSceneContext.LoadFacetsXaml(reader, document, bodies, diffuseColor, designContext, dataElement.Part, option, mergeFaces);
                    if (bodies.Count > 0)
                    {
                        RenderListIncomplete renderList = new RenderListIncomplete(document);
                        renderList.BuildRenderList(dataElement.Part, Collections.EmptyArray<IComponent>.Default, dataElement.Visibility, bodies);
                        // The key pairs the document with PersistentId.Empty, so this assignment
                        // replaces any incomplete render list already stored for the same
                        // document.
                        TargetId<PersistentId> targetId = new TargetId<PersistentId>(document, PersistentId.Empty);
                        GraphicsSceneContext.RenderListsIncomplete[targetId] = renderList;
                        return true;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // The message names the entry (dataElement.Name) rather than the file path used by
                // the other loaders.
                string message = string.Format(Properties.Resources.FailedToImportException, dataElement.Name);
                Trace.WriteLine(message);
                UserInterface.Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Error);
            }
            return false;
        }

        /// <summary>
        /// Same front end as the XAML overload, but the file is read as binary by LoadTmp.
        /// </summary>
        internal static bool LoadTmp(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement, string meshBodyFile, TranUtil.SuffixAndType entry)
        {
            LoadXamlOption option;
            bool mergeFaces;

            SetLoadFacetsOptions(entry, out option, out mergeFaces);

            return LoadTmp(importedPart, designContext, dataElement, meshBodyFile, option, mergeFaces);
        }

        /// <summary>
        /// Mirrors the XAML loader step for step, but opens the file as a read-only stream shared
        /// for reading and passes a BinaryReader to LoadFacetsTmp.
        /// </summary>
        internal static bool LoadTmp(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement, string bodyFile, LoadXamlOption option, bool mergeFaces)
        {
            try
            {
                using (FileStream stream = new FileStream(bodyFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // The part must be resolved before the document is taken from it, as in
                        // LoadXaml.
                        if (dataElement.Part == null)
                            dataElement.Part = importedPart;

                        IDocument document = dataElement.Part.Context.Document;

                        List<LightWeightBodyInfo> bodies = new List<LightWeightBodyInfo>();
                        Color diffuseColor = dataElement.DiffuseColor;
                        GraphicsSceneContext.LoadFacetsTmp(reader, document, bodies, diffuseColor, designContext, dataElement.Part, option, mergeFaces);
                        if (bodies.Count > 0)
                        {
                            RenderListIncomplete renderList = new RenderListIncomplete(document);
                            renderList.BuildRenderList(dataElement.Part, Collections.EmptyArray<IComponent>.Default, dataElement.Visibility, bodies);
                            // Stored under the same document key as in LoadXaml, so a later load
                            // for the same document overwrites this render list.
                            TargetId<PersistentId> targetId = new TargetId<PersistentId>(document, PersistentId.Empty);
                            GraphicsSceneContext.RenderListsIncomplete[targetId] = renderList;
                            return true;
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                string message = string.Format(Properties.Resources.FailedToImportException, dataElement.Name);
                Trace.WriteLine(message);
                UserInterface.Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Error);
            }
            return false;
        }

        /// <summary>
        /// The STL import type setting picks sharp-edge handling, and the user's STL import units
        /// are passed to the reader.
        /// </summary>
        internal static void LoadSTL(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            bool success = false;

            bool sharpEdges = (UserSettings.Default.FileSettings.Stl.ImportType == STLInputOptions.Sharp);
            using (StlReader reader = StlReader.Create(dataElement.BodyFile, UserSettings.Default.ImportStlUnits, sharpEdges))
            {
                if (dataElement.Part == null)
                    dataElement.Part = importedPart;

                IPart part            = dataElement.Part;
                IDocument document    = part.Context.Document;

                success = GraphicsSceneContext.LoadSTL(reader, document, part, designContext, dataElement.Visibility);

                // Warnings are shown only after a successful load. They are skipped when the load
                // fails, because an exception follows.
                if (success && reader.Warnings.Count > 0)
                {
                    int count = 0;
                    foreach (string warning in reader.Warnings)
                    {
                        // The check uses the count before the increment, so warnings 1 to 16 are
                        // reported. On the 17th, the too-many-warnings message is shown instead
                        // and the loop stops. For example, 20 warnings produce 16 messages plus
                        // one summary, while exactly 16 produce no summary.
                        if (count++ == 16)
                        {
                            Session.Current.StatusQueue.ReportStatus(Properties.Resources.StlTooManyWarnings, StatusMessageType.Warning);
                            break;
                        }
                        Session.Current.StatusQueue.ReportStatus(warning, StatusMessageType.Warning);
                    }
                }
            }
            // Thrown after the reader's using block, so the reader is disposed before the
            // exception leaves the method.
            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// Unlike the STL path, no reader is created here; the loader takes the file path and also
        /// returns named point groups.
        /// </summary>
        internal static void LoadTgfMsh(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            bool success = false;

            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            IPart part = dataElement.Part;
            IDocument document = part.Context.Document;

            IDictionary<string, MeshPoint> groups = null;
            success = UserInterface.GraphicsSceneContext.LoadTgfMsh(dataElement.BodyFile, document, part, designContext, dataElement.Visibility, out groups);

            // Groups are turned into named selections before the success check, so any groups
            // returned by a failed load are still created before the exception is thrown.
            if (groups != null)
            {
                foreach (KeyValuePair<string, MeshPoint> pair in groups)
                {
                    ICollection<IEvaluation> entries = new List<IEvaluation>();
                    entries.Add(pair.Value);
                    // Each group becomes a named selection holding its one MeshPoint, keyed by the
                    // group name. The selection table belongs to the design context's root part,
                    // or to importedPart when there is no design context.
                    NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable(designContext == null ? importedPart : designContext.RootPart), entries, pair.Key);
                }
            }

            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// Follows the same steps as LoadTgfMsh, including creating named selections from the
        /// returned groups before checking success.
        /// </summary>
        internal static void LoadFmd(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            bool success = false;

            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            IPart part = dataElement.Part;
            IDocument document = part.Context.Document;

            IDictionary<string, MeshPoint> groups = null;
            success = UserInterface.GraphicsSceneContext.LoadFmd(dataElement.BodyFile, document, part, designContext, dataElement.Visibility, out groups);
            if (groups != null)
            {
                foreach (KeyValuePair<string, MeshPoint> pair in groups)
                {
                    ICollection<IEvaluation> entries = new List<IEvaluation>();
                    entries.Add(pair.Value);
                    NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable(designContext == null ? importedPart : designContext.RootPart), entries, pair.Key);
                }
            }
            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// The file type is given both to the reader factory and to the loader. The STL unit
        /// setting is reused for these formats.
        /// </summary>
        internal static void LoadVRMLetc(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement, FileTypes type)
        {
            bool success = false;

            using (VrmlEtcReader reader = VrmlEtcReader.Create(dataElement.BodyFile, type, UserSettings.Default.ImportStlUnits))
            {
                if (dataElement.Part == null)
                    dataElement.Part = importedPart;

                IPart part = dataElement.Part;
                IDocument document = part.Context.Document;

                success = GraphicsSceneContext.LoadVRMLetc(reader, type, document, part, designContext, dataElement.Visibility);
            }
            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// Loads the file by path with no reader or unit setting, and throws if the loader reports
        /// failure.
        /// </summary>
        internal static void LoadVdb(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            IPart part = dataElement.Part;
            IDocument document = part.Context.Document;
            bool success = GraphicsSceneContext.LoadOpenVDB(dataElement.BodyFile, document, part, designContext, dataElement.Visibility);

            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// The AMF reader takes only the file path, with no unit or edge settings, and is disposed
        /// before any failure is thrown.
        /// </summary>
        internal static void LoadAMF(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            bool success = false;

            using (AmfReader reader = AmfReader.Create(dataElement.BodyFile))
            {
                if (dataElement.Part == null)
                    dataElement.Part = importedPart;

                IPart part = dataElement.Part;
                IDocument document = part.Context.Document;

                success = GraphicsSceneContext.LoadAMF(reader, document, part, designContext, dataElement.Visibility);
            }
            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// OBJ loading uses its own unit setting, ImportObjUnits, rather than the STL one.
        /// </summary>
        internal static void LoadOBJ(IPart importedPart, IDesignContext designContext, TranUtil.DataArray dataElement)
        {
            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            IPart part = dataElement.Part;
            IDocument document = part.Context.Document;
            bool success = GraphicsSceneContext.LoadObj(dataElement.BodyFile, UserSettings.Default.ImportObjUnits, document, part, designContext, dataElement.Visibility);

            if (!success)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, dataElement.BodyFile));
        }

        /// <summary>
        /// Turns each facet set into a connected mesh named after its owning body, then disposes
        /// that body. Returns false on an empty list or if any set has no triangles.
        /// </summary>
        internal static bool CreateConnectedMeshFromFacetData(IPart rootPart, IDictionary<Modeler.ISolidBody, INominalBody> solidToNominal, IList<Modeler.FacetData> importedFacetData)
        {
            // An empty list is treated as a failure, even though there is nothing that could fail
            // to mesh.
            if (!importedFacetData.Any())
            {
                return false;
            }

            // Stays true only if every facet set produced a mesh. A single empty set makes the
            // whole call return false, but the remaining sets are still converted.
            bool allMeshed = true;
            foreach (Modeler.FacetData facetData in importedFacetData)
            {
                List<Point3D> vertices = facetData.Nodes;
                List<Modeler.Facet> facets = facetData.Triangles;

                // Create a ConnectedMesh from the imported mesh.
                List<Point3D> triVertices = new List<Point3D>();
                int trianglesProcessed = 0;
                // Shared nodes are expanded into one vertex triple per triangle. For example, two
                // triangles sharing an edge give six points, not four, and ConnectedMesh.Create
                // receives that flat array.
                foreach (Modeler.Facet tri in facets)
                {
                    triVertices.Add(vertices[tri.Vertex0]);
                    triVertices.Add(vertices[tri.Vertex1]);
                    triVertices.Add(vertices[tri.Vertex2]);
                    ++trianglesProcessed;
                }
                // An empty set makes no mesh; its body is still disposed and the rest are processed.
                if (trianglesProcessed == 0)
                {
                    facetData.OwningBody.Dispose();
                    allMeshed = false;
                    continue;
                }
                ConnectedMesh connectedMesh = ConnectedMesh.Create(triVertices.ToArray());

                // Convert into Dbridge mesh.
                IMesh dbridgeMesh = UserInterface.GraphicsSceneContext.CreateMesh(rootPart, connectedMesh, null);

                // Rename based on original body's name.
                Modeler.ISolidBody savedBody = facetData.OwningBody;
                // The name attribute is read before the body is disposed on the next line, since
                // the body cannot be used after disposal.
                CaptionHelper.SetName(dbridgeMesh, savedBody.GetAttribute(Modeler.AttributeType.Name));
                savedBody.Dispose();
            }
            return allMeshed;
        }
    }
}
