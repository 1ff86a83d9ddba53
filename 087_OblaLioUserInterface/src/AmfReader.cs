/*
 * Loads an AMF document, either plain XML or stored inside a zip archive, and fills two maps for
 * later body creation: idToBodies keys each object id to its triangles, optional name and optional
 * color, and partTobodies lists, for each part, the object ids it holds with an optional
 * transform. Read first loads the XML and sets LengthFactor from the unit attribute, then reads
 * every object, then walks constellation elements to create parts and components under the given
 * root part. Callers use Create and then Read. On any failure other than a user interruption, both
 * maps are set to null and Read returns false.
 */
#region Using directives

using Ionic.Zip;
using Ionic.Zlib;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml;

#endregion

namespace OblaLio.UserInterface
{
    #region Class AmfReader

    /// <summary>
    /// Class that reads AMF file and extracts the data into dynamic modeler bodies.
    /// </summary>
    public partial class AmfReader : IDisposable
    {
        #region Private variables

        /// <summary>
        /// Length unit in AMF file.
        /// </summary>
        private LengthType lengthType;

        /// <summary>
        /// Length ratio between the target unit and UI.
        /// </summary>
        public double LengthFactor;

        /// <summary>
        /// Path to the AMF file.
        /// </summary>
        private string fileName;

        #endregion

        #region Internal members

        /// <summary>
        /// Mapping between parts to body IDs and transformations.
        /// </summary>
        internal IDictionary<IPart, IList<Pair<int, Matrix>>> partTobodies;

        /// <summary>
        /// Mapping between object IDs to vertices and normals.
        /// </summary>
        internal IDictionary<int, Triple<IList<FaceVertex>, string, Color?>> idToBodies;

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Creates a reader for the AMF file; the maps are filled by <see cref="Read" />.
        /// </summary>
        /// <param name="fileName">Full path to the AMF file.</param>
        private AmfReader(string fileName)
        {
            // Millimetres is the unit assumed when the root element has no unit attribute; Read
            // recomputes the factor with the same reciprocal formula when a unit is present.
            this.fileName = fileName;
            lengthType = LengthType.Millimetres;
            LengthFactor = 1 / UnitsHelper.GetModelerLengthFactor(lengthType, LengthScale.Base);
            // Both maps start empty here; Read fills them, and they are replaced by null when
            // reading fails.
            partTobodies = new Dictionary<IPart, IList<Pair<int, Matrix>>>();
            idToBodies = new Dictionary<int, Triple<IList<FaceVertex>, string, Color?>>();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="AmfReader" /> class.
        /// </summary>
        /// <param name="fileName">Full path to the AMF file.</param>
        /// <returns>New instance of the <see cref="AmfReader" /> class.</returns>
        public static AmfReader Create(string fileName)
        {
            // The constructor is private, so this factory is the only way to get a reader.
            return new AmfReader(fileName);
        }

        /// <summary>
        /// Reads AMF file and extracts the shapes as bodies.
        /// </summary>
        /// <param name="rootPart">Part that will hold the read bodies and occurrences.</param>
        /// <param name="progressTask">Progress tracker.</param>
        /// <returns>True if the operation succeeds, otherwise false.</returns>
        public bool Read(IPart rootPart, ProgressTrackerTask progressTask)
        {
            // Every exception except CommandInterruptedException is caught below, so malformed
            // XML, duplicate ids or unparsable numbers all result in a false return value instead
            // of an exception.
            try
            {
                // 3 steps are used for progress tracker
                using (IProgressTrackerTask step = progressTask.CreateSubTask(3))
                {
                    var document = new XmlDocument();
                    // For a zipped file, the entry must have the same name as the archive itself,
                    // e.g. "part.amf" must contain "part.amf"; if no such entry exists, the
                    // extract step fails and Read returns false.
                    if (ZipFile.IsZipFile(fileName))
                    {
                        using (var zipFile = new ZipFile(fileName))
                        {
                            var e = zipFile[Path.GetFileName(fileName)];
                            using (var memStream = new MemoryStream())
                            {
                                e.Extract(memStream);
                                // Extract leaves the stream positioned at its end, and Load reads
                                // from the current position, so without this rewind Load would see
                                // no data and throw.
                                memStream.Seek(0, SeekOrigin.Begin);
                                document.Load(memStream);
                            }
                        }
                    }
                    else
                    {
                        document.Load(fileName);
                    }

                    // Cancellation is checked after the potentially slow load and again for each
                    // object; it is thrown rather than reported as a false result.
                    if (Session.Current.Interrupted)
                        throw new CommandInterruptedException(Resources.UserTermination);

                    // Step 1: 33% progress completed
                    step.Step();

                    Debug.Assert(document != null);

                    XmlElement docElement = document.DocumentElement;
                    Debug.Assert(docElement != null);

                    // Without a unit attribute, the millimetre default set in the constructor
                    // stays in effect.
                    if (!string.IsNullOrEmpty(docElement.GetAttribute(AmfFileTags.Unit)))
                    {
                        lengthType = AmfHelper.GetLengthType(docElement.GetAttribute(AmfFileTags.Unit));
                        LengthFactor = 1 / UnitsHelper.GetModelerLengthFactor(lengthType, LengthScale.Base);
                        bool isSmallByDefault = DocumentUnitHelper.IsLengthScaleSmall(rootPart.Context);
                        // When the file uses a small unit but the document is not small-scaled by
                        // default, the factor is scaled down by a thousand; for example, a factor
                        // of 2 becomes 0.002.
                        if (UnitsHelper.IsSmallUnit(lengthType) && !isSmallByDefault)
                            LengthFactor *= 0.001;
                    }

                    // Read objects
                    foreach (XmlElement objectElement in AmfHelper.GetChildElements(docElement, AmfFileTags.Object))
                    {
                        if (Session.Current.Interrupted)
                            throw new CommandInterruptedException(Resources.UserTermination);

                        IList<FaceVertex> triangles = null;
                        int id = 0;
                        string name = null;
                        Color? color = null;
                        // ReadObject supplies the object's triangle vertices, its id, an optional
                        // name and an optional color through out parameters.
                        AmfHelper.ReadObject(objectElement, out triangles, out id, out name, out color);

                        // When the import setting is off, object names are discarded so that
                        // bodies get no caption from the file.
                        if (!UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames)
                            name = null;

                        // Dictionary.Add throws on a repeated object id; the outer catch turns
                        // that into a false result.
                        idToBodies.Add(id, new Triple<IList<FaceVertex>, string, Color?>(triangles, name, color));
                    }

                    // Make sure that there is data to read
                    if (idToBodies.Count == 0)
                        return false;

                    // Step 2: 66% progress completed
                    step.Step();

                    // Read parts
                    IList<XmlElement> constellationElements = AmfHelper.GetChildElements(docElement, AmfFileTags.Constellation);
                    // Without constellations, every object goes straight into the root part with a
                    // null transform.
                    if (constellationElements.Count == 0)
                    {
                        IList<Pair<int, Matrix>> bodies = new List<Pair<int, Matrix>>();
                        foreach (var body in idToBodies)
                            bodies.Add(new Pair<int, Matrix>(body.Key, null));
                        partTobodies.Add(rootPart, bodies);
                    }
                    else
                    {
                        // Map ID of constellation nodes with their corrsponding nodes
                        IDictionary<int, XmlElement> idToElement = new Dictionary<int, XmlElement>();
                        foreach (XmlElement constellationElement in constellationElements)
                        {
                            // Duplicate constellation ids make Add throw, which also ends the read
                            // with false.
                            int id = int.Parse(constellationElement.GetAttribute(AmfFileTags.Id));
                            idToElement.Add(id, constellationElement);
                        }

                        // Find the root constellation element
                        Set<int> instancedParts = new Set<int>(idToElement.Keys);
                        // Both sets start full and lose every id that some instance references;
                        // what remains are top-level constellations and unplaced objects. For
                        // example, with constellations 10 and 11, where 10 instances 11 and object
                        // 1, and with objects 1 and 2, the result is instancedParts = {10} and
                        // instancedObjects = {2}.
                        Set<int> instancedObjects = new Set<int>(idToBodies.Keys);
                        foreach (var constellationElement in constellationElements)
                        {
                            // Remove all instanced parts
                            foreach (XmlElement instanceElement in AmfHelper.GetChildElements(constellationElement, AmfFileTags.Instance))
                            {
                                int id = int.Parse(instanceElement.GetAttribute(AmfFileTags.Objectid));
                                // A referenced id is looked up among constellations first, so an
                                // id shared by a constellation and an object is removed from
                                // instancedParts.
                                if (instancedParts.Contains(id))
                                    instancedParts.Remove(id);
                                else if (instancedObjects.Contains(id))
                                    instancedObjects.Remove(id);
                            }
                        }

                        // Part indexed by constellation IDs
                        IDictionary<int, IPart> subParts = new Dictionary<int, IPart>();

                        foreach (var constellationElement in constellationElements)
                        {
                            // This pass creates one part per constellation and records its direct
                            // objects; links between constellations wait for the next pass,
                            // because an instance may refer to a constellation that comes later in
                            // the file.
                            int id = int.Parse(constellationElement.GetAttribute(AmfFileTags.Id));
                            // Default name is null
                            string name = null;
                            // Find the name of this constellation node from its metadata
                            foreach (XmlElement metadataElement in AmfHelper.GetChildElements(constellationElement, AmfFileTags.Metadata))
                            {
                                string type, value;
                                AmfHelper.ReadMetadata(metadataElement, out type, out value);
                                if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(value))
                                {
                                    if (type == AmfFileTags.Name)
                                    {
                                        name = value;
                                        break;
                                    }
                                }
                            }

                            // Store all instanced bodies with their transformations
                            IList<Pair<int, Matrix>> bodies = new List<Pair<int, Matrix>>();
                            // Only instances that name objects are collected here, with a
                            // transform built using a factor of 1; instances that name
                            // constellations are handled in the next pass.
                            foreach (XmlElement instanceElement in AmfHelper.GetChildElements(constellationElement, AmfFileTags.Instance))
                            {
                                int objId = int.Parse(instanceElement.GetAttribute(AmfFileTags.Objectid));
                                if (idToBodies.ContainsKey(objId))
                                {
                                    // Assumption: instance elements from a single constellation node do not have transformations
                                    bodies.Add(new Pair<int, Matrix>(objId, AmfHelper.GetTransform(instanceElement, 1)));
                                }
                            }


                            IPart part = null;
                            // A single top-level constellation is mapped onto rootPart itself;
                            // every other constellation gets a new part created under
                            // rootPart.Parent. In the example above, 10 becomes rootPart and 11
                            // gets a new part.
                            if (instancedParts.Count == 1 && instancedParts.Contains(id))
                            {
                                part = rootPart;
                            }
                            else
                            {
                                part = Part.Create(rootPart.Parent, name, PartType.Normal);
                            }

                            // subParts must hold every constellation id before the next loop runs,
                            // because that loop indexes it directly.
                            subParts.Add(id, part);

                            // A part gets an entry in partTobodies only when it holds objects
                            // directly; the assert expects each part to be created once.
                            if (bodies.Count > 0)
                            {
                                Debug.Assert(!partTobodies.ContainsKey(part));
                                partTobodies.Add(part, bodies);
                            }
                        }

                        // Create all instanced parts
                        foreach (var constellationElement in constellationElements)
                        {
                            int id = int.Parse(constellationElement.GetAttribute(AmfFileTags.Id));
                            // Each instance that names a constellation becomes a component of the
                            // referencing part, and its transform is scaled by LengthFactor,
                            // unlike the object transforms above.
                            IPart parentPart = subParts[id];
                            foreach (XmlElement instanceElement in AmfHelper.GetChildElements(constellationElement, AmfFileTags.Instance))
                            {
                                int pId = int.Parse(instanceElement.GetAttribute(AmfFileTags.Objectid));
                                if (subParts.ContainsKey(pId))
                                {
                                    IPart childPart = subParts[pId];
                                    IComponent component = Component.Create(parentPart, childPart);
                                    component.Transform = AmfHelper.GetTransform(instanceElement, LengthFactor);

                                    // Try reading metadata of the instance for name
                                    string name = null;
                                    foreach (XmlElement metadataElement in AmfHelper.GetChildElements(instanceElement, AmfFileTags.Metadata))
                                    {
                                        string type, value;
                                        AmfHelper.ReadMetadata(metadataElement, out type, out value);
                                        if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(value))
                                        {
                                            if (type == AmfFileTags.Name)
                                            {
                                                name = value;
                                                break;
                                            }
                                        }
                                    }

                                    // The component is renamed only when the instance carries a
                                    // non-empty name in its metadata.
                                    if (!string.IsNullOrEmpty(name))
                                        CaptionHelper.SetName(component, name, false, true);
                                }
                            }
                        }

                        // Create all components
                        if (instancedParts.Count > 1)
                        {
                            foreach (var p in instancedParts)
                            {
                                if (subParts.ContainsKey(p))
                                {
                                    IPart part = subParts[p];
                                    IComponent comp = Component.Create(rootPart, part);
                                    XmlElement constellationElement = idToElement[p];
                                    string name = null;
                                    // Try reading metadata of the constellation part for name
                                    foreach (XmlElement metadataElement in AmfHelper.GetChildElements(constellationElement, AmfFileTags.Metadata))
                                    {
                                        string type, value;
                                        AmfHelper.ReadMetadata(metadataElement, out type, out value);
                                        if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(value))
                                        {
                                            if (type == AmfFileTags.Name)
                                            {
                                                name = value;
                                                break;
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(name))
                                        CaptionHelper.SetName(comp, name, false, true);
                                }
                            }
                        }

                        // There are some leftover objects
                        if (instancedObjects.Count > 0)
                        {
                            // Store it in the root part
                            if (partTobodies.ContainsKey(rootPart))
                            {
                                var existing = partTobodies[rootPart];
                                foreach (var o in instancedObjects)
                                    existing.Add(new Pair<int, Matrix>(o, null));
                            }
                            else
                            {
                                var remaining = new List<Pair<int, Matrix>>();
                                foreach (var o in instancedObjects)
                                    remaining.Add(new Pair<int, Matrix>(o, null));
                                partTobodies.Add(rootPart, remaining);
                            }
                        }
                    }

                    // Step 3: 100% progress completed
                    step.Step();
                }
            }
            catch (CommandInterruptedException)
            {
                // Interruption passes through to the caller unchanged, so cancelling the command
                // is not reported as a failed read.
                throw;
            }
            catch (Exception)
            {
                // Setting both maps to null is how a failure reaches the return statement below;
                // after that, the reader holds no data.
                idToBodies = null;
                partTobodies = null;
            }

            // This is true on success, including when the caught path was not taken, and false
            // after any handled exception.
            return idToBodies != null && partTobodies != null;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes object.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #endregion
    }

    #endregion
}
