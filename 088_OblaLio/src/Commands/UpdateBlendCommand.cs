/*
 * Rebuilds the faces of a blend under edit after the sketch curves it was lofted through have
 * moved. Execute submits the command only while the window is editing a blend. Apply walks every
 * edit-blend set and every grid in it, pairing each grid's stored curves with the current master
 * sketch curves to decide whether the face needs rebuilding. It then groups replacement geometry
 * by owning body and replaces it one body at a time. GetReplacementFace lofts the new surface, and
 * BlendPointConverter maps points from the old face onto it.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// %Command to update the blend based on curve position change
    /// </summary>
    /// <category>Commands</category>
    /// <intellisense>
    /// <category>Commands</category>
    /// <summary>
    /// Provides facilities to update the blend based on curve position changes.
    /// </summary>
    /// <remarks>
    /// <see cref="UpdateBlendCommand"/>
    /// </remarks>
    /// </intellisense>
    public sealed class UpdateBlendCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// When true, faces are rebuilt even if their curves are judged unchanged.
        /// </summary>
        private readonly bool forceUpdate;

        /// <summary>
        /// Returns false without running anything when the window is not editing a blend.
        /// </summary>
        public static bool Execute(IInteractionWindow window, bool forceUpdate)
        {
            if (!window.IsEditBlend())
                return false;

            return UserInterface.Session.Current.ExecuteCommand(new UpdateBlendCommand(window, forceUpdate));
        }

        public UpdateBlendCommand(IInteractionWindow window, bool forceUpdate)
            : base(window)
        {
            this.forceUpdate = forceUpdate;
        }

        #region ICommand Members

        public string Name { get { return OblaLio.Properties.Resources.MoveSectionPlaneCommandName; } }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (new SetWaitCursor(false))
            {
                // Grouping by body means each body receives one ReplaceFaceGeometry call covering
                // all of its changed faces.
                var newFaces = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
                foreach (var editBlendSet in Window.EditBlend.Sets)
                {
                    // Returning here abandons every set, including any replacements already
                    // gathered for earlier sets.
                    if (editBlendSet.ParentLoftBody.IsDeleted)
                    {   // The user deleted the part this blend was based on.  Do not update.
                        return;
                    }

                    // Set true only for single-grid blends on a cone face; it lets small geometric
                    // differences of curves lying on the face count as no change.
                    bool sameCurves = false;

                    ICollection<IEvaluation> newItems = new List<IEvaluation>();
                    // Grid index iGrid also indexes Faces, SurfaceDirs and the sketch curves, so
                    // those lists must stay parallel.
                    for (int iGrid = 0; iGrid < editBlendSet.BaseKnotsAndGrids.Count; iGrid++)
                    {
                        var grid = editBlendSet.BaseKnotsAndGrids[iGrid];
                        var nomFace = editBlendSet.Faces[iGrid];
                        if (nomFace.IsDeleted)
                        {
                            continue;
                        }

                        // Despite its name, true means no curve has changed; it is passed as
                        // GetReplacementFace's sameCurves argument, where true skips the rebuild.
                        bool curvesAreChanged = true;
                        if (editBlendSet.BaseKnotsAndGrids.Count == 1)
                        {   //Path-along blend
                            sameCurves = nomFace.ModelerFace.SurfaceType == SurfaceType.Cone;
                        }

                        // Both arrays start as the stored curves; newCurves entries are replaced
                        // by master sketch curves where those still exist.
                        var oldCurves = new ITrimmedCurve[grid.Count];
                        var newCurves = new ITrimmedCurve[grid.Count];
                        for (int iCurveOnGrid = 0; iCurveOnGrid < grid.Count; iCurveOnGrid++)
                        {
                            var oldCurve = grid[iCurveOnGrid].Second;
                            oldCurves[iCurveOnGrid] = oldCurve;
                            newCurves[iCurveOnGrid] = oldCurve;

                            var sketchCurve = editBlendSet.Sketch.GetSketchCurve(iGrid, iCurveOnGrid);
                            if (sketchCurve != null && !sketchCurve.IsDeleted)
                            {
                                sketchCurve = sketchCurve.GetMaster();
                                newCurves[iCurveOnGrid] = sketchCurve.TrimmedCurve;

                                // A differing curve marks the grid as changed unless the cone
                                // check below later restores the flag.
                                if (sketchCurve.TrimmedCurve.CompareGeometry(oldCurve) != GeometryComparison.Equal)
                                {
                                    curvesAreChanged = false;
                                    newItems.Add(sketchCurve);

                                    if (sameCurves)
                                    {
                                        if (nomFace.ModelerFace.ContainsCurve(sketchCurve.TrimmedCurve,
                                            true))
                                        {
                                            // The curve's midpoint is projected onto the face, and
                                            // its V or U parameter, chosen by the grid's surface
                                            // direction, replaces the stored value while the old
                                            // curve is kept.
                                            ParamUV paramUV =
                                                nomFace.ModelerFace.ProjectPointToSurface(
                                                    sketchCurve.TrimmedCurve.MidPoint).Param;
                                            grid[iCurveOnGrid] =
                                                new Pair<double, ITrimmedCurve>(editBlendSet.SurfaceDirs[iGrid] == UorV.V
                                                    ? paramUV.V
                                                    : paramUV.U, oldCurve);
                                        }
                                        else
                                        {
                                            // A curve that leaves the face is a real shape change,
                                            // so the cone tolerance no longer applies.
                                            sameCurves = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A missing or deleted sketch curve forces a rebuild, using the
                                // old curve in its slot.
                                curvesAreChanged = false;
                                sameCurves = false;
                            }
                        }

                        //a small difference in the radius of arcs is detected by CompareGeometry, but not a real blend change
                        if (sameCurves)
                        {
                            curvesAreChanged = true;
                        }
                    
                        // The master face is passed so the replacement is built against it rather
                        // than an occurrence.
                        var replacementFace = GetReplacementFace(curvesAreChanged, forceUpdate, nomFace.GetMaster(), oldCurves, newCurves);
                        if (replacementFace != null)
                        {
                            // Keyed by the face's parent body, so several faces of one body are
                            // replaced together.
                            newFaces.Add(nomFace.Parent, replacementFace);
                        }
                    }
                }

                foreach (var newFace in newFaces)
                {
                    ICollection<INominalBody> newBodies;
                    var result = FaceRelationship.ReplaceFaceGeometry(newFace.Key.GetMaster(), newFace.Value, true,
                        Window.RootContext.ModificationOptions, out newBodies);
                    // The failure message is added before the status report so the user sees it,
                    // and the command then throws to fail as a whole.
                    if (!result.Success)
                        result.AddMessage(Resources.FailedToModifyBlend);
                    Session.Current.StatusQueue.ReportStatus(result);
                    if (!result.Success)
                        throw CommandException.Create(Resources.FailedToModifyBlend);

                    // Each body produced by the replacement takes the presentation of the original
                    // body's equivalent occurrence.
                    foreach (var newBody in newBodies)
                    {
                        NominalBody.InheritPresentation(newFace.Key, newFace.Key.GetEquivalentOccurrence<INominalBody>(newBody));
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the point map passed to NominalFaceGeometry, relating the old loft curves to
        /// the new ones by matching index.
        /// </summary>
        private class BlendPointConverter
        {
            private readonly IList<ITrimmedCurve> oldCurves;
            private readonly IList<ITrimmedCurve> newCurves;

            public BlendPointConverter(IList<ITrimmedCurve> oldCurves, IList<ITrimmedCurve> newCurves)
            {
                this.oldCurves = oldCurves;
                this.newCurves = newCurves;
            }

            /// <summary>
            /// A point lying exactly on an old curve maps straight across; any other point is
            /// projected onto every old curve, those projections are moved to their new positions,
            /// and a cubic spline through them gives the result by projection. With three curves
            /// this builds a three-point spline; if interpolation fails the point is returned
            /// unchanged.
            /// </summary>
            public Point3D Map(Point3D oldPoint)
            {
                List<Point3D> points = new List<Point3D>();
                for (int i = 0; i < oldCurves.Count; i++)
                {
                    ICurveEvaluation eval = oldCurves[i].ProjectPoint(oldPoint);
                    Point3D oldPointInCurves = eval.Point;
                    // Coincident old and new curves keep the projected point, so unchanged
                    // sections of the blend do not shift.
                    bool useOldPoint = TrimmedCurve.AreCoincident(newCurves[i], oldCurves[i]);
                    if (oldPointInCurves == oldPoint)
                    {
                        // The new curve is evaluated at the old curve's parameter unless the
                        // curves coincide or the new curve already contains the point.
                        return useOldPoint || newCurves[i].ContainsPoint(oldPointInCurves) ? oldPointInCurves : newCurves[i].Evaluate(eval.Param).Point;
                    }
                    if (useOldPoint)
                        points.Add(oldPointInCurves);
                    else
                        points.Add(newCurves[i].Evaluate(eval.Param).Point);
                }
                var result = SplineCurve.InterpolateCubic(points, null, null, false);
                if (result == null)
                    return oldPoint;
                return result.ProjectPoint(oldPoint).Point;
            }
        }


        /// <summary>
        /// Returns null only when the curves are unchanged and forceUpdate is off; any other
        /// failure throws CommandException.
        /// </summary>
        private static NominalFaceGeometry GetReplacementFace(bool sameCurves, bool forceUpdate, INominalFace nomFace, IList<ITrimmedCurve> oldCurves,
            IList<ITrimmedCurve> newCurves)
        {
            if (sameCurves && !forceUpdate)
                return null;

            bool success;
            // Lofts through the new curves with the identity matrix; a failed loft aborts the
            // whole command.
            var newLoftSet = new LoftSet(newCurves, Matrix.Identity, null, out success);
            if (!success)
                throw CommandException.Create(Resources.FailedToModifyBlend);

            ISurface surface = nomFace.ModelerFace.Surface;
            // The new surface is lofted as periodic only when the old surface is periodic in both
            // U and V.
            bool periodic = surface.ParameterizationU.IsPeriodic && surface.ParameterizationV.IsPeriodic;
            ISolidBody sheet;
            ISurface newSurface = newLoftSet.GetLoftedFaceSurface(periodic, true, out sheet);
            // Only the surface is kept, so the temporary sheet body produced by the loft is
            // disposed at once.
            if (sheet != null)
                sheet.Dispose();
            if (newSurface == null)
                throw CommandException.Create(Resources.FailedToModifyBlend, nomFace);
            
            // Decides whether the face must be reversed so its orientation agrees with the new
            // surface.
            bool reverseFace = FaceGeometry.NeedReverseForNewGeometry(nomFace.ModelerFace, newSurface, null);
            return new NominalFaceGeometry(nomFace,
                newSurface, reverseFace,
                new BlendPointConverter(oldCurves, newCurves).Map);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            
        }

        #endregion
    }
}
