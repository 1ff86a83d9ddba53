/*
 * Records an edge-extrude command as script text in two passes. GeneratePreScript gathers input
 * edges and sketch curves into a selection line and adds a secondary selection for the body
 * methods. It also decides whether the dimension-driven form can be kept by checking a measured
 * distance against the height. GenerateScript then appends an options block and one Execute or
 * SetDimension call, chosen by method id. Both passes share _selectionString and DimensionDriven,
 * so GeneratePreScript must run first for the same initializer: it assigns the string afresh,
 * while GenerateScript appends onto it and returns it. Both passes do nothing when there is no
 * scripting context or recording is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ExtrudeEdgesScriptGenerator : ScriptGenerator<ExtrudeEdgesCommandInitializer>
    {
        /// <summary>
        /// These method ids are compared against initializer.MethodId. MethodBlank,
        /// MethodBodyByScreen and any unlisted id all reach GenerateScript's final branch, which
        /// records location and direction.
        /// </summary>
        const int MethodBlank = 1;
        const int MethodHelperFaces = 2;
        const int MethodBody = 3;
        const int MethodPlane = 4;
        const int MethodBodyByScreen = 7;

        /// <summary>
        /// Holds the script text across both passes: GeneratePreScript assigns it anew, and
        /// GenerateScript extends this same field in place and returns it.
        /// </summary>
        string _selectionString;
        /// <summary>
        /// Stays true after GeneratePreScript only when a reference line was written. The
        /// SetDimension forms in GenerateScript use the script variable reference, which exists
        /// only in that case.
        /// </summary>
        bool DimensionDriven;

        public override void GeneratePreScript(ExtrudeEdgesCommandInitializer initializer)
        {
            // When not recording, both fields are left as they were, and GenerateScript, which
            // makes the same check, returns null.
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return;
            }

            try
            {
                // Edges come before sketch curves, and this is the item order of the recorded
                // selection. Null collections are skipped, so with both null the selection is
                // generated from an empty list.
                List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
                if (initializer.InputEdges != null)
                {
                    foreach (SelectionPoint inputEdge in initializer.InputEdges)
                    {
                        selectionPoints.Add(inputEdge);
                    }
                }
                if (initializer.SketchCurves != null)
                {
                    foreach (SelectionPoint sketchCurve in initializer.SketchCurves)
                    {
                        selectionPoints.Add(sketchCurve);
                    }
                }

                _selectionString = String.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, null, false, false));
                // Only the body methods get a secondary selection here; helper faces are written
                // later by GenerateScript. An empty variable set writes nothing, which later sends
                // MethodBody to the location-and-direction form.
                if (initializer.MethodId == MethodBody || initializer.MethodId == MethodBodyByScreen)
                {
                    if (initializer.SecondarySelection != null
                        && initializer.SecondarySelection.Variables.Any())
                    {
                        _selectionString += String.Format("secondarySelection = {0}\n", initializer.SecondarySelection.GenerateSelection(false));
                    }
                }

                DimensionDriven = initializer.DimensionDriven;
                if (DimensionDriven)
                {
                    try
                    {
                        // Distances are measured from the targets of the same points that were
                        // recorded in selection.
                        List<IEvaluation> evaluationInput = selectionPoints.Select(p => p.Target).ToList();

                        double? AlongLength = null;
                        // Without a reference, control falls through to the reset below and the
                        // plain height form is recorded.
                        if (initializer.Reference != null)
                        {
                            // Each method measures the distance with its own extra input. Plane,
                            // screen-body and other ids leave AlongLength null, so they never keep
                            // the dimension form.
                            if (initializer.MethodId == MethodBlank)
                            {
                                AlongLength = TransformDistanceFromRulerDimension.GetDistance(evaluationInput, initializer.ReferenceEval, initializer.Dimension, initializer.ExtrudeDirection, TransformDistanceFromRulerDimension.TransformCommandType.Pull);
                            }

                            if (initializer.MethodId == MethodHelperFaces)
                            {
                                AlongLength = TransformDistanceFromRulerDimension.GetDistance(evaluationInput, initializer.HelperFaces, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.Pull);
                            }

                            if (initializer.MethodId == MethodBody)
                            {
                                AlongLength = TransformDistanceFromRulerDimension.GetDistance(evaluationInput, initializer.SecondarySelection?.Value, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.Pull);
                            }

                            // The dimension form is kept only when the distance derived from the
                            // reference and dimension equals the height within
                            // Accuracy.EqualLengths tolerance. For example, a height of 0.02
                            // measured as 0.02 keeps it, while a measurement of 0.025 records the
                            // plain height.
                            if (AlongLength != null
                                && Accuracy.EqualLengths((double)AlongLength, initializer.Height))
                            {
                                var reference = ScriptingHelper.GenerateSelection(CollectionHelper.Collection<IEvaluation>(initializer.ReferenceEval));
                                _selectionString += String.Format("reference = {0}\n", reference);
                                // This return is the only exit that leaves DimensionDriven true,
                                // and it comes right after reference has been written.
                                return;
                            }
                            else
                            {
                                DimensionDriven = false;
                            }
                        }
                        // Reached whenever no reference line was written, whether there was no
                        // reference or the lengths differed.
                        DimensionDriven = false;
                    }
                    catch
                    {
                        // A failed measurement only drops back to the height form; the selection
                        // lines already written are kept.
                        DimensionDriven = false;
                    }
                }
            }
            catch { }
        }

        public override string GenerateScript(ExtrudeEdgesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                IScriptObject commandInfo = initializer.CommandInfo;

                // Starts as null, and appending to null yields just the appended text. With no
                // options at all, the format below receives null and writes only the constructor
                // line.
                string options = null;
                // Each option is written only when it differs from its default (symmetric false,
                // copy false, Create) or when verbose recording asks for all of them. Example:
                // symmetric off, copy on, Create and not verbose gives only the options.Copy line.
                if (initializer.ExtrudeSymmetric || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeSymmetric));
                }
                if (initializer.CopyEdgeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyEdgeCurves));
                }
                if (initializer.Op != ExtrudeType.Create || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }
                // The line break inside the verbatim string ends the constructor line before the
                // option lines.
                _selectionString += String.Format(@"options = ExtrudeEdgeOptions()
{0}", options);
                // Helper faces need at least one face; with none, this method id falls to the
                // final branch.
                if (initializer.MethodId == MethodHelperFaces
                    && initializer.HelperFaces != null
                    && initializer.HelperFaces.Count > 0)
                {
                    _selectionString += String.Format("secondarySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.HelperFaces));
                    if (DimensionDriven)
                    {
                        // The trailing argument is a comma followed by the command info name, or
                        // nothing when there is no command info.
                        _selectionString += String.Format(@"result = ExtrudeEdges.SetDimension(selection, secondarySelection, reference, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                    else
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.Execute(selection, secondarySelection, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                }
                else if (initializer.MethodId == MethodBody
                    && initializer.SecondarySelection != null
                    && initializer.SecondarySelection.Variables.Any())
                {
                    // This branch uses the secondarySelection variable, which GeneratePreScript
                    // writes only if there were secondary variables. Without them this method id
                    // falls to the final else branch and records the location/direction form.
                    if (DimensionDriven)
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.SetDimension(selection, secondarySelection, reference, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                    else
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.Execute(selection, secondarySelection, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                }
                else if (initializer.MethodId == MethodPlane)
                {
                    // The plane form passes neither a secondary selection nor a location or
                    // direction.
                    if (DimensionDriven)
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.SetDimension(selection, reference, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                    else
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.Execute(selection, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                }
                else
                {
                    // Covers MethodBlank, MethodBodyByScreen, MethodBody without secondary
                    // variables, helper faces without faces, and any unknown id.
                    if (DimensionDriven)
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.SetDimension(selection, {0}, {1}, reference, {2}, options{3})
", ScriptingHelper.GenerateCodeForParameter(initializer.Location), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection), ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }
                    else
                    {
                        _selectionString += String.Format(@"result = ExtrudeEdges.Execute(selection, {0}, {1}, {2}, options{3})
", ScriptingHelper.GenerateCodeForParameter(initializer.Location), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection), ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }

                }
                // The field now holds the selection, options and call lines together.
                return _selectionString;
            }
            catch { }
            // Any exception while formatting yields null, the same result as when recording is
            // off.
            return null;
        }
    }
}
