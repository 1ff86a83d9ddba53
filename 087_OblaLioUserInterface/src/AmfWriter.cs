/*
 * Exports what a view currently shows as an AMF XML document, optionally packed into a zip
 * archive. Save asks the view for its render list and collects, once per master part, facet
 * writers for visible bodies and meshes, the materials of those bodies and four ids per visible
 * reference image. It then writes the root amf element with units, name metadata and materials,
 * then each part's facets scaled by the unit factor, then image objects and an assembly traversal,
 * then the images themselves. Facet writers receive this instance, and ids come from the shared
 * counter in GetNextId. The statistics properties hold the results of the last successful Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Ionic.Zip;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// AMF Export Engine
    /// </summary>
    public class AmfWriter
    {
        private readonly GraphicsScene scene;
        private readonly string fileFullName;
        /// <summary>
        /// Supplies the render list that decides which parts, bodies, meshes and images are
        /// exported.
        /// </summary>
        private readonly IAbstractView abstractView;

        // Amf Exporter
        private double lengthFactor;
        /// <summary>
        /// Starts as the constructor argument but is overwritten in Save when the AMF settings
        /// override units, and the new value stays for later calls.
        /// </summary>
        private LengthType lengthType;
        /// <summary>
        /// These counters are reset by each Save that finds visible parts, grow while facets are
        /// written, and are zeroed again if Save fails.
        /// </summary>
        private int facetCount;
        private int bodyCount;
        private int fileCount;

        // XML Text Writer
        private XmlTextWriter writer;

        /// <summary>
        /// Exposed for collaborators that receive this instance, such as the facet writers created
        /// in Save; it stays null until Save opens the output.
        /// </summary>
        public XmlTextWriter Writer { get { return writer; } }

        // Generates sequential element IDs.
        private int nextId;
        /// <summary>
        /// Post-increment, so a new writer hands out 0, 1, 2 and so on; Save never resets the
        /// counter, so a second Save continues the numbering.
        /// </summary>
        public int GetNextId()
        {
            return nextId++;
        }

        // Tessellation settings used for the export.
        private TessellationInfo tessellationInfo;
        /// <summary>
        /// Assigned in Save before any facet writer is requested.
        /// </summary>
        public TessellationInfo TessellationInfo { get { return tessellationInfo; } }

        /// <summary>
        /// Gets number of facets emitted by Save method
        /// </summary>
        /// <value>The facet count.</value>
        public int FacetCount
        {
            get { return facetCount; }
        }

        /// <summary>
        /// Gets number of bodies emitted by Save method (1 body => 1 object)
        /// </summary>
        /// <value>The body count.</value>
        public int BodyCnt
        {
            get { return bodyCount; }
        }

        /// <summary>
        /// Gets number of files emitted by Save method
        /// </summary>
        /// <value>The file count.</value>
        public int FileCnt
        {
            get { return fileCount; }
        }


        /// <summary>
        /// Creates an AMF writer for the bodies and meshes that the view shows in the scene.
        /// </summary>
        public AmfWriter(GraphicsScene scene, IAbstractView abstractView, LengthType lengthType, string fileName)
        {
            this.scene = scene;
            this.abstractView = abstractView;
            this.lengthType = lengthType;
            this.fileFullName = fileName;
        }

        /// <summary>
        /// Performs saving of bodies to AMF file
        /// </summary>
        /// <param name="projection">projection matrix</param>
        /// <param name="compress">true if compressed</param>
        /// <returns>true if there were visible bodies or meshes</returns>
        public bool Save(Matrix projection, bool compress = false)
        {
            string tempFileName = null;
            try
            {
                RenderListBuildData buildData = new RenderListBuildData(abstractView, scene.HostWindow);
                RenderList renderList = abstractView.GetRenderList(buildData);
                // For example, 2 visible bodies and 1 visible mesh give 3. At 0 the method returns
                // false without opening a file or touching the statistics.
                int visibleParts = renderList.visibleBodyItems.Length + renderList.visibleMeshItems.Length;
                if (visibleParts > 0)
                {
                    AmfFileSettings foo = UserSettings.Default.FileSettings.Amf;

                    // Custom deviation, angle, aspect ratio and edge length are used only when the
                    // system graphics option is off; otherwise the global tessellation quality
                    // applies.
                    if (!foo.UseSystemGraphics)
                    {
                        tessellationInfo = new TessellationInfo(foo.Deviation, foo.Angle,
                                                                             foo.AspectRatio, foo.MaxEdgeLength, false);
                        tessellationInfo.NeedDegenerateTriangles = false; // AMF requires non-degenerate triangles!
                    }
                    else
                    {
                        tessellationInfo = new TessellationInfo(UserSettings.Default.TessellationQuality, false);
                    }

                    if (foo.OverrideUnits)
                    {
                        lengthType = foo.NewUnits;
                    }

                    string unitsString = AmfHelper.GetUnitsString(lengthType);
                    // This factor is passed to every facet writer and image write, so all
                    // coordinates in the file use the chosen unit.
                    lengthFactor = UnitsHelper.GetModelerLengthFactor(lengthType, LengthScale.Meter);

                    String root = DocManager.Instance.GetDocumentName(scene.Document);


                    // Output statistics
                    facetCount = 0;
                    bodyCount = 0;
                    fileCount = 0;
                    // Facet writers are grouped by master part, and each reference image maps to
                    // four ids taken from GetNextId.
                    IDictionary<IPart, IList<IFacetsAmfWriter>> facetSets = new Dictionary<IPart, IList<IFacetsAmfWriter>>();
                    IList<IMaterial> materials = new List<IMaterial>();
                    IDictionary<IRefImage, Quadruple<int, int, int, int>> refImages = new Dictionary<IRefImage, Quadruple<int, int, int, int>>();
                    ISet<IPart> seenParts = new HashSet<IPart>();

                    foreach (RenderPartItem partItem in renderList.parts)
                    {
                        // Occurrences share one master, so seenParts.Add fails for repeats and a
                        // part placed twice contributes its facets only once.
                        IPart part = Occurrence.GetMaster(partItem.Part);
                        if (part != null)
                        {
                            if (seenParts.Add(part))
                            {
                                if (partItem.refImages != null)
                                {
                                    foreach (RenderRefImageItem imageItem in partItem.refImages)
                                    {
                                        if (imageItem.IsVisible)
                                        {
                                            IRefImage image = imageItem.image;
                                            // C# evaluates arguments left to right, so the ids are
                                            // consecutive. For example, with no ids used yet the
                                            // first image gets 0, 1, 2 and 3.
                                            Quadruple<int, int, int, int> ids = new Quadruple<int, int, int, int>(GetNextId(), GetNextId(), GetNextId(), GetNextId());
                                            // Dictionary.Add throws ArgumentException if the same
                                            // image is already present, and that reaches the catch
                                            // block below.
                                            refImages.Add(image, ids);
                                        }
                                    }
                                }

                                IList<IFacetsAmfWriter> writers = new List<IFacetsAmfWriter>();

                                foreach (RenderBodyItem bodyItem in partItem.bodies)
                                {
                                    if (bodyItem.IsVisible)
                                    {

                                        INominalBody nb = bodyItem.master.nominalBody;
                                        if (nb != null)
                                        {
                                            if (nb.EffectiveMaterial != null)
                                            {
                                                // Materials are added once per visible body that has
                                                // an effective material, in visit order.
                                                materials.Add(nb.EffectiveMaterial);
                                            }
                                        }

                                        // The body writer receives the image map built so far; a
                                        // null result means no writer, and the body is skipped.
                                        var writer = GraphicsSceneContext.GetFacetsAmfWriter(this, bodyItem, nb, Matrix.Identity, refImages);

                                        if (writer != null)
                                        {
                                            writers.Add(writer);
                                        }
                                    }
                                }

                                if (partItem.meshes != null)
                                {
                                    foreach (RenderBodyItem bodyItem in partItem.meshes)
                                    {
                                        if (bodyItem.IsVisible)
                                        {
                                            IMesh m = bodyItem.master.mesh;
                                            var writer = GraphicsSceneContext.GetFacetsAmfWriter(this, bodyItem, m, Matrix.Identity);
                                            if (writer != null)
                                            {
                                                writers.Add(writer);
                                            }
                                        }
                                    }
                                }

                                // Parts without any writer are left out, so they produce no facets
                                // and take no progress step.
                                if (writers.Count > 0)
                                {
                                    facetSets.Add(part, writers);
                                }
                            }
                        }
                    }

                    // When no part produced a writer, no file is created, yet Save still returns
                    // true because something was visible.
                    if (facetSets.Count > 0)
                    {
                        tempFileName = null;
                        if (compress)
                        {
                            // When compressing, the XML goes to a temporary file that is zipped
                            // into the target afterwards.
                            tempFileName = System.IO.Path.GetTempFileName();
                            writer = new XmlTextWriter(tempFileName, Encoding.UTF8);
                        }
                        else
                            writer = new XmlTextWriter(fileFullName, Encoding.UTF8);


                        writer.Formatting = Formatting.Indented;
                        writer.WriteStartDocument();
                        writer.WriteComment("AMF generated by OblaLio, originally written for AMF file format (http://amf.wikispaces.com/)");

                        using (ProgressTrackerTask task = new ProgressTrackerTask(Resources.ExportAmfProgressTracker, 2, ProgressTrackerTask.Options.PopupNoDelay))
                        {
                            // Disposing StartElement writes the end tag, so the amf element is
                            // closed when this block ends.
                            using (new StartElement(writer, "amf"))
                            {
                                // XmlWriter only accepts attributes before any child content, so
                                // the unit attribute has to precede the metadata.
                                if (!String.IsNullOrEmpty(unitsString))
                                    writer.WriteAttributeString("unit", unitsString);

                                AmfHelper.WriteMetadata(writer, "name", root);

                                foreach (var material in materials)
                                {
                                    AmfHelper.WriteMaterial(writer, material);
                                }

                                using (IProgressTrackerTask subTask = task.CreateSubTask(facetSets.Values.Count))
                                {
                                    subTask.SetMessage(Resources.ExportBodiesToAmf);

                                    // Progress advances once per part, while bodyCount counts each
                                    // writer; a part with 3 writers adds 3 bodies but takes one
                                    // step.
                                    foreach (IList<IFacetsAmfWriter> writerList in facetSets.Values)
                                    {
                                        foreach (IFacetsAmfWriter writer in writerList)
                                        {
                                            writer.Write(lengthFactor);

                                            bodyCount += 1;
                                            facetCount += writer.FacetCount;
                                        }

                                        subTask.Step();
                                    }
                                }


                                // Write instances referencing the facets
                                IList<IRefImage> imagesToWrite = new List<IRefImage>();
                                // Only images without wrap data get an object element here, and
                                // only those are handed to the assembly traversal.
                                foreach (var tuple in refImages)
                                {
                                    if(tuple.Key.WrapData == null)
                                    {
                                        AmfHelper.WriteRefImageObject(writer, tuple.Key, tuple.Value, lengthFactor);
                                        imagesToWrite.Add(tuple.Key);
                                    }
                                }

                                IPart rootPart = buildData.RootPartOccurrence;
                                AmfHelper.TraverseRootAssembly(this, Occurrence.GetMaster(rootPart), lengthFactor, facetSets, imagesToWrite);

                                if (refImages.Count > 0)
                                {
                                    using (IProgressTrackerTask subTask = task.CreateSubTask(refImages.Count))
                                    {
                                        subTask.SetMessage(Resources.ExportImagesToAmf);

                                        foreach (var pair in refImages)
                                        {
                                            // Every collected image is written here with the same
                                            // four ids reserved when it was found, whatever its
                                            // wrap data.
                                            AmfHelper.WriteRefImage(writer, pair.Key, pair.Value.First, pair.Value.Second, pair.Value.Third, pair.Value.Fourth);
                                            subTask.Step();
                                        }
                                    }
                                }
                            }
                        }

                        // Close writing stuff
                        fileCount += 1;
                        // Closing flushes the XML to disk; this must happen before the temporary
                        // file is read into the archive.
                        writer.Close();
                        facetSets.Clear();

                        if(compress)
                        {
                            if(File.Exists(tempFileName))
                            {
                                using (ZipFile zipFile = new ZipFile(Encoding.UTF8))
                                {
                                    ZipEntry e = zipFile.AddFile(tempFileName);
                                    // The entry is renamed from the temporary name to the target's
                                    // file name, so an archive saved as model.amf holds an entry
                                    // called model.amf.
                                    e.FileName = Path.GetFileName(fileFullName);
                                    zipFile.Save(fileFullName);
                                }
                                // The temporary file is removed only after the archive has been
                                // saved.
                                File.Delete(tempFileName);
                            }
                        }
                    }

                    return true;
                }
            }
            catch
            {
                // On any failure the statistics are zeroed before the exception is rethrown, so
                // the counts never describe a partial export. The writer is closed and any
                // temporary file is removed on this path.
                if (writer != null)
                {
                    writer.Close();
                }
                if (tempFileName != null && File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
                facetCount = 0;
                bodyCount = 0;
                fileCount = 0;
                throw;
            }
            return false;
        }

    }

}
