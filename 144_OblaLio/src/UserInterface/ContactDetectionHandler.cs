/*
 * Finds contacts between the given bodies, turns the contacting faces and edges into highlighted
 * problem areas, and can write the contact graph as a JSON file. FindProblemAreas fills
 * contactDataBase from ContactDetectionHelper, then FillContactDataBase files each contact's
 * position under its source and target bodies in nodeDataBase, and HighlightContactEntities maps
 * contacts to faces and edges. These fields are shared state: the id lists in nodeDataBase are
 * positions in contactDataBase, so both must come from the same run. HighlightNodeContacts and
 * WriteContactData read both tables, so FindProblemAreas has to run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    internal class ContactDetectionHandler : BaseFixHandler
    {
        /// <summary>
        /// Same list object that FindProblemAreas returns; ClearProblemAreas and
        /// HighlightNodeContacts remove and re-add its members on RootProblemArea.
        /// </summary>
        private List<IProblemArea> problemAreas;
        /// <summary>
        /// Filled by ContactDetectionHelper.GetContacts; a contact's position in this list is its
        /// id in Nodes.
        /// </summary>
        private IList<ContactsInfo> contactDataBase;
        /// <summary>
        /// One entry per body that appears as source or target of any contact.
        /// </summary>
        private IDictionary<INominalBody, Nodes> nodeDataBase;

        /// <summary>
        /// Although a struct, both fields refer to collections, so adding to
        /// nodeDataBase[body].ImportedContactIds changes the stored collection, not a copy.
        /// </summary>
        public struct Nodes
        {
            /// <summary>
            /// Ids of contacts where the body is the source.
            /// </summary>
            public ICollection<uint> ImportedContactIds;
            /// <summary>
            /// Ids of contacts where the body is the target; a contact from a body to itself lands
            /// in both lists.
            /// </summary>
            public ICollection<uint> OtherContactIds;
        }

        public ContactDetectionHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Finds the contacts between the bodies (the proximity search of the bodies' mesh
        /// regions), keeps them as the contact and node tables, and gives the contacting faces and
        /// edges as one face area and one edge area.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            // Both flags are always false here, and the state fields are rebuilt on each call so
            // earlier results are dropped.
            interrupted = false;
            truncated = false;
            problemAreas = new List<IProblemArea>();
            nodeDataBase = new Dictionary<INominalBody, Nodes>();

            // InitalizeData runs before GetContacts, which is given the root part of the window's
            // current part.
            ContactDetectionHelper helper = new ContactDetectionHelper(nomBodies);
            helper.InitalizeData();
            helper.GetContacts(CurrentPartHelper.GetRootPart((IHostWindow)Window), out contactDataBase);

            // The node table is built before highlighting, though highlighting reads only
            // contactDataBase.
            FillContactDataBase(contactDataBase);
            HighlightContactEntities();
            return problemAreas;
        }

        protected override Commands.IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        /// <summary>
        /// Only faces are accepted, matching the face pick box filter below.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalFace;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Face; }
        }

        protected override string PostHint()
        {
            return String.Empty;
        }

        protected override string PreHint()
        {
            return String.Empty;
        }

        /// <summary>
        /// With ids null every contact is used; otherwise each id is cast to int and used as an
        /// index into contactDataBase. Faces and edges are gathered without removing duplicates, so
        /// a face in two contacts appears twice, and at most one face area and one edge area are
        /// appended to problemAreas; an empty group adds nothing.
        /// </summary>
        private void HighlightContactEntities(IEnumerable<uint> ids = null)
        {
            while (true)
            {
                IList<INominalEdge> problemEdges = new List<INominalEdge>();
                IList<INominalFace> problemFaces = new List<INominalFace>();

                if (ids == null)
                {
                    foreach (var parsedContact in contactDataBase)
                    {
                        GetContactEntities(parsedContact, problemEdges, problemFaces);
                    }
                }
                else
                {
                    foreach (var id in ids)
                    {
                        GetContactEntities(contactDataBase[(int)id], problemEdges, problemFaces);
                    }
                }

                if (problemFaces.Count != 0)
                    problemAreas.Add(new FaceProblemArea(RootProblemArea, problemFaces, this));

                if (problemEdges.Count != 0)
                    problemAreas.Add(new EdgeProblemArea(RootProblemArea, problemEdges, this));
                break;
            }
        }

        /// <summary>
        /// Routes a contact's source and target entities by contact type: Face puts both sides in
        /// faceGroup, Edge puts source faces and target edges, Node puts source edges and target
        /// faces, Vertex puts both sides in edgeGroup. Each entity must be of the cast type or the
        /// cast throws InvalidCastException; any other ContactType adds nothing.
        /// </summary>
        private static void GetContactEntities(ContactsInfo contact, ICollection<INominalEdge> edgeGroup, ICollection<INominalFace> faceGroup)
        {
            List<IEvaluation> entities;
            while (true)
            {
                switch (contact.ContactType)
                {
                    case ContactType.Face:
                        {
                            entities = contact.SourceEntities;
                            for (int i = 0; i < entities.Count; i++)
                                faceGroup.Add((INominalFace)entities.ElementAt(i));

                            entities = contact.TargetEntities;
                            for (int i = 0; i < entities.Count; i++)
                                faceGroup.Add((INominalFace)entities.ElementAt(i));
                        }
                        break;
                    case ContactType.Edge:
                        {
                            entities = contact.SourceEntities;
                            for (int i = 0; i < entities.Count; i++)
                                faceGroup.Add((INominalFace)entities.ElementAt(i));

                            entities = contact.TargetEntities;
                            for (int i = 0; i < entities.Count; i++)
                                edgeGroup.Add((INominalEdge)entities.ElementAt(i));
                        }
                        break;
                    case ContactType.Node:
                        {
                            entities = contact.SourceEntities;
                            for (int i = 0; i < entities.Count; i++)
                                edgeGroup.Add((INominalEdge)entities.ElementAt(i));

                            entities = contact.TargetEntities;
                            for (int i = 0; i < entities.Count; i++)
                                faceGroup.Add((INominalFace)entities.ElementAt(i));
                        }
                        break;
                    case ContactType.Vertex:
                        {
                            entities = contact.SourceEntities;
                            for (int i = 0; i < entities.Count; i++)
                                edgeGroup.Add((INominalEdge)entities.ElementAt(i));

                            entities = contact.TargetEntities;
                            for (int i = 0; i < entities.Count; i++)
                                edgeGroup.Add((INominalEdge)entities.ElementAt(i));
                        }
                        break;
                }
                break;
            }

        }

        /// <summary>
        /// Ids are positions in the enumeration, so the argument must be contactDataBase itself for
        /// the ids to index it. Example: contacts [A to B, B to C] give A imports {0}, B imports
        /// {1} and others {0}, C others {1}.
        /// </summary>
        private void FillContactDataBase(IEnumerable<ContactsInfo> contactInfos)
        {
            while (true)
            {
                uint index = 0;
                foreach (var contact in contactInfos)
                {
                    if (nodeDataBase.ContainsKey(contact.SourceBody) == false)
                        nodeDataBase.Add(contact.SourceBody, new Nodes { ImportedContactIds = new Collection<uint>(), OtherContactIds = new Collection<uint>() });

                    if (nodeDataBase.ContainsKey(contact.TargetBody) == false)
                        nodeDataBase.Add(contact.TargetBody, new Nodes { ImportedContactIds = new Collection<uint>(), OtherContactIds = new Collection<uint>() });

                    nodeDataBase[contact.SourceBody].ImportedContactIds.Add(index);
                    nodeDataBase[contact.TargetBody].OtherContactIds.Add(index);

                    ++index;
                }
                break;
            }
        }

        /// <summary>
        /// Writes a JSON array with one object per body in nodeDataBase: name as design.part.body,
        /// each piece being a caption followed directly by its id value, moniker as
        /// VersionIndex.Value, size fixed at the string 1, then parallel imports and contactType
        /// arrays. SRCROOT must be set so the path below can be built.
        /// </summary>
        private void WriteContactData()
        {
            while (true)
            {
                string rootPath = Environment.GetEnvironmentVariable("SRCROOT");
                rootPath = Path.Combine(rootPath, "Dev", "OblaLio", "MelmedexMeshing", "ContactDetectionPlot", "D3Code", "flare-imports.json");
                if (File.Exists(rootPath))
                    File.Delete(rootPath);
                // The JSON is written by hand, with quotes and backslashes in names escaped. If a
                // write throws, the writer is not closed.
                StreamWriter writer = File.CreateText(rootPath);
                writer.WriteLine("{0}", '[');

                // ElementAt walks the dictionary enumeration each time, so the key here and the
                // value read below for the same i come from the same position.
                for (int i = 0; i < nodeDataBase.Count; i++)
                {
                    if (i != 0)
                        writer.WriteLine("{0}", ',');
                    INominalBody currentNode = nodeDataBase.ElementAt(i).Key;
                    IPart componentOfNode = Occurrence.GetMaster<IPart>(currentNode.Parent);
                    IDesign designOfComponent = Occurrence.GetMaster<IDesign>(componentOfNode.Parent);

                    string nodeName = CaptionHelper.GetName(currentNode, true) + currentNode.Id.Value;
                    string partName = CaptionHelper.GetName(componentOfNode, true) + componentOfNode.Id.Value;
                    string designName = CaptionHelper.GetName(designOfComponent, true) + designOfComponent.Id.Value;
                    writer.Write("{0}{1}name{1}:{1}{2}.{3}.{4}{1},", '{', '"', EscapeJson(designName), EscapeJson(partName), EscapeJson(nodeName));
                    var moniker = currentNode.Id.VersionIndex + "." + currentNode.Id.Value;
                    writer.Write("{0}moniker{0}:{0}{1}{0},", '"', moniker);
                    writer.Write("{0}size{0}:{0}1{0},", '"');

                    // Only contacts where this body is the source are written as imports.
                    var currentImports = nodeDataBase.ElementAt(i).Value.ImportedContactIds;
                    var importNumbers = currentImports.Count;

                    List<ContactType> contactTypes = new List<ContactType>(importNumbers);

                    writer.Write("{0}imports{0}:{1}", '"', '[');
                    if (importNumbers > 0)
                    {
                        // importsFromBody keeps one contact index per other body.
                        Dictionary<INominalBody, int> importsFromBody = new Dictionary<INominalBody, int>();
                        Collection<int> ignoreList = new Collection<int>();

                        var otherBody = new object();

                        for (int j = 0; j < importNumbers; j++)
                        {
                            int index = (int)(currentImports.ElementAt(j));
                            ContactsInfo import = contactDataBase[index];

                            // The other end is the source unless that is this body, so it is
                            // normally the target.
                            otherBody = import.SourceBody;
                            if (currentNode == otherBody)
                                otherBody = import.TargetBody;

                            var currentContactType = import.ContactType;

                            if (importsFromBody.ContainsKey((INominalBody)otherBody))
                            {
                                int referenceIndex = importsFromBody[(INominalBody)otherBody];
                                ContactType referencedContactType = contactDataBase[referenceIndex].ContactType;

                                // Per other body, the contact whose ContactType is lower in enum
                                // order is kept, and on a tie the later one replaces the earlier.
                                // Example: indices 3 then 7 to the same body, with the type of 7
                                // above that of 3, keep 3; equal types keep 7.
                                if (currentContactType > referencedContactType)
                                {
                                    ignoreList.Add(index);
                                    importsFromBody[(INominalBody)otherBody] = referenceIndex;
                                }
                                else
                                {
                                    ignoreList.Add(referenceIndex);
                                    importsFromBody[(INominalBody)otherBody] = index;
                                }
                            }
                            else
                                importsFromBody.Add((INominalBody)otherBody, index);
                        }

                        // The imports array has one entry per distinct other body, so it can be
                        // shorter than ImportedContactIds.
                        int countAfterMapping = importsFromBody.Count;

                        for (int j = 0; j < countAfterMapping; j++)
                        {
                            if (j != 0)
                                writer.Write("{0}", ',');

                            var lowestImport = importsFromBody.ElementAt(j).Value;
                            ContactsInfo import = contactDataBase[lowestImport];
                            var component = importsFromBody.ElementAt(j).Key;
                            componentOfNode = Occurrence.GetMaster<IPart>(component.Parent);
                            designOfComponent = Occurrence.GetMaster<IDesign>(componentOfNode.Parent);
                            nodeName = CaptionHelper.GetName(component, true) + component.Id.Value;
                            partName = CaptionHelper.GetName(componentOfNode, true) + componentOfNode.Id.Value;
                            designName = CaptionHelper.GetName(designOfComponent, true) + designOfComponent.Id.Value;
                            writer.Write("{1}{0}.{2}.{3}{1}", EscapeJson(designName), '"', EscapeJson(partName), EscapeJson(nodeName));

                            // contactTypes grows in step with the names written, so the j-th type
                            // belongs to the j-th import.
                            contactTypes.Add(import.ContactType);
                        }
                    }

                    // Closes imports and opens contactType; written even when the body has no
                    // imports, giving two empty arrays.
                    writer.Write("{0}{1}{2}contactType{2}:{3}", ']', ',', '"', '[');

                    for (int j = 0; j < contactTypes.Count; j++)
                    {
                        if (j != 0)
                            writer.Write("{0}", ',');
                        writer.Write("{0}{1}{0}", '"', contactTypes.ElementAt(j));
                    }

                    writer.Write("{0}{1}", ']', '}');
                }

                // Objects are separated by a comma on its own line, and this newline ends the last
                // object before the closing bracket.
                writer.WriteLine();
                writer.WriteLine("{0}", ']');
                writer.Close();
                break;
            }
        }

        private static string EscapeJson(string value)
        {
            // Backslashes are doubled first so the ones added before quotes are not doubled again;
            // for a"b\ the result is a\"b\\.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Must run before problemAreas is refilled, since it removes from RootProblemArea exactly
        /// the areas listed now.
        /// </summary>
        private void ClearProblemAreas()
        {
            while (true)
            {
                foreach (var problems in problemAreas)
                    RootProblemArea.Remove(problems);
                problemAreas.Clear();
                break;
            }
        }

        /// <summary>
        /// body must be a key of nodeDataBase or the indexer throws KeyNotFoundException. Ids from
        /// both lists are combined, so a contact from the body to itself is highlighted twice; the
        /// new areas are added to RootProblemArea and the scenes redrawn.
        /// </summary>
        private void HighlightNodeContacts(INominalBody body)
        {
            while (true)
            {
                ClearProblemAreas();

                Nodes nodes = nodeDataBase[body];
                ICollection<uint> ids = new List<uint>();

                foreach (var importId in nodes.ImportedContactIds)
                {
                    ids.Add(importId);
                }

                foreach (var otherId in nodes.OtherContactIds)
                {
                    ids.Add(otherId);
                }

                HighlightContactEntities(ids);

                foreach (var problem in problemAreas)
                    RootProblemArea.Add(problem);

                Window.UpdateScenes();
                break;
            }
        }
    }
}
