/*
 * Exposes extrusion as static script calls: three Execute overloads that extrude by a distance,
 * and UpTo, which extrudes until reaching chosen geometry. Each call sorts the selection's
 * evaluations into face, edge and datum SelectionPoint lists and translates the public options
 * into internal extrude type and geometry options. It makes sure a command info exists, creating a
 * temporary one from the current session's script object manager when the caller passes none. It
 * then builds a command initializer on the active window's root context, runs it, and wraps its
 * boolean outcome with the info in an ExtrudeFacesResult. The Execute overloads differ only in
 * where the direction comes from: given directly, read from a second selection, or derived from
 * the first selected face.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting.Attributes;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// A helper class for scripting the extrude face command.
    /// </summary>
    [Scripting("CommandExtrudeFaces", Exposure = Exposure.Internal)]
    public class ExtrudeFaces
    {
        /// <summary>
        /// The private constructor stops instances from being made, so every member is reached
        /// statically.
        /// </summary>
        private ExtrudeFaces() { }

        #region API

        /// <summary>
        /// Generates extruded bodies using selected faces and curves (a face use, edge use, or IDatum entity) in a specified direction.
        /// </summary>
        /// <param name="selection">The set of face(s) and edge(s) to extrude.</param>
        /// <param name="direction">The direction of the extrusion.</param>
        /// <param name="distance">The depth of the extrusion.</param>
        /// <param name="options">The extrusion options.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Extruded bodies.</returns>
        [Interaction(GroupName = "GeometryCommands", FriendlyName = "Extrude")]
        public static ExtrudeFacesResult Execute(ISelection selection, Geometry.Direction direction, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // A zero depth (within Accuracy tolerance) runs no command and reports success with a
            // null info, even when the caller supplied one.
            if (Accuracy.EqualDoubles(distance, 0))
            {
                return new ExtrudeFacesResult(true, null);
            }

            // The lists are filled in selection order. An evaluation matching none of the three
            // types is silently dropped, and because the checks are tried in order, each
            // evaluation lands in at most one list.
            ICollection<SelectionPoint> faceEntities = new List<SelectionPoint>();
            ICollection<SelectionPoint> edgeEntities = new List<SelectionPoint>();
            ICollection<SelectionPoint> datumEntities = new List<SelectionPoint>();

            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                if (evaluation is INominalFace face)
                {
                    faceEntities.Add(new SelectionPoint(face));
                }
                else if (evaluation is INominalEdge edge)
                {
                    edgeEntities.Add(new SelectionPoint(edge));
                }
                else if (evaluation is IDatum datum)
                {
                    datumEntities.Add(new SelectionPoint(datum));
                }
            }

            // Public option enums are mapped to their internal counterparts before being handed to
            // the command initializer.
            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // The third flag is fixed to true; only the mirror, layout surface and composite face
            // settings come from the caller's options.
            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // A caller-supplied info is kept as is, so the returned result refers to the same
            // object the caller passed in.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The active window is cast to IHasRootContext to get the context the command runs in,
            // and the scripting direction is unwrapped to the internal type under the name
            // "direction". The bool returned by Execute becomes the result's success flag.
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, faceEntities, edgeEntities, datumEntities, offsetMode, Geometry.Direction.Unwrap("direction", direction), distance, null, extrudeType, geomOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info, null).Execute(), info);
        }

        /// <summary>
        /// Compatibility method for operation with side improvements disabled.
        /// </summary>
        /// <param name="selection">The set of face(s) and edge(s) to extrude.</param>
        /// <param name="secondarySelection">Other target of extrude faces command.</param>
        /// <param name="distance">The depth of the extrusion.</param>
        /// <param name="options">The extrusion options.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Extruded bodies.</returns>
        public static ExtrudeFacesResult Execute(ISelection selection, ISelection secondarySelection, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // Same zero-distance shortcut as the direct-direction overload: success, null info, no
            // command.
            if (Accuracy.EqualDoubles(distance, 0))
            {
                return new ExtrudeFacesResult(true, null);
            }

            ICollection<SelectionPoint> faceEntities = new List<SelectionPoint>();
            ICollection<SelectionPoint> edgeEntities = new List<SelectionPoint>();
            ICollection<SelectionPoint> datumEntities = new List<SelectionPoint>();

            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                if (evaluation is INominalFace face)
                {
                    faceEntities.Add(new SelectionPoint(face));
                }
                else if (evaluation is INominalEdge edge)
                {
                    edgeEntities.Add(new SelectionPoint(edge));
                }
                else if (evaluation is IDatum datum)
                {
                    datumEntities.Add(new SelectionPoint(datum));
                }
            }

            // This check runs only after the primary selection has been sorted; an empty primary
            // selection is not rejected here, but an empty secondary one throws ArgumentException.
            if (!secondarySelection.GetEvaluations().Any())
            {
                throw new ArgumentException("Secondary Selection should not be empty");
            }

            // Only the first evaluation of the secondary selection is used to derive the
            // direction, and the second output of GetDirectionFromObject is discarded.
            OblaLio.Geometry.Direction? directionType = TransformHelper.GetDirectionFromObject(secondarySelection.GetEvaluations().FirstOrDefault(), out var _);

            OblaLio.Geometry.Direction direction;
            if (directionType == null)
            {
                // When no direction can be derived, failure is returned before info is defaulted,
                // so the result carries the caller's info, which may be null.
                return new ExtrudeFacesResult(false, info);
            }
            else
            {
                direction = directionType.Value;
            }

            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // Info is defaulted only once a direction is known, so the failure path above never
            // creates a temporary info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, faceEntities, edgeEntities, datumEntities, offsetMode, direction, distance, null, extrudeType, geomOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info, null).Execute(), info);
        }

        /// <summary>
        /// Generates extruded bodies using selected faces in a direction normal to each selected face.
        /// </summary>
        /// <param name="selectObject">The set of face(s) to extrude.</param>
        /// <param name="distance">The depth of the extrusion.</param>
        /// <param name="options">The extrusion options.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Extruded bodies.</returns>
        public static ExtrudeFacesResult Execute(ISelection selectObject, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // Same zero-distance shortcut: success with null info and nothing executed.
            if (Accuracy.EqualDoubles(distance, 0))
            {
                return new ExtrudeFacesResult(true, null);
            }
            // Only faces are collected; the edge and datum lists stay empty but are still passed
            // to the initializer, so any selected edges or datums are ignored.
            ICollection<SelectionPoint> selectionFaceUses = new List<SelectionPoint>();
            ICollection<SelectionPoint> selectEdgeUses = new List<SelectionPoint>();
            ICollection<SelectionPoint> datumEntities = new List<SelectionPoint>();
            OblaLio.Geometry.Direction dir;

            foreach (IEvaluation evaluation in selectObject.GetEvaluations())
            {
                if (evaluation is INominalFace face)
                {
                    selectionFaceUses.Add(new SelectionPoint(face));
                }
            }

            // Only the first collected face decides the direction, and its target must be an
            // IDesignFace. The selection therefore needs at least one face, since FirstOrDefault
            // yields null on an empty list.
            IFace faceSel = ((OblaLio.IDesignFace)selectionFaceUses.FirstOrDefault().Target).ModelerFace;
            // Direction is chosen by fallbacks in order: the first face's normal when the face
            // contains its own midpoint, otherwise the Z axis of the oriented selection box around
            // all selected faces, otherwise a direction derived from the first evaluation.
            if (faceSel.ContainsPoint(faceSel.MidPoint()))
            {
                dir = faceSel.Normal();
            }
            else
            {
                // The box is built from the targets of every collected face, not just the first,
                // so a multi-face selection yields one shared direction.
                var obb = OrientationHelper.GetSelectionBox(selectionFaceUses.Select(p => p.Target).ToList());

                if (obb != null)
                {
                    dir = obb.Frame.DirZ;
                }
                else
                {
                    // GetFirstMember looks at all evaluations in the selection, not only faces, so
                    // a non-face first member decides this last fallback.
                    OblaLio.Geometry.Direction? directionType = TransformHelper.GetDirectionFromObject(selectObject.GetEvaluations().GetFirstMember(), out var _);

                    if (directionType == null)
                    {
                        // As in the secondary-selection overload, this failure returns before info
                        // is defaulted and may carry a null info.
                        return new ExtrudeFacesResult(false, info);
                    }
                    else
                    {
                        dir = directionType.Value;
                    }
                }
            }

            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // The same info-defaulting step as the other overloads, reached only once a direction
            // has been found.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, selectionFaceUses, selectEdgeUses, datumEntities, offsetMode, dir, distance, null, extrudeType, geomOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info, null).Execute(), info);
        }

        /// <summary>
        /// Generates extruded bodies using selected faces and curves (a face use, edge use, or IDatum entity) in a direction until
        /// the extruded bodies reach a specified entity.
        /// </summary>
        /// <param name="selectObject">The set of face(s) and edge(s) to extrude.</param>
        /// <param name="direction">The direction of the extrusion.</param>
        /// <param name="upToSelectionObject">An extrude preview of the entities to be extruded.</param>
        /// <param name="seedPoint">Determines which body contains the upToSelectionObject.</param>
        /// <param name="options">The extrusion options.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Extruded bodies.</returns>
        public static ExtrudeFacesResult UpTo(ISelection selectObject, Geometry.Direction direction, ISelection upToSelectionObject, Geometry.Point seedPoint, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // UpTo has no zero-distance shortcut, since depth is set by the up-to geometry rather
            // than a number.
            ICollection<SelectionPoint> faceTargets = new List<SelectionPoint>();
            ICollection<SelectionPoint> edgeTargets = new List<SelectionPoint>();
            ICollection<SelectionPoint> datumTargets = new List<SelectionPoint>();

            foreach (IEvaluation evaluation in selectObject.GetEvaluations())
            {
                if (evaluation is INominalFace face)
                {
                    faceTargets.Add(new SelectionPoint(face));
                }
                else if (evaluation is INominalEdge edge)
                {
                    edgeTargets.Add(new SelectionPoint(edge));
                }
                else if (evaluation is IDatum datum)
                {
                    datumTargets.Add(new SelectionPoint(datum));
                }
            }

            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            // The extrude type and geometry options built here feed the up-to initializer in the
            // same way as in the Execute overloads.
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            ICollection<SelectionPoint> faceResults = new List<SelectionPoint>();

            // Every up-to evaluation is paired with the same unwrapped seed point, which is how
            // the command is told which body each up-to entity belongs to.
            foreach (IEvaluation evaluation in upToSelectionObject.GetEvaluations())
            {
                 faceResults.Add(new SelectionPoint(evaluation, WrapperHelper.RemoveWrapper(seedPoint)));
            }

            // Info is defaulted here, just before the command runs, so the result always holds
            // either the caller's info or the temporary one.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // A different initializer is used, and its argument order differs from the Execute
            // overloads: face targets, up-to results and datum targets come first, and edge
            // targets follow the geometry options. The direction is unwrapped the same way as in
            // the first Execute overload.
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeUpToBodyCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, faceTargets, faceResults, datumTargets, Geometry.Direction.Unwrap("direction", direction), false, extrudeType, geomOptions, edgeTargets, options.Copy, options.PullSymmetric, info).Execute(), info);
        }
        #endregion
    }
}
