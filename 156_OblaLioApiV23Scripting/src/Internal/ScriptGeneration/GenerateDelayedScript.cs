/*
 * Turns sketch curves, constraints and dimensions into Python-style script text, so that sketch
 * edits can be replayed. OnDemandGenerateScript writes the curves first, then the constraints
 * (skipping dimension proxies), then the dimensions, joining each item's text in that order. Curve
 * scripts project the 3D geometry into the sketch plane's UV coordinates. Each curve that has a
 * name wrapper gets a "Curve{n}" name from a static counter, and that name is stored in a
 * per-instance dictionary that GetSketchName reads back. Constraint scripts are chosen by
 * ConstraintType and wrapped in try/except blocks that report errors. Dimension scripts are built
 * in stages (header, selections, alignment, span, creation call) that share one StringBuilder and
 * the script variable names each stage writes.
 */
using OblaLio.Api.V23.Scripting.Commands;
using Accuracy = OblaLio.Api.V23.Geometry.Accuracy;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Modeler.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration {
    using Session = OblaLio.UserInterface.Session;
    using ConstraintType = OblaLio.Sketch.ConstraintType;
    /// <summary>
    /// Contains logic to generate scripts based upon currently selected sketch child items (sketch curves and constraints).
    /// </summary>
    public partial class GenerateDelayedScript : ISketchScriptGenerator, ISketchScriptGeneratorBase {
        #region Private Fields
        /// <summary>
        /// Static, so the numbering is shared by every instance rather than restarting per
        /// generator. It is read to build a name and then incremented: with the counter at 4, the
        /// next named curve becomes "Curve4" and the counter moves to 5.
        /// </summary>
        private static int _curveId = 1;
        /// <summary>
        /// Maps each curve named by GenerateScriptForSketch to the name written into its script.
        /// Assigning through the indexer means a curve scripted twice keeps only its latest name.
        /// </summary>
        private readonly Dictionary<ISketchCurve, string> _nameDictionary = new Dictionary<ISketchCurve, string>();
        #endregion Private Fields

        #region ISketchScriptGenerator Members

        /// <summary>
        /// Wrapping method for e.g. script generation.
        /// </summary>
        /// <param name="selCurves">Currently selected sketch curves</param>
        /// <param name="selDatum">Parent of selected sketch curves</param>
        /// <param name="constraints">List of sketch constraint proxies that are associated with the selected sketch curves</param>
        /// <param name="dimensionPresentations">list of dimensions that need to be re-generated</param>
        /// <returns>Script Command Text</returns>
        public string OnDemandGenerateScript(
            IList<ISketchCurve> selCurves,
            IDatum selDatum,
            IList<ISketchConstraintProxy> constraints,
            IList<IDimensionPresentation> dimensionPresentations) {
            // Per-item text is appended in a fixed order: curves, then constraints, then
            // dimensions. This puts the curve-creation text ahead of the constraint and dimension
            // text that selects those curves.
            StringBuilder builder = new StringBuilder();

            //Transform of SketchPlane (3D -> 2D)
            IPlane selPlane = selDatum.Plane;

            // Curve
            foreach (var item in selCurves) {
                // Each call may also name the curve and advance the shared counter. With the
                // counter at 1 and three nameable curves, they become Curve1, Curve2 and Curve3 in
                // list order.
                builder.Append(GenerateScriptForSketch(item, selPlane));
            }
            // Constraint
            foreach (var item in constraints) {
                // Dimension proxies are left out here because dimensions are written from
                // dimensionPresentations below; writing them here as well would put them in the
                // script twice.
                if (!(item is SketchDimensionProxy))
                    builder.Append(GenerateScriptForConstraint(item));
            }
            // Dimension
            foreach (var item in dimensionPresentations) {
                // A presentation whose pick points cannot be found, or whose picks lack a value,
                // contributes an empty string, so the loop simply adds nothing for it.
                builder.Append(GenerateScriptForDimension(item, selDatum, true));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Given any sketch curve in a sketch plane, get the name featured in the script.
        ///This is useful if the curve was created in the current editing session.
        /// </summary>
        /// <param name="curve">A curve created in the current sketch editing session</param>
        /// <returns>the name featured in the sketch script</returns>
        public string GetSketchName(ISketchCurve curve) {
            // TryGetValue sets name to null when the curve was never named by this instance, so
            // callers get null for curves that have not gone through GenerateScriptForSketch here.
            _nameDictionary.TryGetValue(curve, out string name);
            return name;
        }
        /// <inheritdoc />
        public string GenerateScriptForCreateDatum(string name) {
            // The datum is created in the active part on the current sketch plane, and the given
            // name is placed verbatim between double quotes in the script call.
            return String.Format("DatumPlane.Create(GetActivePart(), \"{0}\", ViewHelper.GetSketchPlane())", name);
        }

        /// <summary>
        /// Provide script to attempt to solidify any single active surfaces found in the sketch (when exiting)
        /// </summary>
        /// <param name="initializer">Command initializer from the script recorder finalizer</param>
        /// <returns>Script Command Text showing command modifications to test the surface volume</returns>
        public string ModifyScriptForSurfaceSolidificationCheck(IScripter initializer) {
            StringBuilder builder = new StringBuilder();
            // Only an EvalTrackerCommandInitializer supplies added bodies. For any other
            // initializer the list stays empty and the expected face count written below is 0.
            OblaLio.Commands.Script.EvalTrackerCommandInitializer eval = initializer as OblaLio.Commands.Script.EvalTrackerCommandInitializer;
            List<INominalBody> listOfBodies = new List<INominalBody>();
            if (eval != null) {
                // Complete is called before AddedItems is read, so the body list reflects the
                // tracker after it has been completed.
                eval.Complete();
                listOfBodies = eval.AddedItems.OfType<INominalBody>().ToList();
            }
            // The expected count is the total number of faces over all added nominal bodies. For
            // example, two bodies with 6 faces and 1 face give 7.
            int count = 0;
            foreach (INominalBody body in listOfBodies) {
                count += body.Faces.Count;
            }
            // The initializer's own script comes first. The check below reads
            // result.CreatedBodies, which that script is expected to have assigned.
            builder.AppendLine(initializer.Script);
            builder.AppendLine("# Ensure correct number of surfaces on replay");
            // Appends to a `warning` script variable rather than creating one. It therefore relies
            // on `warning` being defined earlier in the same script, as GeneratePostScript's text
            // does with `warning = str()`.
            builder.AppendLine(String.Format("if(Selection.Create(result.CreatedBodies).ConvertToFaces().Items.Count != {0}):", count));
            builder.AppendLine("    if (warning):");
            // When a message is already present, ", " is added first. Several failed checks
            // therefore read as one comma-separated message.
            builder.AppendLine("        warning +=', '");
            builder.AppendLine("    warning += '" + Resources.UnexpectedSurfaceCountOnReplay + "'");
            // `self.__Warning` is set only when some check added text, because an empty string is
            // false in the script's `if`.
            builder.AppendLine("if (warning):");
            builder.AppendLine("    self.__Warning = warning");
            return builder.ToString();
        }

        #endregion

        #region ISketchScriptGeneratorBase Members

        /// <summary>
        /// Script Generator for Activate Sketch
        /// </summary>
        /// <param name="datum">Evaluation of datum</param>
        /// <param name="sketchContainer">Eval of sketch to be activated</param>
        /// <returns>Script Command Text</returns>
        public string GenerateScriptForActivateSketch(IDatum datum, IDCMSketchCurveContainer sketchContainer) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Start Parameters");
            // The layout flag sits between the Start/End Parameters markers, and the later
            // SetSketchLayout call reads it back as self.Layout.
            builder.AppendLine("self.Layout = " + ScriptingHelper.GenerateCodeForBoolean(sketchContainer.IsDraftingSketch));

            // The RemoveInteriors parameter is recorded only for D-Cubed sketches. Its value is
            // taken from the session's current setting at generation time.
            if (sketchContainer.IsDCubedSketch) {
                builder.AppendLine("self.RemoveInteriors = " + ScriptingHelper.GenerateCodeForBoolean(Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit));
            }
            builder.AppendLine("# End Parameters");
            // This repeats the D-Cubed test so that the assignment to SketchHelper appears only
            // when the matching parameter line was written above.
            if (sketchContainer.IsDCubedSketch) {
                builder.AppendLine("SketchHelper.RemoveInteriors = self.RemoveInteriors");
            }

            // Each step has its own try/except with `pass`, so a failure in one step does not stop
            // the later ones. If the sketch-selection step fails before sketchToActivate is
            // assigned, the layout step's error is swallowed too.
            builder.AppendLine("try:");
            builder.AppendLine("    datumToActivate = " + ScriptingHelper.GenerateSelection(ListHelper.List(datum)));
            // The explicit "\n" plus AppendLine's own line break leaves a blank line after the
            // call inside the try block.
            builder.AppendLine("    result = SketchPlane.ActivateDatum(datumToActivate)\n");
            builder.AppendLine("except:");
            builder.AppendLine("    pass");
            builder.AppendLine("try:");
            builder.AppendLine("    sketchToActivate = " + ScriptingHelper.GenerateSelection(ListHelper.List(sketchContainer)));
            builder.AppendLine("    result = SketchPlane.ActivateSketch(sketchToActivate)");
            builder.AppendLine("except:");
            builder.AppendLine("    pass");
            builder.AppendLine("try:");
            builder.AppendLine("    result = SketchHelper.SetSketchLayout(sketchToActivate, self.Layout)");
            builder.AppendLine("except:");
            builder.AppendLine("    pass");
            return builder.ToString();
        }
        /// <summary>
        /// Provides script to ensure the proper removal of interior faces
        /// </summary>
        /// <returns>Script Command Text</returns>
        public string GenerateScriptForRemoveFaces() {
            // The flag comes from the session at generation time and is spelled out as the script
            // literals True or False.
            string removeFacesCommand = "SketchHelper.RemoveFaces = " + (Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit ? "True" : "False") + "\n";
            // removeFacesCommand holds only "\n" breaks, and the final Replace indents after each
            // one. With the option on, the result is "try:\n    SketchHelper.RemoveFaces = True\n
            // \nexcept Exception  as inst:\n    ApplicationHelper.ReportError(str(inst))\n
            // pass", with an indented blank line after the assignment.
            return "try:\n    " + removeFacesCommand.Replace("\r\n", "\n    ").Replace("\r", "\n    ").Replace("\n", "\n    ") + "\nexcept Exception  as inst:\n    ApplicationHelper.ReportError(str(inst))\n    pass";
        }
        /// <summary>
        /// Script Generator for SketchConstraint
        /// </summary>
        /// <param name="sketchConstraint">Sketch constraint proxy</param>
        /// <returns>Script Command Text</returns>
        public string GenerateScriptForConstraint(ISketchConstraintProxy sketchConstraint) {
            // A null from DoGenerateScriptForConstraint (a constraint type it does not handle)
            // becomes `pass`, so the generated try block is never empty. For example, "a\nb\n"
            // ends up as "try:\n    a\n    b\n    \nexcept …".
            string result = DoGenerateScriptForConstraint(sketchConstraint) ?? "pass";

            // The first line is indented by the format string, and the later lines by the Replace
            // chain. Line endings are first normalized to "\n", so a CRLF pair is indented once,
            // not twice.
            return String.Format("try:\n    {0}\nexcept Exception  as inst:\n    ApplicationHelper.ReportError(str(inst))\n    pass", result.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\n    "));
        }

        /// <summary>
        /// Actual script constraint creation
        /// </summary>
        /// <param name="sketchConstraint">constraint proxy to draw</param>
        public string DoGenerateScriptForConstraint(ISketchConstraintProxy sketchConstraint) {
            // Each case reads DimensionSelections at fixed indexes, so the proxy must carry at
            // least 1, 2, 3 or 4 selections for the respective case; fewer would fail on indexing.
            ConstraintType type = sketchConstraint.ConstraintType;
            switch (type) {
                case ConstraintType.Horizontal:
                case ConstraintType.Vertical:
                case ConstraintType.Fixed:
                    // Single-target constraints use only the first selection's evaluation; any
                    // other selections are ignored.
                    return GenerateConstraintForOneSelections(sketchConstraint.DimensionSelections[0].Evaluation, type);
                case ConstraintType.Concentric:
                case ConstraintType.Midpoint:
                case ConstraintType.EqualRadius:
                    return GenerateConstraintForTwoSelections(sketchConstraint.DimensionSelections[0].Evaluation, sketchConstraint.DimensionSelections[1].Evaluation, type);
                case ConstraintType.Symmetric:
                    // For Symmetric the third selection is passed first and becomes baseSel, while
                    // the first two become the two-item targetSel.
                    return GenerateConstraintForThreeSelections(sketchConstraint.DimensionSelections[2].Evaluation, sketchConstraint.DimensionSelections[0].Evaluation, sketchConstraint.DimensionSelections[1].Evaluation, type);
                case ConstraintType.Tangent:
                case ConstraintType.Perpendicular:
                case ConstraintType.Parallel:
                case ConstraintType.Coincident:
                case ConstraintType.EqualLength:
                    // These types also pass each selection's pick point, so WriteSelection can
                    // select the picked position on a curve instead of the whole curve.
                    return GenerateConstraintForTwoSelectionPoints(sketchConstraint.DimensionSelections[0].Evaluation, sketchConstraint.DimensionSelections[1].Evaluation, sketchConstraint.DimensionSelections[0].SelectionPoint, sketchConstraint.DimensionSelections[1].SelectionPoint, type);
                case ConstraintType.EqualDistance:
                    return GenerateConstraintForFourSelectionPoints(sketchConstraint.DimensionSelections[0].Evaluation, sketchConstraint.DimensionSelections[1].Evaluation, sketchConstraint.DimensionSelections[2].Evaluation, sketchConstraint.DimensionSelections[3].Evaluation, sketchConstraint.DimensionSelections[0].SelectionPoint, sketchConstraint.DimensionSelections[1].SelectionPoint, sketchConstraint.DimensionSelections[2].SelectionPoint, sketchConstraint.DimensionSelections[3].SelectionPoint);
                case ConstraintType.Pattern:
                    // All selection evaluations are collected in their stored order and become one
                    // dimTarget selection in every pattern script.
                    List<IEvaluation> patterns = new List<IEvaluation>();
                    foreach (var item in sketchConstraint.DimensionSelections) {
                        patterns.Add(item.Evaluation);
                    }
                    // The pattern kinds are tested in order: 1D, then 2D, then circular with a
                    // center curve, then plain circular. The centered test must come before the
                    // general circular test, which would otherwise also match.
                    if (sketchConstraint is IOneDPatternConstraintProxy) {
                        return GenerateScriptFor1DPatternConstraint(patterns);
                    }
                    if (sketchConstraint is ITwoDPatternConstraintProxy) {
                        return GenerateScriptFor2DPatternConstraint(patterns);
                    }
                    {
                        // The braces only scope polarPattern. Its Center must be an
                        // ICenterSketchCurve for the polygon variant to be chosen.
                        var polarPattern = sketchConstraint as ICircularPatternConstraintProxy;
                        if (polarPattern != null && polarPattern.Center is ICenterSketchCurve) {
                            // The center is appended after the pattern members, so it is the last
                            // item of the selection written for the polygon circular pattern.
                            patterns.Add(polarPattern.Center);
                            return GenerateScriptForPolygonCircularPatternConstraint(patterns);
                        }
                    }
                    if (sketchConstraint is ICircularPatternConstraintProxy) {
                        return GenerateScriptForCircularPatternConstraint(patterns);
                    }
                    // A pattern of an unrecognised kind gives an empty string. Any non-pattern
                    // type not listed in the switch gives null, which the caller writes as pass.
                    return string.Empty;
            }
            return null;
        }
        /// <inheritdoc />
        public string GenerateMirrorScriptForSketch(ISketchCurve sketchCurve) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Set Mirror Curve");
            // The curve is selected on its own and flagged as a mirror line with True. The
            // trailing "\n" leaves a blank line after the call.
            builder.AppendLine(String.Format("curve = {0}", ScriptingHelper.GenerateSelection(ListHelper.List<IEvaluation>(sketchCurve))));
            builder.AppendLine("result = SketchHelper.SetMirrorLine(curve, True)\n");
            return builder.ToString();
        }
        /// <inheritdoc />
        public string GenerateConstructionScriptForSketch(ISketchCurve sketchCurve) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Set Construction Curve");
            builder.AppendLine(String.Format("curve = {0}", ScriptingHelper.GenerateSelection(ListHelper.List<IEvaluation>(sketchCurve))));
            // Mirrors the mirror-line script, but flags the selected curve as construction
            // geometry instead.
            builder.AppendLine("result = SketchHelper.SetConstructionCurve(curve, True)\n");
            return builder.ToString();
        }
        /// <summary>
        /// Script Generator for Sketch
        /// </summary>
        /// <param name="sketchCurve">curve to draw</param>
        /// <param name="selPlane">Plane of sketch</param>
        /// <returns>Script Command Text</returns>
        public string GenerateScriptForSketch(ISketchCurve sketchCurve, IPlane selPlane) {
            // The returned text is the creation script, then an optional hide line, then an
            // optional naming line. Both extra lines use result.CreatedCurves[0], so they depend
            // on the creation text assigning `result`.
            string result = DoGenerateScriptForSketch(sketchCurve, selPlane);
            // Only curves whose wrapper is IHasName are named and use up a counter value. For
            // other curves no naming line is written and the dictionary is left unchanged.
            var wrapper = WireCurveGeneral.Wrap(sketchCurve) as IHasName;
            string naming = String.Empty;
            string visibility = String.Empty;
            // A hidden curve gets a line that hides the created curve again on replay. The "\n"
            // prefix starts it on a new line after the creation text.
            if (!sketchCurve.IsVisible(null)) {
                visibility = "\nViewHelper.SetObjectVisibility(Selection.Create(result.CreatedCurves[0]), VisibilityType.Hide)";
            }
            if (wrapper != null) {
                // The name is built before the counter moves on. With _curveId at 7 this curve is
                // "Curve7" and the next one will be "Curve8".
                string name = String.Format("Curve{0}", _curveId);
                // The live curve is given the same name, so the model and the script agree on what
                // this curve is called.
                CaptionHelper.SetName(sketchCurve, name, false, true);
                _curveId++;
                // Recording the name lets GetSketchName map this curve to its script name for the
                // rest of this instance's life.
                _nameDictionary[sketchCurve] = name;
                naming = String.Format("\nresult.CreatedCurves[0].SetName(\"{0}\")", name);

                //need to update the search order
                var smartVariable =
                    Session.Current.ScriptingContext.ScriptObjectManager.GetMasterSmartVariable(sketchCurve);
                var nameCharacteristic =
                    smartVariable?.SearchCharacteristics?.OfType<INameCharacteristic>().FirstOrDefault();
                if (nameCharacteristic != null) {
                    nameCharacteristic.EvalName = name;
                    nameCharacteristic.Weight = 10;
                    nameCharacteristic.SearchOrder = 1;
                    smartVariable.UpdateSearchOrder();
                }
            }
            // String concatenation treats a null result as empty, so for unhandled geometry only
            // the optional hide and naming lines remain.
            return result + visibility + naming;
        }
        /// <summary>
        /// Script Generator for Sketch
        /// </summary>
        /// <param name="sketchCurve">curve to draw</param>
        /// <param name="selPlane">Plane of sketch</param>
        private string DoGenerateScriptForSketch(ISketchCurve sketchCurve, IPlane selPlane) {
            // Geometry kinds are tested in a fixed order and the first match wins. Each generator
            // receives the trimmed curve so that it can read the trimmed ends and interval.
            if (sketchCurve.TrimmedCurve.IsGeometry<ILine>()) {
                return GenerateScriptForLine(sketchCurve.TrimmedCurve, selPlane);
            }
            if (sketchCurve.TrimmedCurve.IsGeometry<ICircle>()) {
                return GenerateScriptForCircle(sketchCurve.TrimmedCurve, selPlane);
            }
            if (sketchCurve.TrimmedCurve.IsGeometry<IEllipse>()) {
                return GenerateScriptForEllipse(sketchCurve.TrimmedCurve, selPlane);
            }
            if (sketchCurve.TrimmedCurve.IsGeometry<IPolygon>()) {
                return GenerateScriptForPolygon(sketchCurve.TrimmedCurve, selPlane);
            }
            if (sketchCurve.TrimmedCurve.IsGeometry<IPointCurve>()) {
                // Point geometry splits on the sketch curve's own type: center sketch curves are
                // recreated as center points, all others as plain points.
                return sketchCurve is ICenterSketchCurve ? GenerateScriptForCenterPoint(sketchCurve.TrimmedCurve, selPlane) : GenerateScriptForPoint(sketchCurve.TrimmedCurve, selPlane);
            }
            if (sketchCurve.TrimmedCurve.IsGeometry<ISpline>()) {
                return GenerateScriptForSpline(sketchCurve.TrimmedCurve, selPlane);
            }
            // Any other geometry kind gives null, and GenerateScriptForSketch then writes no
            // creation text for the curve.
            return null;
        }

        /// <summary>
        /// Gets the script that sets the dimension of a constraint with the double value.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <param name="value">The value.</param>
        /// <param name="count">The count.</param>
        /// <param name="unit">The type of unit.</param>
        /// <returns>The generated script.</returns>
        public string GenerateScriptForSetDimension(OblaLio.IDimension dimension, string value, int count, OptionValueType? unit) {
            StringBuilder builder = new StringBuilder();
            // Journals with track version above 5 use the dimension's label as the script
            // variable; older ones use "dim" plus count. For example, count 2 with version 5 gives
            // "dim2".
            var dimensionName = Session.Current.ScriptingContext.JournalFeatureTrackVersion > 5 ? dimension.Label : "dim" + count;
            builder.AppendLine("# Start Parameters");
            if (unit != null) {
                // With a unit, the parameter line carries a validation comment holding the
                // internal value type. Its bounds are ±double.MaxValue, so any finite value falls
                // within range.
                builder.AppendLine(String.Format("{1} = {0} #Validation_Value, {2}, -1.7976931348623157E+308, 1.7976931348623157E+308, True, , ", value, dimensionName, (int)ScriptValueTypeHelper.GetInternal((OptionValueType)unit)));
            } else {
                builder.AppendLine(String.Format("{1} = {0}", value, dimensionName));
            }
            builder.AppendLine("# End Parameters");
            // The selection and name variables carry count as a suffix (count 3 gives dimSel3 and
            // dimName3), so several modifications in one script use distinct variables.
            builder.AppendLine(String.Format("dimSel{1} = {0}", ScriptingHelper.GenerateSelection(new List<IEvaluation> { dimension }), count));
            // The label is written with the invariant culture. The explicit "\n" ends this line
            // because Append, unlike AppendLine, adds no break.
            builder.Append(String.Format("dimName{0} = \"{1}\"\n", count, dimension.Label.ToString(CultureInfo.InvariantCulture)));

            // The new value is passed through the parameter variable named above, so the value
            // line and this call must use the same dimensionName.
            builder.AppendLine(String.Format("result = Dimension.Modify(dimSel{0}, {1}, dimName{2})\n", count, dimensionName, count));
            return builder.ToString();
        }
        /// <summary>
        /// Gets the script that sets the dimension of a constraint with the double value.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <param name="value">The value.</param>
        /// <param name="count">The count.</param>
        /// <returns>The generated script.</returns>
        public string GenerateScriptForSetDimension(OblaLio.IDimension dimension, double value, int count) {
            // Angle dimensions get their value as angle code and all others as length code. A null
            // dimension takes the length branch.
            return GenerateScriptForSetDimension(dimension, (dimension != null && dimension.SuperSketchDimensionProxy.ConstraintType == ConstraintType.Angle) ? ScriptingHelper.GenerateCodeForAngle(value) : ScriptingHelper.GenerateCodeForLength(value), count, null);
        }

        /// <inheritdoc />
        public string GenerateScriptForDimension(IDimensionPresentation dimPresent, IDatum selDatum, bool withValue) {
            StringBuilder builder = new StringBuilder();
            OblaLio.IDimension dimension = dimPresent.Dimension;
            double value = dimension.Value;
            Point3D? pick1, pick2, dimLinePosition, dimTextPosition;
            // When the session cannot supply the dimension's points, the method returns an empty
            // string and no dimension script is written.
            if (!Session.ApplicationContext.SuperSketchContext.TryGetPointsFromDimension(dimPresent, out pick1, out pick2, out dimLinePosition,
                out dimTextPosition)) {
                return builder.ToString();
            }

            // Both pick points must have values. Only the line and text positions go on, and the
            // private overload uses them as its two pick points when choosing a span.
            if (!pick2.HasValue || !pick1.HasValue) {
                return builder.ToString();
            }
            // Assigning the result of Append back to builder changes nothing, because Append
            // returns the same builder.
            builder = builder.Append(GenerateScriptForDimension(dimension, dimLinePosition, dimTextPosition));

            return builder.ToString();
        }

        /// <summary>
        /// Provides script that checks on replay that the sketch is satisfied and has the recorded number of curves and constraints.
        /// </summary>
        /// <param name="selDatum">Datum holding the sketch</param>
        /// <returns>Script Command Text</returns>
        public string GeneratePostScript(IDatum selDatum) {
            StringBuilder builder = new StringBuilder();
            // Curves are counted across every sketch container under the datum. For example,
            // containers with 3 and 4 curves give 7, which becomes the expected count on replay.
            int curveCount = selDatum.GetChildren<IDCMSketchCurveContainer>().SelectMany(p => p.SketchCurves).Count();
            IList<ISketchConstraintProxy> constraints = selDatum.GetChildren<ISketchConstraintProxy>();
            // At record time the first unsatisfied constraint raises a single error status and the
            // loop stops, so several unsatisfied constraints still give one report.
            foreach (var constraint in constraints) {
                if (!constraint.Satisfied) {
                    Session.Current.StatusQueue.ReportStatus(Resources.ModelNotSatisfiedOnRecord, OblaLio.StatusMessageType.Error);
                    break;
                }
            }
            // `warning` starts as an empty string. Each failed replay check adds its message, with
            // ", " between messages, and other generated text can append to it later.
            builder.AppendLine("warning = str()");
            builder.AppendLine("# Ensure satisfaction on replay");
            builder.AppendLine("if (not ConstraintHelper.ModelSatisfied()):");
            builder.AppendLine("    warning += '" + Resources.ModelNotSatisfiedOnReplay + "'");
            builder.AppendLine("# Ensure correct number of curves on replay");
            // The curve count is fixed into the script as a literal at record time and compared
            // with the live count on replay.
            builder.AppendLine(String.Format("if (ConstraintHelper.GetCurveCount() != {0}):", curveCount));
            // The separator is added only when an earlier check already wrote a message. If
            // satisfaction and curve count both fail, the text reads "<not satisfied>, <curve
            // count>".
            builder.AppendLine("    if (warning):");
            builder.AppendLine("        warning +=', '");
            builder.AppendLine("    warning += '" + Resources.UnexpectedCurveCountOnReplay + "'");
            builder.AppendLine("# Ensure correct number of constraints on replay");
            // The expected constraint count is the number of ISketchConstraintProxy children of
            // the datum at record time.
            builder.AppendLine(String.Format("if (ConstraintHelper.GetConstraintCount() != {0}):", constraints.Count));
            builder.AppendLine("    if (warning):");
            builder.AppendLine("        warning +=', '");
            builder.AppendLine("    warning += '" + Resources.UnexpectedConstraintCountOnReplay + "'");
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Generate the line sketch script
        /// </summary>
        private static string GenerateScriptForLine(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            // Only the concrete Line type is handled; any other line implementation makes the
            // method return null.
            var line = tCurve.Curve as Line;
            if (line == null) {
                return null;
            }
            // The trimmed ends are projected onto the infinite line and then onto the sketch
            // plane, giving UV coordinates in the plane's own frame.
            Point3D startPoint = line.ProjectPoint(tCurve.StartPoint).Point;
            Point3D endPoint = line.ProjectPoint(tCurve.EndPoint).Point;
            // Only the plane parameters of the projections are kept; the point is rebuilt as a
            // Point2D from U and V.
            ParamUV start = sketchPlane.ProjectPoint(startPoint).Param;
            ParamUV end = sketchPlane.ProjectPoint(endPoint).Param;
            builder.AppendLine("# Sketch Line");
            builder.AppendLine(String.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(start.U, start.V))));
            builder.AppendLine(String.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(end.U, end.V))));
            builder.AppendLine("result = SketchLine.Create(start, end)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the point sketch script
        /// </summary>
        private static string GenerateScriptForPoint(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            var point = tCurve.Curve as IPointCurve;
            if (point == null) {
                return null;
            }
            // The point's origin is projected onto the sketch plane and written as UV coordinates.
            ParamUV pUV = sketchPlane.ProjectPoint(point.Origin).Param;
            builder.AppendLine("# Sketch Point");
            builder.AppendLine(String.Format("point = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pUV.U, pUV.V))));
            builder.AppendLine("result = SketchPoint.Create(point)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the center point sketch script
        /// </summary>
        private static string GenerateScriptForCenterPoint(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            var point = tCurve.Curve as IPointCurve;
            if (point == null) {
                return null;
            }
            ParamUV pUV = sketchPlane.ProjectPoint(point.Origin).Param;
            builder.AppendLine("# Sketch Center Point");
            builder.AppendLine(String.Format("point = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pUV.U, pUV.V))));
            // Matches the point script except for the creation call, so replay recreates a center
            // point rather than a plain point.
            builder.AppendLine("result = SketchCenterPoint.Create(point)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the spline sketch script
        /// </summary>
        /// <summary>
        /// Generate the circle sketch script: a whole circle by its center and radius, a part of
        /// one as the arc from its start to its end, all in the sketch plane's coordinates.
        /// </summary>
        private static string GenerateScriptForCircle(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            // Taking the geometry as ICircle covers both whole circles and arcs; the trimmed
            // interval below decides which script is written.
            var circle = tCurve.GetGeometry<ICircle>();
            if (circle == null) {
                return null;
            }
            ParamUV origin = sketchPlane.ProjectPoint(circle.Origin).Param;
            // A curve counts as a whole circle only when its span equals 2π within accuracy and
            // its start and end points coincide. A quarter arc (span π/2) goes on to the arc
            // branch.
            if (global::OblaLio.Geometry.Accuracy.EqualDoubles(tCurve.Interval.Span, 2 * Math.PI) && tCurve.StartPoint == tCurve.EndPoint) {
                builder.AppendLine("# Sketch Circle");
                builder.AppendLine(String.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(origin.U, origin.V))));
                // A whole circle needs only its center and radius, so its trim points are not
                // written.
                builder.AppendLine(String.Format("result = SketchCircle.Create(origin, {0})\n", ScriptingHelper.GenerateCodeForLength(circle.Radius)));
                return builder.ToString();
            }
            // The arc is written through its projected start and end points, alongside its
            // projected center.
            ParamUV start = sketchPlane.ProjectPoint(tCurve.StartPoint).Param;
            ParamUV end = sketchPlane.ProjectPoint(tCurve.EndPoint).Param;
            // An arc turning against the sketch plane's normal is written from its end to its
            // start, so the arc made in the plane's sense covers the same span.
            if (circle.DirZ != sketchPlane.DirZ) {
                ParamUV temp = end;
                end = start;
                start = temp;
            }
            builder.AppendLine("# Sketch Arc");
            builder.AppendLine(String.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(origin.U, origin.V))));
            builder.AppendLine(String.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(start.U, start.V))));
            builder.AppendLine(String.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(end.U, end.V))));
            builder.AppendLine("result = SketchArc.Create(origin, start, end)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the ellipse sketch script: its center, the directions of its axes and their
        /// radii. SketchEllipse.Create makes whole ellipses, so a part of one is written whole.
        /// </summary>
        private static string GenerateScriptForEllipse(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            var ellipse = tCurve.GetGeometry<IEllipse>();
            if (ellipse == null) {
                return null;
            }
            builder.AppendLine("# Sketch Ellipse");
            // Unlike the other curves, the center and axis directions are passed as the ellipse's
            // own values, with no projection onto the sketch plane.
            builder.AppendLine(String.Format("center = {0}", ScriptingHelper.GenerateCodeForParameter(ellipse.Origin)));
            builder.AppendLine(String.Format("majorDir = {0}", ScriptingHelper.GenerateCodeForParameter(ellipse.DirX)));
            builder.AppendLine(String.Format("minorDir = {0}", ScriptingHelper.GenerateCodeForParameter(ellipse.DirY)));
            // Both radii are written as length code, the major radius before the minor radius.
            builder.AppendLine(String.Format("result = SketchEllipse.Create(center, majorDir, minorDir, {0}, {1})\n",
                ScriptingHelper.GenerateCodeForLength(ellipse.MajorRadius), ScriptingHelper.GenerateCodeForLength(ellipse.MinorRadius)));
            return builder.ToString();
        }

        /// <summary>
        /// Generate the polygon sketch script: its origin and axes in the sketch plane, its inner
        /// radius and number of sides; a part of one with its start and end parameters.
        /// </summary>
        private static string GenerateScriptForPolygon(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            var polygon = tCurve.GetGeometry<IPolygon>();
            if (polygon == null) {
                return null;
            }
            ParamUV origin = sketchPlane.ProjectPoint(polygon.Origin).Param;
            // The axes are projected onto a plane through the world origin with the sketch
            // plane's axes, which gives their components in the sketch plane.
            var axesPlane = new global::OblaLio.Geometry.Plane(Point3D.Origin, sketchPlane.DirX, sketchPlane.DirY);
            // Each direction vector is turned into a point at the same coordinates, so projecting
            // it onto the plane through the origin gives its components along the sketch axes.
            ParamUV dirX = axesPlane.ProjectPoint(new Point3D(polygon.DirX.X, polygon.DirX.Y, polygon.DirX.Z)).Param;
            ParamUV dirY = axesPlane.ProjectPoint(new Point3D(polygon.DirY.X, polygon.DirY.Y, polygon.DirY.Z)).Param;
            builder.AppendLine("# Sketch Polygon");
            builder.AppendLine(String.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(origin.U, origin.V))));
            builder.AppendLine(String.Format("dirX = {0}", ScriptingHelper.GenerateCodeForParameter(global::OblaLio.Api.V23.Geometry.DirectionUV.Create(dirX.U, dirX.V))));
            builder.AppendLine(String.Format("dirY = {0}", ScriptingHelper.GenerateCodeForParameter(global::OblaLio.Api.V23.Geometry.DirectionUV.Create(dirY.U, dirY.V))));
            builder.AppendLine(String.Format("innerRadius = {0}", ScriptingHelper.GenerateCodeForLength(polygon.InnerRadius)));
            builder.AppendLine(String.Format("numSides = {0}", ScriptingHelper.GenerateCodeForParameter(polygon.NumSides)));
            // This uses the same whole-curve test as circles: a span of 2π within accuracy and
            // coincident ends.
            if (global::OblaLio.Geometry.Accuracy.EqualDoubles(tCurve.Interval.Span, 2 * Math.PI) && tCurve.StartPoint == tCurve.EndPoint) {
                builder.AppendLine("result = SketchPolygon.Create(origin, dirX, dirY, innerRadius, numSides)\n");
            } else {
                // A part of a polygon carries its start and end as parameters on the polygon's own
                // curve, set on an options object passed to Create.
                builder.AppendLine("options = SketchPolygonOptions()");
                // The trim points are projected onto the polygon itself, not onto the sketch
                // plane, so these parameters are positions along the polygon.
                builder.AppendLine(String.Format("options.StartParam = {0}", ScriptingHelper.GenerateCodeForParameter(polygon.ProjectPoint(tCurve.StartPoint).Param)));
                builder.AppendLine(String.Format("options.EndParam = {0}", ScriptingHelper.GenerateCodeForParameter(polygon.ProjectPoint(tCurve.EndPoint).Param)));
                builder.AppendLine("result = SketchPolygon.Create(origin, dirX, dirY, innerRadius, numSides, options)\n");
            }
            return builder.ToString();
        }

        private static string GenerateScriptForSpline(ITrimmedCurve tCurve, IPlane sketchPlane) {
            StringBuilder builder = new StringBuilder();
            // Only the concrete SplineCurve type is handled; any other spline gives null.
            var spline = tCurve.Curve as SplineCurve;
            if (spline == null) {
                return null;
            }
            builder.AppendLine("# Sketch Spline");
            builder.AppendLine("points = List[Point2D]()");
            // Each point of the spline is projected onto the sketch plane and added in order to a
            // typed List[Point2D] in the script.
            foreach (var item in spline.GetPoints()) {
                ParamUV pUV = sketchPlane.ProjectPoint(item).Param;
                builder.AppendLine(String.Format("points.Add({0})", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pUV.U, pUV.V))));
            }
            // The periodic flag from the spline's options tells the script whether the recreated
            // curve is closed.
            builder.AppendLine(String.Format("result = SketchNurbs.CreateFrom2DPoints({0}, points)\n", ScriptingHelper.GenerateCodeForParameter(spline.GetSplineOptions().Periodic)));
            return builder.ToString();
        }

        /// <summary>
        /// Generate the constraint with one selection script, such as vertical, horizontal and fixed constraints
        /// </summary>
        private static string GenerateConstraintForOneSelections(IEvaluation eval, ConstraintType type) {
            StringBuilder builder = new StringBuilder();
            // The header and the creation call come from two switches on the same type. A type
            // other than the three listed writes only the targetSel line.
            switch (type) {
                case ConstraintType.Horizontal:
                    builder.AppendLine("# Horizontal Constraint");
                    break;
                case ConstraintType.Vertical:
                    builder.AppendLine("# Vertical Constraint");
                    break;
                case ConstraintType.Fixed:
                    builder.AppendLine("# Fixed Constraint");
                    break;
            }
            // The single evaluation is wrapped in a one-item list because GenerateSelection takes
            // a list.
            builder.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval }));

            switch (type) {
                case ConstraintType.Horizontal:
                    builder.AppendLine("result = Constraint.CreateHorizontal(targetSel)\n");
                    break;
                case ConstraintType.Vertical:
                    builder.AppendLine("result = Constraint.CreateVertical(targetSel)\n");
                    break;
                case ConstraintType.Fixed:
                    builder.AppendLine("result = Constraint.CreateFixed(targetSel)\n");
                    break;
            }
            return builder.ToString();
        }


        /// <summary>
        /// Generate the constraint with three selections script, such as symmetric constraint
        /// </summary>
        public static string GenerateConstraintForThreeSelections(IEvaluation eval1, IEvaluation eval2, IEvaluation eval3, ConstraintType type) {
            StringBuilder builder = new StringBuilder();
            // Only Symmetric gets a header and a creation call; any other type writes just the two
            // selection lines.
            if (type == ConstraintType.Symmetric) builder.AppendLine("# Symmetric Constraint");
            builder.AppendLine("baseSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval1 }));
            // Both remaining evaluations go into one two-item selection, in the order they were
            // passed.
            builder.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval2, eval3 }));

            if (type == ConstraintType.Symmetric) builder.AppendLine("result = Constraint.CreateSymmetric(baseSel, targetSel)\n");
            return builder.ToString();
        }
        /// <summary>
        /// Generate the two selections script, such as concentric constraint, midpoint constraint and equal radius constraint 
        /// </summary>
        private static string GenerateConstraintForTwoSelections(IEvaluation eval1, IEvaluation eval2, ConstraintType type) {
            StringBuilder builder = new StringBuilder();
            // As with the one-selection case, a type outside the three listed writes only the
            // baseSel and targetSel lines.
            switch (type) {
                case ConstraintType.Concentric:
                    builder.AppendLine("# Concentric Constraint");
                    break;
                case ConstraintType.Midpoint:
                    builder.AppendLine("# Midpoint Constraint");
                    break;
                case ConstraintType.EqualRadius:
                    builder.AppendLine("# EqualRadius Constraint");
                    break;
            }
            // Each evaluation is selected on its own, with no pick point, so the whole entity is
            // selected.
            builder.AppendLine("baseSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval1 }));
            builder.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval2 }));

            switch (type) {
                case ConstraintType.Concentric:
                    builder.AppendLine("result = Constraint.CreateConcentric(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Midpoint:
                    builder.AppendLine("result = Constraint.CreateMidpoint(baseSel, targetSel)\n");
                    break;
                case ConstraintType.EqualRadius:
                    builder.AppendLine("result = Constraint.CreateEqualRadius(baseSel, targetSel)\n");
                    break;
            }
            return builder.ToString();
        }
        /// <summary>
        /// Generate the two selection points script, such as tangent constraint, perpendicular constraint, parallel constraint, coincident constraint, and so on.
        /// </summary>
        private static string GenerateConstraintForTwoSelectionPoints(IEvaluation eval1, IEvaluation eval2,
            Point3D? point1, Point3D? point2, ConstraintType type) {
            StringBuilder builder = new StringBuilder();
            switch (type) {
                case ConstraintType.EqualLength:
                    builder.AppendLine("# Equal Length Constraint");
                    break;
                case ConstraintType.Coincident:
                    builder.AppendLine("# Coincident Constraint");
                    break;
                case ConstraintType.Parallel:
                    builder.AppendLine("# Parallel Constraint");
                    break;
                case ConstraintType.Perpendicular:
                    builder.AppendLine("# Perpendicular Constraint");
                    break;
                case ConstraintType.Tangent:
                    builder.AppendLine("# Tangent Constraint");
                    break;
            }
            // Each side may become a point on the curve at its pick position, via WriteSelection.
            WriteSelection(eval1, point1, builder, "baseSel");
            WriteSelection(eval2, point2, builder, "targetSel");

            switch (type) {
                case ConstraintType.EqualLength:
                    builder.AppendLine("result = Constraint.CreateEqualLength(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Coincident:
                    builder.AppendLine("result = Constraint.CreateCoincident(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Parallel:
                    builder.AppendLine("result = Constraint.CreateParallel(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Perpendicular:
                    builder.AppendLine("result = Constraint.CreatePerpendicular(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Tangent:
                    builder.AppendLine("result = Constraint.CreateTangent(baseSel, targetSel)\n");
                    break;
            }
            return builder.ToString();
        }
        /// <summary>
        /// Generate the four selection points script, such as EqualDistance constraint
        /// </summary>
        private static string GenerateConstraintForFourSelectionPoints(IEvaluation eval1, IEvaluation eval2,
            IEvaluation eval3, IEvaluation eval4, Point3D? point1, Point3D? point2, Point3D? point3, Point3D? point4) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Equal Distance Constraint");
            // The first two selections become the base pair and the last two the target pair, in
            // the order CreateEqualDistance takes them.
            WriteSelection(eval1, point1, builder, "baseSel1");
            WriteSelection(eval2, point2, builder, "baseSel2");
            WriteSelection(eval3, point3, builder, "targetSel1");
            WriteSelection(eval4, point4, builder, "targetSel2");
            builder.AppendLine("result = Constraint.CreateEqualDistance(baseSel1, baseSel2, targetSel1, targetSel2)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the 1D pattern constraint script.
        /// </summary>
        private static string GenerateScriptFor1DPatternConstraint(List<IEvaluation> evaluations) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create 1D Pattern Constraint");
            // Every pattern member goes into one selection named dimTarget, which the create call
            // receives as a whole.
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Constraint.Create1DPattern(dimTarget)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the 2D pattern constraint script.
        /// </summary>
        private static string GenerateScriptFor2DPatternConstraint(List<IEvaluation> evaluations) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create 2D Pattern Constraint");
            // Same shape as the 1D script; only the header and the creation call differ.
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Constraint.Create2DPattern(dimTarget)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the polygon circular pattern constraint script.
        /// </summary>
        private static string GenerateScriptForPolygonCircularPatternConstraint(List<IEvaluation> evaluations) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create Polygon Circular Pattern Constraint");
            // For this variant the list ends with the pattern center appended by
            // DoGenerateScriptForConstraint.
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Constraint.CreatePolygonCircularPattern(dimTarget)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Generate the circular pattern constraint script.
        /// </summary>
        private static string GenerateScriptForCircularPatternConstraint(List<IEvaluation> evaluations) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create Circular Pattern Constraint");
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            // The plain circular pattern carries no separate center entry in its selection.
            builder.AppendLine("result = Constraint.CreateCircularPattern(dimTarget)\n");
            return builder.ToString();
        }

        /// <summary>
        /// Write the selection script, just point selection or curve and point selection.
        /// </summary>
        private static void WriteSelection(IEvaluation eval, Point3D? point, StringBuilder command, string name) {
            // With a pick point and a sketch curve, the point is projected onto the curve's
            // underlying geometry and that parameter is selected. Without a pick point, or for an
            // evaluation that is not a sketch curve, the plain evaluation is selected.
            if (point != null) {
                var sketchPointsForProjection = eval as ISketchCurve;
                if (sketchPointsForProjection != null) {
                    // The cast unwraps the nullable pick point, whose presence was checked just
                    // above.
                    var param = sketchPointsForProjection.TrimmedCurve.Curve.ProjectPoint((Point3D)point).Param;
                    command.AppendLine(name + " = " + ScriptingHelper.GenerateSelectionPoint(sketchPointsForProjection, param));
                    return;
                }
            }
            // This fallback also covers a non-null point whose evaluation is not a sketch curve;
            // the point is then ignored.
            command.AppendLine(name + " = " + ScriptingHelper.GenerateSelectionPoint(eval));
        }

        /// <summary>
        /// Generate script for diemension of length 
        /// </summary>
        /// <param name="evaluations">evaluations to get evaluation.</param>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="dimLinePosition">X,Y value of point of dim line</param>
        /// <param name="dimTextPosition">X,Y value of point of dim text position</param>
        /// <param name="value">length</param>
        /// <param name="withValue">true if need to get value</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForLengthDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition, Point3D dimTextPosition, double value, bool withValue,
            DimensionConstraintType dimensionConstraintType) {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create Length Dimension");
            // All evaluations form one target. The alignment is chosen from the constraint type,
            // and Aligned covers every type other than Horizontal and Vertical.
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            switch (dimensionConstraintType) {
                case DimensionConstraintType.Horizontal:
                    builder.AppendLine("alignment = DimensionAlignment.Horizontal");
                    break;
                case DimensionConstraintType.Vertical:
                    builder.AppendLine("alignment = DimensionAlignment.Vertical");
                    break;
                default:
                    builder.AppendLine("alignment = DimensionAlignment.Aligned");
                    break;
            }
            builder.AppendLine("result = Dimension.CreateLength(dimTarget, alignment)\n");
            return builder;
        }

        /// <summary>
        /// Generate script for diemension of radial
        /// </summary>
        /// <param name="evaluations">evaluations to get evaluation.</param>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="dimLinePosition">X,Y value of point of dim line</param>
        /// <param name="dimTextPosition">X,Y value of point of dim text position</param>
        /// <param name="value">radial</param>
        /// <param name="withValue">true if need to get value</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForRadialDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition, Point3D dimTextPosition, double value, bool withValue) {
            StringBuilder builder = new StringBuilder();
            // Writes the targets and the radial creation call only; no alignment, span or value
            // lines are written.
            builder.AppendLine("# Create Radial Dimension");
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Dimension.CreateRadial(dimTarget)\n");
            return builder;

        }

        /// <summary>
        /// Generate script for diemension of diameter
        /// </summary>
        /// <param name="evaluations">evaluations to get evaluation.</param>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="dimLinePosition">X,Y value of point of dim line</param>
        /// <param name="dimTextPosition">X,Y value of point of dim text position</param>
        /// <param name="value">diameter</param>
        /// <param name="withValue">true if need to get value</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForDiameterDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition, Point3D dimTextPosition, double value, bool withValue) {
            StringBuilder builder = new StringBuilder();
            // Same shape as the radial script, calling CreateDiameter instead.
            builder.AppendLine("# Create Diameter Dimension");
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Dimension.CreateDiameter(dimTarget)\n");
            return builder;

        }


        /// <summary>
        /// Generate script for diemension of arc length
        /// </summary>
        /// <param name="evaluations">evaluations to get evaluation.</param>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="dimLinePosition">X,Y value of point of dim line</param>
        /// <param name="dimTextPosition">X,Y value of point of dim text position</param>
        /// <param name="value">arc length</param>
        /// <param name="withValue">true if need to get value</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForArcLengthDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition, Point3D dimTextPosition, double value, bool withValue) {
            StringBuilder builder = new StringBuilder();
            // Same shape as the radial script, calling CreateArcLength instead.
            builder.AppendLine("# Create Arc Length Dimension");
            builder.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));
            builder.AppendLine("result = Dimension.CreateArcLength(dimTarget)\n");
            return builder;

        }
        /// <summary>
        /// Generate script for distance.
        /// </summary>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="evaluations1">start points of line.</param>
        /// <param name="evaluations2">end points of line.</param>
        /// <param name="pick1">X,Y value of start points</param>
        /// <param name="pick2">X,Y value of end points</param>
        /// <param name="dimensionConstraintType">type of dimension constraint type</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForDistanceDimension(
            IDatum selDatum, List<IEvaluation> evaluations1, List<IEvaluation> evaluations2,
            Point3D pick1, Point3D pick2, DimensionConstraintType dimensionConstraintType) {
            StringBuilder builder = new StringBuilder();

            // An empty list, or one starting with null, on either side returns an empty builder
            // before any text is written.
            if (evaluations1.FirstOrDefault() == null || evaluations2.FirstOrDefault() == null) {
                return builder;
            }
            builder.AppendLine("# Create Distance Dimension");
            // If the first evaluation has a curve proxy, its trimmed geometry is read both as a
            // circle and as an ellipse; whichever is not the actual geometry stays null.
            ICircle center1 = (evaluations1.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<ICircle>();
            IEllipse centerEllipse1 = (evaluations1.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<IEllipse>();

            // A pick at a circle's center, within length accuracy, means the dimension targets the
            // center. The target is then the segment's curve point at that origin, and if no such
            // point is found the whole script is discarded.
            if (center1 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(center1.Origin, pick1))) {
                var segment = evaluations1.First() as ISegment;
                var ptorigin = segment?.GetCurvePoint(center1.Origin);
                if (ptorigin != null) {
                    builder.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { ptorigin }));
                } else { return new StringBuilder(); }
            } else if (centerEllipse1 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(centerEllipse1.Origin, pick1))) {
                var segment = evaluations1.First() as ISegment;
                var ptorigin = segment?.GetCurvePoint(centerEllipse1.Origin);
                if (ptorigin != null) {
                    builder.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { ptorigin }));
                } else { return new StringBuilder(); }
            } else { builder.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(evaluations1)); }
            // The second target goes through the same center-point logic with pick2.
            ICircle center2 = (evaluations2.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<ICircle>();
            IEllipse centerEllipse2 = (evaluations2.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<IEllipse>();
            if (center2 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(center2.Origin, pick2))) {
                var segment = evaluations2.First() as ISegment;
                var ptorigin = segment?.GetCurvePoint(center2.Origin);
                if (ptorigin != null) {
                    builder.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { ptorigin }));
                } else { return new StringBuilder(); }
            } else if (centerEllipse2 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(centerEllipse2.Origin, pick2))) {
                var segment = evaluations2.First() as ISegment;
                var ptorigin = segment?.GetCurvePoint(centerEllipse2.Origin);
                if (ptorigin != null) {
                    builder.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { ptorigin }));
                } else { return new StringBuilder(); }
            }
            else { builder.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(evaluations2)); }
            // type drives both the alignment line and the chirality case computed below.
            ConstraintType type;
            switch (dimensionConstraintType) {
                case DimensionConstraintType.Horizontal:
                    builder.AppendLine("alignment = DimensionAlignment.Horizontal");
                    type = ConstraintType.Horizontal;
                    break;
                case DimensionConstraintType.Vertical:
                    builder.AppendLine("alignment = DimensionAlignment.Vertical");
                    type = ConstraintType.Vertical;
                    break;
                default:
                    builder.AppendLine("alignment = DimensionAlignment.Aligned");
                    // 0 is the enum's default value and is passed for an aligned distance.
                    type = 0;
                    break;
            }
            // The chirality case is computed from both selections with their pick points on the
            // datum, and it decides the span.
            ChiralityFlag selCase = DimensionCreationData.GetChiralityCase(new List<SketchSelection> {
                new SketchSelection(selDatum, evaluations1.First(), pick1),
                new SketchSelection(selDatum, evaluations2.First(), pick2)
    }, type);
            // The four length cases map one-to-one to the four DimensionSpan values written into
            // the script.
            switch (selCase) {
                case ChiralityFlag.LengthMinMin:
                    builder.AppendLine("span = DimensionSpan.MinMin");
                    break;
                case ChiralityFlag.LengthMinMax:
                    builder.AppendLine("span = DimensionSpan.MinMax");
                    break;
                case ChiralityFlag.LengthMaxMin:
                    builder.AppendLine("span = DimensionSpan.MaxMin");
                    break;
                case ChiralityFlag.LengthMaxMax:
                    builder.AppendLine("span = DimensionSpan.MaxMax");
                    break;
                // Any other case returns a new empty builder, discarding the header and target
                // lines already written.
                default:
                    return new StringBuilder();
            }

            builder.AppendLine("result = Dimension.CreateDistance(dimTarget1, dimTarget2, alignment, span)\n");
            return builder;
        }

        /// <summary>
        /// Generate script for diemension of angle
        /// </summary>
        /// <param name="selDatum">datum of curve.</param>
        /// <param name="evaluations1">selection of first line</param>
        /// <param name="evaluations2">selection of second line</param>
        /// <param name="dimension"> angle dimension</param>
        /// <returns>Script command text.</returns>
        private static StringBuilder GenerateScriptForAngleDimension(
            IDatum selDatum, List<IEvaluation> evaluations1, List<IEvaluation> evaluations2, OblaLio.IDimension dimension) {

            // The target lines are written before the checks below. Any failed check then returns
            // a new empty builder, so no partial text escapes.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("# Create Angle Dimension");
            builder.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(evaluations1));
            builder.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(evaluations2));
            var eval1 = evaluations1.FirstOrDefault();
            var eval2 = evaluations2.FirstOrDefault();
            // Both selections need a first evaluation to build the SketchSelections used for
            // direction senses.
            if (eval1 == null || eval2 == null) {
                return new StringBuilder();
            }
            // The start and end directions come from the dimension's calculated geometry, which
            // must be angular.
            var angularDimGeometry = dimension?.CalculateGeometry() as IAngularDimensionGeometry;
            if (angularDimGeometry == null) {
                return new StringBuilder();
            }
            // No pick points are given, so the direction senses depend only on the entities and
            // the dimension's directions.
            SketchSelection selection1 = new SketchSelection(selDatum, eval1, null);
            SketchSelection selection2 = new SketchSelection(selDatum, eval2, null);
            bool flipDirectionByFirst, flipDirectionBySecond;
            double angle;
            // A failed computation discards the script. The angle it outputs is not written into
            // the script.
            if (!AngleDimensionCreationData.ComputeDirectionSensesAndAngle(new List<SketchSelection> { selection1, selection2 }, angularDimGeometry.StartDirection, angularDimGeometry.EndDirection, out flipDirectionByFirst, out flipDirectionBySecond, out angle)) {
                return new StringBuilder();
            }
            // flipped is True when exactly one direction is reversed. Senses (true, false) give
            // True, while (true, true) or (false, false) give False.
            if (flipDirectionByFirst ^ flipDirectionBySecond) {
                builder.AppendLine("flipped = True");
            } else {
                builder.AppendLine("flipped = False");
            }
            builder.AppendLine("result = Dimension.CreateAngle(dimTarget1, dimTarget2, flipped)\n");
            return builder;
        }

        private static bool GenerateScriptForAngleFlip(IList<IEvaluation> evaluations1, IList<IEvaluation> evaluations2, OblaLio.IDimension dimension, StringBuilder command) {
            // Unlike GenerateScriptForAngleDimension, this writes into the caller's shared builder
            // and reports success with its return value.
            OblaLio.Argument.IsNotNull("Dimension cannot be null", dimension);
            // A non-angular dimension returns false before anything is appended.
            if (!(dimension is IAngularDimension)) {
                return false;
            }
            var eval1 = evaluations1.FirstOrDefault();
            var eval2 = evaluations2.FirstOrDefault();
            if (eval1 == null || eval2 == null) {
                return false;
            }
            var angularDimGeometry = dimension?.CalculateGeometry() as IAngularDimensionGeometry;
            if (angularDimGeometry == null) {
                return false;
            }
            // The datum is taken from the dimension's parent rather than from a caller argument.
            IDatum selDatum = dimension.Parent as IDatum;
            SketchSelection selection1 = new SketchSelection(selDatum, eval1, null);
            SketchSelection selection2 = new SketchSelection(selDatum, eval2, null);
            bool flipDirectionByFirst, flipDirectionBySecond;
            double angle;
            if (!AngleDimensionCreationData.ComputeDirectionSensesAndAngle(new List<SketchSelection> { selection1, selection2 }, angularDimGeometry.StartDirection, angularDimGeometry.EndDirection, out flipDirectionByFirst, out flipDirectionBySecond, out angle)) {
                return false;
            }
            // This uses the same exclusive-or rule as GenerateScriptForAngleDimension, so only one
            // reversed sense makes flipped True.
            if (flipDirectionByFirst ^ flipDirectionBySecond) {
                command.AppendLine("flipped = True");
            } else {
                command.AppendLine("flipped = False");
            }
            // true means a `flipped` line was appended for the CreateAngle call that
            // GenerateScriptForDimensionCreation writes.
            return true;
        }

        private static bool GenerateScriptForAlignment(OblaLio.IDimension dimension, StringBuilder command) {
            OblaLio.Argument.IsNotNull("Dimension is null", dimension);
            // Alignment applies only to length and two-pick linear dimensions. For others nothing
            // is written and false is returned.
            if (!(dimension is ILengthDimension) && !(dimension is ITwoPickLinearDimension)) {
                return false;
            }
            // Horizontal and Vertical keep their alignment; every other constraint type, Distance
            // included, is written as Aligned.
            switch (dimension.DimensionConstraintType) {
                case DimensionConstraintType.Horizontal:
                    command.AppendLine("alignment = DimensionAlignment.Horizontal");
                    break;
                case DimensionConstraintType.Vertical:
                    command.AppendLine("alignment = DimensionAlignment.Vertical");
                    break;
                default:
                    command.AppendLine("alignment = DimensionAlignment.Aligned");
                    break;
            }
            return true;
        }

        private static bool GenerateScriptForChirality(
            OblaLio.IDimension dimension, IList<IEvaluation> selection1, IList<IEvaluation> selection2,
            Point3D? pick1, Point3D? pick2, StringBuilder command) {
            OblaLio.Argument.IsNotNull("Dimension is null", dimension);
            // A span needs a two-pick linear dimension with both pick points; otherwise nothing is
            // written.
            if (!(dimension is ITwoPickLinearDimension) || pick1 == null || pick2 == null) {
                return false;
            }
            // The datum for the SketchSelections is the dimension's parent, just as in
            // GenerateScriptForAngleFlip.
            IDatum selDatum = dimension.Parent as IDatum;

            // Horizontal and Vertical map to the matching constraint types and Distance maps to 0.
            // Any other type returns false without writing a span.
            ConstraintType type;
            switch (dimension.DimensionConstraintType) {
                case DimensionConstraintType.Horizontal:
                    type = ConstraintType.Horizontal;
                    break;
                case DimensionConstraintType.Vertical:
                    type = ConstraintType.Vertical;
                    break;
                case DimensionConstraintType.Distance:
                    // 0, the enum's default value, stands for an aligned distance, matching the 0
                    // used in GenerateScriptForDistanceDimension.
                    type = 0;
                    break;
                default:
                    return false;
            }
            // The first evaluation of each selection is paired with its pick, and the resulting
            // case picks the span. A case outside the four length cases returns false.
            switch (DimensionCreationData.GetChiralityCase(new List<SketchSelection> {
                new SketchSelection(selDatum, selection1.First(), pick1),
                new SketchSelection(selDatum, selection2.First(), pick2)
        }, type)) {
                case ChiralityFlag.LengthMaxMax:
                    command.AppendLine("span = DimensionSpan.MaxMax");
                    break;
                case ChiralityFlag.LengthMinMin:
                    command.AppendLine("span = DimensionSpan.MinMin");
                    break;
                case ChiralityFlag.LengthMaxMin:
                    command.AppendLine("span = DimensionSpan.MaxMin");
                    break;
                case ChiralityFlag.LengthMinMax:
                    command.AppendLine("span = DimensionSpan.MinMax");
                    break;
                default:
                    return false;
            }
            return true;
        }

        private static bool GenerateScriptHeaderForDimension(OblaLio.IDimension dimension, StringBuilder command) {
            // The header depends only on the constraint type. An unrecognised type returns false,
            // which stops GenerateScriptForDimension before selections are written.
            switch (dimension.DimensionConstraintType) {
                case DimensionConstraintType.Angle:
                    command.AppendLine("# Create Angle Dimension");
                    break;
                case DimensionConstraintType.ArcLength:
                    command.AppendLine("# Create Arc Length Dimension");
                    break;
                case DimensionConstraintType.Diameter:
                    command.AppendLine("# Create Diameter Dimension");
                    break;
                case DimensionConstraintType.Distance:
                    command.AppendLine("# Create Distance Dimension");
                    break;
                case DimensionConstraintType.Length:
                    command.AppendLine("# Create Length Dimension");
                    break;
                case DimensionConstraintType.Vertical:
                case DimensionConstraintType.Horizontal:
                    // Horizontal and Vertical dimensions are headed as length dimensions when they
                    // are ILengthDimension, and as distance dimensions otherwise.
                    command.AppendLine(
                        (dimension is ILengthDimension) ? "# Create Length Dimension" : "# Create Distance Dimension");
                    break;
                case DimensionConstraintType.Radius:
                    command.AppendLine("# Create Radial Dimension");
                    break;
                default:
                    return false;
            }
            return true;
        }


        private static bool GetEvaluations(OblaLio.IDimension dimension, out IList<IEvaluation> evaluations, int selectionIdx = 0,
            bool allowPointSelection = false) {
            OblaLio.Argument.IsNotNull("Dimension cannot be null", dimension);
            // A dimension that is an occurrence resolves its items in its master's context and
            // maps them back to equivalent occurrences.
            IOccurrence occ = dimension as IOccurrence;
            evaluations = new List<IEvaluation>();
            // The item index must exist: selectionIdx 1 needs at least 2 items, otherwise false is
            // returned with an empty list.
            if (dimension.Items.Count < selectionIdx + 1) {
                return false;
            }
            // Determinants are the entities the dimension item depends on, taken in the
            // occurrence's master context or the dimension's own context.
            if (occ != null) {
                evaluations.AddRange(Occurrence.GetEquivalentOccurrences<IEvaluation>(occ, dimension.Items[selectionIdx].Determinants(occ.Master.Context)));
            } else {
                evaluations.AddRange(dimension.Items[selectionIdx].Determinants(dimension.Context));
            }
            // In point-selection mode the list is reduced to at most one evaluation, so a
            // dimension anchored at a point selects that point rather than the whole curve.
            if (allowPointSelection) {
                var tempEvaluations = new List<IEvaluation>(evaluations);
                evaluations.Clear();
                // The parent curve is the first member itself when it is a sketch curve, or
                // otherwise that member's parent.
                ISketchCurve parentCurve = tempEvaluations.GetFirstMember() as ISketchCurve ??
                                           tempEvaluations.GetFirstMember().Parent as ISketchCurve;
                // The derived object tells whether the item resolves to a point; only a
                // PointGeometryCurve takes the point branch.
                var proxy = dimension.Items[selectionIdx].DerivedObject(dimension.Context, true) as PointGeometryCurve;
                if (proxy != null) {
                    // The point on the parent curve at the derived point's origin is preferred. A
                    // datum point is kept as-is when no curve point is found.
                    var point = parentCurve?.GetCurvePoint(proxy.Origin);
                    if (point != null) {
                        evaluations.Add(point);
                    } else if (tempEvaluations.GetFirstMember() is IDatumPoint) {
                        evaluations.Add(tempEvaluations.GetFirstMember());
                    }
                } else if (tempEvaluations.FirstOrDefault() != null) {
                    evaluations.Add(tempEvaluations.FirstOrDefault());
                }
            }
            // Success means at least one evaluation is left for the selection script.
            return !evaluations.IsEmpty();
        }

        private static bool GenerateScriptForDimensionSelections(OblaLio.IDimension dimension, StringBuilder command, out IList<IEvaluation> selections1, out IList<IEvaluation> selections2) {
            selections1 = new List<IEvaluation>();
            selections2 = new List<IEvaluation>();
            // The selection variable names written here (dimTarget, or dimTarget1 and dimTarget2)
            // are the ones the creation call expects for the same constraint type.
            switch (dimension.DimensionConstraintType) {
                case DimensionConstraintType.Angle:
                    // Angles need two item sets, at indexes 0 and 1, each selected whole, followed
                    // by the flip line.
                    if (GetEvaluations(dimension, out selections1) && GetEvaluations(dimension, out selections2, 1)) {
                        command.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(selections1));
                        command.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(selections2));
                        // The flip line is written into the same builder, so it lands between the
                        // targets and the creation call.
                        GenerateScriptForAngleFlip(selections1, selections2, dimension, command);
                        return true;
                    }
                    return false;
                case DimensionConstraintType.Vertical:
                case DimensionConstraintType.Horizontal:
                    // A length dimension along Horizontal or Vertical has one target; other
                    // dimensions of these types take two point-capable targets, as distances do.
                    if (dimension is ILengthDimension) {
                        if (GetEvaluations(dimension, out selections1, 0)) {
                            command.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(selections1));
                        }
                    } else if (GetEvaluations(dimension, out selections1, 0, true) &&
                               GetEvaluations(dimension, out selections2, 1, true)) {
                        command.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(selections1));
                        command.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(selections2));
                    } else {
                        return false;
                    }
                    break;
                case DimensionConstraintType.Distance:
                    // Distances take both items in point-selection mode, so a pick at a curve's
                    // point becomes that point.
                    if (GetEvaluations(dimension, out selections1, 0, true) && GetEvaluations(dimension, out selections2, 1, true)) {
                        command.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(selections1));
                        command.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(selections2));
                    } else {
                        return false;
                    }
                    break;
                case DimensionConstraintType.ArcLength:
                case DimensionConstraintType.Diameter:
                case DimensionConstraintType.Length:
                case DimensionConstraintType.Radius:
                    // Single-target types use item 0 with all its determinants as one selection.
                    if (GetEvaluations(dimension, out selections1)) {
                        command.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(selections1));
                    }
                    break;
                // Unknown and any unlisted type fail here, and GenerateScriptForDimension stops
                // after the header.
                case DimensionConstraintType.Unknown:
                default:
                    return false;
            }
            return true;
        }

        private static bool GenerateScriptForDimensionCreation(OblaLio.IDimension dimension, StringBuilder command) {
            // The creation call names the variables written by the earlier stages: dimTarget or
            // dimTarget1 and dimTarget2, plus alignment, span or flipped.
            switch (dimension.DimensionConstraintType) {
                case DimensionConstraintType.Length:
                    command.AppendLine("result = Dimension.CreateLength(dimTarget, alignment)\n");
                    break;
                case DimensionConstraintType.Vertical:
                case DimensionConstraintType.Horizontal:
                    // Uses the same ILengthDimension test as the header and selection stages, so
                    // all three stages agree on length versus distance.
                    command.AppendLine(((dimension is ILengthDimension)
                        ? "result = Dimension.CreateLength(dimTarget, alignment)\n"
                        : "result = Dimension.CreateDistance(dimTarget1, dimTarget2, alignment, span)\n"));
                    break;
                case DimensionConstraintType.Angle:
                    command.AppendLine("result = Dimension.CreateAngle(dimTarget1, dimTarget2, flipped)\n");
                    break;
                case DimensionConstraintType.ArcLength:
                    command.AppendLine("result = Dimension.CreateArcLength(dimTarget)\n");
                    break;
                case DimensionConstraintType.Radius:
                    command.AppendLine("result = Dimension.CreateRadial(dimTarget)\n");
                    break;
                case DimensionConstraintType.Diameter:
                    command.AppendLine("result = Dimension.CreateDiameter(dimTarget)\n");
                    break;
                case DimensionConstraintType.Distance:
                    command.AppendLine("result = Dimension.CreateDistance(dimTarget1, dimTarget2, alignment, span)\n");
                    break;
                case DimensionConstraintType.Unknown:
                default:
                    return false;
            }
            return true;
        }

        private static bool GenerateScriptForDimensionNameAndExpression(OblaLio.IDimension dimension, StringBuilder command) {
            OblaLio.Argument.IsNotNull("Dimension cannot be null", dimension);
            // Label and expression are written between double quotes, and the extra "\n" leaves a
            // blank line after each assignment.
            command.AppendLine("name = \"" + dimension.Label + "\"\n");
            command.AppendLine("expression = \"" + dimension.Expression + "\"\n");
            return true;
        }

        /// <summary>
        /// Generate the script for dimension.
        /// </summary>
        private static StringBuilder GenerateScriptForDimension(OblaLio.IDimension dimension, Point3D? pick1, Point3D? pick2) {
            StringBuilder command = new StringBuilder();
            // If the header or the selection stage fails, the builder returns as it is, which may
            // hold only the header line.
            if (!GenerateScriptHeaderForDimension(dimension, command) ||
                !GenerateScriptForDimensionSelections(dimension, command,
                out IList<IEvaluation> selections1, out IList<IEvaluation> selections2)) {
                return command;
            }
            // The alignment, span and creation stages each append independently and their return
            // values are not checked. For a horizontal two-point distance the output is header,
            // dimTarget1 and dimTarget2, the alignment line, the span line, and then
            // CreateDistance.
            GenerateScriptForAlignment(dimension, command);
            GenerateScriptForChirality(dimension, selections1, selections2, pick1, pick2, command);
            // The creation call goes last because it uses the variables every earlier stage wrote.
            GenerateScriptForDimensionCreation(dimension, command);
            return command;
        }
    }
}
