using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.IO;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System.Collections.Specialized;

namespace OblaLio
{
    /// <summary>
    /// RawForm templates are used for all design geometry, both solids and sheets.
    ///
    /// They are different than Modeler Bodies because ObjectIds are labeled on all
    /// Edges and Faces rather than at the Body level.
    ///
    /// These bodies are parents of Element-created RawForms and the children of
    /// NominalBodyDefs.
    /// </summary>
    [Serializable]
    public class RawFormTemplate : ISerializable, IRawFormTemplate, IHasDefinitionId
    {
        /// <summary>
        /// The actual body
        /// </summary>
        private ISolidBody body;

        /// <summary>
        /// maps modeler faces back to ObjectIds
        /// </summary>
        private Association<IFace, ObjectId> faceToId = new Association<IFace, ObjectId>();

        /// <summary>
        /// maps modeler edges back to ObjectIds
        /// </summary>
        private Association<IEdge, ObjectId> edgeToId = new Association<IEdge, ObjectId>();

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected internal RawFormTemplate(IDeserializationProxy proxy)
        {
            //nothing to do here. we will do our work in OnDeserialized
            //once all our referenced bodies are deserialized
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="body">the modeler body, should be owned only by this template</param>
        public RawFormTemplate(ISolidBody body)
        {
            this.body = body;
        }

        #region ISerializable Members

        /// <summary>
        /// Serialize the template
        /// </summary>
        public void GetObjectData(
            SerializationInfo info,
            StreamingContext context
            )
        {
            // The ids are stamped onto the faces and edges before the body is added to the info,
            // so the serialized body carries them. The saved type is redirected to
            // RawFormTemplate_v1, which is the form SetObjectData later reads.
            SetFaceAndEdgeIdAttributes();
            info.AddValue("body", body);
            DeserializationProxy.SetType(info, typeof(RawFormTemplate_v1));
        }

        /// <summary>
        /// Set ObjectId attributes on Edges, Faces, and the SolidBody itself
        /// </summary>
        private void SetFaceAndEdgeAndBodyIdAttributes(INominalBodyDef bodyDef)
        {
            // Faces and edges get their own ids first; the body itself is then named with the
            // nominal body def's id, which the partitioned loaders parse back to find the owning
            // def.
            SetFaceAndEdgeIdAttributes();
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));
            body.SetAttribute(AttributeType.Name, converter.ConvertToInvariantString(bodyDef.Id));
        }

        /// <summary>
        /// Set ObjectId attributes on Edges and Faces labeled by caller.
        /// </summary>
        public void SetFaceAndEdgeIdAttributes()
        {
            // Writes each face's ObjectId, then each edge's, onto the modeler body as Name
            // attributes so the ids travel with the body blob. The converter's invariant string
            // form is what the load path parses back with ConvertFromInvariantString.
            var faceAttributes = new Dictionary<IFace, string>(body.Faces.Count);
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));
            foreach (var face in body.Faces)
            {
                // GetValue is called for every face in the body, so every face is expected to have
                // an entry in faceToId by the time the body is saved.
                var value = converter.ConvertToInvariantString(faceToId.GetValue(face));
                faceAttributes[face] = value;
            }

            // Faces and edges are written in two batched calls rather than one SetAttribute per
            // topology; a false return from either means the ids did not reach the body and the
            // save fails.
            if (!body.SetFaceAttributes(AttributeType.Name, faceAttributes))
            {
                throw new BodySerializationException(BodySerialization.WriteFailure);
            }

            var edgeAttributes = new Dictionary<IEdge, string>(body.Edges.Count);

            foreach (var edge in body.Edges)
            {
                // As with faces, every edge in the body is looked up in edgeToId before the batch
                // write.
                var value = converter.ConvertToInvariantString(edgeToId.GetValue(edge));

                edgeAttributes[edge] = value;
            }

            if (!body.SetEdgeAttributes(AttributeType.Name, edgeAttributes))
            {
                throw new BodySerializationException(BodySerialization.WriteFailure);
            }
        }

        /// <summary>
        /// Reads the Name attribute, treating a missing attribute as an empty string, and turns
        /// every underscore into a colon. For example "12_34" comes back as "12:34".
        /// </summary>
        public static string GetNameAttribute(IHasAttributes attributes)
        {
            const string reservedChar = "_";
            const string reservedCharReplacement = ":";

            string name = attributes.GetAttribute(AttributeType.Name) ?? string.Empty;

            // Short term measure: replace underscore with colon character. Colon is not allowed within a Selection's element
            // name.
            return name.Replace(reservedChar[0], reservedCharReplacement[0]);
        }

        /// <summary>
        /// History change state for nominal face or edge defs, which is used to drive the red/green highlight on feature in history tree.
        /// </summary>
        public static string GetUpdateStateAttribute(IHasAttributes attributes)
        {
            // A missing UpdateState attribute is returned as an empty string, never null.
            return (attributes.GetAttribute(AttributeType.UpdateState) ?? string.Empty);
        }

        /// <exception cref="BodySerializationException">Usually thrown when reading legacy files</exception>
        /// <param name="data">The serialized data</param>
        internal void SetObjectData(RawFormTemplate_v1 data)
        {
            // In standalone runtime the serialized body is not attached at all, so this template
            // keeps no body and no face or edge entries.
            if (RuntimeHelper.IsStandalone)
            {
                return;
            }
            SetObjectData(data, false, out _, out _, out _);
        }

        /// <exception cref="BodySerializationException">Usually thrown when reading legacy files</exception>
        /// <param name="data">The serialized data</param>
        internal void SetObjectData(RawFormTemplate_v1 data, out IFace[] faces, out IEdge[] edges, out Dictionary<ObjectId, ObjectId> cahcedObjectIds)
        {
            SetObjectData(data, true, out faces, out edges, out cahcedObjectIds);
        }

        /// <summary>
        /// Rebuilds faceToId and edgeToId from serialized data under the modeler lock. A non-empty
        /// faceModelerIds takes the fast path through stored modeler ids. Otherwise the ids are
        /// read back from the Name attributes on the faces and edges. The faces and edges arrays
        /// are filled only when wantEdgesAndFaces is set; otherwise both come back null.
        /// cachedObjectIds is always returned as a new, empty dictionary.
        /// </summary>
        private void SetObjectData(
            RawFormTemplate_v1 data,
            bool wantEdgesAndFaces,
            out IFace[] faces,
            out IEdge[] edges,
            out Dictionary<ObjectId, ObjectId> cachedObjectIds
            )
        {
            cachedObjectIds = new Dictionary<ObjectId, ObjectId>();
            using (DefaultModeler.Modeler.Lock())
            {
                body = data.body;

                // faceModelerIds and faceObjectIds are parallel arrays, as are edgeModelerIds and
                // edgeObjectIds. Index i in one pairs with index i in the other, so each pair must
                // have the same length.
                if (data.faceModelerIds.Length > 0)
                {
                    //these more recent files have already put the modeler ids
                    //in the serialized form, which speeds this process up a lot.
                    IAssociation<IFace, int> faceAssociation = body.CreateFaceIdentifiers();
                    IAssociation<IEdge, int> edgeAssociation = body.CreateEdgeIdentifiers();
                    for (int i = 0; i < data.faceModelerIds.Length; i++)
                    {
                        faceToId.Add(
                            faceAssociation.GetKey(data.faceModelerIds[i]),
                            data.faceObjectIds[i]);
                    }

                    for (int i = 0; i < data.edgeModelerIds.Length; i++)
                    {
                        edgeToId.Add(
                            edgeAssociation.GetKey(data.edgeModelerIds[i]),
                            data.edgeObjectIds[i]);
                    }
                }
                else
                {
                    // Before StrItemModel_v7, individual bodies retained attributes directly within SCDOC files.
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));
                    List<IFace> nullFaces = new List<IFace>();
                    List<IEdge> nullEdges = new List<IEdge>();
                    List<ObjectId> alreadySavedFaceIds = new List<ObjectId>();
                    List<ObjectId> alreadySavedEdgeIds = new List<ObjectId>();

                    // A face with no Name attribute is collected in nullFaces and left unlabeled.
                    // A face whose id is already mapped to another face is recorded as a
                    // duplicate, and the first face keeps that id.
                    foreach (IFace face in body.Faces)
                    {
                        string attribute = GetNameAttribute(face);

                        if (string.IsNullOrEmpty(attribute))
                        {
                            nullFaces.Add(face);
                        }
                        else
                        {
                            // ConvertFromInvariantString can throw on a malformed attribute. There
                            // is no catch here, so the exception leaves this method.
                            ObjectId id = (ObjectId) converter.ConvertFromInvariantString(attribute);
                            if (faceToId.ContainsValue(id))
                            {
                                alreadySavedFaceIds.Add(id);
                            }
                            else
                            {
                                faceToId.Add(face, id);
                            }
                        }
                    }

                    // Edges follow the same scheme as faces, with one difference: a duplicate id
                    // is recorded and the edge is still passed to edgeToId.Add.
                    foreach (IEdge edge in body.Edges)
                    {
                        string attribute = GetNameAttribute(edge);

                        if (string.IsNullOrEmpty(attribute))
                        {
                            nullEdges.Add(edge);
                        }
                        else
                        {
                            ObjectId id = (ObjectId) converter.ConvertFromInvariantString(attribute);
                            if (edgeToId.ContainsValue(id))
                            {
                                alreadySavedEdgeIds.Add(id);
                            }
                            edgeToId.Add(edge, id);
                        }
                    }

                    // When AllowTopologyMismatch is off, any duplicate face or edge id rejects the
                    // body. The body is disposed before the throw, so the caller must not touch it
                    // afterwards.
                    if (!BodySerializationHelper.AllowTopologyMismatch)
                    {
                        if ((alreadySavedFaceIds.Count > 0) ||
                            (alreadySavedEdgeIds.Count > 0))
                        {
                            // The error names the body by its Name attribute, falling back to
                            // body.Key when there is none.
                            string bodyName = GetNameAttribute(body);
                            if (string.IsNullOrEmpty(bodyName))
                            {
                                bodyName = body.Key.ToString();
                            }

                            body.Dispose();
                            throw new BodySerializationDuplicateTopologyIdException(bodyName,
                                alreadySavedFaceIds.Count, alreadySavedEdgeIds.Count);
                        }
                    }

                    //don't need the attributes anymore.
                    body.RemoveAttributes();
                }

                // The snapshot arrays are taken while the modeler lock is still held.
                if (wantEdgesAndFaces)
                {
                    faces = body.Faces.ToArray();
                    edges = body.Edges.ToArray();
                }
                else
                {
                    faces = null;
                    edges = null;
                }
            }
        }

        /// <summary>
        /// Write the ScDoc to a stream.
        /// </summary>
        /// <remarks>
        /// This implementation differs from the past
        /// by saving out the body geometry as a modeler serialization blob
        /// embedded in the archive.  The XML is still used for most of the
        /// archive and the only restriction is that the XML needs to be
        /// smaller than 2^32 bytes.
        /// </remarks>
        /// <param name="doc">unused but potentially useful</param>
        /// <param name="bodies">The bodies to put in the file</param>
        /// <param name="stream">A readable, writable, and seekable stream</param>
        [Obsolete("Body geometry is no longer saved in XML.")]
        public static void SaveXml(
            IDocument doc,
            ICollection<INominalBodyDef> bodies,
            Stream stream
            )
        {
            XmlTemplateTearoffDocument td = XmlTemplateTearoffDocument.Create(doc, bodies);
            td.Save(stream);
        }

        /// <summary>
        /// Indicate that the specified body has been loaded.
        /// </summary>
        /// <param name="def">The body to test.</param>
        /// <returns>true if the body def has geometry, false otherwise.</returns>
        private static bool IsBodyLoaded(INominalBodyDef def)
        {
            // Counts as loaded when the def is null or deleted, when it already has a template, or
            // when it is a thread def. Thread defs never need their own geometry stream.
            return (def == null ||
                    def.IsDeleted ||
                    def.RawFormTemplate != null ||
                    def is INominalThreadDef);
        }

        /// <summary>
        /// Assert that all the nominal bodies have been restored.
        /// </summary>
        /// <param name="bodies">The bodies to test.</param>
        [Conditional("DEBUG")]
        private static void TestAllBodiesLoaded(ICollection<INominalBodyDef> bodies)
        {
            // This check runs only in DEBUG builds, because the method is marked Conditional.
            foreach (INominalBodyDef def in bodies)
            {
                Debug.Assert(IsBodyLoaded(def));
            }
        }

        /// <summary>
        /// Load the modeler bodies into the document
        /// </summary>
        /// <param name="doc">The document to save into</param>
        /// <param name="bodies">The document bodies</param>
        /// <param name="stream">a readable must-be-seekable stream</param>
        [Conditional("PRE_RELEASE_FORMAT_SUPPORT")]
        public static void LoadXml(
            IDocument doc,
            ICollection<INominalBodyDef> bodies,
            Stream stream,
            ImportModelerBody import
            )
        {
            XmlTemplateTearoffDocument td = new XmlTemplateTearoffDocument();

            td.Load(stream, doc, import);
        }

        /// <summary>
        /// Partition the bodies into a map between parent definitions
        /// and lists of bodies. 
        /// </summary>
        /// <param name="bodies">The bodies to partition.</param>
        /// <returns>A multi-value dictionary mapping definitions to 
        /// groups of bodies.</returns>
        private static MultiValueDictionary<IDefinition, INominalBodyDef> PartitionIntoParts(
            ICollection<INominalBodyDef> bodies
            )
        {
            // MultiValueDictionary collects every body def under its Parent, so bodies that share
            // a parent end up in the same group.
            MultiValueDictionary<IDefinition, INominalBodyDef> partitions =
                new MultiValueDictionary<IDefinition, INominalBodyDef>();
            foreach (INominalBodyDef body in bodies)
            {
                partitions.Add(body.Parent, body);
            }
            return partitions;
        }

        /// <summary>
        /// Save the nominal bodies in parts.  The existing scheme stores
        /// all bodies when more than one.  Too slow.
        /// </summary>
        public static void SaveBodiesInParts(GeometrySerializationOptions options, ICollection<INominalBodyDef> bodies,
            IDocPackagePart packagePart, string prefix)
        {
            // A null prefix falls back to "bodies". An empty extension means the options give no
            // usable format, and then nothing is written.
            Argument.IsNotNull("bodies", bodies);
            Argument.IsNotNull("part", packagePart);

            if (prefix == null)
            {
                prefix = "bodies";
            }

            NameValueCollection attributes;
            var extension = BodySerializationHelper.GetExtensionAndContentTypeAttributes(options, out attributes);

            if (string.IsNullOrEmpty(extension))
            {
                return;
            }

            //set these flags here to prevent from having to set them up multiple times later
            bool smallUnitsFlag = false;
            // The units flags are taken from the first body's document only, so every body is
            // saved with that one document's scale.
            bool largeUnitsFlag = false;
            INominalBodyDef firstBody = bodies.GetFirstMember<INominalBodyDef>();
            if (firstBody != null)
            {
                IDocument document = firstBody.Document;
                if (document != null)
                {
                    IEvalContext evalContext = DocManager.Instance.GetContext(document);
                    smallUnitsFlag = DocumentUnitHelper.IsLengthScaleSmall(evalContext);
                    largeUnitsFlag = DocumentUnitHelper.IsLengthScaleLarge(evalContext);
                }
            }

            // In per-part mode each parent definition gets its own storage, numbered from 1 up.
            // Otherwise every body goes into one "allpart" storage.
            if (ApplicationHelperBase.Instance.ScdocGeometryFilePerPart)
            {
                MultiValueDictionary<IDefinition, INominalBodyDef> parts = PartitionIntoParts(bodies);

                int number = 0;
                foreach (var part in parts)
                {
                    SaveBodiesInPart(options, part.Key, part.Value, packagePart, prefix, ++number, attributes,
                        extension, smallUnitsFlag, largeUnitsFlag);
                }
            }
            else
            {
                const string @namespace = "allpart{0}{1}";
                // With the default prefix and an extension ".x", this gives the name
                // "allpartbodies.x".
                string name = string.Format(@namespace, prefix, extension);

                DocPackageStorage storage = packagePart.GetStorage(name, true);

                if (storage == null)
                {
                    return;
                }

                storage.ContentTypeAttributes.Add(attributes);

                // This single storage has no owning part, so its relationship fragment is a
                // PersistentId made from the package's document id and 0.
                storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(new PersistentId(packagePart.Package.DocumentId, 0));

                List<ISolidBody> modelerBodies = new List<ISolidBody>(bodies.Count);

                foreach (var def in bodies)
                {
                    // This cast assumes every def's template is the concrete RawFormTemplate. A
                    // def with no template would make the next line throw.
                    RawFormTemplate body = (RawFormTemplate) def.RawFormTemplate;
                    // Stamping the ids onto the body before the save is what allows its faces,
                    // edges and owning def to be matched up again on load.
                    body.SetFaceAndEdgeAndBodyIdAttributes(def);
                    modelerBodies.Add(body.Body);
                }

                using (BufferedStream storageBuffer = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                {
                    IModel model = DefaultModeler.Modeler.CreateModel();
                    model.SaveBodiesInternal(storageBuffer, modelerBodies, smallUnitsFlag, largeUnitsFlag);
                }
            }
        }

        /// <summary>
        /// Save the subdiv bodies in parts. Save to disk first then write to package 1 body at a time.
        /// </summary>
        /// <param name="options">GeometrySerializationOptions</param>
        public static void SaveSubDBodies(GeometrySerializationOptions options, IList<INominalBodyDef> bodies,
            IDocPackagePart packagePart)
        {
            // Each subdivision body is written to its own temp ".subD" file first, and those files
            // are then copied into the package as SubDBody0, SubDBody1 and so on.
            double saveStart = SwissClock.SecondsTick;
            List<string> filesToSave = new List<string>();

            foreach (var def in bodies) 
            {
                // Hybrid bodies are skipped here; only bodies that are ISubDivBody get saved.
                if (def.RawFormTemplate.Body is IHybridBody) continue; // Hybrid Body cannot be saved correctly at this point

                // save subdiv body to file. Have to set temp file extension to .subD because save as .scdoc will cause error
                var subDivBodies = def.RawFormTemplate.Body is ISubDivBody ? new ISubDivBody[1] { (ISubDivBody)def.RawFormTemplate.Body } : new ISubDivBody[0];

                foreach (var subDivBody in subDivBodies)
                {
                    // GetTempFileName creates a zero-byte file; ChangeExtension only renames the
                    // path string, so that ".tmp" file is deleted once the path is taken.
                    var tempFileName = Path.GetTempFileName();
                    var tempPath = Path.ChangeExtension(tempFileName, "subD");
                    File.Delete(tempFileName);

                    // Set temporary NameAttribute to identify the body uniquely in the subDivModeler so we can find it upon load
                    subDivBody.SetAttribute(AttributeType.Name, string.Format("{0}:{1}", def.Id.VersionIndex, def.Id.Value));

                    // Set NameAttribute for child faces and edges.
                    foreach (INominalFaceDef faceDef in def.GetChildren<INominalFaceDef>())
                    {
                        // GetModelerFace returns null for a face def that has no modeler face, and
                        // such a face def is skipped.
                        def.RawFormTemplate.GetModelerFace(faceDef.Id)?.SetAttribute(AttributeType.Name, string.Format("{0}:{1}", faceDef.Id.VersionIndex, faceDef.Id.Value));
                    }
                    foreach (INominalEdgeDef edgeDef in def.GetChildren<INominalEdgeDef>())
                    {
                        def.RawFormTemplate.GetModelerEdge(edgeDef.Id).SetAttribute(AttributeType.Name, string.Format("{0}:{1}", edgeDef.Id.VersionIndex, edgeDef.Id.Value));
                    }

                    subDivBody.SaveCageData(tempPath);

                    filesToSave.Add(tempPath);
                }
            }

            // save to package
            for (int i = 0; i < filesToSave.Count; i++)
            {
                var attributes = new NameValueCollection();
                attributes.Add("modeler", "SubD");
                attributes.Add("version", options.SaveVersion.ToString());

                var name = string.Format("SubDBody" + i + ".subD");

                DocPackageStorage storage = packagePart.GetStorage(name, true);

                if (storage == null)
                {
                    // A null storage ends the whole save. The remaining temp files are then left
                    // undeleted, and the attributes stay on the bodies.
                    return;
                }

                storage.ContentTypeAttributes.Add(attributes);

                storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(i);

                using (BufferedStream storageBuffer = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                {
                    using (Stream fileStream = new FileStream(filesToSave[i], FileMode.Open))
                    {
                        fileStream.CopyTo(storageBuffer);
                    }
                }

                // Delete File that has been written to zip file
                File.Delete(filesToSave[i]);
            }

            double saveEnd = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Copied to archive in {0}", saveEnd - saveStart));

            // Remove attributes again to not take up extra space in scdoc file
            foreach (INominalBodyDef def in bodies)
            {
                def.RawFormTemplate.Body.RemoveAttributes();
            }
        }

        /// <summary>
        /// Collects the lightweight (Stride) bodies, turning hybrids into lightweight form, and
        /// splits them into at most 8 size-balanced runs. Each run is saved to its own temp file on
        /// its own thread and then copied into the package as partitionN.stride.
        /// </summary>
        public static void SaveLightweightBodiesInSizedPartitions(GeometrySerializationOptions options, IList<INominalBodyDef> bodies,
            IDocPackagePart packagePart)
        {
            List<IStrideBody> lightBodiesList = new List<IStrideBody>();

            foreach (var def in bodies)
            {
                IStrideBody lightBody = def.RawFormTemplate.Body as IStrideBody;
                if (lightBody != null)
                {
                    lightBodiesList.Add(lightBody);
                }
                else
                {
                    // A body that is neither lightweight nor hybrid adds no entry. lightBodiesList
                    // is then shorter than bodies, while the loops below index both lists with the
                    // same i.
                    var hybridBody = def.RawFormTemplate.Body as IHybridBody;
                    if (hybridBody != null)
                    {
                        using (new SetPartition(Partition.Lightweight))
                        {
                            lightBody = StrideModeler.Instance.ConvertHybridBodyToLightweight(hybridBody);
                        }
                        lightBodiesList.Add(lightBody);
                    }
                }
            }

            // Uses up to 8 partitions, and fewer when there are fewer bodies. An empty bodies list
            // gives a zero-length array, so the assignment to startPoints[0] would throw.
            int partitionCount = Math.Min(bodies.Count, 8);

            int[] startPoints = new int[partitionCount];
            int[] endPoints = new int[partitionCount];
            startPoints[0] = 0;
            if (partitionCount > 1)
            {
                ulong totalSize = 0;
                ulong[] sizes = new ulong[bodies.Count];
                for (int i = 0; i < bodies.Count; i++)
                {
                    ulong bodySize = ((IStrideBodyInternal)lightBodiesList[i]).Size;
                    totalSize += bodySize;
                    sizes[i] = bodySize;
                }

                int currentPartIndex = 1;
                ulong sizeIterator = 0;
                // A partition is closed once the running size goes past the average. For example,
                // sizes 5,5,5,5 split across 4 partitions give an average of 5. The first split
                // comes at i=1, where the sum 10 is over 5.
                ulong averageSize = totalSize / (ulong)partitionCount;

                for (int i = 0; i < bodies.Count; i++)
                {
                    // The split index i becomes both the end of the current run and the start of
                    // the next, and the running total restarts at zero.
                    sizeIterator += sizes[i];

                    // The last body always closes whichever partition is currently open.
                    if (i == bodies.Count - 1)
                    {
                        endPoints[currentPartIndex - 1] = bodies.Count;
                    }
                    else if (sizeIterator > averageSize )
                    {
                        sizeIterator = 0;
                        startPoints[currentPartIndex] = i;
                        endPoints[currentPartIndex - 1] = i;
                        currentPartIndex++;
                    }
                }
            }
            else
            {
                endPoints[0] = bodies.Count;
            }
            double saveInBodiesStart = SwissClock.SecondsTick;

            var threads = new Thread[partitionCount];
            var tempPaths = new string[partitionCount];
            for (int bodyIndex = 0; bodyIndex < partitionCount; bodyIndex++)
            {
                // The loop variable is copied into a local so that each thread lambda captures its
                // own partition index.
                int partition = bodyIndex;

                // A partition left with an empty range gets no thread and no temp path. Later
                // loops check for that and skip it.
                if (endPoints[partition] > startPoints[partition])
                {
                    threads[partition] = new Thread(() =>
                    {
                        var indexCorrectedBodyList = new List<IStrideBody>();

                        for (int innerBodyIndex = startPoints[partition];
                            innerBodyIndex < endPoints[partition];
                            innerBodyIndex++)
                        {
                            var bodyDef = bodies[innerBodyIndex];
                            var lightBody = lightBodiesList[innerBodyIndex];
                            if (lightBody != null)
                            {
                                indexCorrectedBodyList.Add(lightBody);
                                // Set temporary NameAttribute to identify the body uniquely so we can find it upon load
                                lightBody.SetAttribute(AttributeType.Name, string.Format("{0}:{1}", bodyDef.Id.VersionIndex, bodyDef.Id.Value));

                                // Set NameAttribute for child faces and edges.
                                foreach (INominalFaceDef faceDef in bodyDef.GetChildren<INominalFaceDef>())
                                {
                                    var modelerFace = bodyDef.RawFormTemplate.GetModelerFace(faceDef.Id);
                                    if (modelerFace != null)
                                    {
                                        modelerFace.SetAttribute(AttributeType.Name, string.Format("{0}:{1}", faceDef.Id.VersionIndex, faceDef.Id.Value));
                                        modelerFace.SetAttribute(AttributeType.UpdateState, string.Format("{0}:{1}", faceDef.UpdateState.VersionIndex, faceDef.UpdateState.Value));
                                    }
                                }
                                foreach (INominalEdgeDef edgeDef in bodyDef.GetChildren<INominalEdgeDef>())
                                {
                                    var modelerEdge = bodyDef.RawFormTemplate.GetModelerEdge(edgeDef.Id);
                                    if (modelerEdge != null)
                                    {
                                        modelerEdge.SetAttribute(AttributeType.Name, string.Format("{0}:{1}", edgeDef.Id.VersionIndex, edgeDef.Id.Value));
                                        modelerEdge.SetAttribute(AttributeType.UpdateState, string.Format("{0}:{1}", edgeDef.UpdateState.VersionIndex, edgeDef.UpdateState.Value));
                                    }
                                }
                            }
                        }
                        string tempPath = null;

                        // Makes up to 10 attempts at a random temp path that does not yet exist.
                        // If all 10 collide, the last candidate is used anyway.
                        for (int tempFileIndex = 0; tempFileIndex < 10; tempFileIndex++)
                        {
                            tempPath =
                                Path.ChangeExtension(Path.GetTempPath() + Path.GetRandomFileName(), "stride");
                            if (!File.Exists(tempPath)) break;
                        }

                        // stride only works on disc as its compressed on the fly whilst streaming. The next steps wont work unless disc file exists first
                        StrideUtils.SaveStrideItems(indexCorrectedBodyList, tempPath);
                        // Each thread writes only its own slot of tempPaths. The main thread reads
                        // those slots after the Join loop below.
                        tempPaths[partition] = tempPath;
                    });
                }
                else
                {
                    threads[partition] = null;
                    tempPaths[partition] = null;
                }
            }
            for (int partition = 0; partition < partitionCount; partition++)
            {
                if (threads[partition] != null)
                {
                    // All threads are started before any is joined, so the partitions are saved at
                    // the same time.
                    threads[partition].Start();
                }
            }

            for (int partition = 0; partition < partitionCount; partition++)
            {
                if (threads[partition] != null)
                {
                    threads[partition].Join();
                }
            }

            double saveInBodiesInternal = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Saved to zips in {0}", saveInBodiesInternal - saveInBodiesStart));

            for (int partition = 0; partition < partitionCount; partition++)
            {
                if (endPoints[partition] > startPoints[partition])
                {
                    var tempPath = tempPaths[partition];
                    NameValueCollection attributes = new NameValueCollection();
                    attributes.Add("modeler", "Stride");
                    attributes.Add("version", options.SaveVersion.ToString());

                    // Partition 2, for example, is stored as "partition2.stride" with the
                    // relationship fragment "2".
                    var name = string.Format("partition{0}{1}", partition, ".stride");

                    DocPackageStorage storage = packagePart.GetStorage(name, true);

                    if (storage == null)
                    {
                        return;
                    }

                    storage.ContentTypeAttributes.Add(attributes);

                    storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(partition);

                    using (BufferedStream storageBuffer =
                        new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        using (Stream fileStream = new FileStream(tempPath, FileMode.Open))
                        {
                            fileStream.CopyTo(storageBuffer);
                        }
                    }

                    // Delete File that has been written to zip file
                    File.Delete(tempPath);
                }
            }

            double saveEnd = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Copied to archive in {0}", saveEnd - saveInBodiesInternal));

            // Remove attributes again to not take up extra space in scdoc file
            foreach (INominalBodyDef def in bodies)
            {
                def.RawFormTemplate.Body.RemoveAttributes();
            }
        }

        /// <summary>
        /// Save one modeler body as designated by the nominal body def into the
        /// part with a file name as specified by partNumber and prefix.
        /// </summary>
        /// <remarks>
        /// Bodies with the same parent, if any, are saved in a single part.
        /// </remarks>
        private static void SaveBodiesInPart(GeometrySerializationOptions options, IDefinition parentPart, ICollection<INominalBodyDef> bodies,
            IDocPackagePart packagePart, string prefix, int partNumber, NameValueCollection attributes, string extension, bool smallUnitsFlag, bool largeUnitsFlag)
        {
            List<ISolidBody> modelerBodies = new List<ISolidBody>(bodies.Count);
            foreach (var def in bodies)
            {
                RawFormTemplate body = (RawFormTemplate) def.RawFormTemplate;
                // Skip Stride Bodies they are saved later in its own part for performance reasons
                if (body.Body is IStrideBody || body.Body is ISubDivBody) continue;

                body.SetFaceAndEdgeAndBodyIdAttributes(def);

                modelerBodies.Add(body.Body);
            }

            // If every body was skipped, no storage is created for this part.
            if (modelerBodies.Count > 0)
            {
                const string @namespace = "part{0}{1}{2}";
                // Part 3 with the prefix "bodies" and the extension ".x" gives "part3bodies.x".
                string name = string.Format(@namespace, partNumber, prefix, extension);

                DocPackageStorage storage = packagePart.GetStorage(name, true);

                if (storage == null)
                {
                    return;
                }
                storage.ContentTypeAttributes.Add(attributes);

                storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(parentPart.PersistentId);

                using (BufferedStream storageBuffer = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                {
                    // The native modeler format is saved directly. Any other format needs
                    // options.Exporter, and without one the save fails.
                    if (DefaultModeler.Type == options.Type)
                    {
                        IModel model = DefaultModeler.Modeler.CreateModel();

                        model.SaveBodiesInternal(storageBuffer, modelerBodies, smallUnitsFlag, largeUnitsFlag);
                    }
                    else
                    {
                        if (options.Exporter == null)
                        {
                            throw new BodySerializationException(BodySerialization.WriteFailure);
                        }
                        options.Exporter.Invoke(modelerBodies, options.Type, options.SaveVersion, storageBuffer);
                    }
                }
            }
            
            // Remove attributes again to not take up extra space in scdoc file
            foreach (INominalBodyDef def in bodies)
            {
                def.RawFormTemplate.Body.RemoveAttributes();
            }
        }

        /// <summary>
        /// Save all the modeler bodies as specified by the nominal body defs into the
        /// package passed in.
        /// </summary>
        /// <remarks>
        /// Throws an exception if the package contains specified parts.
        /// </remarks>
        /// <param name="options">The XML format options to be passed in from XmlTemplateTearoffDocument</param>
        /// <param name="bodies">The bodies to save.</param>
        /// <param name="packagePart">The image package to save into.</param>
        /// <param name="bodyNumber">The current body number being serialized</param>
        /// <exception cref="OblaLio.BodySerializationException">
        /// Usually thrown if the any part namespaces are found.
        /// </exception>
        public static void SaveBodies(GeometrySerializationOptions options, ICollection<INominalBodyDef> bodies,
            IDocPackagePart packagePart, int bodyNumber)
        {
            Argument.IsNotNull("bodies", bodies);
            Argument.IsNotNull("part", packagePart);
            NameValueCollection attributes;
            var extension = BodySerializationHelper.GetExtensionAndContentTypeAttributes(options, out attributes);

            if (string.IsNullOrEmpty(extension))
            {
                return;
            }

            foreach (var def in bodies)
            {
                // bodyNumber is incremented before each call, so the first body gets the caller's
                // value plus 1.
                SaveOneBody(options, def, packagePart, ++bodyNumber, attributes, extension);
            }

            // Remove attributes again to not take up extra space in scdoc file
            foreach (INominalBodyDef def in bodies)
            {
                def.RawFormTemplate.Body.RemoveAttributes();
            }
        }

        /// <summary>
        /// Copies the raw UTF-16 bytes of str. A positive length pads with zeros or truncates to
        /// that many bytes. For example, "ab" with length 6 gives 4 data bytes and 2 zero bytes.
        /// </summary>
        private static byte[] GetBytesForString(string str, int length)
        {
            char[] chars = str.ToCharArray();
            byte[] bytes = new byte[length > 0 ? length : str.Length*2];
            System.Buffer.BlockCopy(chars, 0, bytes, 0, length > 0 ? Math.Min(length, str.Length * 2) : str.Length * 2);
            return bytes;
        }

        /// <summary>
        /// Save one part, per def, with a guid specified by the def
        /// in storage.
        /// </summary>
        /// <param name="options">GeometrySerializationOptions, contains metadata for how to serialize the body</param>
        /// <param name="def">The definition we're saving.</param>
        /// <param name="packagePart">The package part to save into.</param>
        private static void SaveOneBody(GeometrySerializationOptions options, INominalBodyDef def, IDocPackagePart packagePart, int bodyNumber, NameValueCollection attributes, string extension)
        {
            // A null def, a null template or a null body all mean nothing is written.
            IRawFormTemplate template = def == null ? null : def.RawFormTemplate;
            ISolidBody modelerBody = template == null ? null : template.Body;

            if (modelerBody == null) 
            {
                return;
            }

            // Set File Extension
            const string @namespace = "b{0}xf{1}xe{2}";
            // Body 2 with 6 faces and 12 edges and the extension ".x" gives "b2xf6xe12.x".
            string name = string.Format(@namespace, bodyNumber, modelerBody.Faces.Count, modelerBody.Edges.Count) + extension;

            DocPackageStorage storage = packagePart.GetStorage(name, true);

            if (storage == null)
            {
                return;
            }
            storage.ContentTypeAttributes.Add(attributes);

            storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(def.PersistentId);

            using (BufferedStream storageBuffer = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
            {
                //save the RawFormTemplate data since it's not stored in the modeler body
                BodySerializationHelper.Serialize(template, storageBuffer);
                
                if (DefaultModeler.Type == options.Type)
                {
                    // Native file format is used so we can just serialize without any multithreading..etc.
                    BodySerializationHelper.Serialize(modelerBody, storageBuffer);
                }
                else
                {
                    if (options.Exporter == null)
                    {
                        throw new BodySerializationException(BodySerialization.WriteFailure);
                    }
                    options.Exporter.Invoke(CollectionHelper.Create<ISolidBody>(new ISolidBody[] { modelerBody }), options.Type, options.SaveVersion, storageBuffer);
                }
            }
        }

        /// <summary>
        /// Test if the current document is in small units
        /// </summary>
        /// <remarks>
        /// Since we only write tolerances at the document level, every
        /// body in a document must share the same units scale.
        /// </remarks>
        /// <returns>True if the document's length scale is small.</returns>
        internal static bool IsDocumentLengthScaleSmall(ICollection<INominalBodyDef> bodies)
        {
            // Looks only at the first body's document and its first units definition. If any link
            // in that chain is missing, the answer is false.
            INominalBodyDef def;
            if (bodies.TryGetFirstMember(out def))
            {
                IDocument doc = def.Document;
                if (doc != null)
                {
                    IDocumentSettingsDef settings = DocumentSettings.GetDocumentSettingsDef(doc);

                    if (settings != null)
                    {
                        var units = settings.GetChildren<IDocumentUnitsDef>();
                        IDocumentUnitsDef unit;
                        if (units != null && units.TryGetFirstMember(out unit))
                        {
                            return unit.Units.IsLengthScaleSmall;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads SubD bodies part by part, body by body
        /// </summary>
        public static void LoadSubDBodies(
            IDocument doc,
            ICollection<INominalBodyDef> allBodies,
            IDocPackagePart packagePart,
            ImportModelerBody import)
        {
            Argument.IsNotNull("bodies", allBodies);
            Argument.IsNotNull("part", packagePart);
            
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));

            var bodyDict = BodySerializationHelper.BuildIdDictionary(allBodies);

            // orphanBodyList is filled but never returned, so bodies that match no def are
            // disposed once loading ends.
            LazyList<ISolidBody> orphanBodyList = new LazyList<ISolidBody>();

            bool smallUnitsFlag = IsDocumentLengthScaleSmall(allBodies);

            double start = SwissClock.SecondsTick;
            List<string> paths = new List<string>();

            // copy SubDBody files to temp zip files
            foreach (KeyValuePair<string, DocPackageStorage> pair in packagePart.GetAllExistingStoragePairs(null))
            {
                string name = pair.Key;

                Trace.WriteLine(string.Format("Opening {0}", name));
                DocPackageStorage bodyStorage = pair.Value;
                if (bodyStorage != null)
                {
                    using (Stream bodyStream = bodyStorage.Open(FileMode.Open, FileAccess.Read))
                    {
                        if (bodyStream == null)
                        {
                            // A storage that opens to a null stream ends the whole load. Temp
                            // files already copied are not loaded or deleted.
                            return;
                        }

                        string bodyId = bodyStorage.RelationshipTypeFragment;

                        string tempFileName = Path.GetTempFileName();
                        string tempPath = Path.ChangeExtension(tempFileName, "subD");
                        File.Delete(tempFileName);

                        using (Stream tempStream = new FileStream(tempPath, FileMode.CreateNew))
                        {
                            bodyStream.CopyTo(tempStream);
                        }

                        paths.Add(tempPath);
                    }
                }

            }

            double saveInBodiesStart = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Copied to temp zip file in {0}", saveInBodiesStart - start));

            // read bodies from temp zip files
            int count = paths.Count;
            foreach (string path in paths)
            {
                // This cast assumes the default modeler is a MixedModeler. As written, anything
                // else would fail here with a null reference.
                var manager = (DefaultModeler.Modeler as MixedModeler).SubDivModeler;
                ISolidBody body = manager.LoadBodyFromFile(path);

                // Delete file after loading from there
                File.Delete(path);

                INominalBodyDef bodyDef = null;
                try
                {
                    // restore NameAttribute that the body contains into the original ObjectId
                    string attribute = RawFormTemplate.GetNameAttribute(body);

                    if (string.IsNullOrEmpty(attribute))
                    {
                        orphanBodyList.Add(body);
                    }
                    else
                    {
                        ObjectId id;
                        try
                        {
                            id = (ObjectId) converter.ConvertFromInvariantString(attribute);
                        }
                        catch (Exception)
                        {
                            // A Name attribute that does not parse is treated like a missing id,
                            // and the body becomes an orphan.
                            id = ObjectId.Empty;
                        }
                        if (id.IsEmpty ||
                            !bodyDict.TryGetValue(id, out bodyDef))
                        {
                            orphanBodyList.Add(body);
                        }
                        else
                        {
                            // A def that already has a template keeps it, and the second body
                            // found for it is put aside as an orphan.
                            if (bodyDef.RawFormTemplate != null)
                            {
                                //there already was an entry in the .scdoc file for this nominal body, so this is a duplicate
                                orphanBodyList.Add(body);
                            }
                            else
                            {
                                RawFormTemplate_v1 serializedForm = new RawFormTemplate_v1();
                                serializedForm.body = body;
                                // An empty faceModelerIds forces SetObjectData to read the ids
                                // from the attributes stamped on the faces and edges at save time.
                                serializedForm.faceModelerIds = EmptyArray<int>.Default;
                                RawFormTemplate template = new RawFormTemplate(body);
                                template.SetObjectData(serializedForm, out IFace[] faces, out IEdge[] edges, out var cachedObjectsIds);
                                
                                template.RestoreBody(bodyDef, faces, edges, null, cachedObjectsIds);
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    if (bodyDef != null)
                    {
                        Trace.WriteLine("ERROR: Could not load modeler body for nominal body: " +
                                        bodyDef.Id + " file: " +
                                        path);
                    }
                    else
                    {
                        Trace.WriteLine("ERROR: Could not load modeler body for a nominal body: from  file: " +
                                        path);
                    }

                    // The failing body is disposed before the exception is rethrown. Bodies that
                    // were already restored keep their templates.
                    body.Dispose();
                    // Rethrowing with "throw error" restarts the stack trace at this line.
                    throw error;
                }
            }

            foreach (ISolidBody orphan in orphanBodyList)
            {
                orphan.Dispose();
            }

            double saveEnd = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Parsed and reconnected {0}", saveEnd - saveInBodiesStart));
        }

        public static void LoadLightweightBodiesFromPartitions(
            IDocument doc,
            ICollection<INominalBodyDef> allBodies,
            IDocPackagePart packagePart,
            ImportModelerBody import)
        {
            Argument.IsNotNull("bodies", allBodies);
            Argument.IsNotNull("part", packagePart);

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));

            var bodyDict = BodySerializationHelper.BuildIdDictionary(allBodies);

            LazyList<ISolidBody> orphanBodyList = new LazyList<ISolidBody>();

            bool smallUnitsFlag = IsDocumentLengthScaleSmall(allBodies);

            double start = SwissClock.SecondsTick;
            var paths = new List<string>();

            // copy stride body files to temp zip files
            foreach (KeyValuePair<string, DocPackageStorage> pair in packagePart.GetAllExistingStoragePairs(null))
            {
                string name = pair.Key;

                Trace.WriteLine(string.Format("Opening {0}", name));
                DocPackageStorage storage = pair.Value;
                if (storage != null)
                {
                    using (Stream bodyStream = storage.Open(FileMode.Open, FileAccess.Read))
                    {
                        if (bodyStream == null)
                        {
                            return;
                        }

                        string bodyId = storage.RelationshipTypeFragment;

                        string tempPath = null;

                        for (int tempFileIndex = 0; tempFileIndex < 10; tempFileIndex++)
                        {
                            tempPath =
                                Path.ChangeExtension(Path.GetTempPath() + Path.GetRandomFileName(), "stride");
                            if (!File.Exists(tempPath)) break;
                        }

                        using (Stream tempStream = new FileStream(tempPath, FileMode.CreateNew))
                        {
                            bodyStream.CopyTo(tempStream);
                        }

                        paths.Add(tempPath);
                    }
                }
            }

            double saveInBodiesStart = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Copied to temp zip file in {0}", saveInBodiesStart - start));

            // read bodies from temp zip files
            int count = paths.Count;
            // Each stored partition is loaded and matched on its own thread. Work that touches the
            // document is serialized by the lock on doc further down.
            Exception threadError = null;
            var threads = new Thread[count];
            for (int partition = 0; partition < count; partition++)
            {
                var partitionIterator = partition;
                threads[partition] = new Thread(() =>
                {
                    var path = paths[partitionIterator];
                    var loadedBodies = StrideUtils.LoadStrideItems(path);
                    File.Delete(path);

                    // If a partition holds no bodies, Count() is 0, and this division gives an
                    // infinite or NaN progress step.
                    var nextStep = Pinger.NextStep / loadedBodies.Count();
                    // restore NameAttribute that the body contains into the original ObjectId
                    foreach (var body in loadedBodies)
                    {
                        var solidBody = body;
                        var lightBody = solidBody as IStrideBody;
                        if (lightBody != null)
                        {
                            // A lightweight body that carries inner hybrid bodies is rebuilt as a
                            // HybridBody. Its Name attribute is copied over so the lookup below
                            // still finds the owning def.
                            var bodies = ((IStrideBodyInternal) lightBody).GetHybridInnerBodiesOnLoad();
                            if (bodies != null)
                            {
                                var hybridBody = HybridBody.Create(bodies);
                                hybridBody.SetupPartnersOnLoad();
                                hybridBody.SetAttribute(AttributeType.Name,
                                    solidBody.GetAttribute(AttributeType.Name));
                                solidBody = hybridBody;
                            }
                        }

                        INominalBodyDef bodyDef = null;
                        try
                        {
                            string attribute = RawFormTemplate.GetNameAttribute(solidBody);

                            if (string.IsNullOrEmpty(attribute))
                            {
                                // orphanBodyList is shared by all loader threads, and adds to it
                                // are not made under the doc lock.
                                orphanBodyList.Add(solidBody);
                            }
                            else
                            {
                                ObjectId id;
                                try
                                {
                                    id = (ObjectId) converter.ConvertFromInvariantString(attribute);
                                }
                                catch (Exception)
                                {
                                    id = ObjectId.Empty;
                                }
                                if (id.IsEmpty ||
                                    !bodyDict.TryGetValue(id, out bodyDef))
                                {
                                    orphanBodyList.Add(solidBody);
                                }
                                else
                                {
                                    if (bodyDef.RawFormTemplate != null)
                                    {
                                        //there already was an entry in the .scdoc file for this nominal body, so this is a duplicate
                                        orphanBodyList.Add(solidBody);
                                    }
                                    else
                                    {
                                        // Creating the template and restoring the face and edge
                                        // defs changes the document, so only one thread at a time
                                        // may do it.
                                        lock (doc)
                                        {
                                            RawFormTemplate_v1 serializedForm = new RawFormTemplate_v1();
                                            serializedForm.body = solidBody;
                                            serializedForm.faceModelerIds = EmptyArray<int>.Default;
                                            RawFormTemplate template = new RawFormTemplate(solidBody);
                                            template.SetObjectData(serializedForm, out IFace[] faces, out IEdge[] edges, out var cachedObjectsIds);
                                            template.RestoreBody(bodyDef, faces, edges, null, cachedObjectsIds);
                                        }

                                        Pinger.Ping(true, nextStep);
                                    }
                                }
                            }
                        }
                        catch (Exception error)
                        {
                            Trace.WriteLine(error.Message);
                            Trace.WriteLine(error.StackTrace);
                            if (bodyDef != null)
                            {
                                Trace.WriteLine("ERROR: Could not load modeler body for nominal body: " +
                                                bodyDef.Id + " file: " +
                                                path);
                            }
                            else
                            {
                                Trace.WriteLine("ERROR: Could not load modeler body for a nominal body: from  file: " +
                                                path);
                            }

                            // A failure disposes every body in this partition, including ones
                            // already handed to defs. The first error is rethrown on the calling
                            // thread once every worker has joined.
                            foreach (ISolidBody loadedBody in loadedBodies)
                            {
                                loadedBody.Dispose();
                            }

                            Interlocked.CompareExchange(ref threadError, error, null);
                            return;
                        }
                    }
                });
            }

            for (int partition = 0; partition < count; partition++)
            {
                threads[partition].Start();
            }

            for (int partition = 0; partition < count; partition++)
            {
                threads[partition].Join();
            }

            if (threadError != null)
            {
                throw threadError;
            }

            double saveEnd = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("Parsed and reconnected {0}", saveEnd - saveInBodiesStart));
        }

        /// <summary>
        /// A stream is converted in parallel only when the incubator option is on, the converter is
        /// not the cached-brep exporter, and the stream was written by a modeler other than the
        /// current one.
        /// </summary>
        internal static bool CanConvertInParallel(BodySerializationHelper.ModelerStream streamInfo)
        {
            return IncubatorOptions.ScdocConvertMT &&
                   DefaultModeler.ConverterType != ConverterType.ExportedCachedBrep &&
                   streamInfo.StorageModeler != DefaultModeler.Modeler.Type;
        }

        /// <summary>
        /// Load some or all of the modeler bodies into the document, organized into parts if more than
        /// one body part exists.
        /// </summary>
        /// <remarks>
        /// Throws an exception if the package contains bodies whose part does not
        /// have a corresponding nominal body def.
        /// This function implements the SCDOC format after its change from "all data in XML" to
        /// "wrap a versioned dwg per body with RawFormTemplate data".
        ///
        /// Bodies are stored as blobs in their own parts in the compund file, each with a refence
        /// to the part with the RawFormTemplate XML data.
        ///
        /// This function will attempt to recycle the nominal body defs passed in, overwriting their
        /// RawFormTemplates with the newly loaded XML & blob data.  Not all bodies need to be found in
        /// the compound file.
        ///
        /// Orphan bodies that do not correspond to exising nominal body defs can be loaded
        /// and left for the caller to import or dispose of.
        /// Unexpected errors in the file structure will cause an exception, and inconsistencies
        /// between the ObjectIds of Edges and Faces in the modeler bodies with their XML
        /// counterparts will cause an exception unless AllowTopologyMismatch is set to true.
        /// </remarks>
        /// <param name="doc">The document to load modeler bodies into.</param>
        /// <param name="allBodies">All the nominal bodies in the file, independent of whether they exist in modelerParts.</param>
        /// <param name="packagePart">The package part to deserialize from.</param>
        /// <param name="import">Reroutes to new versions of the delegates on the ApplicationHelper singleton.</param>
        /// <param name="suffix">An optional string that gets appended to Namespaces.BodyPartName</param>
        public static void LoadBodies(
            IDocument doc,
            ICollection<INominalBodyDef> allBodies,
            IDocPackagePart packagePart,
            ImportModelerBody import,
            ImportMultipleModelerBodiesInParallel parallelImporter,
            string suffix)
        {
            Argument.IsNotNull("bodies", allBodies);
            Argument.IsNotNull("part", packagePart);

            // For the subdiv modeler to work, we need to get rid of the target guard, which otherwise keeps the subdiv modeler from 
            // figuring out the proper geometry description that we need for all of the parasolid stuff (whether we're using it or not).  

            using(DefaultModeler.IsAcis ? null : new UndoManager.TargetGuard((int)doc.RuntimeKey))
            {
                try
                {
                    var bodyDict = BodySerializationHelper.BuildPersistentIdDictionary(allBodies);

                    bool smallUnitsFlag = IsDocumentLengthScaleSmall(allBodies);
                    List<BodySerializationHelper.ModelerStream> loadableStreams = new List<BodySerializationHelper.ModelerStream>();
                    List<BodySerializationHelper.ModelerStream> loadedStreams = new List<BodySerializationHelper.ModelerStream>();

                    bool sawPart = false;
                    foreach (KeyValuePair<string, DocPackageStorage> pair in packagePart.GetAllExistingStoragePairs(suffix))
                    {
                        sawPart = true;
                        string name = pair.Key;

                        DocPackageStorage storage = pair.Value;

                        if (storage != null)
                        {
                            BodySerializationHelper.ModelerStream stream = new BodySerializationHelper.ModelerStream(name, storage);

                            if (CanConvertInParallel(stream))
                            {
                                loadableStreams.Add(stream);
                            }
                            else 
                            {
                                // A stream in the native format is loaded at once, one body per
                                // stream. Foreign-format streams are gathered and translated
                                // together afterwards.
                                if (BodySerializationHelper.LoadModelerBodyFromStorage(doc, bodyDict, name, storage, import, out ISolidBody body, out INominalBodyDef bodyDef, null, null, suffix, smallUnitsFlag))
                                {
                                    stream.RestoredBodies.Add(body);
                                    loadedStreams.Add(stream);
                                }
                            }
                        }
                    }

                    if (loadableStreams.Any())
                    {
                        if (BodySerializationHelper.TranslateBodiesInParallel(doc, parallelImporter, loadableStreams, smallUnitsFlag))
                        {
                            loadedStreams.AddRange(loadableStreams);
                        }
                    }


                    foreach (var streamInfo in loadedStreams)
                    {
                        var execName = streamInfo.Name;
                        var partName = streamInfo.PartId;
                        var list = streamInfo.RestoredBodies;

                        // A stream is attached only when its part id maps to a def and it restored
                        // exactly one body. Anything else is silently left unmatched.
                        if (bodyDict.TryGetValue(partName, out INominalBodyDef nominalBodyDef) && list.Count == 1) //we only expect 1 body per stream
                        {
                            try
                            {
                                RawFormTemplate_v1 rft = new RawFormTemplate_v1();
                                list.TryGetFirstMember(out rft.body);
                                rft.faceModelerIds = EmptyArray<int>.Default;
                                RawFormTemplate restoreTarget = new RawFormTemplate(rft.body);
                                restoreTarget.SetObjectData(rft, out IFace[] faces, out IEdge[] edges, out var cachedObjectsIds);
                                restoreTarget.RestoreBody(nominalBodyDef, faces, edges, streamInfo.StorageModeler, cachedObjectsIds);
                            }
                            catch (Exception error)
                            {
                                Trace.WriteLine("ERROR: Could not load modeler body for nominal body: " +
                                                nominalBodyDef.Id + " file: " +
                                                execName);

                                // bodyDict is never null at this point. The loop disposes the body
                                // of every def that already has a template.
                                if (bodyDict != null)
                                {
                                    foreach (INominalBodyDef def in bodyDict.Values)
                                    {
                                        def.RawFormTemplate?.Body?.Dispose();
                                    }
                                }
                                throw error;
                            }
                        }
                    }
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Load some or all of the modeler bodies into the document, organized into parts.
        /// </summary>
        /// <remarks>
        /// There are no file extensions in this format.
        ///
        /// Throws an exception if the package contains bodies whose part does not
        /// have a corresponding nominal body def.
        /// This function implements the SCDOC format at the time of the change from
        /// one body per file to many bodies per file in parasolid bmodel format.
        ///
        /// Bodies are stored as blobs in their own parts in the compund file, each with a refence
        /// to the part with the RawFormTemplate XML data.
        ///
        /// This function will attempt to recycle the nominal body defs passed in, overwriting their
        /// RawFormTemplates with the newly loaded XML & blob data.  Not all bodies need to be found in
        /// the compound file.
        ///
        /// Orphan bodies that do not correspond to exising nominal body defs can be loaded
        /// and left for the caller to import or dispose of.
        ///
        /// Unexpected errors in the file structure will cause an exception, and inconsistencies
        /// between the ObjectIds of Edges and Faces in the modeler bodies with their XML
        /// counterparts will cause an exception unless AllowTopologyMismatch is set to true.
        /// </remarks>
        /// <param name="doc">The document to load modeler bodies into.</param>
        /// <param name="allBodies">All the nominal bodies in the file, independent of whether they exist in modelerParts.</param>
        /// <param name="packagePart">The package part to deserialize from.</param>
        /// <param name="importer">Reroutes to new versions of the delegates on the ApplicationHelper singleton.</param>
        /// <param name="orphanBodies">Any modeler bodies that do not correspond to nominal body defs.</param>
        public static void LoadBodiesInParts(
            IDocument doc,
            IList<INominalBodyDef> allBodies,
            IDocPackagePart packagePart,
            ImportMultipleModelerBodies importer,
            ImportMultipleModelerBodiesInParallel parallelImporter,
            out ICollection<Pair<PersistentId, ISolidBody>> orphanBodies)
        {
            // Like LoadBodies, except that each stream may hold many bodies, and bodies are
            // matched to defs by the ObjectId in their Name attribute rather than by the stream's
            // part id.
            Argument.IsNotNull("bodies", allBodies);
            Argument.IsNotNull("part", packagePart);

            // For the subdiv modeler to work, we need to get rid of the target guard, which otherwise keeps the subdiv modeler from 
            // figuring out the proper geometry description that we need for all of the parasolid stuff (whether we're using it or not).  

            using (DefaultModeler.IsAcis ? null : new UndoManager.TargetGuard((int) doc.RuntimeKey))
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(ObjectId));
                LazyList<Pair<PersistentId, ISolidBody>> orphanBodySpcPairs = new LazyList<Pair<PersistentId, ISolidBody>>();

                try
                {
                    var bodyDict = BodySerializationHelper.BuildIdDictionary(allBodies);

                    bool sawPart = false;

                    bool smallUnitsFlag = IsDocumentLengthScaleSmall(allBodies);
                    List<BodySerializationHelper.ModelerStream> loadableStreams = new List<BodySerializationHelper.ModelerStream>();
                    List<BodySerializationHelper.ModelerStream> loadedStreams = new List<BodySerializationHelper.ModelerStream>();

                    string modelerNamespace = DefaultModeler.Modeler.Type.ToString();

                    foreach (KeyValuePair<string, DocPackageStorage> pair in packagePart.GetAllExistingStoragePairs(null))
                    {
                        sawPart = true;
                        string name = pair.Key;
                        DocPackageStorage storage = pair.Value;
                        if(storage == null)
                        {
                            // Here a missing storage is a read failure, whereas LoadBodies quietly
                            // skips it.
                            throw new BodySerializationException(BodySerialization.ReadFailure);
                        }

                        BodySerializationHelper.ModelerStream stream = new BodySerializationHelper.ModelerStream(name, storage);
                        if (CanConvertInParallel(stream))
                        {
                            loadableStreams.Add(stream);
                        }
                        else
                        {
                            //the streams return their bodies whereas their parts return enumerables, which means streams can have multiple/partner bodies.  But in the stream version, all the bodies
                            // are the same and all except the first are discarded later.  
                            ICollection<ISolidBody> streamBodies = BodySerializationHelper.LoadModelerBodiesInPartFromStorage(doc, name, storage,
                                importer, smallUnitsFlag);

                            if (streamBodies != null)
                            {
                                stream.RestoredBodies.AddRange(streamBodies);
                            }
                            loadedStreams.Add(stream);
                        }
                    }

                    if (loadableStreams.Any())
                    {

                        if (BodySerializationHelper.TranslateBodiesInParallel(doc, parallelImporter, loadableStreams, smallUnitsFlag))
                        {
                            loadedStreams.AddRange(loadableStreams);
                        }
                    }

                    // Starts with every def, and a def is removed as soon as it receives a body.
                    // Whatever remains was never matched.
                    Set<INominalBodyDef> unloadedDefs = new Set<INominalBodyDef>(allBodies);

                    foreach (var streamInfo in loadedStreams)
                    {
                        var execName = streamInfo.Name;
                        var partName = streamInfo.PartId;
                        var list = streamInfo.RestoredBodies;

                        // An empty body list from a stream gives a zero divisor in this step
                        // calculation.
                        double newStep = Pinger.NextStep / list.Count();

                        foreach (var solidBody in list)
                        {
                            INominalBodyDef bodyDef = null;
                            try
                            {
                                // restore NameAttribute that the body contains into the original ObjectId
                                string attribute = RawFormTemplate.GetNameAttribute(solidBody);

                                if (string.IsNullOrEmpty(attribute))
                                {
                                    // An orphan is kept together with its stream's part id, so the
                                    // caller can import the body or dispose of it.
                                    orphanBodySpcPairs.Add(new Pair<PersistentId, ISolidBody>(partName, solidBody));
                                }
                                else
                                {
                                    ObjectId key;
                                    try
                                    {
                                        key = (ObjectId) converter.ConvertFromInvariantString(attribute);
                                    }
                                    catch (Exception)
                                    {
                                        key = ObjectId.Empty;
                                    }
                                    if (key.IsEmpty ||
                                        !bodyDict.TryGetValue(key, out bodyDef))
                                    {
                                        orphanBodySpcPairs.Add(new Pair<PersistentId, ISolidBody>(partName, solidBody));
                                    }
                                    else
                                    {
                                        if (bodyDef.RawFormTemplate != null)
                                        {
                                            //there already was an entry in the .scdoc file for this nominal body, so this is a duplicate
                                            orphanBodySpcPairs.Add(new Pair<PersistentId, ISolidBody>(partName, solidBody));
                                        }
                                        else
                                        {
                                            RawFormTemplate_v1 rft = new RawFormTemplate_v1();
                                            rft.body = solidBody;
                                            rft.faceModelerIds = EmptyArray<int>.Default;
                                            RawFormTemplate restoreTarget = new RawFormTemplate(solidBody);
                                            restoreTarget.SetObjectData(rft, out IFace[] faces, out IEdge[] edges, out var cachedObjectsIds);
                                            restoreTarget.RestoreBody(bodyDef, faces, edges, streamInfo.StorageModeler, cachedObjectsIds);

                                            Pinger.Ping(true, newStep);

                                            unloadedDefs.Remove(bodyDef);
                                        }
                                    }
                                }
                            }
                            catch (Exception error)
                            {
                                if (bodyDef != null)
                                {
                                    Trace.WriteLine("ERROR: Could not load modeler body for nominal body: " +
                                                    bodyDef.Id + " file: " +
                                                    execName);
                                }
                                else
                                {
                                    Trace.WriteLine("ERROR: Could not load modeler body for a nominal body: from  file: " +
                                                    execName);
                                }

                                // A failure disposes every body from the current stream and then
                                // rethrows.
                                foreach (ISolidBody body in list)
                                {
                                    body.Dispose();
                                }
                                throw error;
                            }
                        }
                    }

                    // Defs are reconciled only when the package held at least one body storage. An
                    // empty package leaves every def untouched.
                    if (sawPart && unloadedDefs.Count > 0)
                    {
                        LazyList<INominalBodyDef> excessDefs = new LazyList<INominalBodyDef>();
                        foreach (INominalBodyDef def in unloadedDefs)
                        {
                            if (!IsBodyLoaded(def))
                            {
                                excessDefs.Add(def);
                            }
                        }

                        if (excessDefs.Count > 0)
                        {
                            // The flag is called "throwing", but it holds AllowTopologyMismatch,
                            // and the exception below is thrown only when that flag is false.
                            bool throwing = BodySerializationHelper.AllowTopologyMismatch;

                            foreach (INominalBodyDef def in excessDefs)
                            {
                                Trace.WriteLine("could not restore geometry for:" + def);
                                // Defs that never received geometry are deleted, and all orphans
                                // are disposed, before the possible throw. Then orphanBodies never
                                // gets assigned on that path.
                                def.Delete();
                            }

                            foreach (Pair<PersistentId, ISolidBody> orphan in orphanBodySpcPairs)
                            {
                                orphan.Second.Dispose();
                            }

                            if (!throwing)
                            {
                                throw new BodySerializationException(BodySerialization.ReadFailure);
                            }
                        }
                    }
                }
                finally
                {
                }

                orphanBodies = orphanBodySpcPairs.List;
            }
        }

        /// <summary>
        /// Called on a new template to set the minimum serialization values in its face and edge defs.
        /// </summary>
        /// <param name="bodyDef">The body to restore the value on.</param>
        internal void RestoreBody(INominalBodyDef bodyDef)
        {
            //note that we don't cache these and lookup the modeler version each time
            //since pushing a feature on top of the tip body will cause ours to become
            //an orphan and we need to recognize it when pulled up again.
            this.RestoreBody(bodyDef, null, null, null, null);
        }

        /// <summary>
        /// Called on a deserialized template to set the minimum serialization values in its face and edge defs.
        /// </summary>
        /// <param name="bodyDef">The body to restore the value on.</param>
        internal void RestoreBody(INominalBodyDef bodyDef, IFace[] inFaces, IEdge[] inEdges, ModelerImplementation? storageModeler, Dictionary<ObjectId, ObjectId> cachedUpdateStates)
        {
            // First copies the body def's basic state onto this template. Then, with the document
            // and the def unlocked, it creates face and edge defs for modeler topology that has
            // none, and deletes defs whose modeler face or edge is gone. The lock states are
            // always put back in finally.
            new NominalBodyDef_v1 {type = bodyDef.Type, template = this}.SetObjectData(bodyDef);

            ModificationLockType modificationLock = bodyDef.ModificationLock;
            IDocument document = bodyDef.Document;
            bool isDocumentLocked = document.IsLocked;
            try
            {
                document.IsLocked = false;
                // In an API call under TorbeFen the def stays definition-locked during the
                // restore. Otherwise it is fully unlocked.
                if (License.Instance.InApiCall && License.Instance.IsTorbeFen)
                {
                    bodyDef.ModificationLock = ModificationLockType.DefinitionLocked;
                }
                else
                {
                    bodyDef.ModificationLock = ModificationLockType.None;
                }

                // When no snapshot array is passed in, the loop runs over the live body.Faces.
                foreach (IFace face in (ICollection<IFace>) inFaces ?? body.Faces)
                {
                    ObjectId faceId = GetDesignFaceId(face);
                    // A face with no id gets a freshly made def. A face whose id has no definition
                    // in the document gets a def that reuses that id, plus the cached update state
                    // when there is one.
                    if (faceId == ObjectId.Empty)
                    {
                        NominalFaceDef def = new NominalFaceDef(bodyDef);
                        bodyDef.LabelFace(face, def.Id, true);
                    }
                    else if (document.GetDefinition(faceId) == null)
                    {
                        NominalFaceDef def;
                        ObjectId updateStateId;

                        if (cachedUpdateStates != null &&
                            cachedUpdateStates.TryGetValue(faceId, out updateStateId))
                        {
                            def = new NominalFaceDef(
                                bodyDef,
                                faceId,
                                updateStateId);
                        }
                        else
                        {
                            def = new NominalFaceDef(bodyDef, faceId);
                        }

                        bodyDef.LabelFace(face, def.Id, false);
                    }
                }

                foreach (IEdge edge in (ICollection<IEdge>) inEdges ?? body.Edges)
                {
                    ObjectId edgeId = GetDesignEdgeId(edge);
                    if (edgeId == ObjectId.Empty)
                    {
                        NominalEdgeDef def = new NominalEdgeDef(bodyDef);
                        bodyDef.LabelEdge(edge, def.Id, true);
                    }
                    else if (document.GetDefinition(edgeId) == null)
                    {
                        NominalEdgeDef def;
                        ObjectId updateStateId;

                        if (cachedUpdateStates != null &&
                            cachedUpdateStates.TryGetValue(edgeId, out updateStateId))
                        {
                            def = new NominalEdgeDef(
                                bodyDef,
                                edgeId,
                                updateStateId);
                        }
                        else
                        {
                            def = new NominalEdgeDef(bodyDef, edgeId);
                        }
                        bodyDef.LabelEdge(edge, def.Id, false);
                    }
                }

                LazyList<IDefinition> hangingFaces = new LazyList<IDefinition>();
                LazyList<IDefinition> hangingEdges = new LazyList<IDefinition>();
                // f2 and e2 count the hanging defs, and sf and se list their ids for the trace. A
                // line break goes in before every 20th id, counting from the first.
                int f2 = 0;
                int e2 = 0;
                string sf = "";
                string se = "";

                int numFaces = 0;
                int numEdges = 0;

                foreach (INominalFaceDef face in bodyDef.GetChildren<INominalFaceDef>())
                {
                    numFaces++;
                    if (GetModelerFace(face.Id) == null)
                    {
                        hangingFaces.Add(face);
                        sf = sf + face.Id + " ";
                        if ((f2 % 20) == 0)
                        {
                            sf += "\n";
                        }
                        f2++;
                    }
                }

                foreach (INominalEdgeDef edge in bodyDef.GetChildren<INominalEdgeDef>())
                {
                    numEdges++;
                    if (GetModelerEdge(edge.Id) == null)
                    {
                        hangingEdges.Add(edge);
                        se = se + edge.Id + " ";
                        if ((e2 % 20) == 0)
                        {
                            se += "\n";
                        }
                        e2++;
                    }
                }

                if ((hangingFaces.Count + hangingEdges.Count) > 0)
                {
                    //these hanging designFaces and designEdges occur when a Formaker has been saved
                    //after a few steps and the topology doesn't match.  We will accept these problems
                    //and just hope for the best.  Corruption isn't hidden, just displayed cleanly.
                    Trace.WriteLine(string.Format("Could not find Modeler face for {0} NominalFaces: {1}", f2, sf));
                    Trace.WriteLine(string.Format("Could not find Modeler edge for {0} NominalEdges: {1}", e2, se));

                    if (!DefaultModeler.IsAcis && 
                        BodySerializationHelper.AllowTopologyMismatch == false)
                    {
                        // if xx% or more of edges are hanging from NominalEdges disallow further
                        // processing.  Documents created after this change will have proper
                        // Id <-> Face and Edge mappings in their XML data so should not be
                        // affected.
                        if (hangingEdges.Count > 0.01 * numEdges)
                        {
                            throw new BodySerializationMissingTopologyException(bodyDef.Id.ToString(), f2, e2);
                        }
                    }

                    // The hanging face and edge defs are deleted, so that no def points at missing
                    // topology.
                    foreach (IDefinition leftOver in Walk.Over<IDefinition>(hangingFaces, hangingEdges))
                    {
                        leftOver.Delete();
                    }

                    if (DefaultModeler.IsParasolid)
                    {
                        // If faces were lost and the solid no longer closes, it is reclassified as
                        // a surface with a hollow fill.
                        if ((hangingFaces.Count > 0) && (bodyDef.Type == DesignBodyType.Solid) && (!body.IsClosedBody))
                        {
                            Trace.WriteLine("Re-designating the body as a surface since the body was not " +
                                "closed after deleting orphaned NominlFace objects");
                            bodyDef.Type = DesignBodyType.Surface;
                            bodyDef.OverrideFillStyle = FillStyle.Hollow;
                        }

                        if (!BodySerializationHelper.AllowTopologyMismatch)
                        {
                            // make sure we're not missing faces before complaining about missing edges
                            if ((numFaces + numEdges) == (hangingFaces.Count + hangingEdges.Count))
                            {
                                throw new BodySerializationException(BodySerialization.ReadFailure);
                            }
                        }
                    }
                }

                // A body whose stored modeler differs from the current one is marked with a
                // ModelerChange, unless the incubator option disables refaceting on open.
                if (!IncubatorOptions.DisableRefacetOnOpen &&
                    (storageModeler != null) &&
                    (storageModeler != DefaultModeler.Modeler.Type))
                {
                    ((Definition)bodyDef).ChangeState = new ModelerChange((ModelerImplementation) storageModeler, DefaultModeler.Modeler.Type);
                }
            }
            finally
            {
                bodyDef.ModificationLock = modificationLock;
                document.IsLocked = isDocumentLocked;
            }
        }

        /// <summary>
        /// Check various constraints in the data structures
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValid()
        {
            foreach (IFace face in faceToId.Keys)
            {
                Debug.Assert(Object.ReferenceEquals(this.body, body));
            }

            foreach (IEdge edge in edgeToId.Keys)
            {
                Debug.Assert(Object.ReferenceEquals(this.body, body));
            }
        }

        /// <summary>
        /// Assert that the modeler body still exists and is owned by us
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertTopyIsOurs(ITopology topy)
        {
            Debug.Assert(!topy.IsDeleted);
        }

        /// <summary>
        /// Copy with the exact same references
        /// </summary>
        internal RawFormTemplate Backup()
        {
            return new RawFormTemplate(this, true);
        }


        /// <summary>
        /// Copy for the sake of making a body head
        /// </summary>
        internal RawFormTemplate Copy()
        {
            return new RawFormTemplate(this, false);
        }
     
        /// <param name="backup">make an exact duplicate</param>
        private RawFormTemplate(RawFormTemplate other, bool backup)
        {
            // whether this new one is a backup template act accordingly
            if (backup)
            {
                // A backup shares the same modeler body but gets copies of the two maps. Later
                // relabeling in either template does not show up in the other, but changes to the
                // body do.
                body = other.body;
                faceToId = new Association<IFace, ObjectId>(other.faceToId);
                edgeToId = new Association<IEdge, ObjectId>(other.edgeToId);
            }
            else
            {
                // this is not a backup template we should really copy (manually dereference)
                CopyTracker tracker = new CopyTracker(TrackerOptions.EdgesAndFaces);
                // A real copy duplicates the body. The tracker then carries each old face and edge
                // key over to its new twin, and the ObjectIds stay the same.
                body = ((IBodyOperations<ISolidBody>)other.body).Copy(tracker);
                foreach (var pair in other.faceToId)
                {
                    faceToId.Add(tracker.GetNewFace(pair.Key), pair.Value);
                }

                foreach (var pair in other.edgeToId)
                {
                    edgeToId.Add(tracker.GetNewEdge(pair.Key), pair.Value);
                }
            }
        }

        #endregion

        #region IRawFormTemplate members

        /// <summary>
        /// Rebuilds both maps with converted ids and keeps the same face and edge keys. The old
        /// maps are replaced, not changed in place.
        /// </summary>
        public void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            var oldFaceToId = new Association<IFace, ObjectId>(faceToId.Count);

            foreach (var pair in faceToId)
            {
                oldFaceToId.Add(pair.Key, convertOldIdToNewId(pair.Value));
            }

            faceToId = oldFaceToId;

            if (edgeToId.Count == 0)
            {
                edgeToId = new Association<IEdge, ObjectId>();
            }
            else
            {
                var oldEdgeToId = new Association<IEdge, ObjectId>(edgeToId.Count);
                foreach (var pair in edgeToId)
                {
                    oldEdgeToId.Add(pair.Key, convertOldIdToNewId(pair.Value));
                }

                edgeToId = oldEdgeToId;
            }
        }

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            faceToId = RemapAssociation(faceToId, mapping);
            edgeToId = RemapAssociation(edgeToId, mapping);
            return null;
        }

        private static Association<T, ObjectId> RemapAssociation<T>(Association<T, ObjectId> association, DefinitionIdMapping mapping)
        {
            if (association == null)
            {
                return null;
            }

            var result = new Association<T, ObjectId>(association.Count);
            foreach (KeyValuePair<T, ObjectId> kvp in association)
            {
                var newId = kvp.Value;
                // An id that the mapping does not remap keeps its original value.
                if (!mapping.RemapId(ref newId))
                {
                    newId = kvp.Value;
                }

                result.Add(kvp.Key, newId);
            }

            return result;
        }

        public void OnRemapped()
        {
        }

        public RawFormTemplate CopyConnectedFaces(ICollection<ObjectId> faceIds)
        {
            // An empty id set gives null, not an empty template. An id with no face in faceToId
            // makes GetKey fail.
            int count = faceIds.Count;
            if (count == 0)
            {
                return null;
            }

            // Convert obj ids to modeler faces
            ICollection<IFace> faces =
                faceIds.ConvertAll<ObjectId, IFace>(
                    faceId => faceToId.GetKey(faceId)
                    );

            //fill in a new face selection set
            CopyTracker tracker = new CopyTracker(TrackerOptions.EdgesAndFaces);

            //copy the geometry
            ISolidBody newBody = body.CopyFaces(faces, tracker);

            RawFormTemplate template = new RawFormTemplate(newBody);

            foreach (IFace face in newBody.Faces)
            {
                IFace originalFace = tracker.GetOldFace(face);

                // The copied faces and edges keep the ObjectIds of their originals, which the
                // tracker finds.
                template.faceToId.Add(face, faceToId.GetValue(originalFace));
            }

            foreach (IEdge edge in newBody.Edges)
            {
                IEdge originalEdge = tracker.GetOldEdge(edge);

                template.edgeToId.Add(edge, edgeToId.GetValue(originalEdge));
            }

            return template;
        }

        /// <summary>
        /// Moves the given faces into a new body and deletes them from this one, healing the gap if
        /// asked. Their ids move along with them. Any failure, including a ModelerException,
        /// returns null. Original edges that survive the delete are reported to the caller through
        /// survivedOldEdge2NewEdge.
        /// </summary>
        public RawFormTemplate SeparateFaces(ICollection<ObjectId> faceIds, bool heal,
            IDictionary<IEdge, IEdge> survivedOldEdge2NewEdge, CopyTracker inputCopyTracker)
        {
            // Convert obj ids to modeler faces
            ICollection<IFace> faces =
                faceIds.ConvertAll<ObjectId, IFace>(
                    faceId => faceToId.GetKey(faceId));

            //fill in a new face selection set
            CopyTracker tracker = new CopyTracker(TrackerOptions.EdgesAndFaces);
            ITracker theTracker = tracker;
            if (inputCopyTracker != null)
            {
                // The caller's tracker is chained with the local one, so that it also sees the
                // copy and the delete.
                theTracker = new CompoundTracker(tracker, inputCopyTracker);
            }

            ISolidBody newBody;
            
            try
            {
                ISolidBody originBody = body;

                //copy the geometry
                newBody = originBody.CopyFaces(faces, theTracker);

                if (newBody == null)
                {
                    return null;
                }

                newBody.FixFaceNormals(theTracker);

                bool ok;
                if (heal)
                {
                    ok = originBody.DeleteFaces(faces, HealAction.Heal, theTracker);
                }
                else
                {
                    ok = originBody.DeleteFaces(faces, theTracker);
                }

                if (!ok)
                {
                    // If the delete fails, the new copy is disposed. The original body may already
                    // have been partly changed.
                    newBody.Dispose();
                    return null;
                }
            }
            catch (ModelerException)
            {
                return null;
            }

            RawFormTemplate template = new RawFormTemplate(newBody);

            foreach (IFace face in newBody.Faces)
            {
                IFace originalFace = tracker.GetOldFace(face);

                template.faceToId.Add(face, faceToId.GetValue(originalFace));

                // A face's id is taken off this template as it moves to the new one, so that no id
                // is held by two templates.
                faceToId.RemoveKey(originalFace);
            }

            foreach (IEdge edge in newBody.Edges)
            {
                IEdge originalEdge = tracker.GetOldEdge(edge);

                // An edge whose original was deleted moves its id to the new body. An edge whose
                // original survived keeps its id here and only goes into the survivor map.
                if (originalEdge.IsDeleted)
                {
                    template.edgeToId.Add(edge, edgeToId.GetValue(originalEdge));

                    if (edgeToId.RemoveKey(originalEdge))
                    {
                        //we normally should have a competely up-to-date edgeToId so
                        //this shouldn't be necessary, but who knows when that'sbeen
                        //checked last time around?
                        continue;
                    }
                }
                else
                {
                    survivedOldEdge2NewEdge.Add(originalEdge, edge);
                }
            }

            //remove new ones from the first tracker that got deleted in the second go around
            foreach (IEdge edge in edgeToId.Keys.Copy())
            {
                if (edge.IsDeleted)
                {
                    edgeToId.RemoveKey(edge);
                }
            }

            return template;
        }

        /// <summary>
        /// The actual modeler body
        /// </summary>
        public ISolidBody Body
        {
            get { return body; }
        }

        /// <summary>
        /// Look up the uid of a design face based on the modeler face that
        /// resulted from it
        /// </summary>
        /// <param name="modelerFace">the face</param>
        /// <returns>the design face ObjectId or Empty if none found</returns>
        public ObjectId GetDesignFaceId(IFace modelerFace)
        {
            ObjectId designId;
            if (faceToId.TryGetValue(modelerFace, out designId))
            {
                return designId;
            }
            else
            {
                return ObjectId.Empty;
            }
        }

        /// <summary>
        /// Look up the modeler face by its uid
        /// </summary>
        /// <param name="designFaceId">the uid of the design face</param>
        /// <returns>the Modeler face or null if not found</returns>
        public IFace GetModelerFace(ObjectId designFaceId)
        {
            IFace modelerFace;
            if (faceToId.TryGetKey(designFaceId, out modelerFace))
            {
                return modelerFace;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Look up the uid of a design Edge based on the modeler Edge that
        /// resulted from it
        /// </summary>
        /// <param name="modelerEdge">the Edge</param>
        /// <returns>the design Edge ObjectId or Empty if none found</returns>
        public ObjectId GetDesignEdgeId(IEdge modelerEdge)
        {
            ObjectId designId;
            if (edgeToId.TryGetValue(modelerEdge, out designId))
            {
                return designId;
            }
            else
            {
                return ObjectId.Empty;
            }
        }

        /// <summary>
        /// Look up the modeler edge by its uid
        /// </summary>
        /// <param name="designEdgeId">the uid of the design edge</param>
        /// <returns>the Modeler edge or null if not found</returns>
        public IEdge GetModelerEdge(ObjectId designEdgeId)
        {
            IEdge modelerEdge;
            if (edgeToId.TryGetKey(designEdgeId, out modelerEdge))
            {
                return modelerEdge;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a snapshot of the faces in the body that do not have uids
        /// </summary>
        public ICollection<IFace> LeftOverModelerFaces
        {
            get
            {
                //don't keep a live list around since the people using this generally
                //want a crisp set of faces to work on immediately and probably don't
                //want body's faces collection to be changing behind their backs.
                //Keeping it live would queer
                //futches like FindLeftOverFaces in the TorbeFenCleanupFutcher.

                LazyList<IFace> faces = new LazyList<IFace>();
                // The list is built fresh on every call, so later changes to body.Faces do not
                // reach a list already handed out.
                foreach (IFace face in body.Faces)
                {
                    if (!faceToId.ContainsKey(face))
                    {
                        faces.Add(face);
                    }
                }
                return faces.List;
            }
        }

        /// <summary>
        /// Gets a snapshot of the Edges in the body that do not have uids
        /// </summary>
        public ICollection<IEdge> LeftOverModelerEdges
        {
            get
            {
                //don't keep a live list around since the people using this generally
                //want a crisp set of Edges to work on immediately and probably don't
                //want body's Edges collection to be changing behind their backs.
                //Keeping it live would queer
                //futches like FindLeftOverEdges in the TorbeFenCleanupFutcher.

                LazyList<IEdge> Edges = new LazyList<IEdge>();
                foreach (IEdge edge in body.Edges)
                {
                    if (!edgeToId.ContainsKey(edge))
                    {
                        Edges.Add(edge);
                    }
                }
                return Edges.List;
            }
        }

        /// <summary>
        /// Label the face, which is certainly owned by the modeler body, with
        /// the specified uid.  Setting an uid of ObjectId.Empty removes
        /// the face from the map.
        /// </summary>
        /// <param name="modelerFace">the modeler body's face</param>
        /// <param name="faceId">the uid or ObjectId.Empty</param>
        public void LabelFace(IFace modelerFace, ObjectId faceId)
        {
            Argument.IsNotNull("modelerFace", modelerFace);

            // Passing ObjectId.Empty removes the label rather than storing Empty as an id.
            if (faceId != ObjectId.Empty)
            {
                faceToId.Add(modelerFace, faceId);
            }
            else
            {
                faceToId.RemoveKey(modelerFace);
            }
        }

        /// <summary>
        /// Label the Edge, which is certainly owned by the modeler body, with
        /// the specified uid.  Setting an uid of ObjectId.Empty removes
        /// the Edge from the map.
        /// </summary>
        /// <param name="modelerEdge">the modeler body's Edge</param>
        /// <param name="edgeId">the uid or ObjectId.Empty</param>
        public void LabelEdge(IEdge modelerEdge, ObjectId edgeId)
        {
            Argument.IsNotNull("modelerEdge", modelerEdge);

            // As with faces, an Empty id unlabels the edge.
            if (edgeId != ObjectId.Empty)
            {
                edgeToId.Add(modelerEdge, edgeId);
            }
            else
            {
                edgeToId.RemoveKey(modelerEdge);
            }
        }

        #endregion
    }
}
