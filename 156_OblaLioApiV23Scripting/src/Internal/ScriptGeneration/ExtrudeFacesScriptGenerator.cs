/*
 * Records an extrude-faces command as script text in two passes that share _selectionString and
 * DimensionDriven. GeneratePreScript writes a selection line from faces, split edges and
 * passengers, a secondarySelection line for the body method, and a reference line when the
 * dimension-driven form is confirmed. GenerateScript appends an options block and an Execute or
 * SetDimension call, chosen by method id, to a copy of that text. GeneratePreScript must run first
 * for the same initializer, since GenerateScript only reads the fields. Both passes stop early
 * when there is no scripting context or recording is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Selection = OblaLio.Api.V23.Scripting.Selection;
    using Session = OblaLio.UserInterface.Session;
    public class ExtrudeFacesScriptGenerator : ScriptGenerator<ExtrudeFacesCommandInitializer>
    {
        /// <summary>
        /// Only these three method ids produce a call line; any other id returns just the selection
        /// and options text.
        /// </summary>
        const int MethodByLength = 1;
        const int MethodByScreen = 2;
        const int MethodByBody = 3;

        /// <summary>
        /// Stays true after GeneratePreScript only when the reference line was written, and the
        /// SetDimension forms below depend on that line.
        /// </summary>
        bool DimensionDriven;
        string _selectionString;

        public override void GeneratePreScript(ExtrudeFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return;
            }

            try
            {
                // Faces come first, then split edges, then passengers, each skipped when null;
                // this is the item order of the recorded selection.
                List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
                if (initializer.FaceSelectionPoints != null)
                {
                    foreach (SelectionPoint faceSelectionPoint in initializer.FaceSelectionPoints)
                    {
                        selectionPoints.Add(faceSelectionPoint);
                    }
                }
                if (initializer.SplitEdgesSelectionPoints != null)
                {
                    foreach (SelectionPoint splitEdgesSelectionPoint in initializer.SplitEdgesSelectionPoints)
                    {
                        selectionPoints.Add(splitEdgesSelectionPoint);
                    }
                }
                if (initializer.PassengersSelectionPoints != null)
                {
                    foreach (SelectionPoint passengersSelectionPoint in initializer.PassengersSelectionPoints)
                    {
                        selectionPoints.Add(passengersSelectionPoint);
                    }
                }

                _selectionString = String.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, null, false, false));

                if (initializer.MethodId == MethodByBody)
                {
                    string selectionData;
                    // An override entry for SecondarySelection is written verbatim in place of the
                    // generated text. Without one, a null SecondarySelection throws, the catch
                    // clears DimensionDriven, and the stored text holds only the selection line.
                    if (!(initializer).ParameterOverrides.TryGetValue("SecondarySelection", out selectionData))
                    {
                        selectionData = initializer.SecondarySelection.GenerateSelection(false);
                    }

                    _selectionString += String.Format("secondarySelection = {0}\n", selectionData);
                }

                DimensionDriven = initializer.DimensionDriven;

                if (DimensionDriven)
                {
                    if (initializer.SecondarySelection != null)
                    {
                        Selection.Selection.Create(initializer.SecondarySelection?.Value.Select(DocObjectGeneral.Wrap));
                    }

                    // With no reference evaluation, the flag is cleared below and the plain length
                    // form is recorded.
                    if (initializer.ReferenceEval != null)
                    {
                        double? AlongLength = null;
                        // Each method measures from the selected objects with its own extra input:
                        // the direction for length, nothing for screen, and the secondary objects
                        // for body. Any other id leaves AlongLength null.
                        if (initializer.MethodId == MethodByLength)
                        {
                            AlongLength = TransformDistanceFromRulerDimension.GetDistance(initializer.Selection.Value, initializer.ReferenceEval, initializer.Dimension, initializer.Direction, TransformDistanceFromRulerDimension.TransformCommandType.Move);
                        }
                        if (initializer.MethodId == MethodByScreen)
                        {
                            AlongLength = TransformDistanceFromRulerDimension.GetDistance(initializer.Selection.Value, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.Move);
                        }
                        if (initializer.MethodId == MethodByBody)
                        {
                            AlongLength = TransformDistanceFromRulerDimension.GetDistance(initializer.Selection.Value, initializer?.SecondarySelection?.Value, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.Move);
                        }
                        // The dimension form is kept only when the measured distance equals
                        // initializer.Length within Accuracy.EqualLengths tolerance. For example,
                        // a length of 0.05 measured as 0.05 writes reference, while a measurement
                        // of 0.04 falls through to the reset.
                        if (AlongLength != null
                             && Accuracy.EqualLengths((double)AlongLength, initializer.Length))
                        {
                            var reference = ScriptingHelper.GenerateSelection(CollectionHelper.Collection<IEvaluation>(initializer.ReferenceEval));
                            _selectionString += String.Format("reference = {0}\n", reference);
                            // This is the only exit that leaves DimensionDriven true.
                            return;
                        }

                    }

                    DimensionDriven = false;
                }
            }
            catch
            {
                // Any failure leads to the plain length form being recorded; lines already added
                // to the string stay in it.
                DimensionDriven = false;
            }
        }


        public override string GenerateScript(ExtrudeFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            try
            {
                // Builds on a copy, so repeated calls after the same pre-script pass return the
                // same script.
                string result = _selectionString;

                // Null until an option is appended; with none, only the constructor line is
                // written.
                string options = null;
                // KeepMirror and KeepCompositeFaceRelationships are written when false, the other
                // options when set or not at their default, and every option when verbose
                // recording is on. Example: all defaults except Copy true, not verbose, writes
                // only options.Copy.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }
                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }
                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }
                if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
                }
                if (initializer.OffsetMode != OffsetMode.None || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.OffsetMode = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.OffsetMode));
                }
                if (initializer.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Copy));
                }
                if (initializer.ForceDoAsExtrude || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.ForceDoAsExtrude = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ForceDoAsExtrude));
                }
                if (initializer.Op != ExtrudeType.Create || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }
                result += String.Format(@"options = ExtrudeFaceOptions()
{0}", options);

                IScriptObject commandInfo = initializer.CommandInfo;

                if (initializer.MethodId == MethodByLength)
                {
                    string direction;
                    // A Direction override replaces the generated direction text verbatim.
                    if (!initializer.ParameterOverrides.TryGetValue("Direction", out direction))
                    {
                        direction = ScriptingHelper.GenerateCodeForParameter(initializer.Direction);
                    }

                    if (DimensionDriven)
                    {
                        // The trailing argument is a comma followed by the command info name, or
                        // empty when there is no command info.
                        result += String.Format(@"result = ExtrudeFaces.SetDimension(selection, {0}, reference, {1}, options{2})
", direction, ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                        // Returning here gives the same text as falling through to the final
                        // return.
                        return result;
                    }
                    else
                    {
                        result += String.Format(@"result = ExtrudeFaces.Execute(selection, {0}, {1}, options{2})
", direction, ScriptingHelper.GenerateCodeForLength(initializer.Length), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }

                }
                else if (initializer.MethodId == MethodByScreen)
                {
                    if (DimensionDriven)
                    {
                        result += String.Format(@"result = ExtrudeFaces.SetDimension(selection, reference, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                        return result;
                    }
                    else
                    {
                        result += String.Format(@"result = ExtrudeFaces.Execute(selection, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Length), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }

                }
                else if (initializer.MethodId == MethodByBody)
                {
                    if (DimensionDriven)
                    {
                        // Uses secondarySelection, which GeneratePreScript writes for this method
                        // id.
                        result += String.Format(@"result = ExtrudeFaces.SetDimension(selection, secondarySelection, reference, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Dimension), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                        return result;
                    }
                    else
                    {
                        result += String.Format(@"result = ExtrudeFaces.Execute(selection, secondarySelection, {0}, options{1})
", ScriptingHelper.GenerateCodeForLength(initializer.Length), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));
                    }

                }

                // Also reached for unknown method ids, in which case no call line is appended.
                return result;
            }
            catch { }
            // Any exception while formatting gives null, the same as when recording is off.
            return null;
        }
    }
}
