/*
 * Static helpers for building and resolving vertex labels from modeler vertices and edges, reading
 * body colors and materials, and walking the part and component tree from a document's root part.
 * A label is built by comparing a vertex's position with the start and end of each adjacent edge.
 * Resolving a label follows its first edge moniker and rebuilds the label from the vertex found,
 * for comparison. Tree walks start at GetRootPartFromDocument and recurse depth-first through each
 * component's SourceOccurrence, skipping components without one.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.ElroNia.Synchronization;
using OblaLio.ElroNia;
using System.Xml.Serialization;
using Melmedex.Common.Interop.AnsXMLCOMWrapper;
using OblaLio.UserInterface;
using OblaLio.Sketch;

using ModelerBody = OblaLio.Modeler.IBody;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra.Utilities
{
    public static class StaticUtilities
    {
        /// <summary>
        /// A vertex with no edges and exactly one face has no edge connections to describe it. It
        /// is labelled instead by that face and the UV parameter of the vertex projected onto it.
        /// Every other vertex gets a connection set label.
        /// </summary>
        public static IMelmedexTopologyLabel GetVertexLabel(this OblaLio.Modeler.IVertex vertex, INominalBody nominalBody)
        {
            if (vertex.Edges.Count == 0 && vertex.Faces.Count == 1)
            {
                INominalFace face = GetNominalFaceFromModelerFace(nominalBody, vertex.Faces.First());

                ParamUV vertexParamUV = vertex.Faces.First().ProjectPoint(vertex.Position).Param;
                return new MelmedexDegenerativeVertexLabel(face, vertexParamUV);
            }

            return GetVertexConnectionSetLabel(vertex, nominalBody);
        }

        /// <summary>
        /// Each adjacent edge becomes a connection made of the nominal edge's moniker and a sense.
        /// Edges that do not map to a nominal edge of this body are skipped, so the label can be
        /// empty.
        /// </summary>
        public static MelmedexVertexConnectionSetLabel GetVertexConnectionSetLabel(this OblaLio.Modeler.IVertex vertex, INominalBody nominalBody)
        {
            MelmedexVertexConnectionSetLabel vertexConnSetLabel = new MelmedexVertexConnectionSetLabel();
            foreach (OblaLio.Modeler.IEdge edge in vertex.Edges)
            {
                INominalEdge nominalEdge = GetNominalEdgeFromModelerEdge(nominalBody, edge);
                if (nominalEdge != null)
                {
                    bool edgeSense = true;
                    double startEdgeDist = (edge.Start.Position - vertex.Position).Magnitude;
                    double endEdgeDist = (edge.End.Position - vertex.Position).Magnitude;
                    // Sense is true when the vertex is at least as close to the edge start as to
                    // its end. For a vertex at (0,0,0) on an edge from (0,0,0) to (1,0,0), the
                    // distances are 0 and 1 and the sense is true; at (1,0,0) they are 1 and 0 and
                    // it is false. An edge whose start and end coincide gives true.
                    if (startEdgeDist > endEdgeDist)
                    {
                        edgeSense = false;
                    }
                    IMoniker edgeMoniker = nominalEdge.Moniker;

                    vertexConnSetLabel.Add(
                        new MelmedexVertexConnection(edgeMoniker, edgeSense));
                }
            }

            return vertexConnSetLabel;
        }

        /// <summary>
        /// Uses the same sense rule as the body overload, but every connection carries the sketch
        /// curve's moniker, so a vertex with two edges yields two connections with the same
        /// moniker.
        /// </summary>
        public static MelmedexVertexConnectionSetLabel GetVertexConnectionSetLabel(this OblaLio.Modeler.IVertex vertex, ISketchCurve sketchCurve)
        {
            MelmedexVertexConnectionSetLabel vertexConnSetLabel = new MelmedexVertexConnectionSetLabel();
            foreach (OblaLio.Modeler.IEdge edge in vertex.Edges)
            {
                IMoniker lineMoniker = sketchCurve.Moniker;

                bool edgeSense = true;
                double startEdgeDist = (edge.Start.Position - vertex.Position).Magnitude;
                double endEdgeDist = (edge.End.Position - vertex.Position).Magnitude;
                if (startEdgeDist > endEdgeDist)
                {
                    edgeSense = false;
                }

                vertexConnSetLabel.Add(
                    new MelmedexVertexConnection(lineMoniker, edgeSense));


            }

            return vertexConnSetLabel;
        }

        /// <summary>
        /// Measures from the edge point's position instead of a vertex. If any adjacent edge is not
        /// a nominal edge the whole result is null, and connections already added are dropped; the
        /// body overload skips such edges instead.
        /// </summary>
        public static MelmedexVertexConnectionSetLabel GetVertexConnectionSetLabel(IEdgePoint edgePoint)
        {
            MelmedexVertexConnectionSetLabel vertexConnSetLabel = new MelmedexVertexConnectionSetLabel();
            foreach (IDesignEdge edge in edgePoint.AdjacentEdges)
            {
                INominalEdge nominalEdge = edge as INominalEdge;
                if (nominalEdge == null)
                {
                    return null;
                }

                OblaLio.Modeler.IEdge edgeMod = edge.ModelerEdge;
                bool edgeSense = true;
                double startEdgeDist = (edgeMod.Start.Position - edgePoint.Point).Magnitude;
                double endEdgeDist = (edgeMod.End.Position - edgePoint.Point).Magnitude;
                if (startEdgeDist > endEdgeDist)
                {
                    edgeSense = false;
                }

                IMoniker edgeMoniker = nominalEdge.Moniker;

                vertexConnSetLabel.Add(
                    new MelmedexVertexConnection(edgeMoniker, edgeSense));
            }

            return vertexConnSetLabel;
        }

        /// <summary>
        /// Only the first connection locates the vertex, because the loop body returns on every
        /// path. The remaining connections count only through the Equals check, which rebuilds the
        /// label from the found vertex and its edge's parent body and must match the given label.
        /// An empty label, an edge moniker that does not resolve, or a mismatch gives null.
        /// </summary>
        public static OblaLio.Modeler.IVertex GetVertexFromVertexConnectionSetLabel(IDocument document, MelmedexVertexConnectionSetLabel vertexLabel)
        {
            foreach (MelmedexVertexConnection vertexConn in vertexLabel.VertexConnections)
            {
                INominalEdge nominalEdge = MonikerUtilities.MonikerResolveMaster(vertexConn.EdgeMoniker, document) as INominalEdge;
                if (nominalEdge == null)
                {
                    return null;
                }

                // A true sense picks the edge start, mirroring how the label was built.
                OblaLio.Modeler.IVertex vertex = vertexConn.EdgeSense ? nominalEdge.ModelerEdge.Start : nominalEdge.ModelerEdge.End;
                if (!GetVertexConnectionSetLabel(vertex, nominalEdge.Parent).Equals(vertexLabel))
                {
                    return null;
                }

                return vertex;
            }

            return null;
        }

        public static Color GetBodyColor(INominalBody nominalBody)
        {
            return AppearanceHelper.GetColor(nominalBody);
        }

        public static Color? GetFaceColor(INominalFace nominalFace)
        {
            return AppearanceHelper.GetColorOverride(nominalFace);
        }

        /// <summary>
        /// Channels are stored as doubles in red, green, blue order without alpha; Color (255, 128,
        /// 0) becomes 255.0, 128.0, 0.0.
        /// </summary>
        public static IAnsDoubleColl GetColorDoubleColl(Color color)
        {
            IAnsDoubleColl doubleColl = new AnsDoubleColl();
            doubleColl.Add((double)color.R);
            doubleColl.Add((double)color.G);
            doubleColl.Add((double)color.B);

            return doubleColl;
        }

        /// <summary>
        /// Reads from the master body, so every occurrence gets the same answer. The body's own
        /// override wins. Otherwise the parent part's override is used, unless it is the default
        /// material. Null is returned for the default material, when neither has an override, and
        /// when the parent is not a Part.
        /// </summary>
        public static IMaterial GetBodyMaterial(INominalBody nominalBody)
        {
            INominalBody nominalBodyMaster = Occurrence.GetMaster(nominalBody);
            IMaterial material = nominalBodyMaster.OverrideMaterial;

            if (material == null)
            {
                Part nominalBodyMasterParent = nominalBodyMaster.Parent as Part;
                if (nominalBodyMasterParent != null)
                {
                    material = nominalBodyMasterParent.OverrideMaterial;

                    if (material != null && material.IsDefaultMaterial)
                    {
                        material = null;
                    }
                }
            }
            return material;
        }

        public static IPart GetRootPartFromDocument(IDocument document)
        {
            return Design.GetDesign(DocManager.Instance.GetContext(document)).RootPart;
        }

        public static bool IsRootPart(IDocument document, IPart part)
        {
            return GetRootPartFromDocument(document).Equals(part);
        }

        /// <summary>
        /// An evaluation without a name yields an empty string rather than null.
        /// </summary>
        public static string GetEvaluationName(IEvaluation subject)
        {
            string name;
            if (CaptionHelper.TryGetName(subject, out name))
            {
                return name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null for the root part and for a part that no component in the tree references.
        /// The search compares SourceOccurrence by reference over every component below the root,
        /// depth-first, and returns the first match.
        /// </summary>
        public static IComponent GetOwnerComponentForPart(this IDocument document, IPart part)
        {
            IPart rootPart = GetRootPartFromDocument(document);
            if (part == rootPart)
            {
                return null;
            }

            foreach (IComponent component in GetAllComponentsFromPart(rootPart))
            {
                if (component.SourceOccurrence == part)
                {
                    return component;
                }
            }

            return null;
        }

        /// <summary>
        /// The root comes first, paired with a null component. It is followed by each occurrence
        /// with the component that holds it, in depth-first pre-order.
        /// </summary>
        public static List<KeyValuePair<IPart, IComponent>> GetAllPartsFromRootWithOwnerComponents(IDocument document)
        {
            IPart rootPart = GetRootPartFromDocument(document);

            List<KeyValuePair<IPart, IComponent>> allParts = new List<KeyValuePair<IPart, IComponent>>();
            allParts.Add(new KeyValuePair<IPart, IComponent>(rootPart, null));

            foreach (IComponent component in rootPart.Components)
            {
                IPartOcc sourcePartOcc = component.SourceOccurrence;
                if (sourcePartOcc != null)
                {
                    allParts.Add(new KeyValuePair<IPart, IComponent>(sourcePartOcc, component));
                    allParts.AddRange(GetAllChildPartsWithOwnerComponents(sourcePartOcc));
                }
            }

            return allParts;
        }

        /// <summary>
        /// Get the parent part if the provided part is a child, returns root if a parent not found
        /// </summary>
        /// <param name="document"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static IPart GetParentPart(IDocument document, IPart part)
        {
            // For a part held by component C inside part P, the result is P, unless P is itself
            // held by a component D, in which case D's SourceOccurrence is returned. The root, a
            // part with no owner component, and a component whose parent is not a part all give
            // the root.
            IPart rootPart = GetRootPartFromDocument(document);

            IComponent ownerComponent = GetOwnerComponentForPart(document, part);
            if (ownerComponent == null)
            {
                return rootPart;
            }

            IPart parentPart = ownerComponent.Parent as IPart;
            if (parentPart == null)
            {
                return rootPart;
            }

            IComponent rootOwnerComponent = GetOwnerComponentForPart(document, parentPart);
            if (rootOwnerComponent == null)
            {
                return parentPart;
            }

            return rootOwnerComponent.SourceOccurrence;
        }

        /// <summary>
        /// The root part comes first, because GetChildPartsFromPart adds the part it starts from.
        /// With filtering on, beam profile parts and everything beneath them are left out.
        /// </summary>
        public static List<IPart> GetAllPartsFromRoot(IDocument document, bool filterBeamProfiles = true)
        {
            IPart rootPart = GetRootPartFromDocument(document);


            List<IPart> allParts = new List<IPart>();
            allParts.AddRange(GetChildPartsFromPart(rootPart, filterBeamProfiles));

            return allParts;
        }


        /// <summary>
        /// Only direct components are checked, so a grandchild part gives false.
        /// </summary>
        public static bool IsParentPart(IPart possibleParentPart, IPart possibleChildPart)
        {
            foreach (IComponent component in possibleParentPart.Components)
            {
                IPartOcc partOcc = component.SourceOccurrence;
                if (partOcc != null && (partOcc == possibleChildPart))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The modeler edge is looked up on the master body's form and then mapped to the
        /// equivalent occurrence for the given body, so the edge returned matches that body's
        /// occurrence.
        /// </summary>
        public static INominalEdge GetNominalEdgeFromModelerEdge(INominalBody nominalBody, OblaLio.Modeler.IEdge modelerEdge)
        {
            INominalEdge masterEdge = Occurrence.GetMaster(nominalBody).Form.GetDesignEdge(modelerEdge);
            var equivalentEdgeOcc = Occurrence.GetEquivalentOccurrence<INominalEdge>(nominalBody, masterEdge);

            return equivalentEdgeOcc;
        }

        public static INominalFace GetNominalFaceFromModelerFace(INominalBody nominalBody, OblaLio.Modeler.IFace modelerFace)
        {
            INominalFace masterFace = Occurrence.GetMaster(nominalBody).Form.GetDesignFace(modelerFace);

            var equivalentFaceOcc = Occurrence.GetEquivalentOccurrence<INominalFace>(nominalBody, masterFace);

            return equivalentFaceOcc;
        }

        /// <summary>
        /// As an extension method it can be called on a null component, which yields the identity
        /// matrix, so a part without an owner component, such as the root, is treated as
        /// untransformed.
        /// </summary>
        public static Matrix GetComponentTransform(this IComponent component)
        {
            if (component == null)
            {
                return Matrix.Identity;
            }

            return component.Transform;
        }

        /// <summary>
        /// Names returned by this function are expected to to conform to PartType consistency standards
        /// </summary>
        /// <param name="part"></param>
        /// <param name="ownerComponent"></param>
        /// <returns></returns>
        public static string GetPartDisplayName(IDocument document, IPart part, IComponent ownerComponent = null)
        {
            // Passing the owner component saves the tree search. The component caption is appended
            // in parentheses when present: part Frame held by component Frame1 gives Frame
            // (Frame1), while the root part keeps its bare name.
            IComponent predictedComponent = ownerComponent ?? StaticUtilities.GetOwnerComponentForPart(document, part);
            string componentName = predictedComponent != null ? CaptionHelper.GetName(predictedComponent, true) : null;
            string partName = Part.GetPartName(part);
            if (!string.IsNullOrEmpty(componentName))
            {
                partName += " (" + componentName + ")";
            }

            return partName;
        }

        /// <summary>
        /// Collects every component below the part in depth-first pre-order. A component without a
        /// SourceOccurrence is skipped, and nothing beneath it is visited.
        /// </summary>
        private static ICollection<IComponent> GetAllComponentsFromPart(IPart part)
        {
            List<IComponent> allComponents = new List<IComponent>();
            foreach (IComponent component in part.Components)
            {
                IPartOcc sourcePartOcc = component.SourceOccurrence;
                if (sourcePartOcc != null)
                {
                    allComponents.Add(component);
                    allComponents.AddRange(GetAllComponentsFromPart(sourcePartOcc));
                }
            }

            return allComponents;
        }

        private static List<KeyValuePair<IPart, IComponent>> GetAllChildPartsWithOwnerComponents(IPart part)
        {
            List<KeyValuePair<IPart, IComponent>> allChildParts = new List<KeyValuePair<IPart, IComponent>>();
            foreach (IComponent component in part.Components)
            {
                IPartOcc sourcePartOcc = component.SourceOccurrence;
                if (sourcePartOcc != null)
                {
                    allChildParts.Add(new KeyValuePair<IPart, IComponent>(sourcePartOcc, component));
                    allChildParts.AddRange(GetAllChildPartsWithOwnerComponents(sourcePartOcc));
                }
            }

            return allChildParts;
        }

        public static List<IPart> GetChildPartsFromPart(IPart part, bool filterBeamProfiles = true)
        {
            List<IPart> partsList = new List<IPart>();
            partsList.Add(part);
            foreach (IComponent component in part.Components)
            {
                IPartOcc sourcePartOcc = component.SourceOccurrence;
                if (sourcePartOcc != null)
                {
                    // Beam profile parts are skipped together with their subtrees when filtering.
                    // Recursive calls pass on the caller's flag.
                    if (!filterBeamProfiles || sourcePartOcc.Type != PartType.BeamProfile)
                    {
                        partsList.AddRange(GetChildPartsFromPart(sourcePartOcc, filterBeamProfiles));
                    }
                }
            }

            return partsList;
        }
    }
}
