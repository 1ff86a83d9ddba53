/*
 * Presents a wrapped snap manager that works in window coordinates in the coordinates of an
 * interaction context. Each point, ray, plane, curve, candidate, evaluation or scalar input is
 * mapped with the context's TransformToWindow before it reaches the wrapped manager, and results
 * come back through TransformToContext. Collections are returned as ConvertingCollection views
 * over the wrapped manager's collections, so items are converted as they pass through. Settings,
 * flags and clearing calls are forwarded as they are, and the DCM snap members keep nothing. The
 * 2D and 3D calls cast the wrapped manager to ISnapManager2D or ISnapManager3D, so it must
 * implement those interfaces.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    public class TransformedSnapManager : ISnapManager, ISnapManager2D, ISnapManager3D
    {
        /// <summary>
        /// The wrapped manager holds all snapping state; this class keeps only it and the context.
        /// </summary>
        private readonly ISnapManager snapManager;
        /// <summary>
        /// Supplies both transforms and the evaluation conversions used in each direction.
        /// </summary>
        private readonly IInteractionContext context;
        
        #region Helper methods

        /// <summary>
        /// Candidate conversion is left to the candidate itself, given this context.
        /// </summary>
        SnapCandidate ConvertToContext(SnapCandidate candidate)
        {
            return candidate.ConvertToContext(context);
        }

        SnapCandidate ConvertToWindow(SnapCandidate candidate)
        {
            return candidate.ConvertToWindow(context);
        }

        /// <summary>
        /// Null passes through, so ActiveInstance and the SnapSolid results stay null when the
        /// wrapped manager returns no instance.
        /// </summary>
        SnapInstance ConvertToContext(SnapInstance instance)
        {
            if (instance == null)
            {
                return null;
            }
            return instance.ConvertToContext(context);
        }

        SnapInstance ConvertToWindow(SnapInstance instance)
        {
            if (instance == null)
            {
                return null;
            }
            return instance.ConvertToWindow(context);
        }

        #endregion Helper methods

        public TransformedSnapManager(ISnapManager snapManager, IInteractionContext context)
        {
            this.snapManager = snapManager;
            this.context = context;
        }

        #region ISnapManager Members

        public bool IsSnapGridEnabled
        {
            get { return snapManager.IsSnapGridEnabled; }
        }

        public bool IsSnapLinearEnabled
        {
            get { return snapManager.IsSnapLinearEnabled; }
        }

        public bool IsSnapAngularEnabled
        {
            get { return snapManager.IsSnapAngularEnabled; }
        }

        /// <summary>
        /// Extents and depth are forwarded with no transform in either direction.
        /// </summary>
        public BoxUV ReferencePlaneExtents
        {
            get { return snapManager.ReferencePlaneExtents; }
            set { snapManager.ReferencePlaneExtents = value; }
        }

        public int CandidateListDepth
        {
            get { return snapManager.CandidateListDepth; }
            set { snapManager.CandidateListDepth = value; }
        }

        public SnapSettings SnapSettings
        {
            get { return snapManager.SnapSettings; }
        }

        public bool VisitingEnabled
        {
            get { return snapManager.VisitingEnabled;}
            set { snapManager.VisitingEnabled = value;}
        }

        public ICollection<SnapCandidate> SnapCandidates
        {
            get
            {
                // The first converter takes the wrapped manager's window-space items outward to
                // context space, and the second takes context-space items back inward.
                return new ConvertingCollection<SnapCandidate, SnapCandidate>(ConvertToContext,
                    ConvertToWindow, snapManager.SnapCandidates);
            }
        }

        public SnapInstance ActiveInstance
        {
            get
            {
                return ConvertToContext(snapManager.ActiveInstance);
            }
        }

        public ICollection<SnapInstance> SnapInstances
        {
            get
            {
                return new ConvertingCollection<SnapInstance, SnapInstance>(ConvertToContext,
                    ConvertToWindow, snapManager.SnapInstances);
            }
        }

        public ICollection<IEvaluation> IgnoreObjects
        {
            get
            {
                // Ignored objects use the context's generic evaluation conversions instead of the
                // candidate helpers.
                return new ConvertingCollection<IEvaluation, IEvaluation>(context.ConvertToContext<IEvaluation>,
                    context.ConvertToWindow<IEvaluation>, snapManager.IgnoreObjects);
            }
        }

        public void Clear()
        {
            snapManager.Clear();
        }

        public void UnSnap()
        {
            snapManager.UnSnap();
        }

        public void Render(IGraphics render)
        {
            // The graphics object is passed on with no transform applied here.
            snapManager.Render(render);
        }

        public void AddVisited(IEvaluation eval)
        {
            // Visited evaluations and removed candidates are converted to window space before the
            // wrapped manager receives them.
            snapManager.AddVisited(context.ConvertToWindow(eval));
        }

        public ICollection<SnapCandidate> GetVisitedCandidates()
        {
            return new ConvertingCollection<SnapCandidate, SnapCandidate>(ConvertToContext,
                    ConvertToWindow, snapManager.GetVisitedCandidates());
        }

        public void AddCandidate(SnapCandidate candidate)
        {
            snapManager.AddCandidate(ConvertToWindow(candidate));
        }

        public void RemoveCandidate(IEvaluation candidate)
        {
            snapManager.RemoveCandidate(context.ConvertToWindow(candidate));
        }

        public void AddCandidates(ICollection<SnapCandidate> candidates)
        {
            // The incoming collection is in context space, so the converter order is reversed and
            // items reach the wrapped manager in window space.
            snapManager.AddCandidates(new ConvertingCollection<SnapCandidate, SnapCandidate>(ConvertToWindow,
                ConvertToContext, candidates));
        }

        public void ClearCandidates()
        {
            snapManager.ClearCandidates();
        }

        public void ResetProviders()
        {
            snapManager.ResetProviders();
        }

        public double HitDistance(Point3D cursorPoint)
        {
            // The hit distance is computed at the cursor in window space, and the distance is then
            // scaled back with TransformToContext.
            return context.TransformToContext * snapManager.HitDistance(context.TransformToWindow * cursorPoint);
        }

        /// <summary>
        /// DCM snaps are not recorded: adding does nothing, the getter returns a new empty list on
        /// each call, and clearing does nothing.
        /// </summary>
        public void AddDCMSnap(IDCMSnapInstance instance)
        {
        }

        public ICollection<IDCMSnapInstance> GetDCMSnaps()
        {
            return new List<IDCMSnapInstance>();
        }

        public void ClearDCMSnaps()
        {
        }
        
        #endregion ISnapManager Members

        #region ISnapManager2D Members

        public Point3D SnapSketch(Point3D cursorPoint)
        {
            // Snaps with no anchor point and no guide track.
            return SnapSketch(cursorPoint, null, null);
        }

        /// <summary>
        /// These helpers keep a missing point missing instead of transforming it.
        /// </summary>
        private Point3D? ConvertPointToContext(Point3D? point)
        {
            if (!point.HasValue)
            {
                return null;
            }
            return (context.TransformToContext * point.Value);
        }

        private Point3D? ConvertPointToWindow(Point3D? point)
        {
            if (!point.HasValue)
            {
                return null;
            }
            return (context.TransformToWindow * point.Value);
        }

        public Point3D SnapSketch(Point3D cursorPoint, Point3D? sketchAnchorPoint, ICurve guideTrack)
        {
            ICurve guideTrackWindow = null;
            // The guide track is handed over in window space, and a null track stays null.
            if(guideTrack != null)
            {
                guideTrackWindow = guideTrack.CreateTransformedCopy(context.TransformToWindow);
            }
            if (!sketchAnchorPoint.HasValue)
            {
                // Without an anchor, only the cursor is transformed; this overload passes null
                // override settings to the wrapped four-argument call.
                return (context.TransformToContext * ((ISnapManager2D) snapManager).SnapSketch(
                    context.TransformToWindow * cursorPoint, null, guideTrackWindow, null));    
            }
            return (context.TransformToContext * ((ISnapManager2D)snapManager).SnapSketch(
                context.TransformToWindow * cursorPoint, (context.TransformToWindow * sketchAnchorPoint.Value), guideTrackWindow, null));
        }

        /// <summary>
        /// Maps its inputs like the three-argument overload and forwards the override settings
        /// unchanged.
        /// </summary>
        public Point3D SnapSketch(Point3D cursorPoint, Point3D? sketchAnchorPoint, ICurve guideTrack, SnapSettings overrideSnapSettings)
        {
            ICurve guideTrackWindow = null;
            if (guideTrack != null)
            {
                guideTrackWindow = guideTrack.CreateTransformedCopy(context.TransformToWindow);
            }
            if (!sketchAnchorPoint.HasValue)
            {
                return (context.TransformToContext * ((ISnapManager2D)snapManager).SnapSketch(
                   context.TransformToWindow * cursorPoint, null, guideTrackWindow, overrideSnapSettings));
            }
            return (context.TransformToContext * ((ISnapManager2D)snapManager).SnapSketch(
                context.TransformToWindow * cursorPoint, (context.TransformToWindow * sketchAnchorPoint.Value), guideTrackWindow, overrideSnapSettings));
        }

        public Point3D? Snap(ILine ray, Point3D? anchorPoint, IPlane guidePlane, IEnumerable<IEvaluation> targets, Converter<ILine, Point3D?> fallback, SnapSettings overrideSnapSettings)
        {
            // Each geometric input is moved into window space; the anchor and guide plane are
            // optional and stay unset when absent.
            ray = ray.CreateTransformedCopy(context.TransformToWindow);
            
            if (anchorPoint.HasValue)
            {
                anchorPoint = context.TransformToWindow * anchorPoint.Value;
            }

            if (guidePlane != null)
            {
                guidePlane = guidePlane.CreateTransformedCopy(context.TransformToWindow);
            }

            if (fallback != null)
            {
                // The fallback is wrapped so that it still receives rays in context space, while
                // its answer reaches the wrapped manager in window space.
                fallback = new FallbackDelegate(this, fallback).Fallback;
            }

            // Targets are converted through TargetConverter as the wrapped manager enumerates
            // them, and the snapped point, or null, is mapped back to context space.
            return ConvertPointToContext(snapManager.Snap(ray, anchorPoint, guidePlane, TargetConverter(targets), fallback, overrideSnapSettings));
        }

        /// <summary>
        /// Adapts a caller's fallback to the wrapped manager: the ray goes to context space before
        /// the call and the point goes to window space after it, and a null result stays null.
        /// </summary>
        private class FallbackDelegate
        {
            private readonly TransformedSnapManager t;
            private readonly Converter<ILine, Point3D?> fallback;

            public FallbackDelegate(TransformedSnapManager t, Converter<ILine, Point3D?> fallback)
            {
                this.t = t;
                this.fallback = fallback;
            }

            public Point3D? Fallback(ILine ray)
            {
                return t.ConvertPointToWindow(fallback(ray.CreateTransformedCopy(t.context.TransformToContext)));
            }
        }

        /// <summary>
        /// Deferred iterator: nothing is converted until the sequence is enumerated, and the
        /// conversion runs again on each enumeration.
        /// </summary>
        private IEnumerable<IEvaluation> TargetConverter(IEnumerable<IEvaluation> targets)
        {
            foreach (IEvaluation target in targets)
            {
                yield return context.ConvertToWindow(target);
            }
        }

        public SnapFaceCandidate ReferenceFace
        {
            get
            {
                // The reference face and axis are stored by the wrapped manager in window space
                // and are transformed on every read and write.
                return snapManager.ReferenceFace.CreateTransformedCopy(context.TransformToContext);
            }
            set
            {
                snapManager.ReferenceFace = value.CreateTransformedCopy(context.TransformToWindow);
            }
        }

        public IEvaluation ReferenceObject
        {
            get
            {
                return context.ConvertToContext(snapManager.ReferenceObject);   
            }
            set
            {
                snapManager.ReferenceObject = context.ConvertToWindow(value);
            }
        }

        public ILine ReferenceAxis
        {
            get
            {
                return snapManager.ReferenceAxis.CreateTransformedCopy(context.TransformToContext);
            }
            set
            {
                snapManager.ReferenceAxis = value.CreateTransformedCopy(context.TransformToWindow);
            }
        }

        public double ReferenceValue
        {
            get
            {
                // The scalar reference value is scaled by the transforms in the same way as
                // HitDistance.
                return (context.TransformToContext*snapManager.ReferenceValue);
            }
            set
            {
                snapManager.ReferenceValue = (context.TransformToWindow*value);
            }
        }

        public void ResetReferences()
        {
            // Forwarded, because no references are held here.
            snapManager.ResetReferences();
        }

        #endregion ISnapManager2D Members

        #region ISnapManager3D Members

        public SnapInstance SnapSolid(ILine cursorRay, IPlane plane, ICollection<SnapType> ignoreList)
        {
            // The plane is optional and is transformed only when present; the list of ignored snap
            // types is passed unchanged.
            var instance = ((ISnapManager3D) snapManager).SnapSolid(cursorRay.CreateTransformedCopy(context.TransformToWindow), plane == null ? null : plane.CreateTransformedCopy(context.TransformToWindow), ignoreList);
            return ConvertToContext(instance);
        }

        public SnapInstance SnapSolid(ILine cursorRay, double value, ICollection<SnapType> ignoreList)
        {
            // The scalar value is converted to window space along with the ray.
            var instance = ((ISnapManager3D) snapManager).SnapSolid(cursorRay.CreateTransformedCopy(context.TransformToWindow), context.TransformToWindow * value, ignoreList);
            return ConvertToContext(instance);
        }

        public SnapInstance SnapSolid(ILine cursorRay, IPlane plane, ICollection<SnapType> ignoreList, ILine track,
                                      double startlocation, double currentlocation, double dragValue)
        {
            // The track is transformed like the ray, while the start, current and drag values are
            // passed as given.
            var instance = ((ISnapManager3D) snapManager).SnapSolid(cursorRay.CreateTransformedCopy(context.TransformToWindow), plane == null ? null : plane.CreateTransformedCopy(context.TransformToWindow), ignoreList, track.CreateTransformedCopy(context.TransformToWindow), startlocation, currentlocation, dragValue);
            return ConvertToContext(instance);
        }

        public SnapInstance Snap3DSketchCurves(ILine cursorRay, IPlane plane)
        {
            var instance = snapManager.Snap3DSketchCurves(cursorRay.CreateTransformedCopy(context.TransformToWindow), plane == null ? null : plane.CreateTransformedCopy(context.TransformToWindow));
            return ConvertToContext(instance);
        }
        #endregion ISnapManager3D Members
    }
}
