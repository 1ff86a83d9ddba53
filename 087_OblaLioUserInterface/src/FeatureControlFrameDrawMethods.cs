/*
 * Renders the GD&T visual response of a feature control frame while it is selected or highlighted.
 * This covers the toleranced faces, a faint median plane for some characteristic symbols and any
 * datum axes. It then draws either the datum reference frame through that frame's own draw methods
 * or the individual datum planes. The frame is never picked: GetSelectionHit returns null,
 * children are not quick-rejected and rendering is not clipped. DrawVisualResponse is shared: the
 * geometric characteristic symbol handle calls it with expectsMasters false. In master mode
 * geometry comes from masters and is drawn as is. Otherwise it comes from the passed frame and is
 * moved by the occurrence's TransformFromMaster.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    [Extension(typeof(OblaLio.IFeatureControlFrame))]
    public class FeatureControlFrameDrawMethods : IDrawMethods
    {
        public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            // Null means the frame itself is never a selection hit.
            return null;
        }

        public bool QuickRejectChildren(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        /// <summary>
        /// The frame draws its visual response while selected or highlighted, as a feature does;
        /// an occurrence's frame is the one drawn.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            var featureControlFrame = data.Master as OblaLio.IFeatureControlFrame;
            // Liveness is checked on the master before the frame may be swapped for the occurrence
            // below.
            if (!featureControlFrame.IsAlive())
                return;
            if (data.Occurrence is IOccurrence)
                featureControlFrame = data.Occurrence as OblaLio.IFeatureControlFrame;
            // Any other selection style draws nothing for the frame.
            if (data.SelectionStyle.IsPrimary || data.SelectionStyle.IsHighlight)
                DrawVisualResponse(data, featureControlFrame);
        }

        internal static void DrawVisualResponse(DrawMethodsParams data, OblaLio.IFeatureControlFrame featureControlFrame, bool expectsMasters = true)
        {
            // The copy comes from the frame passed in. It drives the two-face count test and the
            // occurrence-mode loop, while master mode iterates the master frame's own list.
            List<OblaLio.INominalFace> visualResponse = new List<OblaLio.INominalFace>(featureControlFrame.VisualResponse);
            OblaLio.Geometry.IPlane globalPlane;
            foreach (OblaLio.INominalFace face in expectsMasters ? featureControlFrame.GetMaster<OblaLio.IFeatureControlFrame>().VisualResponse : visualResponse)
            {
                data.Scene.DrawObject(face, data.SelectionStyle);
            }

            // Draw median surface plane
            if ((featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY ||
                featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.CONCENTRICITY ||
                featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION ||
                featureControlFrame.GeometricCharacteristicSymbol.IsOrientation()) &&
                visualResponse.Count == 2)
            {
                // Reached only for symmetry, concentricity, position or an orientation symbol with
                // exactly two response faces; one or three faces skip it. In master mode both
                // faces are taken as masters before the median plane is sought.
                if ((expectsMasters
                        ? visualResponse[0].GetMaster<OblaLio.INominalFace>().
                            TryGetMedianPlane(visualResponse[1].GetMaster<OblaLio.INominalFace>(), out globalPlane)
                        : visualResponse[0].TryGetMedianPlane(visualResponse[1], out globalPlane)))
                {
                    // Alpha 30 of 255 gives a faint black plane, tied to the owning part (its
                    // master in master mode).
                    data.Scene.DrawGDTPlane(globalPlane, Color.FromArgb(30, Color.Black),
                        (expectsMasters
                            ? featureControlFrame.Parent.GetMaster<OblaLio.IPart>()
                            : featureControlFrame.Parent));
                }
            }

            List<OblaLio.Geometry.IPlane> datumPlanes;
            // On failure the list starts empty instead (below), so simulated datum planes can
            // still be collected.
            if (featureControlFrame.TryGetDatumReferenceFrame(out datumPlanes))
            {
                // Occurrence frames report master-space planes; in occurrence mode, when
                // data.Occurrence carries no transform, each one is moved into occurrence space here.
                if (featureControlFrame is OblaLio.IFeatureControlFrameOcc && !expectsMasters && !(data.Occurrence is OblaLio.ITransformOcc))
                {
                    for (int i = 0; i < datumPlanes.Count; i++)
                    {
                        datumPlanes[i] = datumPlanes[i].CreateTransformedCopy(((OblaLio.ITransformOcc)featureControlFrame).TransformFromMaster);
                    }
                }

            }
            else
            {
                datumPlanes = new List<OblaLio.Geometry.IPlane>();
            }

            OblaLio.IDatumSystem datumSystem = featureControlFrame.DatumSystem;
            // Walks every datum feature of every reference: axes are drawn at once, and plane
            // simulators are collected for later.
            foreach (OblaLio.IDatumReference datumReference in datumSystem.DatumReferences)
            {
                foreach (OblaLio.IDatumFeatureWithModifier datumFeatureWithModifier in datumReference)
                {
                    OblaLio.IDatumFeature datumFeature = datumFeatureWithModifier.DatumFeature;
                    if (datumFeature.IsAlive())
                    {
                        OblaLio.IDatumAxis axis;
                        if (datumFeature.TryGetDatumAxis(out axis))
                        {
                            // Master mode draws the axis untransformed. Occurrence mode draws it
                            // only when data.Occurrence carries a transform, and pushes and pops
                            // it so later draws are unaffected.
                            if (expectsMasters)
                            {
                                data.Scene.DrawObject(axis, SelectionStyle.None);
                            }
                            else
                            {
                                OblaLio.ITransformOcc transformOcc = data.Occurrence as OblaLio.ITransformOcc;
                                if (transformOcc != null)
                                {
                                    data.Scene.PushTransform();
                                    data.Scene.AddTransform(transformOcc.TransformFromMaster);
                                    data.Scene.DrawObject(axis, SelectionStyle.None);
                                    data.Scene.PopTransform();
                                }
                            }
                        }
                        else
                        {
                            OblaLio.Geometry.IGeometry datumSimulator;
                            // Only a simulator that is a plane is kept by the type test below.
                            datumFeature.TryGetSimulatedDatum(out datumSimulator);

                            OblaLio.Geometry.IPlane datumPlane = datumSimulator as OblaLio.Geometry.IPlane;
                            // The list is capped at three: with two planes already from the
                            // reference frame, only one simulated plane is added.
                            if (datumPlane != null && datumPlanes.Count < 3)
                            {
                                datumPlanes.Add(datumPlane);
                            }
                        }
                    }
                }
            }

            // A fully constrained reference frame is drawn by its own registered draw methods, and
            // the collected planes are not drawn.
            if (datumSystem.DatumReferenceFrame.IsFullyConstrained)
            {
                OblaLio.IDatumReferenceFrameEval datumRefFrameEval = datumSystem.DatumReferenceFrame as OblaLio.IDatumReferenceFrameEval;
                if (datumRefFrameEval != null)
                {
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(typeof(OblaLio.IDatumReferenceFrameEval));
                    var occurrence = data.Occurrence as OblaLio.ITransformOcc;
                    // The equivalent occurrence is passed only when data.Occurrence carries a
                    // transform; otherwise the frame is drawn as a master.
                    DrawMethodsParams datumRFData = new DrawMethodsParams(datumRefFrameEval,
                        (occurrence != null) ? data.Occurrence.GetEquivalentOccurrence(datumRefFrameEval) : null,
                        data.Scene, data.SelectionStyle, null, false);

                    // The push, add and pop pair keeps the occurrence transform confined to this
                    // one draw.
                    if (occurrence == null || expectsMasters)
                    {
                        drawMethods.Draw(datumRFData);
                    }
                    else
                    {
                        data.Scene.PushTransform();
                        data.Scene.AddTransform(occurrence.TransformFromMaster);
                        drawMethods.Draw(datumRFData);
                        data.Scene.PopTransform();
                    }
                }
            }
            else
            {
                // For a frame that is not fully constrained, each collected plane is drawn on its
                // own.
                OblaLio.ITransformOcc transformOcc = null;
                OblaLio.IPart featureControlFramePart = featureControlFrame.Parent;
                if (expectsMasters)
                {
                    featureControlFramePart = featureControlFramePart.GetMaster<OblaLio.IPart>();
                }
                else
                {
                    transformOcc = data.Occurrence as OblaLio.ITransformOcc;
                    OblaLio.IFeatureControlFrame transformedFfeatureControlFrame = transformOcc as OblaLio.IFeatureControlFrame;
                    if (transformedFfeatureControlFrame != null)
                    {
                        featureControlFrame = transformedFfeatureControlFrame;
                    }
                }
                foreach (OblaLio.Geometry.IPlane datumPlane in datumPlanes)
                {
                    // Planes are moved by TransformFromMaster only in occurrence mode with a
                    // transform occurrence; master mode draws them as collected.
                    data.Scene.DrawGDTPlane((transformOcc == null) ? datumPlane : datumPlane.CreateTransformedCopy(transformOcc.TransformFromMaster), Color.FromArgb(30, Color.Black), featureControlFramePart);
                }
            }
        }
    }
}
