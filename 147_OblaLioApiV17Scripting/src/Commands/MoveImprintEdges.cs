/*
 * Scripts the Move/Imprint Edges command. Three Execute overloads take a selection of edges plus a
 * point, a direction or a bordering face, run one MoveImprintEdgesCommandInitializer, and wrap its
 * outcome with the command info in an ImprintEdgesResult. The direction-only overload takes its
 * location from the first edge and passes the call to the point overload. The face overload works
 * out both point and direction from the first edge and the chosen face. GetImprintDirection
 * computes that face-based direction on its own and attaches an ImprintDirectionCreateMethod,
 * which calls back into GetImprintDirection and records a script call to it, so the direction can
 * be edited in the tool and replayed.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Initializes and executes the Move/Imprint Edges command.
    /// </summary>
    public class MoveImprintEdges
    {
        /// <summary>
        /// Lets the user edit an imprint direction by picking a face next to an edge. In Points
        /// mode it works out the direction itself through GetImprintDirection; in any other mode
        /// each override hands off to the base direction tool.
        /// </summary>
        private sealed class ImprintDirectionCreateMethod : OblaLio.Api.V17.Scripting.Helpers.GeometryHelper.BaseDirectionCreateMethod
        {
            /// <summary>
            /// The edge whose bordering faces are the only valid picks. PrimaryEvaluations,
            /// DoEnable and Clone set it. While it is null or deleted, Mode reports Direction, so
            /// none of the Points-mode code reads it.
            /// </summary>
            private OblaLio.INominalEdge _edge;

            /// <summary>
            /// Kept only so the getter and Clone can give it back. The setter also uses the value
            /// it receives to pick _edge.
            /// </summary>
            private ICollection<OblaLio.IEvaluation> _primaryEvaluations;

            /// <summary>
            /// The point at parameter 0.5 on _edge, filled in when PrimaryEvaluations names an
            /// edge. Every preview reports it as the anchor point.
            /// </summary>
            private OblaLio.Geometry.Point3D _startPoint;

            public override OblaLio.ReplaySelectionToolMode Mode
            {
                get
                {
                    // A missing or deleted edge forces Direction mode whatever mode was stored,
                    // which keeps the face-picking code away from a null _edge.
                    if (_edge == null || _edge.IsDeleted)
                    {
                        return OblaLio.ReplaySelectionToolMode.Direction;
                    }
                    return base.Mode;
                }
                set
                {
                    // Assigning the current mode again does nothing, so the base setter runs only
                    // on a real change.
                    if (base.Mode == value)
                    {
                        return;
                    }
                    base.Mode = value;
                }
            }

            /// <summary>
            /// The command name under which the base tool runs while choosing this direction.
            /// </summary>
            public override string CommandName => "ChooseDirectionImprint";

            public override string Message
            {
                get
                {
                    if (Mode == OblaLio.ReplaySelectionToolMode.Points)
                    {
                        // In Points mode the prompt asks for a face bordering the edge, because
                        // IsValid accepts nothing else.
                        return "Select a neighboring face to determine imprint direction.";
                    }
                    return base.Message;
                }
            }

            /// <summary>
            /// Face picking is never a control selection. Other modes keep the base answer.
            /// </summary>
            public override bool IsControlSelection => Mode != OblaLio.ReplaySelectionToolMode.Points && base.IsControlSelection;

            public override OblaLio.Geometry.Point3D StartPoint
            {
                get
                {
                    // Only the PrimaryEvaluations setter changes this value, and assignments to
                    // the property are ignored. The reported point therefore stays on the edge at
                    // parameter 0.5.
                    return _startPoint;
                }
                set
                {
                }
            }

            /// <summary>
            /// Recomputes _direction and the script text that replays it. Both are cleared when the
            /// pick is invalid, when GetImprintDirection throws, or when the result is a zero
            /// direction, so _script is set only alongside a usable direction.
            /// </summary>
            protected override void UpdateDirection()
            {
                if (Mode != OblaLio.ReplaySelectionToolMode.Points)
                {
                    base.UpdateDirection();
                    return;
                }
                if (!IsValid)
                {
                    // Both are cleared together, so no stale script can outlive a rejected pick.
                    _direction = null;
                    _script = null;
                    return;
                }
                try
                {
                    // IsValid has already ensured there is exactly one point and that it is a face
                    // bordering _edge. That face goes in as the secondary selection, and _reversed
                    // decides whether the result is flipped.
                    _direction = OblaLio.Api.V17.Geometry.Direction.Unwrap("direction", MoveImprintEdges.GetImprintDirection(OblaLio.Api.V17.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap((OblaLio.IEvaluation)_edge)), OblaLio.Api.V17.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap(_points.Select((ISelectionPoint p) => p.Target).ToList())), _reversed));
                }
                catch
                {
                    // Any failure inside GetImprintDirection is treated the same as an unusable
                    // direction and falls through to the null check below.
                    _direction = null;
                }
                if (!_direction.HasValue || _direction.Value == OblaLio.Geometry.Direction.Zero)
                {
                    _direction = null;
                    _script = null;
                    return;
                }
                // The script records the call with the edge and the picked points as selection
                // expressions and the reversed flag, so a replay reaches GetImprintDirection with
                // the same inputs.
                string text = ScriptingHelper.GenerateSelection(OblaLio.Collections.ListHelper.List(_edge), null);
                string arg = ScriptingHelper.GenerateSelection(_points, null, false);
                _script = $"MoveImprintEdges.GetImprintDirection({text}, {arg}, {_reversed})";
            }

            /// <summary>
            /// Shows what a pick would produce. A hovered face bordering _edge is used first; if it
            /// fails, the one face already picked is used instead. For example, with one bordering
            /// face already chosen and the cursor over an unrelated face, the preview still shows
            /// the direction for the chosen face. Every path reports StartPoint as the point.
            /// </summary>
            public override bool PreviewSelectionValid(ICollection<ISelectionPoint> points, ISelectionPoint preselectionPoint, out OblaLio.Geometry.Direction? direction, out OblaLio.Geometry.Point3D? point)
            {
                if (Mode != OblaLio.ReplaySelectionToolMode.Points)
                {
                    bool valid = base.PreviewSelectionValid(points, preselectionPoint, out direction, out point);
                    // The base result is kept, but its point is replaced so the preview stays
                    // anchored on the edge.
                    point = StartPoint;
                    return valid;
                }
                direction = null;
                point = StartPoint;
                INominalFace nominalFace = preselectionPoint.Target as OblaLio.INominalFace;
                if (nominalFace == null || !_edge.Faces.Contains(nominalFace))
                {
                    // With no usable hovered face, the fallback needs exactly one existing pick.
                    // Zero picks or several picks give no preview.
                    if (points.Count != 1)
                    {
                        return false;
                    }
                    nominalFace = (points.First().Target as OblaLio.INominalFace);
                    if (nominalFace == null || !_edge.Faces.Contains(nominalFace))
                    {
                        return false;
                    }
                }
                // Unlike UpdateDirection, this call is not wrapped in a try block, so an exception
                // from GetImprintDirection reaches the caller.
                direction = OblaLio.Api.V17.Geometry.Direction.Unwrap("direction", MoveImprintEdges.GetImprintDirection(OblaLio.Api.V17.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap((OblaLio.IEvaluation)_edge)), OblaLio.Api.V17.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap((OblaLio.IEvaluation)nominalFace)), _reversed));
                return true;
            }

            /// <summary>
            /// In Points mode the tool is valid only with exactly one selected point whose target
            /// is a face bordering _edge.
            /// </summary>
            public override bool IsValid
            {
                get
                {
                    if (Mode != OblaLio.ReplaySelectionToolMode.Points)
                    {
                        return base.IsValid;
                    }
                    if (_points.Count != 1)
                    {
                        return false;
                    }
                    OblaLio.INominalFace nominalFace = _points.First().Target as OblaLio.INominalFace;
                    if (!(nominalFace != null))
                    {
                        return false;
                    }
                    return _edge.Faces.Contains(nominalFace);
                }
            }

            /// <summary>
            /// Always starts in Points mode, so a fresh tool expects a face pick unless Mode later
            /// reports Direction.
            /// </summary>
            public ImprintDirectionCreateMethod(List<ISelectionPoint> evals, bool reversed)
                : base(evals, reversed)
            {
                Mode = OblaLio.ReplaySelectionToolMode.Points;
            }

            /// <summary>
            /// Setting a collection also chooses _edge and _startPoint. A null value is stored but
            /// leaves both of them unchanged.
            /// </summary>
            public override ICollection<OblaLio.IEvaluation> PrimaryEvaluations
            {
                get
                {
                    return _primaryEvaluations;
                }
                set
                {
                    _primaryEvaluations = value;
                    if (value == null)
                    {
                        return;
                    }
                    // Deleted edges are skipped. If none remain, _edge becomes null and Mode falls
                    // back to Direction.
                    _edge = value.OfType<OblaLio.INominalEdge>().FirstOrDefault((OblaLio.INominalEdge e) => !e.IsDeleted);
                    if (_edge != null)
                    {
                        _startPoint = EdgeHelper.Point(_edge.ModelerEdge, 0.5);
                    }
                }
            }

            public override bool IsPrimary
            {
                get
                {
                    if (Mode != OblaLio.ReplaySelectionToolMode.Points)
                    {
                        return base.IsPrimary;
                    }
                    return false;
                }
            }

            /// <summary>
            /// In Points mode the tool turns on only when the active window's design context has a
            /// selection containing an edge. The first such edge replaces _edge.
            /// </summary>
            public override bool DoEnable()
            {
                if (Mode != OblaLio.ReplaySelectionToolMode.Points)
                {
                    return base.DoEnable();
                }
                // Each link of the chain is checked before the edge filter below runs on it.
                if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>() == null || InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().Selection == null)
                {
                    return false;
                }
                IEnumerable<OblaLio.INominalEdge> enumerable = InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().Selection.OfType<OblaLio.INominalEdge>();
                // This does not update _startPoint, which still comes from the last
                // PrimaryEvaluations assignment.
                _edge = enumerable.FirstOrDefault();
                return _edge != null;
            }

            /// <summary>
            /// The copy gets the same points and reversed flag through the constructor and base
            /// state through DoClone. It shares the same primary-evaluations collection reference
            /// and copies the edge and start point, so it needs no new PrimaryEvaluations
            /// assignment.
            /// </summary>
            public override OblaLio.UserInterface.IDirectionCreateMethod Clone()
            {
                ImprintDirectionCreateMethod imprintDirectionCreateMethod = new ImprintDirectionCreateMethod(_points, _reversed);
                DoClone(imprintDirectionCreateMethod);
                imprintDirectionCreateMethod._primaryEvaluations = _primaryEvaluations;
                imprintDirectionCreateMethod._edge = _edge;
                imprintDirectionCreateMethod._startPoint = _startPoint;
                return imprintDirectionCreateMethod;
            }
        }

        /// <summary>
        /// All members are static, so the class is never instantiated.
        /// </summary>
        private MoveImprintEdges()
        {
        }

        /// <summary>
        /// Executes the Move/Imprint Edge command with default settings for unspecified options.
        /// </summary>
        /// <param name="selectObject">The nominal edges to be moved.
        /// Valid types include <see cref="T:OblaLio.Api.V17.Edge" />, <see cref="T:OblaLio.Api.V17.Face" />, <see cref="T:OblaLio.Api.V17.Body" />, <see cref="T:OblaLio.Api.V17.INominalEdge" />, <see cref="T:OblaLio.Api.V17.INominalFace" />, <see cref="T:OblaLio.Api.V17.INominalBody" />, <see cref="T:OblaLio.Api.V17.Scripting.Selection.ISelection" />, and <see cref="T:System.Collections.Generic.IEnumerable{T}" /> of <see cref="T:OblaLio.Api.V17.DocObject" />.</param>
        /// <param name="location">For the points >> point move behavior, location to snap from.</param>
        /// <param name="direction">For the points >> point move behavior, direction to move along.</param>
        /// <param name="distance">The distance between proposed edges.</param>
        /// <param name="options">Options for the command.</param>
        /// <param name="info">Script information for command associations.</param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        public static ImprintEdgesResult Execute(OblaLio.Api.V17.Scripting.Selection.ISelection selectObject, Api.V17.Geometry.Point location, Api.V17.Geometry.Direction direction, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // A distance equal to zero within Accuracy tolerance counts as a successful result
            // with no command output. Nothing is created or run, not even a temporary command
            // info.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                return new ImprintEdgesResult(true, null);
            }
            // Without a caller-supplied info, a temporary one from the scripting session's object
            // manager links this run to the script.
            info = info ?? (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            // Only edges are kept from whatever the selection resolves to. Faces or bodies in the
            // selection contribute no edges here, and an empty result is rejected.
            List<OblaLio.INominalEdge> list = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).Filter<OblaLio.INominalEdge>());
            if (!list.Any())
            {
                throw new ArgumentException("No edges selected");
            }
            // The public mode and extrude type are translated to their internal command
            // equivalents before the initializer is built.
            OblaLio.Commands.MoveImprintEdgesCommand.Mode mode = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
            OblaLio.Commands.ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            ModificationOptions options2 = new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
            // The first edge serves as the reference edge, and the command receives the negated
            // distance, so a distance of 2.0 reaches it as -2.0. The face-to-point map passed in
            // options starts empty.
            return new ImprintEdgesResult(new OblaLio.Commands.MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, list, OblaLio.Api.V17.Geometry.Point.Unwrap("point", location), list.First(), OblaLio.Api.V17.Geometry.Direction.Unwrap("direction", direction), -distance, mode, new MoveImprintEdgesOptions(new Dictionary<INominalFace, OblaLio.Geometry.Point3D>(), options.SkipMinimumThresholdCheck, options2), options.PullSymmetric, extrudeType, options.Copy, options.RemoveOriginEdges, info).Execute(), info);
        }

        /// <summary>
        /// Executes the Move/Imprint Edge command with default settings for unspecified options.
        /// </summary>
        /// <param name="selectObject">The nominal edges to be moved.
        /// Valid types include <see cref="T:OblaLio.Api.V17.Edge" />, <see cref="T:OblaLio.Api.V17.Face" />, <see cref="T:OblaLio.Api.V17.Body" />, <see cref="T:OblaLio.Api.V17.INominalEdge" />, <see cref="T:OblaLio.Api.V17.INominalFace" />, <see cref="T:OblaLio.Api.V17.INominalBody" />, <see cref="T:OblaLio.Api.V17.Scripting.Selection.ISelection" />, and <see cref="T:System.Collections.Generic.IEnumerable{T}" /> of <see cref="T:OblaLio.Api.V17.DocObject" />.</param>
        /// <param name="direction">For the points >> direction move behavior, direction to move along.</param>
        /// <param name="distance">The distance between proposed edges.</param>
        /// <param name="options">Options for the command.</param>
        /// <param name="info">Script information for command associations.</param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        public static ImprintEdgesResult Execute(OblaLio.Api.V17.Scripting.Selection.ISelection selectObject, Api.V17.Geometry.Direction direction, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // Same zero-distance result as the point overload. The delegated call below repeats
            // the check and also creates the info when needed.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                return new ImprintEdgesResult(true, null);
            }
            // Edges are resolved here too, so an empty selection fails before any point is
            // computed.
            List<OblaLio.INominalEdge> list = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).Filter<OblaLio.INominalEdge>());
            if (!list.Any())
            {
                throw new ArgumentException("No edges selected");
            }
            // The location is the point at parameter 0.5 on the first selected edge, wrapped back
            // into the public Point type for the full overload.
            OblaLio.Geometry.Point3D point = OblaLio.Modeler.EdgeHelper.Point(list.First().ModelerEdge, 0.5);
            return Execute(selectObject, OblaLio.Api.V17.Geometry.Point.Wrap(point), direction, distance, options, info);
        }

        /// <summary>
        /// Executes the ImprintEdges command by selecting the edges to be imprinted and the face to imprint them onto. By default,
        /// both will be snapped to minimize the distance required to move them together.
        /// </summary>
        /// <param name="selection">The nominal edges to be imprinted.
        /// Valid types include <see cref="T:OblaLio.Api.V17.Edge" />, <see cref="T:OblaLio.Api.V17.Face" />, <see cref="T:OblaLio.Api.V17.Body" />, <see cref="T:OblaLio.Api.V17.INominalEdge" />, <see cref="T:OblaLio.Api.V17.INominalFace" />, <see cref="T:OblaLio.Api.V17.INominalBody" />, <see cref="T:OblaLio.Api.V17.Scripting.Selection.ISelection" />, and <see cref="T:System.Collections.Generic.IEnumerable{T}" /> of <see cref="T:OblaLio.Api.V17.DocObject" />.</param>
        /// <param name="secondarySelection">The nominal face the edges will be imprinted onto.
        /// Valid types include <see cref="T:OblaLio.Api.V17.Edge" />, <see cref="T:OblaLio.Api.V17.Face" />, <see cref="T:OblaLio.Api.V17.Body" />, <see cref="T:OblaLio.Api.V17.INominalEdge" />, <see cref="T:OblaLio.Api.V17.INominalFace" />, <see cref="T:OblaLio.Api.V17.INominalBody" />, <see cref="T:OblaLio.Api.V17.Scripting.Selection.ISelection" />, and <see cref="T:System.Collections.Generic.IEnumerable{T}" /> of <see cref="T:OblaLio.Api.V17.DocObject" />.</param>
        /// <param name="distance">The distance between the two imprinted edges.</param>
        /// <param name="options">Options for the command.</param>
        /// <param name="info">Script information for command associations.</param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        public static ImprintEdgesResult Execute(OblaLio.Api.V17.Scripting.Selection.ISelection selection, OblaLio.Api.V17.Scripting.Selection.ISelection secondarySelection, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // A zero distance ends the call before the edges and the face are checked, so an
            // invalid selection still returns success in that case.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                return new ImprintEdgesResult(true, null);
            }
            info = info ?? (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            // All selected edges move, but only the first edge is compared against the face and
            // used for the point and direction.
            List<OblaLio.INominalEdge> edges = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(selection).Filter<OblaLio.INominalEdge>());
            if (!edges.Any())
            {
                throw new ArgumentException("No edges selected");
            }
            List<OblaLio.INominalFace> faces = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(secondarySelection).Filter<OblaLio.INominalFace>());
            // The secondary selection has to resolve to exactly one face. Two faces are rejected
            // just like none.
            if (!faces.Any() || faces.Count != 1)
            {
                throw new ArgumentException("Single face not selected");
            }
            OblaLio.INominalFace nominalFace = faces.FirstOrDefault();
            OblaLio.INominalEdge nominalEdge = edges.FirstOrDefault();
            // When the given face does not border the first edge, each face on the edge is scored
            // by the summed weights of the given face's refine characteristics matched against
            // that face's master, and the highest score wins. If every score is 0, an argument
            // error is raised.
            if (nominalEdge == null || nominalEdge.Faces == null || !nominalEdge.Faces.Any() || !nominalEdge.Faces.Contains(nominalFace))
            {
                // This branch is reached only when the edge has faces and none of them is the
                // given face. A null edge or an edge without faces falls to the else branch and
                // throws straight away.
                if (nominalEdge != null && nominalEdge.Faces != null && nominalEdge.Faces.Any() && !nominalEdge.Faces.Contains(nominalFace))
                {
                    IList<OblaLio.IRefineCharacteristicIntellisense> refineCharacteristics = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(nominalFace).OccurrenceSmartVariable.Master.RefineCharacteristics;
                    double bestScore = 0.0;
                    foreach (OblaLio.INominalFace nf in nominalEdge.Faces)
                    {
                        OblaLio.IOccurrence occurrence = nf as OblaLio.IOccurrence;
                        // Occurrences are compared through their master face, and a face that is
                        // not an occurrence is compared as it is.
                        OblaLio.INominalFace master = occurrence == null ? nf : occurrence.Master as OblaLio.INominalFace;
                        double score = 0.0;
                        foreach (OblaLio.IRefineCharacteristicIntellisense item in refineCharacteristics)
                        {
                            if (item is OblaLio.Commands.ScriptObject.IRefineCharacteristic<OblaLio.INominalFace> refineCharacteristic)
                            {
                                OblaLio.Commands.ScriptObject.ISmartVariableMatch<OblaLio.INominalFace> match = refineCharacteristic.GetMatch(master);
                                score += match.Weight;
                            }
                        }
                        // A strict comparison keeps the earliest of tied faces. With scores 0.4,
                        // 0.7 and 0.7, the second face is chosen.
                        if (score > bestScore)
                        {
                            nominalFace = nf;
                            bestScore = score;
                        }
                    }
                    // If no score rose above 0, nominalFace is still the given face, which is not
                    // on the edge, so this throws.
                    if (nominalFace == null || !nominalEdge.Faces.Contains(nominalFace))
                    {
                        throw new ArgumentException("First provided edge does not reside on provided face");
                    }
                }
                else
                {
                    throw new ArgumentException("First provided edge does not reside on provided face");
                }
            }
            // The move direction is the negation of the normal that EdgeHelper.OutwardNormal
            // returns for the face along the edge at parameter 0.5, so it depends on which face
            // was chosen above.
            Direction direction = -EdgeHelper.OutwardNormal(nominalFace.ModelerFace, nominalEdge.ModelerEdge, 0.5);
            // The anchor point is the point at parameter 0.5 on the first edge, the same one the
            // direction-only overload computes.
            OblaLio.Geometry.Point3D point = EdgeHelper.Point(nominalEdge.ModelerEdge, 0.5);
            OblaLio.Commands.MoveImprintEdgesCommand.Mode mode = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
            OblaLio.Commands.ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            ModificationOptions options2 = new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
            // The initializer call matches the point overload apart from the computed point and
            // direction, the first edge as reference, and the negated distance.
            return new ImprintEdgesResult(new OblaLio.Commands.MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, edges, point, nominalEdge, direction, -distance, mode, new MoveImprintEdgesOptions(new Dictionary<INominalFace, OblaLio.Geometry.Point3D>(), options.SkipMinimumThresholdCheck, options2), options.PullSymmetric, extrudeType, options.Copy, options.RemoveOriginEdges, info).Execute(), info);
        }

        /// <summary>
        /// Marked as a replay create method, and the ImprintDirectionCreateMethod script text calls
        /// this method by name. The selection checks and the face matching follow the face-based
        /// Execute overload, but no command runs here; it only returns the direction.
        /// </summary>
        [OblaLio.Commands.ReplayCreateMethodAttribute]
        public static OblaLio.Api.V17.Geometry.Direction GetImprintDirection(OblaLio.Api.V17.Scripting.Selection.ISelection selection, OblaLio.Api.V17.Scripting.Selection.ISelection secondarySelection, bool reversed)
        {
            // As in Execute, the first edge and a single face are required, so replayed scripts
            // fail with the same messages.
            List<OblaLio.INominalEdge> edges = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(selection).Filter<OblaLio.INominalEdge>());
            if (!edges.Any())
            {
                throw new ArgumentException("No edges selected");
            }
            List<OblaLio.INominalFace> faces = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(secondarySelection).Filter<OblaLio.INominalFace>());
            if (!faces.Any() || faces.Count != 1)
            {
                throw new ArgumentException("Single face not selected");
            }
            OblaLio.INominalFace nominalFace = faces.FirstOrDefault();
            OblaLio.INominalEdge nominalEdge = edges.FirstOrDefault();
            // Falls back to refine-characteristic matching, as in Execute, when the face does not
            // border the first edge. A replayed face that no longer matches an edge face by
            // identity can therefore still be found.
            if (nominalEdge == null || nominalEdge.Faces == null || !nominalEdge.Faces.Any() || !nominalEdge.Faces.Contains(nominalFace))
            {
                if (nominalEdge != null && nominalEdge.Faces != null && nominalEdge.Faces.Any() && !nominalEdge.Faces.Contains(nominalFace))
                {
                    IList<OblaLio.IRefineCharacteristicIntellisense> refineCharacteristics = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(nominalFace).OccurrenceSmartVariable.Master.RefineCharacteristics;
                    double bestScore = 0.0;
                    foreach (OblaLio.INominalFace nf in nominalEdge.Faces)
                    {
                        OblaLio.IOccurrence occurrence = nf as OblaLio.IOccurrence;
                        OblaLio.INominalFace master = occurrence == null ? nf : occurrence.Master as OblaLio.INominalFace;
                        double score = 0.0;
                        foreach (OblaLio.IRefineCharacteristicIntellisense item in refineCharacteristics)
                        {
                            if (item is OblaLio.Commands.ScriptObject.IRefineCharacteristic<OblaLio.INominalFace> refineCharacteristic)
                            {
                                OblaLio.Commands.ScriptObject.ISmartVariableMatch<OblaLio.INominalFace> match = refineCharacteristic.GetMatch(master);
                                score += match.Weight;
                            }
                        }
                        if (score > bestScore)
                        {
                            nominalFace = nf;
                            bestScore = score;
                        }
                    }
                    if (nominalFace == null || !nominalEdge.Faces.Contains(nominalFace))
                    {
                        throw new ArgumentException("First provided edge does not reside on provided face");
                    }
                }
                else
                {
                    throw new ArgumentException("First provided edge does not reside on provided face");
                }
            }
            // The base direction is the negated OutwardNormal result for the matched face at
            // parameter 0.5 on the edge, the same value Execute uses.
            Direction v = -EdgeHelper.OutwardNormal(nominalFace.ModelerFace, nominalEdge.ModelerEdge, 0.5);
            OblaLio.Geometry.Point3D point = EdgeHelper.Point(nominalEdge.ModelerEdge, 0.5);
            // The flag flips the direction after it is computed, so true gives the plain
            // OutwardNormal result.
            if (reversed)
            {
                v = -v;
            }
            // The wrapped direction carries its create method, so editing it later starts from a
            // tool already holding the matched face and the same reversed flag.
            OblaLio.Api.V17.Geometry.Direction direction = OblaLio.Api.V17.Geometry.Direction.Wrap(v);
            // The list holds one selection point on the matched face, which meets the create
            // method's Points-mode rule of exactly one bordering face.
            direction.CreateMethod = new ImprintDirectionCreateMethod(new List<ISelectionPoint>
            {
                new OblaLio.UserInterface.SelectionPoint(nominalFace, null)
            }, reversed);
            // Its create method leaves _edge unset until PrimaryEvaluations or DoEnable supplies
            // an edge; until then Mode reports Direction.
            return direction;
        }
    }

}
