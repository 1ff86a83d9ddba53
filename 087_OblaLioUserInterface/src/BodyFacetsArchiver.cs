/*
 * Saves and restores a document's tessellated display data (facets) as one package part. On save
 * it gathers the serialized body definitions and meshes from the save-load manager, plus the
 * lightweight displays of incomplete bodies. It hands them to a package-format facets writer and
 * streams the result into the part. On load it picks a binary or XAML reader from the part's first
 * storage name and feeds the stream to the graphics scene. The lightweight display list is
 * computed on first use and cached, so HasContentsToSave and Save see the same collection.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class BodyFacetsArchiver : PackagePartArchiver
    {
        public BodyFacetsArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.BodyFacets) { }

        ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> GetLightweightBodyDisplays()
        {
            try
            {
                IDocument document = Manager.Document;
                // Incomplete-body displays are collected only for an incomplete document whose
                // completer asks for its render list to be stored; in every other case the result
                // is empty.
                if (document == null || document.IsComplete || Session.Current.DocumentCompleter == null || !Session.Current.DocumentCompleter.ShouldStoreIncompleteRenderList(document))
                    return EmptyCollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>>.Default;

                var incompleteBodyDisplays = new LazyList<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>>();
                // The scene-wide table of incomplete displays spans all documents, so entries are
                // filtered to this archiver's document and re-typed to the IBodyDisplay interface.
                foreach (KeyValuePair<TargetId<ObjectId>, BodyDisplay> keyValuePair in GraphicsSceneContext.IncompleteBodyDisplays)
                {
                    if (keyValuePair.Key.Document == document)
                        incompleteBodyDisplays.Add(new KeyValuePair<TargetId<ObjectId>, IBodyDisplay>(keyValuePair.Key, keyValuePair.Value));
                }

                return incompleteBodyDisplays.List;
            }
            catch (System.Exception)
            {
                return EmptyCollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>>.Default;
            }
        }

        ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> LightweightBodyDisplays
        {
            get
            {
                // Computed at most once per archiver once a non-null collection comes back; later
                // reads reuse it even if the scene has changed since.
                if (this.lightweightBodyDisplays == null)
                {
                    this.lightweightBodyDisplays = GetLightweightBodyDisplays();
                }
                return this.lightweightBodyDisplays;
            }
        }

        ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> lightweightBodyDisplays;

        // The bodies and meshes the save-load manager serializes with the document.
        IList<INominalBodyDef> SerializedBodies
        {
            // Manager must be a SaveLoadManagerBase; otherwise the cast throws.
            get { return ((SessionCore.SessionCore.SaveLoadManagerBase)Manager).SerializedBodies; }
        }

        IList<IMeshDef> SerializedMeshes
        {
            get { return ((SessionCore.SessionCore.SaveLoadManagerBase)Manager).SerializedMeshes; }
        }

        ICollection<IDesignBody> GetSerializedBodyEvals()
        {
            IDocument document = Manager.Document;
            IEvalContext context = DocManager.Instance.GetContext(document);
            // Maps each serialized body definition to its evaluation in the document's current
            // context, keeping the same order.
            return CollectionHelper.ConvertAll<INominalBodyDef, IDesignBody>(SerializedBodies, def => def.GetEvaluation(context));
        }

        public override bool HasContentsToSave
        {
            get
            {
                if (SerializedBodies.Count > 0 || SerializedMeshes.Count > 0
                    || LightweightBodyDisplays.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            // Writing is skipped entirely when all three sources are empty, which matches
            // HasContentsToSave.
            if (SerializedBodies.Count + SerializedMeshes.Count
                + LightweightBodyDisplays.Count > 0)
            {
                IEvalContext context = DocManager.Instance.GetContext(Manager.Document);
                IFacetsWriter writer = GraphicsSceneContext.GetFacetsWriter(
                    GraphicsSceneContext.FacetsWriterType.Package,
                    GraphicsSceneContext.GetDisplays(
                        context, SerializedBodies, SerializedMeshes, LightweightBodyDisplays),
                    true, false);
                // The writer may come back null, in which case nothing is written and the part
                // stream is never opened.
                if (writer != null)
                {
                    using (Stream stream = OpenForWrite(part))
                    {
                        writer.Write(stream);
                    }
                }
            }
        }

        public override void Load(IDocPackagePart part)
        {
            long startTime = GraphicsScene.Stopwatch.ElapsedMilliseconds;
            using (Stream stream = OpenForRead(part))
            {
                // A missing or zero-length stream loads nothing, but the elapsed time is still
                // measured and logged.
                if (stream != null && stream.Length != 0)
                {
                    bool xamlFile = false;
                    // The loop breaks after the first storage whatever its name, so only that
                    // storage decides. "facets.bin" selects the binary loader; any other name, or
                    // no storages at all, selects XAML.
                    foreach(var storage in part.Storages)
                    {
                        if(storage.FullName == "facets.bin")
                            xamlFile = true;
                        break;
                    }

                    if(xamlFile)
                    {
                        GraphicsSceneContext.LoadFacetsBin(stream, Manager.Document);
                    }
                    else
                    {
                        using (XmlReader reader = XmlReader.Create(stream))
                        {
                            // XAML facets are loaded with a null option and gray as the color
                            // argument.
                            GraphicsSceneContext.LoadFacetsXaml(reader, Manager.Document, null, System.Drawing.Color.Gray);
                        }
                    }
                }
            }
            // Elapsed milliseconds divided by 1000 give seconds, so 1234 ms prints as 1.234 s.
            long timeSpent = GraphicsScene.Stopwatch.ElapsedMilliseconds - startTime;
            if (Session.ShowDebugOptions) DebugOrTrace.WriteLine($"ash: load facets {timeSpent / 1000.0:F3} s.");
        }
    }
}
