/*
 * Reads a QIF XML product file and turns it into a list of assembly-tree rows that point to
 * per-part body files. Run parses the sections in dependency order and fills id-keyed
 * dictionaries: surfaces and loops feed GetFace, faces feed shells, and faces, edges and shells
 * feed the bodies. Each body is imported into the default modeler, and the resulting solid is kept
 * in bodyDict. CreateProductStructure then walks the root part or assembly through componentDict,
 * partDict and assemblyDict, and saves each part's solids to a temporary file. It then writes the
 * rows to an XML file and reads them back, and finally disposes every solid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.Pmi;

namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        /// <summary>
        /// Builds a face from a Face element using the surface and loops already parsed into
        /// surfaceDict and loopDict. It returns null when the referenced surface id is unknown, so
        /// GetFaceSet silently drops that face. The loop objects are the shared ones from loopDict
        /// and are modified in place: their fins are reordered, flipped and relinked.
        /// </summary>
        QIFFace GetFace(XmlElement faceElement)
        {
            // The id attribute is required: the attribute indexer returns null when it is absent,
            // and reading .Value then throws.
            int id = XmlConvert.ToInt32(faceElement.Attributes["id"].Value);
            Boolean turned = false;
            if (faceElement.Attributes["turned"] != null)
                turned = faceElement.Attributes["turned"].Value == "1";

            // -1 marks "no colour". The mask keeps only the RGB bits and drops alpha, e.g. ARGB
            // 0xFF102030 becomes 0x102030.
            int color = -1;
            if (faceElement.Attributes["color"] != null)
            {
                Color col = QIFHelper.GetColor(faceElement.Attributes["color"]);
                color = col.ToArgb() & 0xffffff;
            }

            int surfaceId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(faceElement, "Surface"), "Id").InnerText);
            OblaLio.Collections.Pair<ISurface, Boolean> pair;
            // The surface was stored together with its sense flag. A face whose surface did not
            // parse is not built at all.
            if (!surfaceDict.TryGetValue(surfaceId, out pair))
                return null;
            ISurface surface = pair.First;
            Boolean sense = pair.Second;

            IList<OblaLio.Modeler.IForeignLoop> loops = new List<OblaLio.Modeler.IForeignLoop>();
            XmlElement loopIdsElement = QIFHelper.GetFirstChildElement(faceElement, "LoopIds");
            if (loopIdsElement != null)
            {
                foreach (XmlElement loopIdElement in QIFHelper.GetChildElements(loopIdsElement, "Id"))
                {
                    QIFLoop loop;
                    // Loop ids that are not in loopDict are skipped, so a face can end up with
                    // fewer loops than it lists, or none.
                    if (loopDict.TryGetValue(XmlConvert.ToInt32(loopIdElement.InnerText), out loop))
                    {
                        loops.Add(loop);
                        // Each fin of the loop has its 2D trimmed curve cleared before the loop is
                        // attached to this face.
                        foreach (QIFFin fin in loop.Fins)
                        {
                            ((QIFFin)fin).Trimmed2dCurve = null;
                        }
                        // For a turned face the loop direction is flipped: the fin order is
                        // reversed and every fin's IsReversed flag is toggled.
                        if (turned)
                        {
                            loop.Fins = new List<OblaLio.Modeler.IForeignFin>(Collections.Walk.InReverse(loop.Fins));
                            foreach (QIFFin fin in loop.Fins)
                            {
                                if (fin.Trimmed2dCurve != null)
                                    fin.Trimmed2dCurve = TrimmedCurve.ReverseTrimmedCurve(fin.Trimmed2dCurve);
                                fin.IsReversed = !fin.IsReversed;
                            }
                        }
                    }
                }
            }

            // The face is reversed exactly when turned and the surface sense disagree. For
            // example, turned=true with sense=false gives true, and turned=true with sense=true
            // gives false.
            Boolean isReversed = (turned == sense) ? false : true;
            QIFFace qifFace = new QIFFace(id, surface, isReversed, loops, color);

            // Each loop gets a back-pointer to the new face. Its fins, in their current (possibly
            // reversed) order, are then linked into a circular doubly linked list.
            foreach (QIFLoop loop in loops)
            {
                loop.Face = qifFace;
                QIFFin prevFin = null;
                foreach (QIFFin fin in loop.Fins)
                {
                    if (prevFin != null)
                        prevFin.Next = fin;
                    fin.Previous = prevFin;
                    prevFin = fin;
                }
                // Closing the ring: for fins A, B, C this sets C.Next = A and A.Previous = C. A
                // loop with a single fin ends up pointing to itself both ways.
                QIFFin firstFin = (QIFFin)loop.Fins.GetFirstMember();
                QIFFin lastFin = (QIFFin)loop.Fins.GetLastMember();
                lastFin.Next = firstFin;
                firstFin.Previous = lastFin;
            }

            return qifFace;
        }

        /// <summary>
        /// Fills faceDict from the FaceSet element; a missing set is a no-op. Faces that GetFace
        /// rejects are left out, so later id lookups for them fail quietly.
        /// </summary>
        void GetFaceSet(XmlElement faceSet)
        {
            if (faceSet == null)
                return;
            foreach (XmlElement faceElement in QIFHelper.GetChildElements(faceSet, "Face"))
            {
                int id = XmlConvert.ToInt32(faceElement.Attributes["id"].Value);
                QIFFace face = GetFace(faceElement);
                // Dictionary.Add throws on a duplicate key, so two Face elements with the same id
                // abort the read.
                if (face != null)
                    faceDict.Add(id, face);
            }
        }

        /// <summary>
        /// Builds a shell from the faces listed under FaceIds. Ids missing from faceDict, for
        /// example faces whose surface failed to load, are skipped.
        /// </summary>
        QIFShell GetShell(XmlElement shellElement)
        {
            int id = XmlConvert.ToInt32(shellElement.Attributes["id"].Value);
            if (shellElement.Attributes["closed"] != null)
            {
                Boolean isClosed = shellElement.Attributes["closed"].Value == "1";
            }

            IList<OblaLio.Modeler.IForeignFace> faces = new List<OblaLio.Modeler.IForeignFace>();
            foreach (XmlElement faceIdElement in QIFHelper.GetChildElements(QIFHelper.GetFirstChildElement(shellElement, "FaceIds"), "Id"))
            {
                QIFFace face;
                if (faceDict.TryGetValue(XmlConvert.ToInt32(faceIdElement.InnerText), out face))
                    faces.Add(face);
            }

            // Sets each face's Shell back-pointer. A face listed in two shells keeps a pointer to
            // whichever shell was built last.
            QIFShell qifShell = new QIFShell(id, faces);
            foreach (QIFFace face in faces)
            {
                face.Shell = qifShell;
            }
            return qifShell;
        }

        /// <summary>
        /// Fills shellDict from the ShellSet element; a missing set is a no-op. It must run after
        /// GetFaceSet because shells resolve their faces through faceDict.
        /// </summary>
        void GetShellSet(XmlElement shellSet)
        {
            if (shellSet == null)
                return;
            foreach (XmlElement shellElement in QIFHelper.GetChildElements(shellSet, "Shell"))
            {
                int id = XmlConvert.ToInt32(shellElement.Attributes["id"].Value);
                QIFShell shell = GetShell(shellElement);
                if (shell != null)
                    shellDict.Add(id, shell);
            }
        }

        /// <summary>
        /// Assembles a foreign body from the face, edge and shell ids under a Body element. A body
        /// with no faces but some edges becomes a wire (sketch) body. Otherwise the shells go into
        /// a single lump owned by the body.
        /// </summary>
        QIFBody BuildForeignBody(XmlElement bodyElement)
        {
            int id = XmlConvert.ToInt32(bodyElement.Attributes["id"].Value);

            IList<IForeignFace> faces = new List<IForeignFace>();
            XmlElement faceIdsElement = QIFHelper.GetFirstChildElement(bodyElement, "FaceIds");
            if (faceIdsElement != null)
            {
                foreach (XmlElement faceIdElement in QIFHelper.GetChildElements(faceIdsElement, "Id"))
                {
                    QIFFace face = null;
                    if (faceDict.TryGetValue(XmlConvert.ToInt32(faceIdElement.InnerText), out face))
                        faces.Add(face);
                }
            }

            IList<IForeignEdge> edges = new List<IForeignEdge>();
            XmlElement edgeIdsElement = QIFHelper.GetFirstChildElement(bodyElement, "EdgeIds");
            if (edgeIdsElement != null)
            {
                foreach (XmlElement edgeIdElement in QIFHelper.GetChildElements(edgeIdsElement, "Id"))
                {
                    QIFEdge edge = null;
                    if (edgeDict.TryGetValue(XmlConvert.ToInt32(edgeIdElement.InnerText), out edge))
                        edges.Add(edge);
                }
            }

            IList<IForeignShell> shells = new List<IForeignShell>();
            XmlElement shellIdsElement = QIFHelper.GetFirstChildElement(bodyElement, "ShellIds");
            // With no ShellIds element, all of the body's faces are wrapped in one new shell with
            // id 0. This shell is not added to shellDict. With no faces either, the shell list
            // stays empty.
            if (shellIdsElement == null)
            {
                if (!faces.IsEmpty())
                {
                    QIFShell qifShell = new QIFShell(0, faces);
                    foreach (QIFFace face in faces)
                    {
                        face.Shell = qifShell;
                    }
                    shells.Add(qifShell);
                }
            }
            else
            {
                foreach (XmlElement shellIdElement in QIFHelper.GetChildElements(shellIdsElement, "Id"))
                {
                    QIFShell shell = null;
                    if (shellDict.TryGetValue(XmlConvert.ToInt32(shellIdElement.InnerText), out shell))
                        shells.Add(shell);
                }
            }

            // This branch needs both conditions: a body with neither faces nor edges falls through
            // and gets a lump with whatever shells were found, possibly none.
            if (faces.IsEmpty() && !edges.IsEmpty())
            {
                return new QIFBody(id, edges); // sketch body
            }

            // Every shell gets this lump as its back-pointer, and the lump points to the body,
            // completing the chain face → shell → lump → body.
            QIFLump lump = new QIFLump(shells);
            foreach (QIFShell shell in shells)
            {
                shell.Lump = lump;
            }
            QIFBody body = new QIFBody(id, new List<IForeignLump>() { lump });
            lump.Body = body;
            return body;
        }

        /// <summary>
        /// For each Body element: reads its label, colour and hidden flag, builds the foreign body,
        /// turns it into a modeler solid, tags the imported faces and edges, and stores the solid
        /// in bodyDict under the QIF body id. Needs faceDict, edgeDict and shellDict filled, and
        /// pmiEntityIds collected when PMI import is on.
        /// </summary>
        void GetBodySet(XmlElement bodySet)
        {
            if (bodySet == null)
                return;
            foreach (XmlElement bodyElement in QIFHelper.GetChildElements(bodySet, "Body"))
            {
                int id = XmlConvert.ToInt32(bodyElement.Attributes["id"].Value);

                String label = null;
                if (bodyElement.Attributes["label"] != null)
                    label = bodyElement.Attributes["label"].Value;
                int color = -1;
                if (bodyElement.Attributes["color"] != null)
                    color = QIFHelper.GetColor(bodyElement.Attributes["color"]).ToArgb() & 0xffffff;
                Boolean visible = true;
                // Visibility is true only when hidden is absent or exactly "0". Any other value,
                // such as "1", hides the body.
                if (bodyElement.Attributes["hidden"] != null)
                    visible = bodyElement.Attributes["hidden"].Value == "0";

                QIFBody body = BuildForeignBody(bodyElement);
                if (body != null)
                {
                    // ImportBody fills these tables with the imported faces and edges. Their
                    // string keys are parsed back into QIF integer ids further down.
                    ForeignBodyImporterOptions options = new ForeignBodyImporterOptions();
                    options.FaceTable = new Dictionary<string, IFace>();
                    options.EdgeTable = new Dictionary<string, IEdge>();

                    ISolidBody solidBody = null;
                    // Wireframe path: each edge's trimmed curve is passed to CreateSketch. No face
                    // or edge tables are filled, so the tagging below is skipped.
                    if ((body.Faces == null || body.Faces.Count == 0) && body.Edges.Count > 0)
                    {// Wireframe
                        IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                        foreach (IForeignEdge edge in body.Edges)
                        {
                            curves.Add(edge.TrimmedCurve);
                        }
                        solidBody = DefaultModeler.Modeler.CreateModel().CreateSketch(curves);
                    }
                    else
                    {
                        solidBody = DefaultModeler.Modeler.CreateModel().ImportBody(body, null, options);
                        // Each live imported face gets its key stored as a plain attribute, which
                        // keeps the QIF id on the modeler face.
                        foreach (KeyValuePair<string, IFace> pair in options.FaceTable)
                        {
                            IFace face = pair.Value;
                            if (face != null && !face.IsDeleted)
                                face.SetAttribute(AttributeType.None, pair.Key);
                            if (bImportPmiData)
                            {
                                // XmlConvert.ToInt32 throws FormatException if a key is not an
                                // integer string.
                                int key = XmlConvert.ToInt32(pair.Key);
                                // Faces referenced by PMI also get a system-hidden attribute
                                // holding the markup that PmiImporter builds from the same key.
                                if (pmiEntityIds.Contains(key))
                                {
                                    String pmiAttrValueMarkup = PmiImporter.PmiAttributeValueMarkup(pair.Key);
                                    face.SetAttribute(AttributeType.SystemHidden, pmiAttrValueMarkup);
                                }
                            }
                        }
                        // Same tagging for the imported edges: the id as a plain attribute, plus
                        // the PMI markup when the id is in pmiEntityIds.
                        foreach (KeyValuePair<string, IEdge> pair in options.EdgeTable)
                        {
                            IEdge edge = pair.Value;
                            if (edge != null && !edge.IsDeleted)
                                edge.SetAttribute(AttributeType.None, pair.Key);
                            if (bImportPmiData)
                            {
                                int key = XmlConvert.ToInt32(pair.Key);
                                if (pmiEntityIds.Contains(key))
                                {
                                    String pmiAttrValueMarkup = PmiImporter.PmiAttributeValueMarkup(pair.Key);
                                    edge.SetAttribute(AttributeType.SystemHidden, pmiAttrValueMarkup);
                                }
                            }
                        }
                    }

                    if (solidBody != null)
                    {
                        // Set body name, color & visible
                        if (!String.IsNullOrEmpty(label))
                            solidBody.SetAttribute(AttributeType.SystemHidden, label);
                        // -1 is the "no colour" value from above, so the solid keeps its default
                        // colour.
                        if (color != -1)
                            solidBody.RGB = color;
                        if (!visible)
                            solidBody.SetAttribute(AttributeType.SystemMesh, "0");

                        // Set face color
                        foreach (KeyValuePair<string, IFace> pair in options.FaceTable)
                        {
                            // Copies each QIF face colour onto the matching imported face. Faces
                            // whose colour is -1 keep the body colour set just above.
                            QIFFace face = null;
                            if (faceDict.TryGetValue(XmlConvert.ToInt32(pair.Key), out face))
                            {
                                if (face.RGB != -1)
                                    pair.Value.RGB = face.RGB;
                            }
                        }

                        // Only solids the modeler actually produced are stored. Body ids with no
                        // solid are later skipped by TranslatePart's bodyDict lookup.
                        bodyDict.Add(id, solidBody);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the raw Part elements keyed by id. Their parsing is deferred to TranslatePart,
        /// which is reached from CreateProductStructure.
        /// </summary>
        void GetPartSet(XmlElement partSet)
        {
            if (partSet == null)
                return;
            foreach (XmlElement partElement in QIFHelper.GetChildElements(partSet, "Part"))
            {
                int id = XmlConvert.ToInt32(partElement.Attributes["id"].Value);
                partDict.Add(id, partElement);
            }
        }

        /// <summary>
        /// Keeps the raw Assembly elements keyed by id for TranslateAssembly and
        /// CreateProductStructure.
        /// </summary>
        void GetAssemblySet(XmlElement assemblySet)
        {
            if (assemblySet == null)
                return;
            foreach (XmlElement assemblyElement in QIFHelper.GetChildElements(assemblySet, "Assembly"))
            {
                int id = XmlConvert.ToInt32(assemblyElement.Attributes["id"].Value);
                assemblyDict.Add(id, assemblyElement);
            }
        }

        /// <summary>
        /// Turns the product root into rows of the data list. A root assembly gets no row of its
        /// own: each of its components is translated at the top level (parent index -1). The rows
        /// are then written to a temporary XML file, and data is cleared and refilled from that
        /// file. A root part gets a single row. In both cases all solids are disposed at the end.
        /// </summary>
        void CreateProductStructure(XmlElement product, List<OblaLio.TranslatorUtilities.TranUtil.DataArray> data)
        {
            // Stays -1 when the product has neither root element. In that case nothing matches in
            // the dictionaries and only the disposal runs.
            int id = -1; // RootPartId or RootAssemblyId

            XmlElement rootPartElement = QIFHelper.GetFirstChildElement(product, "RootPart");
            if (rootPartElement != null)
            {
                id = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(rootPartElement, "Id").InnerText);
            }
            // When both root elements are present, the RootAssembly id overwrites the RootPart id,
            // and the assembly branch is taken.
            XmlElement rootAssemblyElement = QIFHelper.GetFirstChildElement(product, "RootAssembly");
            if (rootAssemblyElement != null)
            {
                id = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(rootAssemblyElement, "Id").InnerText);
            }

            if (rootAssemblyElement != null)
            {
                XmlElement assemblyElement;
                if (assemblyDict.TryGetValue(id, out assemblyElement))
                {
                    // The root assembly is mapped to -1 because it has no row in data.
                    dataDict.Add(id, -1); // [assemblyId, instanceId]

                    XmlElement definitionInternalElement = QIFHelper.GetFirstChildElement(assemblyElement, "DefinitionInternal");
                    String asmLabel = definitionInternalElement.Attributes["label"].Value;

                    XmlElement componentIdsElement = QIFHelper.GetFirstChildElement(assemblyElement, "ComponentIds");
                    foreach (XmlElement componentIdElement in QIFHelper.GetChildElements(componentIdsElement, "Id"))
                    {
                        QIFComponent component;
                        if (componentDict.TryGetValue(XmlConvert.ToInt32(componentIdElement.InnerText), out component))
                        {
                            // TryGetValue sets the out value to its default on failure, so
                            // identity is assigned again. A component with an unknown transform id
                            // is placed untransformed.
                            Matrix transform = Matrix.Identity;
                            if (!transformDict.TryGetValue(component.TransformId, out transform))
                                transform = Matrix.Identity;

                            if (component.IsAssembly)
                            {
                                XmlElement subAssemblyElement;
                                if (assemblyDict.TryGetValue(component.RefId, out subAssemblyElement))
                                {
                                    this.TranslateAssembly(subAssemblyElement, transform, component.Label, data, -1);
                                }
                            }
                            else
                            {
                                XmlElement partElement;
                                if (partDict.TryGetValue(component.RefId, out partElement))
                                {
                                    this.TranslatePart(partElement, transform, component.Label, data, -1);
                                }
                            }
                        }
                    }

                    // Write
                    String tranFileNameWithoutExt = System.IO.Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(fileName);
                    String tranFileName = tranFileNameWithoutExt + ".xml";

                    TranUtil.TranslatorXml translatorXml = new TranUtil.TranslatorXml();
                    TranUtil.SuffixAndType suffixAndType = new TranUtil.SuffixAndType(
                        "QIF", new String[] { ".QIF" }, new String[] { ".QIF" }, FileTypes.All, TranUtil.FileClass.Xml,
                        false, "", null, ExeType.None, false);
                    translatorXml.Write(suffixAndType, tranFileName, data, tranFileNameWithoutExt
                        , false, 1.0, null, true, false, null);

                    // Re-read
                    data.Clear();
                    // From here on, data holds the rows as re-read from the written XML, not the
                    // rows built above.
                    new TranUtil.TranslatorXml().GetXmlAssembly(data, tranFileName , false, 1.0);
                }

            }
            else 
            {
                XmlElement partElement;
                if (partDict.TryGetValue(id, out partElement))
                {
                    XmlElement definitionInternalElement = QIFHelper.GetFirstChildElement(partElement, "DefinitionInternal");
                    String partLabel = definitionInternalElement.Attributes["label"].Value;
                    TranslatePart(partElement, Matrix.Identity, partLabel, data, -1);
                }
            }

            // Dispose ISolidBody
            foreach (ISolidBody solidBody in bodyDict.Values)
            {
                if (solidBody != null && !solidBody.IsDeleted)
                    solidBody.Dispose();
            }
            bodyDict.Clear();
        }

        /// <summary>
        /// Adds a row for one assembly instance under parentIndex, then recurses into its
        /// components with this row as their parent. The row name is the component label passed in,
        /// not the assembly's own DefinitionInternal label. That label is still required, because
        /// reading it throws when it is missing.
        /// </summary>
        void TranslateAssembly(XmlElement assemblyElement, Matrix transform, String name, List<OblaLio.TranslatorUtilities.TranUtil.DataArray> data, int parentIndex)
        {
            int id = XmlConvert.ToInt32(assemblyElement.Attributes["id"].Value);
            XmlElement definitionInternalElement = QIFHelper.GetFirstChildElement(assemblyElement, "DefinitionInternal");
            String asmLabel = definitionInternalElement.Attributes["label"].Value;

            // Color.Empty and visible=true are the defaults when DefinitionInternal has no colour
            // or hidden attribute.
            Color color = Color.Empty;
            if (definitionInternalElement.Attributes["color"] != null)
                color = QIFHelper.GetColor(definitionInternalElement.Attributes["color"]);
            Boolean visible = true;
            if (definitionInternalElement.Attributes["hidden"] != null)
                visible = definitionInternalElement.Attributes["hidden"].Value == "0";

            int instanceIndex = AddInstance(data, parentIndex, name, color, visible, transform);
            // Only the first instance of an assembly id is recorded. Later instances of the same
            // assembly get rows but do not replace the mapping.
            if (!dataDict.ContainsKey(id))
                dataDict.Add(id, instanceIndex); // [assemblyId, instanceId]
            data[instanceIndex].OriginalFile = this.fileName;

            XmlElement componentIdsElement = QIFHelper.GetFirstChildElement(assemblyElement, "ComponentIds");
            foreach (XmlElement componentIdElement in QIFHelper.GetChildElements(componentIdsElement, "Id"))
            {
                QIFComponent component;
                if (componentDict.TryGetValue(XmlConvert.ToInt32(componentIdElement.InnerText), out component))
                {
                    Matrix childTransform = Matrix.Identity;
                    // As in CreateProductStructure, an unresolved TransformId falls back to
                    // identity.
                    if (!transformDict.TryGetValue(component.TransformId, out childTransform))
                        childTransform = Matrix.Identity;

                    if (component.IsAssembly)
                    {
                        XmlElement childAssemblyElement;
                        if (assemblyDict.TryGetValue(component.RefId, out childAssemblyElement))
                        {
                            this.TranslateAssembly(childAssemblyElement, childTransform, component.Label, data, instanceIndex);
                        }
                    }
                    else
                    {
                        XmlElement partElement;
                        if (partDict.TryGetValue(component.RefId, out partElement))
                        {
                            this.TranslatePart(partElement, childTransform, component.Label, data, instanceIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row for one part instance and attaches a body file to it. A part whose bodies
        /// were already saved reuses the cached path. Otherwise the part's solids from bodyDict are
        /// saved to a temp file. Returns false, leaving the row with no file, when there is no
        /// BodyIds element or the save fails.
        /// </summary>
        Boolean TranslatePart(XmlElement partElement, Matrix transform, String name,
            List<OblaLio.TranslatorUtilities.TranUtil.DataArray> data, int parentId)
        {
            int id = XmlConvert.ToInt32(partElement.Attributes["id"].Value);
            XmlElement definitionInternalElement = QIFHelper.GetFirstChildElement(partElement, "DefinitionInternal");
            String partLabel = definitionInternalElement.Attributes["label"].Value;

            Color color = Color.Empty;
            if (definitionInternalElement.Attributes["color"] != null)
                color = QIFHelper.GetColor(definitionInternalElement.Attributes["color"]);
            Boolean visible = true;
            if (definitionInternalElement.Attributes["hidden"] != null)
                visible = definitionInternalElement.Attributes["hidden"].Value == "0";

            int instanceIndex = AddInstance(data, parentId, name, color, visible, transform);
            if (!dataDict.ContainsKey(id))
                dataDict.Add(id, instanceIndex); // [partId, instanceId]

            String partFilePath = null;
            // A part used by several components is saved only once: later instances point at the
            // same file.
            if (alreadyTranslatedPartDict.TryGetValue(id, out partFilePath))
            {
                data[instanceIndex].OriginalFile = this.fileName;
                data[instanceIndex].BodyFile = data[instanceIndex].TranslatedFile = partFilePath;
                return true;
            }

            // Body ids missing from bodyDict are skipped, so the saved file can hold fewer solids
            // than the part lists, or none.
            XmlElement bodyIdsElement = QIFHelper.GetFirstChildElement(definitionInternalElement, "BodyIds");
            if (bodyIdsElement != null)
            {
                IList<ISolidBody> solidBodies = new List<ISolidBody>();
                foreach (XmlElement bodyIdElement in QIFHelper.GetChildElements(bodyIdsElement, "Id"))
                {
                    ISolidBody solidBody = null;
                    if (bodyDict.TryGetValue(XmlConvert.ToInt32(bodyIdElement.InnerText), out solidBody))
                    {
                        solidBodies.Add(solidBody);
                    }
                }

                Boolean result = true;
                // The file name combines the sanitised label and the part id, e.g. label "a/b"
                // with id 12 gives "a_b_12". The id keeps two parts with the same label from
                // sharing a file.
                String partFileName = GetBodyFileName(partLabel) + "_" + id.ToString();
                if (DefaultModeler.IsAcis)
                {
                    partFilePath = System.IO.Path.GetTempPath() + partFileName + ".sab";
                    result = DefaultModeler.Modeler.CreateModel().SaveBody(partFilePath, solidBodies, new OblaLio.Modeler.ModelerFileSaveOptions(true));
                }
                else if (DefaultModeler.IsParasolid)
                {
                    // The path given to SaveBody has no extension; ".x_b" is appended only to the
                    // path that is recorded.
                    partFilePath = System.IO.Path.GetTempPath() + partFileName;
                    result = DefaultModeler.Modeler.CreateModel().SaveBody(partFilePath, solidBodies, new OblaLio.Modeler.ModelerFileSaveOptions(true));
                    partFilePath += ".x_b";
                }

                if (result)
                {
                    // Caching only after a successful save means a failed part is retried at its
                    // next instance.
                    alreadyTranslatedPartDict.Add(id, partFilePath);
                    
                    data[instanceIndex].OriginalFile = this.fileName;
                    data[instanceIndex].BodyFile = data[instanceIndex].TranslatedFile = partFilePath;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports with '_'. A null label
        /// throws inside Select.
        /// </summary>
        private static String GetBodyFileName(String label)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            return new String(label.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>
        /// Appends one row and returns its index, which callers pass on as the parent index of its
        /// children. Depth is 0 for a negative parent, otherwise the parent's depth plus one. For
        /// example, a child of row 0 at depth 0 gets depth 1. parentIndex must already be a valid
        /// index into data.
        /// </summary>
        int AddInstance(List<OblaLio.TranslatorUtilities.TranUtil.DataArray> data, int parentIndex, String nodeName, Color nodeColor, Boolean nodeVisibility, Matrix transform)
        {
            OblaLio.TranslatorUtilities.TranUtil.DataArray subTransData = new OblaLio.TranslatorUtilities.TranUtil.DataArray();
            subTransData.ParentId = parentIndex;
            if (parentIndex < 0)
                subTransData.Depth = 0;
            else
                subTransData.Depth = data[parentIndex].Depth + 1;
            subTransData.Name = nodeName;
            subTransData.Placement = transform;
            subTransData.Visibility = nodeVisibility;
            subTransData.DiffuseColor = nodeColor;
            data.Add(subTransData);
            return data.Count - 1;
        }

        /// <summary>
        /// Reads a component's id, transform id and target. Returns null when neither a Part nor an
        /// Assembly reference is present. When both are present, the Assembly reference wins. The
        /// Transform/Id child is read unconditionally.
        /// </summary>
        QIFComponent GetComponent(XmlElement componentElement)
        {
            int id = XmlConvert.ToInt32(componentElement.Attributes["id"].Value);
            int transformId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(componentElement, "Transform"), "Id").InnerText);

            XmlElement partElement = QIFHelper.GetFirstChildElement(componentElement, "Part");
            XmlElement assemblyElement = QIFHelper.GetFirstChildElement(componentElement, "Assembly");
            if (partElement == null && assemblyElement == null)
                return null;

            Boolean isAssembly = (assemblyElement != null) ? true : false;
            int refId = -1;
            if (assemblyElement != null)
                refId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(assemblyElement, "Id").InnerText);
            else
                refId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(partElement, "Id").InnerText);

            String label = null;
            XmlElement definitionInternalElement = QIFHelper.GetFirstChildElement(componentElement, "DefinitionInternal");
            // The label stays null when the component has no DefinitionInternal element. That null
            // becomes the row name and, for parts, is not used for the file name.
            if (definitionInternalElement != null)
            {
                label = definitionInternalElement.Attributes["label"].Value;
            }

            return new QIFComponent(id, transformId, isAssembly, refId, label);
        }

        /// <summary>
        /// Fills componentDict; components without a part or assembly reference are dropped.
        /// </summary>
        void GetComponentSet(XmlElement componentSet)
        {
            if (componentSet == null)
                return;
            foreach (XmlElement componentElement in QIFHelper.GetChildElements(componentSet, "Component"))
            {
                int id = XmlConvert.ToInt32(componentElement.Attributes["id"].Value);
                QIFComponent component = GetComponent(componentElement);
                if (component != null)
                    componentDict.Add(id, component);
            }
        }

        /// <summary>
        /// Entry point. The order of steps matters. PMI ids are collected before GetBodySet, which
        /// checks pmiEntityIds. Geometry comes before topology because GetFace needs surfaceDict.
        /// Topology is read in the order vertex, edge, loop, face, shell, body. Transforms and the
        /// part, assembly and component tables must all exist before CreateProductStructure runs.
        /// </summary>
        public void Run(List<OblaLio.TranslatorUtilities.TranUtil.DataArray> data)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops XmlDocument from resolving external resources such as DTDs
            // or external entities while loading.
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlElement qifElement = doc.DocumentElement;
            String versionQifValue = qifElement.Attributes["versionQIF"].Value;
            this.idMax = XmlConvert.ToInt32(qifElement.Attributes["idMax"].Value);
            // Takes the first UnitName element anywhere in the document; if there is none, Item(0)
            // is null and the read throws.
            String unitNameValue = doc.GetElementsByTagName("UnitName").Item(0).InnerText;
            this.unit = ConvertToUnit(unitNameValue);

            XmlElement productElement = QIFHelper.GetFirstChildElement(qifElement, "Product");

            if (bImportPmiData)
            {
                // Read PMI entities
                XmlElement datumDefinitionsElement = QIFHelper.GetFirstChildElement(qifElement, "DatumDefinitions");
                GetDatumDefinitions(datumDefinitionsElement);
                XmlElement datumTargetDefinitionsElement = QIFHelper.GetFirstChildElement(qifElement, "DatumTargetDefinitions");
                GetDatumTargetDefinitions(datumTargetDefinitionsElement);
                XmlElement datumReferenceFramesElement = QIFHelper.GetFirstChildElement(qifElement, "DatumReferenceFrames");
                GetDatumReferenceFrames(datumReferenceFramesElement);
                XmlElement noteSetElement = QIFHelper.GetFirstChildElement(productElement, "NoteSet");
                GetNoteSet(noteSetElement);
                XmlElement noteFlagSetElement = QIFHelper.GetFirstChildElement(productElement, "NoteFlagSet");
                GetNoteFlagSet(noteFlagSetElement);
                XmlElement visualizationSetElement = QIFHelper.GetFirstChildElement(productElement, "VisualizationSet");
                GetVisualizationSet(visualizationSetElement);
                XmlElement featuresElement = QIFHelper.GetFirstChildElement(qifElement, "Features");
                GetFeatures(featuresElement);
                XmlElement characteristicsElement = QIFHelper.GetFirstChildElement(qifElement, "Characteristics");
                GetCharacteristics(characteristicsElement);
                this.CollectPMIEntityIds();
            }

            // Read Transforms
            XmlElement transformsElement = QIFHelper.GetFirstChildElement(qifElement, "Transforms");
            GetTransforms(transformsElement);

            XmlElement headerElement = QIFHelper.GetFirstChildElement(productElement, "Header");
            
            // Read Geometry
            XmlElement geometryElement = QIFHelper.GetFirstChildElement(productElement, "GeometrySet");
            XmlElement pointSetElement = QIFHelper.GetFirstChildElement(geometryElement, "PointSet");
            GetPointSet(pointSetElement);
            XmlElement curve12SetElement = QIFHelper.GetFirstChildElement(geometryElement, "Curve12Set");
            GetCurve12Set(curve12SetElement);
            XmlElement curve13SetElement = QIFHelper.GetFirstChildElement(geometryElement, "Curve13Set");
            GetCurve13Set(curve13SetElement);
            XmlElement surfaceSetElement = QIFHelper.GetFirstChildElement(geometryElement, "SurfaceSet");
            GetSurfaceSet(surfaceSetElement);

            // Read Topology
            XmlElement topologyElement = QIFHelper.GetFirstChildElement(productElement, "TopologySet");
            XmlElement vertexSetElement = QIFHelper.GetFirstChildElement(topologyElement, "VertexSet");
            GetVertexSet(vertexSetElement);
            XmlElement edgeSetElement = QIFHelper.GetFirstChildElement(topologyElement, "EdgeSet");
            GetEdgeSet(edgeSetElement);
            XmlElement loopSetElement = QIFHelper.GetFirstChildElement(topologyElement, "LoopSet");
            GetLoopSet(loopSetElement);
            XmlElement faceSetElement = QIFHelper.GetFirstChildElement(topologyElement, "FaceSet");
            GetFaceSet(faceSetElement);
            XmlElement shellSetElement = QIFHelper.GetFirstChildElement(topologyElement, "ShellSet");
            GetShellSet(shellSetElement);
            XmlElement bodySetElement = QIFHelper.GetFirstChildElement(topologyElement, "BodySet");
            GetBodySet(bodySetElement);

            // Read Part
            XmlElement partSetElement = QIFHelper.GetFirstChildElement(productElement, "PartSet");
            GetPartSet(partSetElement);

            // Read Assembly
            XmlElement assemblySetElement = QIFHelper.GetFirstChildElement(productElement, "AssemblySet");
            GetAssemblySet(assemblySetElement);

            // Read Component
            XmlElement componentSetElement = QIFHelper.GetFirstChildElement(productElement, "ComponentSet");
            GetComponentSet(componentSetElement);

            this.CreateProductStructure(productElement, data);

            // PMI is attached last, after data holds its final rows.
            if (this.bImportPmiData)
            {
                this.ReadPMI(data);
            }
        }
    }
}
