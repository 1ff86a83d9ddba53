using System.Drawing;
using System.Linq;
using System;

namespace OblaLio.CyroTra.Utilities
{
    using OblaLio.ElroNia;
    using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
    using OblaLio.Collections;

    /// <summary>
    /// Class to store beam topology labels
    /// </summary>
    public class MelmedexBeamTopologyLabels
    {
        /// <summary>
        /// Default Ctor
        /// </summary>
        public MelmedexBeamTopologyLabels()
        {
            // All three labels start as null, so IsValid stays false until every one of them has
            // been assigned.
            EdgeLabel = null;
            StartPointLabel = null;
            EndPointLabel = null;
        }

        /// <summary>
        /// Get/Set the label for the beam edge
        /// </summary>
        public MelmedexTopologyLabel EdgeLabel { get; set; }

        /// <summary>
        /// Get/Set the label for the beam start point
        /// </summary>
        public MelmedexTopologyLabel StartPointLabel { get; set; }

        /// <summary>
        /// Get/Set the label for the beam end point
        /// </summary>
        public MelmedexTopologyLabel EndPointLabel { get; set; }

        /// <summary>
        /// Check if the labels are valid
        /// </summary>
        public bool IsValid
        {
            get { return EdgeLabel != null && StartPointLabel != null && EndPointLabel != null; }
        }
    }

    /// <summary>
    /// The utility class for eInsertEntityType.BeamUserDefined
    /// </summary>
    public static class MelmedexBeamUtilities
    {
        /// <summary>
        /// Build a specific name of a beam that helps user differentiate between multiple beams
        /// </summary>
        /// <param name="beamBody">
        /// Beam body
        /// </param>
        /// <returns></returns>
        public static String GetBeamDisplayName(this IBeam beamBody)
        {
            // The section name is appended in parentheses so that beams sharing a name can be told
            // apart. For example, "Beam1" becomes "Beam1 (L-Section)".
            string beamName = CaptionHelper.GetName((IEvaluation)beamBody, true);
            var beamSectionObject = beamBody.SectionSource;
            if (beamSectionObject != null)
            {
                beamName += " (" + CaptionHelper.GetName(beamSectionObject, true) + ")";
            }
            return beamName;
        }

        /// <summary>
        /// Get the color of the beam body
        /// </summary>
        /// <param name="beamBody">
        /// Beam body which is a merge of path line and cross section
        /// </param>
        public static System.Drawing.Color GetBeamBodyColor(IBeam beamBody)
        {
            ISegment segment;
            // A beam backed by a sketch curve takes its colour from that curve; otherwise the beam
            // body's own appearance is used.
            if (BeamReferenceHelper.TryGetSegmentFromBeam(beamBody, out segment))
            {
                var sketchCurve = segment as OblaLio.Sketch.ISketchCurve;
                if (sketchCurve != null)
                    return OblaLio.UserInterface.AppearanceHelper.GetColor(sketchCurve, null);
            }
            return OblaLio.UserInterface.AppearanceHelper.GetColor(beamBody, null);
        }

        /// <summary>
        /// Get the default material for thin body.
        /// </summary>
        /// <param name="beamBody">
        /// Beam body which is a merge of path line and cross section
        /// </param>
        public static IMaterial GetBodyMaterial(IBeam beamBody)
        {
            IMaterial material = beamBody.OverrideMaterial;
            // If the override material is null, then try to get the part material
            if(material == null && beamBody.Parent is Part)
            {
                var parentPart = (Part)beamBody.Parent;
                material = parentPart.OverrideMaterial;

                // new part has non-null, but not-effective material, also invalid
                if (material != null && material.IsDefaultMaterial)
                    material = null;
            }            
            return material;
        }

        /// <summary>
        /// Get the cross section name of the beam body
        /// </summary>
        /// <param name="beamBody">
        /// Beam body which is a merge of path line and cross section
        /// </param>
        public static string GetBeamSectionName(IBeam beamBody)
        {
            // The name is taken from the master beam's section source, so every occurrence reports
            // its master's section name.
            return CaptionHelper.GetName(Occurrence.GetMaster<IBeam>(beamBody).SectionSource, true);
        }

        /// <summary>
        /// remove/replace special characters in XML
        /// re-using pettern from stored selection
        /// </summary>
        /// <param name="name">
        /// Surface name
        /// </param>
        public static string ParseSpecialCharacters(string name)
        {
            // The ampersand must be replaced first; doing it later would re-escape the entities
            // produced by the other replacements.
            name = System.Text.RegularExpressions.Regex.Replace(name, "&", "&amp;");
            name = System.Text.RegularExpressions.Regex.Replace(name, "\"", "&quot;");
            name = System.Text.RegularExpressions.Regex.Replace(name, "\'", "&apos;");
            name = System.Text.RegularExpressions.Regex.Replace(name, ">", "&gt;");
            return System.Text.RegularExpressions.Regex.Replace(name, "<", "&lt;");
        }

        /// <summary>
        /// Check if beam body is visible
        /// </summary>
        /// <param name="beamBody">
        /// Beam body which is a merge of path line and cross section
        /// </param>
        public static bool IsVisible(IBeam beamBody)
        {
            ISegment segment;
            if (BeamReferenceHelper.TryGetSegmentFromBeam(beamBody, out segment))
            {
                // Get the visibility of the beam body from the sketch curve automatically
                var sketchCurve = segment as OblaLio.Sketch.ISketchCurve;
                if (sketchCurve != null)
                {
                    var visiOverride = OblaLio.UserInterface.AppearanceHelper.GetVisibleOverride(sketchCurve, null);
                    // An explicit visibility override on the sketch curve wins; without one, the
                    // beam body's own visibility applies.
                    if (visiOverride != null)
                        return visiOverride.Value;
                }
            }
            return OblaLio.UserInterface.AppearanceHelper.IsVisible(beamBody, null);
        }

        /// <summary>
        /// Check if beam body is suppressed
        /// </summary>
        /// <param name="beamBody">
        /// Beam body which is a merge of path line and cross section
        /// </param>
        public static bool IsSuppressed(IBeam beamBody)
        {
            return OblaLio.UserInterface.SuppressAttributeHelper.IsSuppressed(beamBody);
        }

        /// <summary>
        /// Get beam topology labels
        /// </summary>
        /// <param name="modelManager">
        /// Model manager
        /// </param>
        /// <param name="beamBody">
        /// Beam body
        /// </param>
        public static MelmedexBeamTopologyLabels GetBeamTopologyLabels(ICyroTra modelManager, IBeam beamBody)
        {
            var topologyLabels = new MelmedexBeamTopologyLabels();

            ISegment beamSegment;
            // Sources are tried in this order: a segment on the beam itself, then the path source
            // resolved in this document, then the path source resolved in the master's definition
            // document.
            if (BeamReferenceHelper.TryGetSegmentFromBeam(beamBody, out beamSegment))
            {
                // The beam body is beam segment
                SetTopologyLabelFromSegment(topologyLabels, beamSegment);
            }
            else
            {
                CompositeLineSegment compositeLine;
                if (BeamReferenceHelper.TryGetSegmentFromBeamPathSource(DocManager.Instance.GetContext(modelManager.Document), beamBody.PathSource, out beamSegment))
                {
                    // The path source of beam body is beam segment
                    SetTopologyLabelFromSegment(topologyLabels, beamSegment);
                }
                else if (BeamReferenceHelper.TryGetSegmentFromBeamPathSource(DocManager.Instance.GetContext(Occurrence.GetMaster<IBeam>(beamBody).Definition.Document), beamBody.PathSource, out beamSegment))
                {
                    SetTopologyLabelFromSegment(topologyLabels, beamSegment);
                }

                // A composite line path replaces any labels set above, but only when both end
                // points are PointOnSegment.
                if ((compositeLine = MelmedexBeamUtilities.GetBeamBodyCompositeLineSegment(beamBody)) != null)
                {
                    // The path source of beam body is composite line segment
                    PointOnSegment point1 = compositeLine.StartPoint as PointOnSegment;
                    PointOnSegment point2 = compositeLine.EndPoint as PointOnSegment;

                    // Use the reference look up to build the in-memory path when beam body is moved around
                    if (point1 != null && point2 != null)
                    {
                        // Derived labels resolve through the beam body and its determinant, so
                        // they can follow the beam when it is moved.
                        topologyLabels.EdgeLabel = new MelmedexBeamDerivedLineLabel(beamBody, MelmedexBeamUtilities.GetDerivedBeamDeterminant(modelManager.Document, beamBody, compositeLine));
                        topologyLabels.StartPointLabel = new MelmedexBeamDerivedPointLabel(beamBody, point1, MelmedexBeamDerivedPointLabel.eEndPointLocation.Start);
                        topologyLabels.EndPointLabel = new MelmedexBeamDerivedPointLabel(beamBody, point2, MelmedexBeamDerivedPointLabel.eEndPointLocation.End);
                    }
                }
            }

            return topologyLabels;
        }

        /// <summary>
        /// Check whether the path source of beam body is a composite line segment
        /// </summary>
        /// <param name="beamBody">
        /// Beam body
        /// </param>
        public static CompositeLineSegment GetBeamBodyCompositeLineSegment(IBeam beamBody)
        {
            return beamBody.PathSource as CompositeLineSegment;
        }

        /// <summary>
        /// Get the beam determinant which is used to inrerpret the derived geometry
        /// for composite line segment
        /// </summary>
        /// <param name="document">
        /// Document
        /// </param>
        /// <param name="beamBody">
        /// Beam body
        /// </param>
        /// <param name="compositeLineSegment">
        /// The path source of beam body
        /// </param>
        public static IEvaluation GetDerivedBeamDeterminant(IDocument document, IBeam beamBody, CompositeLineSegment compositeLineSegment)
        {
            var context = DocManager.Instance.GetContext(document);

            var determinants = compositeLineSegment.Determinants(context);

            // When the current document yields no determinants, the master definition's document
            // is tried; the result is null if both are empty.
            if (CollectionHelper.IsEmpty(determinants))
            {
                var definition = Occurrence.GetMaster<IBeam>(beamBody).Definition;
                var defContext = DocManager.Instance.GetContext(definition.Document);

                determinants = compositeLineSegment.Determinants(defContext);
            }

            return determinants.FirstOrDefault();
        }

        /// <summary>
        /// Get the origin of the derived beam end point
        /// </summary>
        /// <param name="document">
        /// Document
        /// </param>
        /// <param name="beamBody">
        /// Beam body
        /// </param>
        /// <param name="pointOnSegment">
        /// Point on segment
        /// </param>
        public static OblaLio.Geometry.Point3D GetDerivedBeamEndPoint(IDocument document, IBeam beamBody, PointOnSegment pointOnSegment)
        {
            var definition = Occurrence.GetMaster<IBeam>(beamBody).Definition;
            var context = DocManager.Instance.GetContext(definition.Document);

            // The derived geometry is cast directly to IHasOrigin, so a derived object without an
            // origin throws.
            return ((OblaLio.Geometry.IHasOrigin)pointOnSegment.GetDerivedGeometry(context, false)).Origin;
        }

        /// <summary>
        /// Set topology labels from the segment
        /// </summary>
        /// <param name="topologyLabels">
        /// MelmedexBeamTopologyLabels
        /// </param>
        /// <param name="beamSegment">
        /// Beam segment
        /// </param>
        private static void SetTopologyLabelFromSegment(MelmedexBeamTopologyLabels topologyLabels, ISegment beamSegment)
        {
            topologyLabels.EdgeLabel = new MelmedexBeamSegmentLabel(beamSegment);
            // The segment must return at least two end points: the first becomes the start label
            // and the second the end label.
            var endPoints = beamSegment.GetEndPoints().ToList();
            topologyLabels.StartPointLabel = new MelmedexBeamSegmentPointLabel(endPoints[0]);
            topologyLabels.EndPointLabel = new MelmedexBeamSegmentPointLabel(endPoints[1]);
        }
    }
}
