/*
 * Helpers for transform handles: one fits a linear drag to a nearby solid snap, and the other
 * replays snap results from a running journal. ComputeLinearSnap asks the context's snap manager
 * for a snap along the handle's track. If the cursor is heading toward that snap or is already
 * close to it, it rewrites the drag value to the snapped one. GetJournalSnap reads the journal
 * line at offset 1. It then takes the recorded drag values, reconciles them with the live ones, or
 * hands the live snap to a journal instance. The single-value overload routes its value through
 * the angle slots.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal static class HandleHelper
    {
        public static SnapInstance ComputeLinearSnap(TrackTransformHandle transformHandle, double previousDragValue, IPlane plane, ILine track, ILine cursorRay, ref double dragValue)
        {
            if (transformHandle == null || plane == null || transformHandle.CurrentContext.SnapManager.IsSnapLinearEnabled)
                return null;

            double sourceValue = transformHandle.StartValue;
            double trackValue = track.ProjectPoint(transformHandle.Location).Param;
            double cursorValue = dragValue;
            SnapInstance linearSnap = transformHandle.CurrentContext.SnapManager.SnapSolid(cursorRay, plane,
               transformHandle.SnapIgnoreList, track, sourceValue, trackValue, cursorValue);

            if (linearSnap == null)
                return null;

            // Converts the snap point into drag units by offsetting from the start value: with
            // start 5, the handle now at track parameter 8 and the snap projecting to 11, the
            // result is 5 - 8 + 11 = 8.
            double snapValue = sourceValue - trackValue + track.ProjectPoint(linearSnap.SnapPoint).Param;
            double previousTotalMove = snapValue - previousDragValue;
            double cursorMove = dragValue - previousDragValue;
            double threshold = 0.3 * linearSnap.HitDistance;
            // The cursor counts as within the threshold unless CompareLength reports the gap as
            // the larger of the two.
            bool snapWithinThreshold = (Accuracy.CompareLength(Math.Abs(snapValue - dragValue), threshold) != 1);

            // Takes the snap when either move is zero, when the cursor moved toward the snap, or
            // when the cursor is close to it. With previous 2 and snap 8, a drag to 3 gives moves
            // 6 and 1 with the same sign, so it is accepted. A drag to 1 gives -1, the opposite
            // sign, and |8 - 1| = 7 exceeds 3 for a hit distance of 10, so there is no snap.
            if (Accuracy.LengthIsZero(previousTotalMove) || Accuracy.LengthIsZero(cursorMove) || ((cursorMove * previousTotalMove >= 0) || snapWithinThreshold))
            {
                dragValue = snapValue;
                return linearSnap;
            }
            else
                return null;
        }

        #region Journal Helpers

        /// <summary>
        /// Single-value form: the origin is passed for both points, the value travels through the
        /// angle slots, and the point result is dropped.
        /// </summary>
        internal static bool GetJournalSnap(IInteractionWindow window, TransformHandle transformHandle, double valueBeforeSnap, ref SnapInstance snapInstance, ref double dragValue)
        {
            Point3D origin = Point3D.Origin;
            return GetJournalSnap(window, transformHandle, origin, valueBeforeSnap, ref snapInstance, ref origin, ref dragValue);
        }

        /// <summary>
        /// Returns true when the ref arguments now hold values the caller should use; on every
        /// false path the drag point and angle are left as they were.
        /// </summary>
        internal static bool GetJournalSnap(IInteractionWindow window, TransformHandle transformHandle, Point3D pointBeforeSnap, double angleBeforeSnap, ref SnapInstance snapInstance, ref Point3D dragPoint, ref double dragAngle)
        {
            if (!Session.Current.IsJournalRunning)
                return false;

            var journalLine = Session.JournalReader.GetOffsetLine(1);
            if (journalLine == null)
                return false;

            var snapJournalInstance = new SnapJournalInstance();
            if (snapJournalInstance.Parse(journalLine))
            {
                // An accepted change replays the recorded drag point and angle as they are; a
                // recorded SnapType of None clears the snap.
                if (snapJournalInstance.AcceptChange)
                {
                    dragPoint = snapJournalInstance.DragPoint;
                    dragAngle = snapJournalInstance.DragAngle;
                    snapInstance = snapJournalInstance.SnapType == SnapType.None ? null : snapJournalInstance;
                    return true;
                }

                // Otherwise the recorded snap is checked against the live drag values, and the
                // recorded values are applied only when the default modeler reports IsAcis.
                snapJournalInstance.CheckSnapValues(dragPoint, dragAngle);
                if (Modeler.DefaultModeler.IsAcis)
                {
                    snapInstance = snapJournalInstance.SnapType == SnapType.None ? null : snapJournalInstance;
                    dragAngle = snapJournalInstance.DragAngle;

                    if (snapJournalInstance.IsFaceInstance() || snapJournalInstance.IsEdgeInstance())
                    {
                        if (transformHandle is PullHandle pullHandle)
                        {
                            // For face and edge snaps on a pull handle, the snap point is
                            // projected onto the track and shifted by StartLocation minus
                            // Location, rebasing it from the handle's current position to its
                            // start.
                            dragPoint = Matrix.CreateTranslation(pullHandle.StartLocation - pullHandle.Location) *
                                        pullHandle.Track.ProjectPoint(snapJournalInstance.SnapPoint).Point;
                            return true;
                        }
                    }

                    dragPoint = snapJournalInstance.DragPoint;
                    return true;
                }

                return false;
            }

            // The line did not parse: a live snap is handed to the journal instance and the live
            // values are kept.
            if (snapInstance != null)
            {
                snapJournalInstance.SetSnapInstance(snapInstance, dragPoint, dragAngle);
                return false;
            }

            // The discard marker restores the values from before the snap and clears the snap.
            if (journalLine == "//DiscardSnap")
            {
                dragPoint = pointBeforeSnap;
                dragAngle = angleBeforeSnap;
                snapInstance = null;
                return true;
            }

            return false;
        }

        #endregion
    }
}
