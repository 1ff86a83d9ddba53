using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Shared code for drawing view clipping.
    /// </summary>
    public static class ViewRegionHelper
    {
        /// <summary>
        /// Temporary crash workaround, see BUG #174300.
        /// We would like all the following functions to precompute GetUnclippedBoundingBox without graphics, but we cannot do this in the graphics regeneration thread.
        /// The drawing view graphics refresh thread will perform redundant refreshing, which will be bad for perf, but we can't guarantee which thread
        /// we will be on when computing bounding boxes below, GraphicsDrawingView.PrepareForRegen can be called multiple times, which could cause a crash because
        /// of RefreshManager.InRegeneration - we end up doing an unsafe graphics edit -> crash.
        /// At least the drawing is not corrupt and the code that crashes is graphics code, we don't end up loading an open or locked rep into the doc.
        /// We were able to repro on different machines intermittently, with a model containing 2 nested parts open in edit-in-place (1 level), switch to drawing.
        /// </summary>
        /// <param name="view"></param>
        internal static void PrecomputeSomeDrawingViewClippingTrajectoryDataToAvoidGraphicsCrash(IDrawingView view)
        {
            // A null view is a no-op, so callers can pass whatever view they hold without checking
            // it first.
            if (view == null) return;
            try
            {
                // The result is thrown away on purpose. The call is made only for the side effect
                // of computing the unclipped bounding box early, outside graphics regeneration, so
                // later callers on the regeneration thread do not have to compute it themselves.
                view.GetUnclippedBoundingBox(view.TransformToModel);
            }
            catch (Exception)
            {
                
            }
        }
        
        /// <summary>
        /// Gets the clipping trajectory if any.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>The clipping trajectory or <c>null</c> if not found.</returns>
        /// <remarks>
        /// This is a legacy function which gets the trajectory in the Z-axis direction.
        /// A new function has been supplied which allows callers to specify the trajectory.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static ITrimmedCurve GetDrawingViewClippingTrajectory(IDrawingView view)
        {
            // A null view gives no trajectory rather than throwing, which matches the documented
            // null return.
            if (view == null) return null;
            //
            // We are measuring along the viewing direction, taken into model space.
            //
            return ViewRegionHelper.GetDrawingViewClippingTrajectory(view.TransformToModel * Direction.DirZ, view);            
        }

        /// <summary>
        /// Gets the extended clipping trajectory if any.
        /// </summary>
        /// <param name="modelSpaceDirection">Measuring direction, in model space.</param>
        /// <param name="view">The view.</param>
        /// <returns>The clipping trajectory or <c>null</c> if not found.</returns>
        /// <remarks>Published.</remarks>
        public static LineSegment GetDrawingViewClippingTrajectory(Direction modelSpaceDirection, IDrawingView view)
        {
            // A null view gives null here too, so the legacy overload and this one behave the same
            // for a missing view.
            if (view == null) return null;

            Box box = view.GetUnclippedBoundingBox(view.TransformToModel);

            // An empty bounding box has no usable centre or diameter. Without this fallback the
            // segment would be degenerate and anything extruded along it would fail.
            if (box.IsEmpty)
            {
                // The fallback is a unit cube around the origin, whose diameter is 2·√3 ≈ 3.46, so
                // the segment still has a real length.
                box = new Box(new Point3D[] { new Point3D(-1, -1, -1), new Point3D(1, 1, 1) });
            }

            // The segment is the box diameter plus ten length tolerances. The padding makes both
            // ends lie strictly outside the box, so a clip volume swept along it always passes
            // right through the geometry. For example, a diameter of 100 gives a length of 100 +
            // 10·LengthAccuracy.
            double distanceStep = ((box.Diameter + 10 * Accuracy.LengthAccuracy));
            // The segment is centred on the box centre, half a step back along the measuring
            // direction, so it reaches equally far on both sides of the model.
            Point3D startPoint = (box.Center - ((0.5 * distanceStep) * modelSpaceDirection.UnitVector));
            // The end point mirrors the start point, giving a segment of length distanceStep that
            // points along modelSpaceDirection.
            Point3D endPoint = (box.Center + ((0.5 * distanceStep) * modelSpaceDirection.UnitVector));

            return new LineSegment(startPoint, endPoint);
        }


        /// <summary>
        /// Gets the broken cut intersection sheets.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="intSheets">Filled with an array of pairs of an index and the intersection sheets of the broken view cuts.</param>
        /// <returns>
        /// Whether the view has an outer region that supplied the sheets.
        /// </returns>
        /// <remarks>Published.</remarks>
        public static bool GetDrawingViewBrokenCutIntersectionSheets(IDrawingView view, out Pair<int, ICollection<ISolidBody>>[] intSheets)
        {
            // The out value is cleared first, so it is null on every path where there is no outer
            // region.
            intSheets = null;

            IViewRegion viewRegion;
            // Only the outer region supplies broken view cut sheets; inner regions are not
            // consulted.
            bool hasRegion = view.TryGetOuterRegion(out viewRegion);
            if (hasRegion)
            {
                // The return value is replaced here, so it is true only when there is an outer
                // region and that region also supplied the sheets.
                hasRegion = viewRegion.TryGetBrokenViewCutsIntersectionSheets(out intSheets);
            }
            
            // When this returns false, intSheets is null or whatever the region set on failure.
            return hasRegion;
        }
        
        /// <summary>
        /// Gets the clipping body.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="clippingBody">The clipping body.</param>
        /// <param name="clippingBodyPlane">The clipping body plane.</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <param name="edgeToSurfaceDictionary">Returns a dictionary where the keys are the edges of any removed faces (<see cref="IEdge"/> from <see cref="IFace.Loops"/> in the <see cref="ISheetBody"/> sketch consumption tree) and the data is the <see cref="IFace.Surface"/> of the consumed sketch.
        /// You can use this to duplicate the clipping sketch but to avoid creating trimmed sheets across the clip edges.</param>
        /// <returns>Whether non null sheet body is created and returned.</returns>
        /// <remarks>Published.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static bool GetDrawingViewClippingSheetBody(IDrawingView view, out ISolidBody clippingBody, out IPlane clippingBodyPlane,
            out bool fullClip, out IDictionary<IEdge, ISurface> edgeToSurfaceDictionary)
        {
            // Every out value gets a neutral default before any lookup: the XY plane, no body, not
            // a full clip and an empty map. Callers may read these even after a false return.
            clippingBodyPlane = Plane.PlaneXY;
            clippingBody = null;
            fullClip = false;
            // This uses the shared empty dictionary rather than null, so callers can enumerate the
            // map without a null check.
            edgeToSurfaceDictionary = EmptyDictionary<IEdge, ISurface>.Default;

            IViewRegion viewRegion;
            bool hasRegion = view.TryGetOuterRegion(out viewRegion);

            if (hasRegion)
            {
                // The region's result replaces the defaults only when an outer region exists.
                hasRegion = viewRegion.TryGetOverallClippingSheetBody(out clippingBody, out clippingBodyPlane, out fullClip, out edgeToSurfaceDictionary);
            }
            return hasRegion;
        }

        /// <summary>
        /// Gets the broken out clipping sheets for the given view
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="outerRegion">The view's outer region</param>
        /// <param name="result">The resulting data</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool GetDrawingViewBrokenOutClippingSheetBodies(IDrawingView view, IViewRegion outerRegion, out IEnumerable<BrokenOutClippingInfo> result)
        {
            // Only the sections whose clipping sheet body could be built are collected. The lazy
            // list avoids allocating anything when no section qualifies.
            var all = new LazyList<BrokenOutClippingInfo>();
            // The loop uses the outerRegion parameter directly and does not check it against view,
            // so the caller must pass the region that belongs to view.
            foreach (var crossSectionInfo in outerRegion.BrokenOutSectionsList)
            {
                ISolidBody clippingBody;
                IPlane clippingBodyPlane;
                bool fullClip;
                IDictionary<IEdge, ISurface> edgeToSurfaceDictionary;
                // Sections with no clipping sheet body are skipped rather than treated as a
                // failure, so one bad section does not hide the others.
                if (outerRegion.TryGetOverallBrokenOutSectionClippingSheetBody(crossSectionInfo.Subject, out clippingBody, out clippingBodyPlane, out fullClip, out edgeToSurfaceDictionary))
                {
                    // The trajectory is measured along the normal of the section's own plane, not
                    // the viewing direction, so the sweep follows this broken out section's
                    // orientation.
                    LineSegment trajectory = GetDrawingViewClippingTrajectory(((IHasFrame)clippingBodyPlane).DirZ, view);
                    // The start point is projected onto the section plane, and the segment runs
                    // along the plane normal for ten times the padded box length. The swept volume
                    // therefore starts on the sketch plane and goes well past the model on one
                    // side only. For example, a trajectory of length 100 gives a segment of length
                    // 1000 from the plane.
                    LineSegment trajectory2 = new LineSegment(((IHasSurface)clippingBodyPlane).ProjectPoint(trajectory.StartPoint).Point, ((IHasSurface)clippingBodyPlane).ProjectPoint(trajectory.StartPoint).Point + ((IHasFrame)clippingBodyPlane).DirZ * trajectory.Length * 10);
                    all.Add(new BrokenOutClippingInfo
                    {
                        CrossSectionInfo = crossSectionInfo,
                        Plane = clippingBodyPlane,
                        SheetBody = clippingBody,
                        Trajectory = trajectory2,
                        EdgeToSurface = edgeToSurfaceDictionary
                    });
                }
            }
            // result is always assigned, even when empty. The bool return tells whether anything
            // was found.
            result = all;
            // This returns true only when at least one section produced a sheet body.
            return all.Count > 0;
            
        }



        /// <summary>
        /// Gets the clipping body.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="clippingBody">The clipping body.</param>
        /// <param name="clippingBodyPlane">The clipping body plane.</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>Whether non null sheet body is created and returned.</returns>
        /// <remarks>Published.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static bool GetDrawingViewClippingSheetBody(IDrawingView view, out ISolidBody clippingBody, out IPlane clippingBodyPlane, out bool fullClip)
        {
            // These are the same neutral defaults as in the overload that also returns the edge to
            // surface map, so both overloads report "no clip" the same way.
            clippingBodyPlane = Plane.PlaneXY;
            clippingBody = null;
            fullClip = false;

            IViewRegion viewRegion;
            bool hasRegion = view.TryGetOuterRegion(out viewRegion);

            if (hasRegion)
            {
                // The overload without the edge to surface map is called, so no consumed sketch
                // surfaces are collected here.
                hasRegion = viewRegion.TryGetOverallClippingSheetBody(out clippingBody, out clippingBodyPlane, out fullClip);
            }
            return hasRegion;

        }

        /// <summary>
        /// Gets data for the overall clipping body of a composite section
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="crossSectionSheetBody">The cross section sheet body. Null if clip is empty</param>
        /// <param name="exclusionSheetBody">The exclusion sheet body. May be null.</param>
        /// <param name="extrusionDirection">The extrusion direction. Should be big negative.</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>
        /// Whether or not extracted data is available or not.
        /// Note that a false return can occur even if the view has a section aligned to it. In this case the 
        /// extracted regions aligned to the section did not intersect the view for example.
        /// </returns>
        public static bool GetDrawingViewOverallCompositeSectionClippingBody(IDrawingView view,
                                                                                out ISolidBody crossSectionSheetBody, 
                                                                                out ISolidBody exclusionSheetBody,
                                                                                out IPlane extrusionDirection, 
                                                                                out bool fullClip)
        {
            // Note that we both return a Bool and set some out members to null - theoretically we could 
            // do neither - i.e. if someone asks for the clipping data when no clipping is present as far
            // as the user is concerned - in that case the clip planes are clearly defined (the XY plane),
            // as the plane XY, and the sheet body which has no normal and a null clip trajectory
            // should not be needed if the returned value is false
            // however currently the rest of the code may well call IOverallSectionClippingData functions even though
            // the Get function returned a false, assuming that all the out params will be filled with the most
            // appropriate values relating to the current state. That's why they are all set to a nice empty default.

            extrusionDirection = Plane.PlaneXY;
            // Null bodies together with the XY plane are the "nothing to clip" state that callers
            // may read after a false return.
            crossSectionSheetBody = null;
            fullClip = false;
            exclusionSheetBody = null;

            IViewRegion viewRegion;
            // Composite section data comes only from the outer region.
            bool hasRegion = view.TryGetOuterRegion(out viewRegion);

            if (hasRegion)
            {
                // The outer region can exist and still report false, for example when the aligned
                // section's regions miss the view. In that case the defaults set above may be
                // overwritten with whatever the region sets on failure.
                hasRegion = viewRegion.TryGetOverallCompositeSectionClippingBody(out crossSectionSheetBody, out exclusionSheetBody,
                                                                                out extrusionDirection, out fullClip);
            }
            return hasRegion;
        }

        /// <summary>
        /// Gets data for the overall clipping body of a composite or autoparting section.
        /// Note that this function reports a section index, unlike other functions. 
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="outerCrossSection">The underlying section.</param>
        /// <param name="sectionIndex">The section index being reported on</param>
        /// <param name="sectionBoxes">The section box data. Null if the data is unavailable or if the section doesn't intersect the view</param>
        /// <param name="compositeSegments">The segment data. Null if the data is unavailable or if the section doesn't intersect the view</param>
        /// <returns>
        /// Whether or not extracted data is available or not.
        /// Note that a false return can occur even if the view has a section aligned to it. In this case the 
        /// extracted regions aligned to the section did not intersect the view for example.
        /// </returns>
        public static bool GetDrawingViewOverallPerSegmentCompositeSectionClippingSheetBody(IDrawingView view,
                                                                                            out ICrossSection outerCrossSection,
                                                                                            out int? sectionIndex,
                                                                                            out BoxUV[] sectionBoxes,
                                                                                            out CompositeSegment[] compositeSegments)
        {
            // All four outputs start null, so a view with no outer region reports no index, no
            // section and no data.
            sectionBoxes = null;
            compositeSegments = null;
            sectionIndex = null;
            outerCrossSection = null;

            IViewRegion viewRegion;
            if (view.TryGetOuterRegion(out viewRegion))
            {
                // The index and the section are filled in from the region even when the data query
                // below returns false. Callers can still tell which section the view is aligned
                // to.
                sectionIndex = viewRegion.Definition.AlignedSectionIndex;
                outerCrossSection = viewRegion.CrossSection;
                // The boxes and segments stay null when the section does not intersect the view,
                // as the documentation states.
                return viewRegion.TryGetCompositeSectionData(out sectionBoxes, out compositeSegments);
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Gets the main view clipping volume if any.
        /// </summary>
        /// <param name="view">The view.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static bool GetDrawingViewClippingVolume(IDrawingView view, out ISolidBody clipVolume, out bool fullClip)
        {
            // The sheet, plane and trajectory are fetched only to satisfy the full call and then
            // dropped. Only the volume and the full clip flag reach the caller.
            ISolidBody sheetBody;
            IPlane sheetBodyPlane;
            ITrimmedCurve trajectory;
            return ViewRegionHelper.GetDrawingViewClippingSheetBodyAndVolume(view, out sheetBody, out sheetBodyPlane,
                                                out trajectory,
                                                out clipVolume, out fullClip);
        }


        /// <summary>
        /// Gets the main view clipping volume if any along with the underlying sheet body.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static bool GetDrawingViewClippingSheetBodyAndVolume(IDrawingView view, out ISolidBody sheetBody, out IPlane sheetBodyPlane, out ITrimmedCurve trajectory, out ISolidBody clipVolume, out bool fullClip)
        {
            // The plane default is set here because the failure helper below fills in only the
            // other four outputs.
            sheetBodyPlane = Plane.PlaneXY;
            fullClip = false;

            IViewRegion viewRegion;
            if (!view.TryGetOuterRegion(out viewRegion))
            {
                // The failure helper sets the remaining outputs to their defaults and returns
                // false in one step.
                return TryGetHelper.Failed<ISolidBody, ITrimmedCurve, ISolidBody, bool>(out sheetBody, out trajectory, out clipVolume, out fullClip);
            }
            bool hasRegion = viewRegion.TryGetOverallClippingSheetBodyAndVolume(out sheetBody, out sheetBodyPlane, out trajectory, out clipVolume, out fullClip);

            return hasRegion;
        }





        /// <summary>
        /// Creates an ISolidBody representing the clipping volume of a view, relative to a given
        /// drawing architecture. The view must contain a visible clipping region.
        /// </summary>
        /// <param name="view">A view using the view architecture</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <param name="box">When the function completes successfully, will hold the box associated with the returned clipping volume.</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>An ISolidBody representing the clipping volume</returns>
        /// <remarks>Published.</remarks>
        public static ISolidBody CopyDrawingViewClippingVolume(IDrawingView view, Matrix transToMaster, out Box box, out bool fullClip)
        {
            // This overload asks for the box, so the sheet bounds are also swept along the
            // trajectory.
            return ViewRegionHelper.CopyDrawingViewClippingVolume(view, transToMaster, true, out box, out fullClip);
        }
        
        /// <summary>
        /// Creates an ISolidBody representing the clipping volume of a view, relative to a given
        /// drawing architecture. The view must contain a visible clipping region.
        /// </summary>
        /// <param name="view">A view using the view architecture</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>An ISolidBody representing the clipping volume</returns>
        /// <remarks>Published.</remarks>
        public static ISolidBody CopyDrawingViewClippingVolume(IDrawingView view, Matrix transToMaster, out bool fullClip)
        {
            Box dummyBox;
            // The box is not wanted here, so the more costly box computation is skipped and the
            // result is discarded.
            return ViewRegionHelper.CopyDrawingViewClippingVolume(view, transToMaster, false, out dummyBox, out fullClip);            
        }
        
        /// <summary>
        /// Creates an ISolidBody representing the clipping volume of a view, relative to a given
        /// drawing architecture. The view must contain a visible clipping region, and only works relative
        /// to the outermost region right now.
        /// </summary>
        /// <param name="view">A view using the view architecture</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <param name="wantBox">if set to <c>true</c> the 'out' box parameter should be filled</param>
        /// <param name="box">When the function completes successfully, will hold the box associated with the returned clipping volume
        /// if 'wantBox' is true - otherwise ignore.</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>An ISolidBody representing the clipping volume</returns>
        private static ISolidBody CopyDrawingViewClippingVolume(IDrawingView view, Matrix transToMaster, bool wantBox, out Box box, out bool fullClip)
        {
            // The box stays empty on every path that returns null, or when wantBox is false.
            box = Box.Empty;

            ISolidBody clippingSheet;
            IPlane sheetBodyPlane;
            ITrimmedCurve trajectory;
            ISolidBody clippingVolume;
            if (!ViewRegionHelper.GetDrawingViewClippingSheetBodyAndVolume(view, out clippingSheet, out sheetBodyPlane, out trajectory, out clippingVolume, out fullClip))
            {
                return null;
            }
            // A region can report success with no volume, for example a full clip. This then
            // returns null, with fullClip telling the two cases apart.
            if (clippingVolume != null)
            {
                if (wantBox)
                {
                    // The box comes from the sheet and the trajectory rather than from the volume,
                    // which lets it be computed in master space from the same transform.
                    box = GetClippingVolumeBox(clippingSheet, trajectory, sheetBodyPlane, transToMaster);

                }
                
                // The copy is made in the root partition, so it does not belong to the region's
                // own partition and the caller owns it.
                using (new SetPartition(Partition.Root))
                {
                    // The region's volume is copied and never changed in place, because the region
                    // keeps and reuses it.
                    ISolidBody copy = clippingVolume.Copy(null);
                    // The transform step is skipped for the identity, which avoids modifying
                    // geometry for nothing.
                    if (!transToMaster.IsIdentity)
                    {
                        copy.Transform(transToMaster);
                    }                    
                    return copy;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the broken out view clipping volume and plane
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="brokenOutSection">The cross section causing the broken out region</param>
        /// <param name="extrudedDisc">The extruded volume</param>
        /// <param name="extrusionPlane">Plane used for extruding planar sketch. Must remain valid for as long as the body does</param>
        /// <returns>True if success</returns>
        public static bool GetDrawingViewExtrudedClippingBrokenOutSheetBodyAndVolume(IDrawingView view, ICrossSection brokenOutSection, out ISolidBody extrudedDisc, out IPlane extrusionPlane)
        {
            // The plane default is set before the failure helper, so it is already in place if
            // there is no outer region.
            extrusionPlane = Plane.PlaneXY;

            IViewRegion viewRegion;
            if (!view.TryGetOuterRegion(out viewRegion))
            {
                // On failure, the plane and the disc are both reset to their defaults.
                return TryGetHelper.Failed<IPlane, ISolidBody>(out extrusionPlane, out extrudedDisc);
            }
            bool hasRegion = viewRegion.TryGetOverallExtrudedBrokenOutSectionClippingSheetBody(brokenOutSection, out extrudedDisc, out extrusionPlane);

            return hasRegion;
        }

        /// <summary>
        /// Creates an ISolidBody representing the clipping volume of a broken out section region in a view, relative to a given
        /// drawing architecture. 
        /// </summary>
        /// <param name="body">nominal body our lists relate to</param>
        /// <param name="view">A view using the view architecture</param>
        /// <param name="outerRegion">The view's outer region</param>
        /// <param name="brokenOutSection">The section used to dervie the broken out region</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <param name="fullClip">if set to <c>true</c> [full clip].</param>
        /// <returns>An ISolidBody representing the clipping volume</returns>
        public static ISolidBody CopyDrawingViewBrokenOutClippingVolume(INominalBody body, IDrawingView view, IViewRegion outerRegion, ICrossSection brokenOutSection, Matrix transToMaster, out bool fullClip)
        {
            // fullClip becomes true only when removing the other broken out regions leaves
            // nothing.
            fullClip = false;

            // First get the unclipped body with the set plane
            ISolidBody extrudedDisc;
            IPlane extrusionPlane;

            // Without the base extruded disc for this section there is nothing to clip against, so
            // this returns null with fullClip false.
            if (!ViewRegionHelper.GetDrawingViewExtrudedClippingBrokenOutSheetBodyAndVolume(view, brokenOutSection, out extrudedDisc, out extrusionPlane))
            {
                return null;
            }

            // Now remove the other broken out regions from it
            using (new SetPartition(Partition.Root))
            {
                // The copy is made in the root partition, so the booleans below never change the
                // disc that the region caches.
                ISolidBody copy = extrudedDisc.Copy(null);
                if (!transToMaster.IsIdentity)
                {
                    copy.Transform(transToMaster);
                }

                // Now need to do the booleans to remove the relative size parts
                foreach (var crossSectionInfo in outerRegion.BrokenOutSectionsList)
                {
                    // The section's own relative size disc must not be removed from itself, or the
                    // result would always be empty.
                    if (crossSectionInfo.Subject == brokenOutSection)
                        continue;

                    IViewCrossSectionInfo viewCrossSectionInfo = view.GetViewCrossSectionInfo(crossSectionInfo);
                    // Sections that this view does not show, or that exclude this body from
                    // sectioning, must not carve the volume.
                    if (viewCrossSectionInfo == null || viewCrossSectionInfo.ExcludeBodyFromSectioning(body))
                    {                        
                        continue;
                    }

                    // Once the volume has been deleted or emptied, further differences cannot
                    // change it, so the loop stops early. The check after the loop then reports a
                    // full clip.
                    if (copy.IsDeleted)
                    {
                        break;
                    }
                    if (copy.IsEmpty)
                    {
                        break;
                    }

                    ISolidBody relativeSectionBody;
                    if (outerRegion.TryGetBrokenOutSectionRelativeSizeExtrudedDisc(crossSectionInfo.Subject, out relativeSectionBody))
                    {
                        // The other section's disc is copied before it is transformed and consumed
                        // by the boolean, so the disc the region caches stays unchanged.
                        ISolidBody copy2 = relativeSectionBody.Copy(null);
                        if (!transToMaster.IsIdentity)
                        {
                            copy2.Transform(transToMaster);
                        }
                        // The other broken out regions are subtracted, so an area covered by two
                        // broken out sections is clipped by only one of them.
                        BooleanOperation operation = BooleanOperation.Difference;
                        BooleanOptions options = PlanarSection.GetSectionBooleanOptions(copy, true, operation);
                        options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
                        // Non-manifold results are refused here, so the clip volume stays a clean
                        // solid.
                        options.AllowNonManifold = false;
                        copy.Boolean(copy2, operation, options, null, null);
                    }
                }

                // An empty or deleted result means the other regions removed everything. This is
                // reported as a full clip rather than as a volume.
                if (copy.IsDeleted || copy.IsEmpty)
                {
                    fullClip = true;
                    return null;
                }

                return copy;
            }
        }


        /// <summary>
        /// Gets the clipping volume's box in the master space.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="trans">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <returns>The box or empty</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static Box GetDrawingViewClippingVolumeBox(IDrawingView view, Matrix trans)
        {
            ISolidBody clippingSheet;
            IPlane sheetBodyPlane;
            bool fullClip;
            // Without a clipping sheet there is no box. This overload also leaves out the edge to
            // surface map.
            if (!ViewRegionHelper.GetDrawingViewClippingSheetBody(view, out clippingSheet, out sheetBodyPlane, out fullClip))
                return Box.Empty;
            // A full clip hides the whole view, so there is no volume to bound.
            if (fullClip)
                return Box.Empty;

            // The legacy trajectory along the viewing direction is used here, not the plane
            // normal, so the result matches the main view clip.
            ITrimmedCurve trajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(view);
            if (trajectory == null)
                return Box.Empty;

            return GetClippingVolumeBox(clippingSheet, trajectory, sheetBodyPlane, trans);
        }

        /// <summary>
        /// Retursn the box of a clip body and trajectory.
        /// </summary>
        /// <param name="clippingSheet">The clipping sheet.</param>
        /// <param name="trajectory">The trajectory.</param>
        /// <param name="extrusionPlane">The extrusion plane.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>The box or empty</returns>
        private static Box GetClippingVolumeBox(ISolidBody clippingSheet, ITrimmedCurve trajectory, IPlane extrusionPlane, Matrix trans)
        {
            // The sheet is bounded in the target space first. An empty sheet gives an empty box
            // rather than a box spanned by the offsets alone.
            Box clippingSheetBox = clippingSheet.GetBoundingBox(trans);
            if (clippingSheetBox.IsEmpty)
                return Box.Empty;
            
            // Only the part of the offset along the plane normal is kept, so the sheet box is
            // moved perpendicular to the sketch plane. For example, if the start point lies 5
            // units above the plane, the box is moved 5 units along the normal.
            Vector sketchPlaneToStart = (trans * (trajectory.StartPoint - ((IHasOrigin)extrusionPlane).Origin).GetComponent(((IHasFrame)extrusionPlane).DirZ));
            Vector sketchPlaneToEnd = (trans * (trajectory.EndPoint - ((IHasOrigin)extrusionPlane).Origin).GetComponent(((IHasFrame)extrusionPlane).DirZ));
            // The volume box is the hull of the sheet box moved to both ends of the trajectory.
            // This is the swept extent when the trajectory is straight along the normal.
            return new Box(new Point3D[] { clippingSheetBox.Min + sketchPlaneToStart,
                                                                clippingSheetBox.Max + sketchPlaneToStart,
                                                                clippingSheetBox.Min + sketchPlaneToEnd,
                                                                clippingSheetBox.Max + sketchPlaneToEnd });
        }

        /// <summary>
        /// Given a path and an extrusion axis, extrudes a sketch (for example, a clipping sketch) along the
        /// path, normal to the extrusion axis.
        /// </summary>
        /// <param name="curvesToBeExtruded">The curves to be extruded, typically the outline of a clipping sketch</param>
        /// <param name="trajectory">The path to be extruded along</param>
        /// <param name="extrusionPlane">The plane normal to the extrusion axis, in the detailed view this is the XY plane</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space</param>
        /// <param name="partition">The partition on which to extrude</param>
        /// <returns>A trimmed sheet body that was extruded</returns>
        public static ISolidBody CreateExtrudedSheet(ICollection<ITrimmedCurve> curvesToBeExtruded, ITrimmedCurve trajectory, OblaLio.Geometry.IPlane extrusionPlane, Matrix transToMaster, Partition partition)
        {
            // Any missing input gives null rather than an exception. An empty curve set is treated
            // the same way, because there is nothing to extrude.
            if (curvesToBeExtruded == null || curvesToBeExtruded.Count == 0 || trajectory == null || transToMaster == null)
            {
                return null;
            }
            
            // The identity test is done once. It decides both whether to move the inputs and
            // whether to create transformed copies.
            bool doIdentityTransform = transToMaster.IsIdentity;

            if (!doIdentityTransform)
            {
                // The trajectory and the plane are replaced with transformed copies, so the
                // caller's objects are never changed.
                trajectory = TrimmedCurve.Create(trajectory, transToMaster);

                extrusionPlane = extrusionPlane.CreateTransformedCopy(transToMaster);
            }
            // The curves are copied into a new list, so the replacements below never change the
            // caller's collection.
            List<ITrimmedCurve> trimCurvesDupe = new List<ITrimmedCurve>();
            trimCurvesDupe.AddRange(curvesToBeExtruded);

            using (new SetPartition(partition))
            {
                IModel model = DefaultModeler.Modeler.CreateModel();

                if (!doIdentityTransform)
                {
                    // Each curve is rebuilt in master space so it matches the transformed
                    // trajectory and plane.
                    for (int i = 0; i < trimCurvesDupe.Count; i++)
                    {
                        trimCurvesDupe[i] = TrimmedCurve.Create(trimCurvesDupe[i], transToMaster);
                    }
                }


                // This is the signed distance along the plane normal from the sketch plane to the
                // start of the trajectory. The sketch is moved there so the extrusion starts at
                // the start of the path.
                Vector sketchPlaneToOriginVector = (trajectory.StartPoint - ((IHasOrigin)extrusionPlane).Origin).GetComponent(((IHasFrame)extrusionPlane).DirZ);
                // Offsets within length tolerance are ignored, so curves that already lie on the
                // plane are not rebuilt.
                if (sketchPlaneToOriginVector.MagnitudeSquared > Accuracy.LengthAccuracySquared) 
                {
                    Matrix tr1 = Matrix.CreateTranslation(sketchPlaneToOriginVector);
                    for (int i = 0; i < trimCurvesDupe.Count; i++)
                    {
                        trimCurvesDupe[i] = TrimmedCurve.Create(trimCurvesDupe[i], tr1);
                    }
                }

                // The trajectory is the single boundary that the sketch is swept along.
                IList<ITrimmedCurve> boundaries = ListHelper.Create(trajectory);
                
                return model.ExtrudeSketch(boundaries, trimCurvesDupe, null, true, true, null);
            }


        }
        
        /// <summary>
        /// Extrudes a sheet body rather than a curve.
        /// </summary>
        /// <param name="sheetBody">Body to be extruded.</param>
        /// <param name="trajectory">The path to be extruded along.</param>
        /// <param name="extrusionPlane">The plane normal to the extrusion axis, in the detailed view this is the XY plane</param>
        /// <param name="transToMaster">A transform that brings points from the global coordinate
        /// space into the master part space.</param>
        /// <param name="copyTracker">The tracker to capture copies - the incoming body is consumed not copied.</param>
        /// <param name="partition">The partition on which to extrude</param>
        /// <returns>A trimmed sheet body that was extruded</returns>
        public static ISolidBody ExtrudeSheetBody(ISolidBody sheetBody, ITrimmedCurve trajectory, IPlane extrusionPlane, 
            Matrix transToMaster, CopyTracker copyTracker, Partition partition)
        {
            // Any missing input gives null, and the sheet body is then left untouched.
            if (sheetBody == null || trajectory == null || transToMaster == null)
            {
                return null;
            }
            
            bool doIdentityTransform = transToMaster.IsIdentity;
            
            // Only the local references are replaced. The caller's trajectory and plane stay as
            // they were.
            if (!doIdentityTransform)
            {
                trajectory = TrimmedCurve.Create(trajectory, transToMaster);

                extrusionPlane = extrusionPlane.CreateTransformedCopy(transToMaster);
            }

            using (new SetPartition(partition))
            {
                IModel model = DefaultModeler.Modeler.CreateModel();

                if (!doIdentityTransform)
                {
                    // Unlike the curve overload, the sheet body itself is transformed in place.
                    // The body is consumed, as the copyTracker parameter documents.
                    sheetBody.Transform(transToMaster);
                }
 
                // Move the sheet onto the start of the path.
                Vector sketchPlaneToOrigin = (trajectory.StartPoint - ((IHasOrigin)extrusionPlane).Origin).GetComponent(((IHasFrame)extrusionPlane).DirZ);
                // Offsets within length tolerance are skipped, so the sheet is not moved when it
                // already lies on the plane.
                if (sketchPlaneToOrigin.MagnitudeSquared > Accuracy.LengthAccuracySquared) 
                {
                    Matrix tr1 = Matrix.CreateTranslation(sketchPlaneToOrigin);
                    
                    sheetBody.Transform(tr1);
                }

                IList<ITrimmedCurve> boundaries = ListHelper.Create<ITrimmedCurve>(trajectory);
                // The copy tracker is passed through, so the caller can map the consumed sheet's
                // faces onto the extruded result.
                return model.ExtrudeSketch(boundaries, sheetBody, copyTracker, true, 1e-08, true, (ICollection<ITrimmedCurve>)null);
            }
        }

        



        /// <summary>
        /// Will take the body with the lowest Partition value from the two input bodies
        /// and create the intersection volumes of the other body.
        /// </summary>
        /// <param name="firstInputBody">The fist body in the boolean.</param>
        /// <param name="secondInputBody">The second body in the boolean.</param>
        /// <param name="commonPlane">The plane used for plaranrizing.</param>
        /// <param name="resultingBody">The resulting body - it will belong to the body with the lowest Partition value.</param>
        /// <returns>Whether the intersection produced a body.</returns>
        public static bool TryGetPlanarBodyIntersection(ISolidBody firstInputBody, ISolidBody secondInputBody, IPlane commonPlane, out ISolidBody resultingBody)
        {
            return TryGetPlanarBodyIntersection(firstInputBody, secondInputBody, commonPlane, null, out resultingBody);
        }


        /// <summary>
        /// Will take the body with the lowest Partition value from the two input bodies
        /// and create the intersection volumes of the other body.
        /// </summary>
        /// <param name="firstInputBody">The fist body in the boolean.</param>
        /// <param name="secondInputBody">The second body in the boolean.</param>
        /// <param name="commonPlane">The plane used for plaranrizing.</param>
        /// <param name="tracker">A tracker to capture the resulting body</param>
        /// <param name="resultingBody">The resulting body - it will belong to the body with the lowest Partition value.</param>
        /// <returns>Whether the intersection produced a body.</returns>
        public static bool TryGetPlanarBodyIntersection(ISolidBody firstInputBody, ISolidBody secondInputBody,
                                                        IPlane commonPlane, ITracker tracker, out ISolidBody resultingBody)
        {
            // resultingBody stays null on every false return.
            resultingBody = null;
            Partition workPartition;
            // The boolean runs in the root partition.
            workPartition = Partition.Root;

            using (new SetPartition(workPartition))
            {
                // This is a cheap rejection test. When the bounding boxes projected onto the
                // common plane do not overlap within tolerance, the intersection is empty, so the
                // boolean is skipped.
                OblaLio.Geometry.BoxUV inputBoxUV2 = OblaLio.Geometry.BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(firstInputBody.GetBoundingBox(Matrix.Identity), commonPlane, 0.0);
                OblaLio.Geometry.BoxUV inputBoxUV1 = OblaLio.Geometry.BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(secondInputBody.GetBoundingBox(Matrix.Identity), commonPlane, 0.0);
                if (OblaLio.Geometry.BoxUV.Intersect(inputBoxUV2, inputBoxUV1, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy).IsEmpty)
                {
                    return false;
                }


                ISolidBody mainBody;
                ISolidBody second;

                // The second input body is the one modified, and it becomes the result. The first
                // is passed as the tool of the boolean.
                mainBody = secondInputBody;
                second = firstInputBody;

                BooleanOperation operation = BooleanOperation.Intersect;
                BooleanOptions options = new BooleanOptions();
                options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation); ;
                // Open bodies are allowed on both sides, so sheet bodies can be intersected
                // without being treated as solids.
                options.AcceptOpenBody = true;
                options.NeedsClosedBody = false;
                options.OpenBody = true;

                // The modeler's own failure is reported as no intersection.
                if (!mainBody.Boolean(second, operation, options, tracker, null))
                {
                    return false;
                }
                
                // A deleted or empty result means the bodies did not overlap in volume, even
                // though their projected boxes did.
                if (mainBody.IsDeleted)
                {
                    return false;
                }
                if (mainBody.IsEmpty)
                {
                    return false;
                }

                // The result is the modified second input body, not a new one.
                resultingBody = mainBody;


            }
            return true;
        }

        /// <summary>
        /// Will unite two bodies together.
        /// </summary>
        /// <param name="firstInputBody">The fist body in the boolean.</param>
        /// <param name="secondInputBody">The second body in the boolean.</param>
        /// <param name="tracker">The tracker to use to track the boolean.</param>
        /// <param name="resultingBody">The resulting body - it will belong to the body with the lowest Partition value.</param>
        /// <returns>Whether the boolean was successful.</returns>
        public static bool UniteBodiesWithTracking(ISolidBody firstInputBody, ISolidBody secondInputBody,
                                                        ITracker tracker, out ISolidBody resultingBody)
        {
            // resultingBody stays null on every false return.
            resultingBody = null;
            Partition workPartition;
            workPartition = Partition.Root;

            using (new SetPartition(workPartition))
            {
                ISolidBody mainBody;
                ISolidBody second;

                // As with the intersection, the second input body is modified and becomes the
                // result.
                mainBody = secondInputBody;
                second = firstInputBody;

                BooleanOperation operation = BooleanOperation.BodyUnion;
                BooleanOptions options = new BooleanOptions();
                // Disjoint results are allowed, so two bodies that do not touch still unite into
                // one body with several lumps.
                options.AllowDisjoint = true;
                
                if (!mainBody.Boolean(second, operation, options, tracker, null))
                {
                    return false;
                }

                // A union that deletes or empties the main body is treated as a failure rather
                // than as an empty success.
                if (mainBody.IsDeleted)
                {
                    return false;
                }
                if (mainBody.IsEmpty)
                {
                    return false;
                }

                resultingBody = mainBody;


            }
            return true;
        }

        // Can't use the original edges for curves in the case of partial geometry, since our body can just be a face node
        // In other cases, retrimming doesn't hurt and covers a whole variety of corner cases - for example we could generate a curve which is a copy of another one
        // but which intersects a face in a partial loop, unknown to us. Curves aren't that expensive to calculate so it's a reasonable trade off
        // and we should match what the user sees on screen.
        // The tangent plane is needed to provide a uv-bounded curve that we can then work out whether it's interior point (lies within face) or not - planar plate intersection

        /// <summary>
        /// Try to trim the given items by the given body (e.g. 3-d interference outlines)
        /// </summary>
        /// <param name="trimCurvesToBeClipped">Dictionary of trim curves and tangent planes to be clipped. Note this must have any modifications e.g. (root space positioning) done before calling</param>
        /// <param name="body">The body we're removing part of</param>
        /// <param name="modelToMasterTransform">Transform we need to get th geometry back into the space the body is in after doing the intersection</param>
        public static void TryRetrimByBody(IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesToBeClipped, ISolidBody body, Matrix modelToMasterTransform)
        {
            // A null dictionary means the caller is not tracking curves, so there is nothing to
            // retrim.
            if (trimCurvesToBeClipped == null)
            {
                return;
            }

            // An empty dictionary is left alone, so the clear-and-refill step below does not run
            // for nothing.
            if (trimCurvesToBeClipped.Count > 0)
            {
                // The results are gathered separately and swapped in afterwards, because the
                // dictionary cannot be changed while it is being enumerated.
                IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesSplitToBeClipped = new Dictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>();
                foreach (KeyValuePair<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurveToBeClipped in trimCurvesToBeClipped)
                {
                    // Project to model space surface - bodies intersect/union/subtract as though they are in the same model space
                    ICollection<ITrimmedCurve> trimCurveToBeClippedMap = body.IntersectCurve(TrimmedCurve.Create(trimCurveToBeClipped.Key.Key, modelToMasterTransform));
                    // A curve with no piece inside the body is dropped, because it is missing from
                    // the refill below.
                    if (trimCurveToBeClippedMap != null && trimCurveToBeClippedMap.Count > 0)
                    {
                        foreach (ITrimmedCurve trimCurveToBeClippedMapItem in trimCurveToBeClippedMap)
                        {
                            // Note that the original surface is in model space, so our new curve needs the inverse of that transform
                            trimCurvesSplitToBeClipped.Add(new KeyValuePair<ITrimmedCurve, ISurface>(TrimmedCurve.Create(trimCurveToBeClippedMapItem, modelToMasterTransform.Inverse), trimCurveToBeClipped.Key.Value), trimCurveToBeClipped.Value);
                        }
                    }
                }
                // The caller's dictionary is filled again in place, so references that callers
                // hold see the retrimmed curves.
                trimCurvesToBeClipped.Clear();
                foreach (KeyValuePair<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> item in trimCurvesSplitToBeClipped)
                {
                    trimCurvesToBeClipped.Add(item);
                }
            }
        }

        /// <summary>
        /// The actual boolean
        /// </summary>
        /// <param name="operation">The type of boolean</param>
        /// <param name="masterBody">The main body</param>
        /// <param name="callbackTracker">A tracker to get data from the attempt (passed to the modeler) Not a ClipFaceTracker</param>
        /// <param name="clipFaceTracker">An internal tracking for modeler</param>
        /// <param name="assemblySheetClipBody">The sheet used to generate the clipping volume</param>
        /// <param name="assemblyTrajectory">The extent of the clip</param>
        /// <param name="assemblyExtrusionPlane">the tangent plane of the outline geometry</param>
        /// <param name="transAssemblyToMaster">model-master transform</param>
        /// <param name="faceToOriginalEdge">Get back curves where sheet was within the body but not intersecting any faces</param>
        /// <param name="originalEdgeToSurface">Map back sheet edges to surfaces, to pass back to rendering clients - can then avoid creating more curves when modifying sheet</param>
        /// <param name="openBodyCurveToOriginalEdge">Curves - in clipping sheet space - where we intersect a face in the body (below caps)</param>
        /// <param name="createEdgesTracker">A tracker to record the edges as we create them</param>
        /// <param name="allowNonManifold">Allow non manifold edges</param>
        /// <param name="trimCurvesToBeClipped">Curves passed in from previous layers with (optional) relevant surface and their project tangent plane - we trim these by any newly created faces in the body</param>
        /// <param name="capFaces">Discard any edges from them - caller will want no face limited curves from the caps</param>
        /// <returns>true if success</returns>
        private static bool DoClipBoolean(BooleanOperation operation, ISolidBody masterBody, ITracker callbackTracker, FaceReplacementTracker clipFaceTracker, 
                                            ISolidBody assemblySheetClipBody, ITrimmedCurve assemblyTrajectory, IPlane assemblyExtrusionPlane, Matrix transAssemblyToMaster, 
                                            IDictionary<IFace, IEdge> faceToOriginalEdge, IDictionary<IEdge, ISurface> originalEdgeToSurface, IDictionary<ITrimmedCurve, IEdge> openBodyCurveToOriginalEdge, 
                                            EdgeReplacementTracker createEdgesTracker, bool allowNonManifold, IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesToBeClipped, ICollection<IFace> capFaces)
        {
            ISolidBody clippingVolume;
            // The clip volume is disposed when this method ends. Only its effect on masterBody and
            // the maps filled below outlive it.
            using (clippingVolume = BodySection.CreateClippingVolume(assemblySheetClipBody, assemblyTrajectory, assemblyExtrusionPlane, transAssemblyToMaster, 
                                    DefaultModeler.Modeler.Partition, faceToOriginalEdge, capFaces))
            {
                // A volume that cannot be built fails the clip before any tracker or map is
                // changed.
                if (clippingVolume == null)
                {
                    return false;
                }
                
                // Add new faces to the tracker
                if (clipFaceTracker != null)
                { 
                    // The clip volume's faces are registered before the boolean, so faces later
                    // produced from them can be traced back.
                    clipFaceTracker.AddItemsToTrack(clippingVolume.Faces);
                }

                if (createEdgesTracker != null)
                {
                    // The master body's current edges are registered before the cut. Edges that
                    // cannot be traced back to them are new.
                    createEdgesTracker.AddItemsToTrack(masterBody.Edges);
                }

                // Make sure we retrim geomety if it's in the clip volume
                // We need to do this now we have the closed interference body, rather than just the clippding sheet outline
                TryRetrimByBody(trimCurvesToBeClipped, clippingVolume, transAssemblyToMaster);

                if (faceToOriginalEdge != null)
                {
                    if (originalEdgeToSurface != null)
                    {
                        foreach (KeyValuePair<IFace, IEdge> kvp in faceToOriginalEdge)
                        {
                            // The surface is moved back into assembly space by the inverse
                            // transform, because the consumers of this map work in sheet space.
                            ISurface transformedSurface = kvp.Key.Surface.CreateTransformedCopy(transAssemblyToMaster.Inverse);
                            // The first surface recorded for an edge wins. Later faces from the
                            // same sheet edge do not overwrite it or make Add throw.
                            if (!originalEdgeToSurface.ContainsKey(kvp.Value))
                            {
                                originalEdgeToSurface.Add(kvp.Value, transformedSurface);
                            }
                        }
                    }


                    if (openBodyCurveToOriginalEdge != null)
                    {
                        // Now get where the caps meet the main body - we want to clip that too
                        ICollection<IBodyIntersectionResult> bodyResults = clippingVolume.GetIntersections(null, null, masterBody, null, null, 0);
                        if (bodyResults != null)
                        {
                            foreach (IBodyIntersectionResult result in bodyResults)
                            {
                                ITrimmedCurve intersection = result.Intersection;
                                if (intersection != null)
                                {
                                    IFace face = result.TargetContributor as IFace;
                                    IEdge oldEdge;
                                    // Only faces that came from a clipping sheet edge are
                                    // recorded, so the curve can be mapped back to that edge.
                                    if (face != null && faceToOriginalEdge.TryGetValue(face, out oldEdge))
                                    {
                                        // Skip cap faces
                                        if (capFaces == null || !capFaces.Contains(face))
                                        {
                                            // These are all generated off the same transform (since they are actually faces of the same body)
                                            // so we don't need the inverse transform like above
                                            openBodyCurveToOriginalEdge.Add(TrimmedCurve.Create(intersection, Matrix.Identity), oldEdge);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Do the cut
                BooleanOperation boolType = operation;
                // The options come from the section code for this body and operation, and only the
                // disjoint and manifold settings are overridden.
                BooleanOptions booleanMasterOptions = PlanarSection.GetSectionBooleanOptions(masterBody, true, operation);
                booleanMasterOptions.AllowDisjoint = NominalBody.GetAllowDisjoint(boolType);
                booleanMasterOptions.AllowNonManifold = allowNonManifold;

                // The clip volume is consumed as the tool. The result replaces masterBody in
                // place.
                return masterBody.Boolean(clippingVolume, boolType, booleanMasterOptions, callbackTracker, null);
            }
        }


        /// <summary>
        /// Gets a partialized version of the original body. Does not change the original body.
        /// </summary>
        /// <param name="allowNonManifold">if set to <c>true</c> we will allow non-manifold results from the clip.</param>
        /// <param name="masterDesBody">Master design body.</param>
        /// <param name="masterBody">Master body.</param>
        /// <param name="assemblySheetClipBody">Clipping body sheet body.</param>
        /// <param name="assemblyTrajectory">The assembly trajectory.</param>
        /// <param name="assemblyExtrusionPlane">The assembly extrusion plane.</param>
        /// <param name="transAssemblyToMaster">The trans assembly to master.</param>
        /// <param name="cutBody">returns the cut body.</param>
        /// <param name="clipBodyTracker">track the clip faces.</param>
        /// <param name="clippedToOriginalFaces">track the faces in the cut body and their corresponding (usually the same) faces in the master body. This is not always possible for clip
        /// operations so we allow failures. In that case clippedToOriginalFaces will not contain an entry for the created face.</param>
        /// <param name="clipFaces">track the replacement clip faces</param>
        /// <param name="trackFaces">An optional set of faces that we want explicitly to track.</param>
        /// <param name="faceToOriginalClippingSheetEdge">If a face appears in both this and in <paramref name="clipFaces"/> then the
        /// value of the dictionary will give you the corresponding original edge in the clipping sheet, which you can use to find the corresponding surface from
        /// the body that the clipping sheet is derived from</param>
        /// <param name="originalClippingSheetEdgeToSurface">The original clipping sheet edge to surface</param>
        /// <param name="openBodyCurveToOriginalEdge">Provide curves that don't fit within a region (e.g. crossing from one face to another, so intersection with a sheet - curves in the space of the clipping sheet) to create new faces - and when you create new faces these curves need to match up
        /// with seams on the new faces, so provide it here. Only holds cut data below.</param>
        /// <param name="openBodyClipEdges">Edges generated beneath clipping bodies. Do not track newly created faces (we track those separately) or newly created cut edges.</param>
        /// <param name="trimCurvesToBeClipped">A dictionary of curves and surfaces to check for intesection by generated faces. The tangent plane is required to project sketch geometry
        /// on to a flat plane. Supporting this here is much lighter weight than needing to retrim these curves afterwards. There is no guarantee that the output
        /// of curve intersections is associated with the same surface as the original (e.g. on cylindrical transitions). Any curve tested is assumed to be associated with
        /// its tangent plane for mathematical purposes to enable this - so bear this in mind when using an expression the curve doesn't lie on - we won't check it isn't.</param>
        /// <param name="capClipFaces">A collection of faces to ignore from the cap clipping sheet</param>
        /// <param name="trackEdges">A collection of edges to track</param>
        /// <returns>
        /// 	The status of the clip.
        /// </returns>
        public static GraphicalBooleanStatus TryComputePartialBody(bool allowNonManifold, IDesignBody masterDesBody, ISolidBody masterBody, 
                                        ISolidBody assemblySheetClipBody, ITrimmedCurve assemblyTrajectory, 
                                        IPlane assemblyExtrusionPlane, Matrix transAssemblyToMaster, out ISolidBody cutBody, out FaceReplacementTracker clipBodyTracker, 
                                        IDictionary<IFace, IFace> clippedToOriginalFaces,
                                        ICollection<IFace> clipFaces, ICollection<IFace> trackFaces, 
                                        IDictionary<IFace, IEdge> faceToOriginalClippingSheetEdge,
                                        IDictionary<IEdge, ISurface> originalClippingSheetEdgeToSurface,
                                        IDictionary<ITrimmedCurve, IEdge> openBodyCurveToOriginalEdge, 
                                        ICollection<IEdge> openBodyClipEdges,
                                        IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesToBeClipped,
                                        ICollection<IFace> capClipFaces, ICollection<IEdge> trackEdges)
        {
            // This is a copying intersect clip, so the master body is never changed.
            return TryComputePartialBody(BooleanOperation.Intersect, allowNonManifold, masterDesBody, masterBody, assemblySheetClipBody, assemblyTrajectory,
                assemblyExtrusionPlane, transAssemblyToMaster, true, out cutBody, out clipBodyTracker, clippedToOriginalFaces, clipFaces,
                trackFaces, faceToOriginalClippingSheetEdge, originalClippingSheetEdgeToSurface, openBodyCurveToOriginalEdge,
                openBodyClipEdges, trimCurvesToBeClipped, capClipFaces, trackEdges);
        }

        /// <summary>
        /// Clips the given body in place.
        /// </summary>
        /// <param name="allowNonManifold">if set to <c>true</c> [allow non manifold].</param>
        /// <param name="masterDesBody">The master des body.</param>
        /// <param name="masterBody">The master body.</param>
        /// <param name="assemblySheetClipBody">The assembly sheet clip body.</param>
        /// <param name="assemblyTrajectory">The assembly trajectory.</param>
        /// <param name="assemblyExtrusionPlane">The assembly extrusion plane.</param>
        /// <param name="transAssemblyToMaster">The trans assembly to master.</param>
        /// <param name="clippedToOriginalFaces">The clipped to original faces.</param>
        /// <param name="clipFaces">The clip faces.</param>
        /// <param name="trackFaces">An optional set of faces that we want explicitly to track.</param>
        /// <param name="faceToOriginalClippingSheetEdge">If a face appears in both this and in <paramref name="clipFaces"/> then the
        /// value of the dictionary will give you the corresponding original edge in the clipping sheet, which you can use to find the corresponding surface from
        /// the body that the clipping sheet is derived from</param>
        /// <param name="originalClippingSheetEdgeToSurface">The original clipping sheet edge to surface.</param>
        /// <param name="openBodyCurveToOriginalEdge">The open body curve to original edge.</param>
        /// <param name="openBodyClipEdges">The open body clip edges.</param>
        /// <param name="trimCurvesToBeClipped">A dictionary of curves and surfaces to check for intesection by generated faces. The tangent plane is required to project sketch geometry
        /// on to a flat plane. Supporting this here is much lighter weight than needing to retrim these curves afterwards. There is no guarantee that the output
        /// of curve intersections is associated with the same surface as the original (e.g. on cylindrical transitions). Any curve tested is assumed to be associated with
        /// its tangent plane for mathematical purposes to enable this - so bear this in mind when using an expression the curve doesn't lie on - we won't check it isn't.</param>
        /// <param name="capClipFaces">The cap clip faces.</param>
        /// <param name="trackEdges">A collection of edges to track</param>
        /// <returns>The status of the clip.</returns>
        public static GraphicalBooleanStatus TryClipExistingBody(bool allowNonManifold, IDesignBody masterDesBody, ISolidBody masterBody,
                                        ISolidBody assemblySheetClipBody, ITrimmedCurve assemblyTrajectory,
                                        IPlane assemblyExtrusionPlane, Matrix transAssemblyToMaster,                                        
                                        IDictionary<IFace, IFace> clippedToOriginalFaces,
                                        ICollection<IFace> clipFaces, ICollection<IFace> trackFaces,
                                        IDictionary<IFace, IEdge> faceToOriginalClippingSheetEdge,
                                        IDictionary<IEdge, ISurface> originalClippingSheetEdgeToSurface,
                                        IDictionary<ITrimmedCurve, IEdge> openBodyCurveToOriginalEdge,
                                        ICollection<IEdge> openBodyClipEdges,
                                        IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesToBeClipped,
                                        ICollection<IFace> capClipFaces, ICollection<IEdge> trackEdges)
        {

            ISolidBody cutBody;
            FaceReplacementTracker clipBodyTracker;
            // This is an intersect clip with no copy, so masterBody is modified in place. The cut
            // body and tracker outputs are discarded because they would be masterBody and an
            // internal tracker.
            return TryComputePartialBody(BooleanOperation.Intersect, allowNonManifold, masterDesBody, masterBody, assemblySheetClipBody, assemblyTrajectory,
                assemblyExtrusionPlane, transAssemblyToMaster, false, out cutBody, out clipBodyTracker, clippedToOriginalFaces, clipFaces,
                trackFaces, faceToOriginalClippingSheetEdge, originalClippingSheetEdgeToSurface, openBodyCurveToOriginalEdge,
                openBodyClipEdges, trimCurvesToBeClipped, capClipFaces, trackEdges);

        }

        /// <summary>
        /// Flexible core to return a partialized version of the original body Depending on whether you pass true or false for the doCopy parameter.
        /// If copying (computing a new body), does not change the original body.
        /// </summary>
        /// <param name="operation">if the boolean operaton is not intersect, then you need to know what you are doing</param>
        /// <param name="allowNonManifold">if set to <c>true</c> we will allow non-manifold results from the clip.</param>
        /// <param name="masterDesBody">Master design body.</param>
        /// <param name="masterBody">Master body.</param>
        /// <param name="assemblySheetClipBody">Clipping body sheet body.</param>
        /// <param name="assemblyTrajectory">The assembly trajectory.</param>
        /// <param name="assemblyExtrusionPlane">The assembly extrusion plane.</param>
        /// <param name="transAssemblyToMaster">The trans assembly to master.</param>
        /// <param name="doCopy">True - copy the body. False - modify the passed in body</param>
        /// <param name="cutBody">returns the cut body or the original body if doCopy false, or null if clip outside partial geometry.</param>
        /// <param name="clippedToOriginalFaces">track the faces in the cut body and their corresponding (usually the same) faces in the master body. This is not always possible for clip
        /// operations so we allow failures. In that case clippedToOriginalFaces will not contain an entry for the created face.</param>
        /// <param name="clipFaces">track the replacement clip faces</param>
        /// <param name="trackFaces">An optional set of faces that we want explicitly to track.</param>
        /// <param name="faceToOriginalClippingSheetEdge">If a face appears in both this and in <paramref name="clipFaces"/> then the
        /// value of the dictionary will give you the corresponding original edge in the clipping sheet, which you can use to find the corresponding surface from
        /// the body that the clipping sheet is derived from</param>
        /// <param name="originalClippingSheetEdgeToSurface">The original clipping sheet edge to surface</param>
        /// <param name="openBodyCurveToOriginalEdge">Curves - in clipping sheet space - where we intersect a face in the body (below caps)</param>
        /// <param name="openBodyClipEdges">Edges generated beneath clipping bodies. Do not track newly created faces (we track those separately) or newly created cut edges.</param>
        /// <param name="clipBodyTrackerOut">An internal tracker we will send in for boolean processing, used in later calls</param>
        /// <param name="trimCurvesToBeClipped">A dictionary of curves and surfaces to check for intesection by generated faces. The tangent plane is required to project sketch geometry
        /// on to a flat plane. Supporting this here is much lighter weight than needing to retrim these curves afterwards. There is no guarantee that the output
        /// of curve intersections is associated with the same surface as the original (e.g. on cylindrical transitions). Any curve tested is assumed to be associated with
        /// its tangent plane for mathematical purposes to enable this - so bear this in mind when using an expression the curve doesn't lie on - we won't check it isn't.</param>
        /// <param name="capClipFaces">A collection of faces to ignore from the cap clipping sheet</param>
        /// <param name="trackEdges">A collection of edges to track</param>
        /// <returns>
        /// 	The status of the clip.
        /// </returns>
        public static GraphicalBooleanStatus TryComputePartialBody(BooleanOperation operation, bool allowNonManifold, IDesignBody masterDesBody, ISolidBody masterBody,
                                        ISolidBody assemblySheetClipBody, ITrimmedCurve assemblyTrajectory,
                                        IPlane assemblyExtrusionPlane, Matrix transAssemblyToMaster, bool doCopy,
                                        out ISolidBody cutBody, out FaceReplacementTracker clipBodyTrackerOut,
                                        IDictionary<IFace, IFace> clippedToOriginalFaces,                                        
                                        ICollection<IFace> clipFaces, ICollection<IFace> trackFaces,
                                        IDictionary<IFace, IEdge> faceToOriginalClippingSheetEdge,
                                        IDictionary<IEdge, ISurface> originalClippingSheetEdgeToSurface,
                                        IDictionary<ITrimmedCurve, IEdge> openBodyCurveToOriginalEdge,
                                        ICollection<IEdge> openBodyClipEdges,
                                        IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> trimCurvesToBeClipped,
                                        ICollection<IFace> capClipFaces, ICollection<IEdge> trackEdges)
        
        {
            // The tracker output is null unless clipFaces is given, because the tracker exists
            // only to fill that collection.
            clipBodyTrackerOut = null;
            // To track the clip faces
            FaceReplacementTracker clipBodyTracker = null;

            // Skip the boolean when the clip and the body don't overlap in the plane
            IPlane uvPlane = transAssemblyToMaster.IsIdentity ? (IPlane)assemblyExtrusionPlane : assemblyExtrusionPlane.CreateTransformedCopy(transAssemblyToMaster);
            // The sheet's bounds and the body's bounds are projected onto the extrusion plane in
            // master space, so the two are compared in the same 2D frame.
            BoxUV clippingBoxUV = OblaLio.Geometry.BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(assemblySheetClipBody.GetBoundingBox(transAssemblyToMaster), uvPlane, 0.0);
            BoxUV inputBoxUV1 =
                    OblaLio.Geometry.BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(BodySection.GetBoundingBox(masterDesBody, masterBody), uvPlane, 0.0);

            if (OblaLio.Geometry.BoxUV.Intersect(clippingBoxUV, inputBoxUV1, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy).IsEmpty)
            {
                cutBody = null;
                // A difference that misses leaves the body whole, so the operation is reported as
                // undone rather than as an empty body.
                if (operation == BooleanOperation.Difference)
                {
                    return GraphicalBooleanStatus.Undone;
                }
                else
                {
                    // An intersect that misses leaves nothing, so no tracked curve can survive,
                    // and the list is cleared to match.
                    if (trimCurvesToBeClipped != null)
                    {
                        trimCurvesToBeClipped.Clear();
                    }
                    return GraphicalBooleanStatus.Empty;
                }
            }

            if (clipFaces != null)
            {
                clipBodyTracker = new FaceReplacementTracker();
                // The caller's extra faces are tracked through the same tracker as the clip faces.
                if (trackFaces != null)
                {
                    clipBodyTracker.AddItemsToTrack(trackFaces);
                }
                clipBodyTrackerOut = clipBodyTracker;
            }
            FaceReplacementTracker masterBodyTracker = null;
            if (clippedToOriginalFaces != null)
            {
                // Record existing faces we don't want to track as new ones
                masterBodyTracker = new FaceReplacementTracker(masterBody.Faces);
            }
            EdgeReplacementTracker createEdgesTracker = null;
            if (openBodyClipEdges != null)
            {
                createEdgesTracker = new EdgeReplacementTracker();
                if (trackEdges != null)
                {
                    createEdgesTracker.AddItemsToTrack(trackEdges);
                }
            }
            ITracker tracker;
                        
            // All trackers that exist are combined, so the modeler reports every event once to
            // each of them. The branches cover every combination of null and non-null.
            if (clipBodyTracker != null)
            {
                // This is a merge of multiple trackers, not a modification of one
                if (createEdgesTracker != null)
                {
                    if (masterBodyTracker != null)
                    {
                        tracker = new CompoundTracker(clipBodyTracker, masterBodyTracker, createEdgesTracker);
                    }
                    else
                    {
                        tracker = new CompoundTracker(clipBodyTracker, createEdgesTracker);
                    }
                }
                else
                {
                    if (masterBodyTracker != null)
                    {
                        tracker = new CompoundTracker(clipBodyTracker, masterBodyTracker);
                    }
                    else
                    {
                        tracker = clipBodyTracker;
                    }
                }
            }
            else
            {
                // Without a clip face tracker, the master face tracker and the edge tracker are
                // combined in the same way.
                if (masterBodyTracker != null)
                {
                    tracker = createEdgesTracker != null ? new CompoundTracker(masterBodyTracker, createEdgesTracker) : (ITracker)masterBodyTracker;
                }
                else
                {
                    tracker = createEdgesTracker;
                }
            }
            
            Boolean hasFaceToOriginalClippingSheetEdge = (faceToOriginalClippingSheetEdge != null);
            IDictionary<IFace, IEdge> cutfaceToOriginalEdge = null;
            if (hasFaceToOriginalClippingSheetEdge)
            {
                // This map collects the clip faces' sheet edges during the boolean. It is
                // translated to the result faces after the boolean succeeds.
                cutfaceToOriginalEdge = new Dictionary<IFace, IEdge>();
            }

            ICollection<IFace> capFaces = null;
            Boolean needsCaps = (capClipFaces != null);
            if (needsCaps)
            {
                // The cap faces produced by the clip volume are gathered here, so the result faces
                // that came from caps can be picked out afterwards.
                capFaces = new List<IFace>();
            }

            GraphicalBooleanHelper.BooleanTask task = delegate(ISolidBody thisBody, ITracker callbackTracker)
            {
                // The work is deferred to a delegate, so the helper can run it either on a copy or
                // on the original body.
                return DoClipBoolean(operation, thisBody, callbackTracker, clipBodyTracker, 
                    assemblySheetClipBody, assemblyTrajectory, assemblyExtrusionPlane, transAssemblyToMaster, cutfaceToOriginalEdge,
                    originalClippingSheetEdgeToSurface, openBodyCurveToOriginalEdge, createEdgesTracker, allowNonManifold, trimCurvesToBeClipped, capFaces);
            };

            GraphicalBooleanStatus status;
            if (doCopy)
            {
                status = GraphicalBooleanHelper.DoGraphicalBooleanWithCopy(masterBody, task, tracker, out cutBody);
            }
            else
            {
                status = GraphicalBooleanHelper.DoGraphicalBooleanNoCopy(masterBody, task, tracker);
                // In place, the result is the master body itself. The caller still owns it and
                // must not dispose it through cutBody.
                cutBody = masterBody; // We've been passed a NOT DISPOSE bit of geometry
            }

            // Without a tracker nothing was recorded, so the face and edge classification is
            // skipped.
            if (tracker != null)
            {
                switch (status)
                {
                    case GraphicalBooleanStatus.Undone:
                    case GraphicalBooleanStatus.Empty:
                    case GraphicalBooleanStatus.Error:
                        break;
                    case GraphicalBooleanStatus.Success:
                        // Work out which edges of the clipped body did not come from the edges we tracked.

                        if (createEdgesTracker != null)
                        {
                            foreach (IEdge edge in cutBody.Edges)
                            {
                                IList<IEdge> edgesSeen;
                                // An edge that cannot be traced to a registered edge is reported
                                // as an open-body clip edge.
                                if (!createEdgesTracker.TryGetOriginalItems(edge, out edgesSeen))
                                {
                                    // This edge never came from a face that we've cut
                                    // it may lie outside clip sheet footprint (so be part of the original body)
                                    // or it may be an bit of unclipped clip sheet (not outside), or similar case for caps

                                    openBodyClipEdges.Add(edge);
                                }
                                else if (trackEdges != null)
                                {
                                    // one of the new edges is a member of the filtered set
                                    // so lets pass it to our caller to track
                                    bool anyFound = false;
                                    foreach (IEdge e in edgesSeen)
                                    {
                                        // Edges that came from one of the caller's tracked edges
                                        // are also reported, because the caller asked to follow
                                        // them.
                                        if (trackEdges.Contains(e))
                                        {
                                            anyFound = true;
                                            break;
                                        }
                                    }

                                    if (anyFound)
                                    {
                                        openBodyClipEdges.Add(edge);
                                    }

                                }
                            }
                        }
                        
                        // Work out which of our faces are part of the original body
                        foreach (IFace newBodyFace in cutBody.Faces)
                        {
                            // Find out whether same face (assume non-clipped face)
                            int numFound = 0;
                            // Did we clip the master to make this?
                            if (masterBodyTracker != null)
                            {
                                // Anything that resulted from us clipping a face
                                // that is in our tracking collection means it was here previously 

                                foreach (IFace newFace in masterBodyTracker.OriginalItems(newBodyFace))
                                {
                                    // Only the first original face is recorded. When several faces
                                    // merged, the mapping keeps just one.
                                    if (numFound == 0 && clippedToOriginalFaces != null)
                                    {
                                        // This face is in the body now, it was here from the incoming un-clipped body, mark for follow up calls
                                        clippedToOriginalFaces[newBodyFace] = newFace;
                                    }
                                    numFound++;
                                }
                            }

                            // Find out whether new face (e.g an edge face where the clip cut the face)
                            if (clipBodyTracker != null && numFound < 1)
                            {
                                if (clipBodyTracker.ContainsItem(newBodyFace))
                                {
                                    clipFaces.Add(newBodyFace);
                                    // Faces that came from the caps are reported separately
                                    if (needsCaps)
                                    {
                                        IList<IFace> capCandidates;
                                        if (clipBodyTracker.TryGetOriginalItems(newBodyFace, out capCandidates))
                                        {
                                            bool capFound = false;
                                            foreach (IFace face in capCandidates)
                                            {
                                                // A face that came from a cap face is also reported
                                                // in capClipFaces, as well as in clipFaces.
                                                if (capFaces.Contains(face))
                                                {
                                                    capFound = true;
                                                    break;
                                                }
                                            }
                                            if (capFound)
                                            {
                                                capClipFaces.Add(newBodyFace);
                                            }
                                        }
                                    }
                                }
                                // Track all previous items cut, regardless
                                if (hasFaceToOriginalClippingSheetEdge)
                                {
                                    // The lookup runs even when the face was not added to
                                    // clipFaces. Add throws if two candidates map the same result
                                    // face or the key already exists.
                                    foreach (IFace candidateFace in clipBodyTracker.OriginalItems(newBodyFace))
                                    {
                                        IEdge originalEdge;
                                        if (cutfaceToOriginalEdge.TryGetValue(candidateFace, out originalEdge))
                                        {
                                            faceToOriginalClippingSheetEdge.Add(newBodyFace, originalEdge);
                                        }
                                    }
                                }
                            }
                        }

                        break;
                }
            }
            
            // An empty result removes the whole body, so all tracked curves are dropped to match.
            if (trimCurvesToBeClipped != null)
            { 
                if (status == GraphicalBooleanStatus.Empty)
                {
                    trimCurvesToBeClipped.Clear();
                }
            }
            return status;
        }



        /// <summary>
        /// A wrapper to ease tracking of the clip faces.
        /// </summary>
        class ClipFaceTracker : ITracker, ISplitFaceTracker, IMergeFaceTracker, ICopyFaceTracker
        {
            /// <summary>
            /// The set grows during a boolean as the tracked faces split, merge or are copied.
            /// </summary>
            readonly Set<IFace> clipFaces = new Set<IFace>();

            /// <summary>
            /// Adds the clip body faces to this tracking instance - call before the boolean
            /// </summary>
            /// <param name="body">The body containing faces to add.</param>
            public void AddClipBody(ISolidBody body)
            {
                // This must run before the boolean. Faces added later have no recorded history.
                foreach (IFace face in body.Faces)
                {
                    clipFaces.Add(face);
                }
            }

            /// <summary>
            /// Returns those faces that belong to the clip tracking data and exist in the body (after boolean is complete).
            /// </summary>
            /// <param name="body">The body to walk</param>
            public IEnumerable<IFace> WalkClipFacesInBody(ISolidBody body)
            {
                // A null or deleted body gives an empty sequence rather than an error.
                if (body != null)
                {
                    if (body.IsDeleted)
                    {
                        yield break;
                    }

                    // Nothing to find when no clip faces are tracked
                    if (clipFaces.Count < 1)
                    {
                        yield break;
                    }

                    foreach (IFace face in body.Faces)
                    {
                        if (clipFaces.Contains(face))
                        {
                            yield return face;
                        }
                    }
                }
            }

            /// <summary>
            /// Determines whether the specified face is among the clip Faces.
            /// </summary>
            /// <param name="face">The face.</param>
            /// <returns>
            /// 	<c>true</c> if the specified face contains face; otherwise, <c>false</c>.
            /// </returns>
            public bool Contains(IFace face)
            {
                return clipFaces.Contains(face);
            }

            #region ITracker Members

            /// <summary>
            /// Raw events are turned off. Only the split, merge and copy callbacks below are used.
            /// </summary>
            public bool WantRawEvents
            {
                get
                {
                    return false;
                }
            }

            public void Start(IModeler modeler)
            {
            }

            public void Stop(IModeler modeler)
            {
            }

            public void Cancel()
            {
            }

            public bool TrackSplitFace
            {
                get { return true; }
            }

            public void OnSplitFace(IFace original, ICollection<IFace> fragments)
            {
                // A split with no original face cannot be attributed to a clip face and is
                // ignored.
                if (original == null)
                {
                    return;
                }

                if (clipFaces.Contains(original))
                {
                    // Fragments of a clip face are also clip faces, so tracking carries through
                    // every split.
                    clipFaces.AddRange(fragments);
                }
            }

            public bool TrackMergeFace
            {
                get { return true; }
            }

            public void OnMergeFace(ICollection<IFace> consumed, IFace result)
            {
                if (consumed == null || result == null || consumed.Count < 1)
                {
                    return;
                }

                // A merged face counts as a clip face only when every consumed face was one. A mix
                // with original faces is not added.
                foreach (IFace face in consumed)
                {
                    if (!clipFaces.Contains(face))
                    {
                        return;
                    }
                }

                clipFaces.Add(result);
            }

            public bool TrackCopyFace
            {
                get { return true; }
            }

            public void OnCopyFace(IFace oldFace, IFace newFace)
            {
                // Copies of clip faces stay tracked, so the tracking carries over when the body is
                // copied.
                if (clipFaces.Contains(oldFace))
                {
                    clipFaces.Add(newFace);
                }
            }
            #endregion
        }
    }
}
