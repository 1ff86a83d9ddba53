/*
 * Turns recorded split-face and split-edge commands into script text, with one generator class per
 * command initializer. GeneratePreScript runs first and stores the selection and point assignment
 * lines. GenerateScript then writes an options line, those stored lines and a final SplitFace or
 * SplitEdge call chosen by the splitter or dimension type. Points on edges and faces are written
 * as proportions of the parameter range, formatted with the invariant culture. The stored state
 * sits in instance fields, so one instance must receive both calls in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using SplitterType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.SplitterType;
    #region Split Face By Edge Point
    /// <summary>
    /// Writes SplitFace.ByParametric scripts in which each splitter contributes a point assignment
    /// evaluated against its picked edge, face or edge point.
    /// </summary>
    public class SplitFaceByEdgePointScriptGenerator :
        ScriptGenerator<SplitFacesByEdgePointsCommandInitializer>
    {
        /// <summary>
        /// Selection assignment line built in GeneratePreScript and written unchanged by
        /// GenerateScript.
        /// </summary>
        private string _selectionString;
        /// <summary>
        /// Point assignment lines concatenated from every splitter, each already ending in a
        /// newline.
        /// </summary>
        private string _pointString;
        /// <summary>
        /// Split type as mapped through SplitterHelper; GenerateScript emits a call only for UV and
        /// OneEdgePerpendicular.
        /// </summary>
        private SplitterType _splitType;

        public override void GeneratePreScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            _selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces));
            var sb = new System.Text.StringBuilder();
            _splitType = SplitterHelper.GetExternalInfillType(initializer.SplitterType);

            // The current splitter comes first, followed by the stored splitters in their stored
            // order; a null StoredSplitters leaves just the current one.
            IList<FaceSplitter> splitters = ListHelper.List(initializer.CurrentSplitter);
            if (initializer.StoredSplitters != null)
            {
                foreach (var splitter in initializer.StoredSplitters)
                {
                    splitters.Add(splitter);
                }
            }

            foreach (FaceSplitter splitter in splitters)
            {
                ISelectionPoint pick = splitter.SelectionPoint;
                // Falls back to a selection point built from the splitter's target when there is
                // no pick or the pick refers to a different object, so the generated selection
                // names the splitter's own target.
                if (pick == null || pick.Target == null || !splitter.Target.Equals(pick.Target))
                {
                    pick = new UserInterface.SelectionPoint(splitter.Target);
                }

                // Without a stored point the script evaluates the default proportion of the picked
                // item instead of a computed one.
                if (!splitter.Point.HasValue)
                {
                    sb.AppendLine(string.Format("point = {0}.Items[0].EvalProportion().Point", ScriptingHelper.GenerateSelection(ListHelper.List(pick))));
                    continue;
                }

                INominalEdge edge = splitter.Target as INominalEdge;
                if (edge != null)
                {
                    // The projected parameter is normalised into the edge interval: for an
                    // interval from 2 to 6 and a projected parameter of 3, the proportion is (3 -
                    // 2) / 4 = 0.25.
                    double param = edge.ModelerEdge.ProjectPoint(splitter.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                    param /= edge.ModelerEdge.Interval.Span;
                    // Invariant culture keeps the decimal separator a point whatever the machine
                    // locale, so the number reads correctly in the script.
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(ListHelper.List(pick)), param));
                    continue;
                }

                INominalFace nFace = splitter.Target as INominalFace;
                if (nFace != null)
                {
                    // U and V are normalised separately against the face's UV box in the same way
                    // as the edge parameter, projecting the point once for each coordinate.
                    double u = nFace.ModelerFace.ProjectPoint(splitter.Point.Value).Param.U - nFace.ModelerFace.BoxUV.IntervalU.Start;
                    u /= nFace.ModelerFace.BoxUV.IntervalU.Span;
                    double v = nFace.ModelerFace.ProjectPoint(splitter.Point.Value).Param.V - nFace.ModelerFace.BoxUV.IntervalV.Start;
                    v /= nFace.ModelerFace.BoxUV.IntervalV.Span;
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}, {2}).Point", ScriptingHelper.GenerateSelection(ListHelper.List(pick)), u, v));
                }

                // Edge point targets are written by their position; this check still runs after
                // the face branch, because that branch has no continue.
                if (splitter.Target is IEdgePoint)
                {
                    sb.AppendLine(string.Format("point = {0}.Items[0].Position", ScriptingHelper.GenerateSelection(ListHelper.List(pick))));
                }
            }

            // Each splitter appended its own assignment to point, so in the generated script later
            // lines reassign it and the SplitFace call uses the last one.
            _pointString = sb.ToString();

        }

        /// <summary>
        /// Relies on GeneratePreScript having already run on this instance, because it writes the
        /// selection and point lines stored there.
        /// </summary>
        public override string GenerateScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            bool useOptions = true;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("options = SplitFaceOptions()");
            // MakeCurves is written when it is set or when verbose recording asks for every
            // option; a bool formats as True or False.
            if (initializer.MakeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                sb.AppendLine(string.Format("options.MakeCurves = {0}", initializer.MakeCurves));
                useOptions = true;
            }

            sb.AppendLine(_selectionString);
            sb.Append(_pointString);

            ICommandInfo convertFlowInfo = initializer.CommandInfo;
            // The command info name, when present, becomes a trailing argument preceded by a
            // comma; otherwise nothing is appended.
            string convertFlowName = convertFlowInfo == null ? string.Empty : ", " + convertFlowInfo.Name;

            // Split types other than UV and OneEdgePerpendicular add no SplitFace call, which
            // leaves only the setup lines.
            if (_splitType == SplitterType.UV)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByParametric(selection, point, FaceSplitType.UV{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }
            if (_splitType == SplitterType.OneEdgePerpendicular)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByParametric(selection, point, FaceSplitType.Perpendicular{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }

            return sb.ToString();
        }
    }

    #endregion

    #region Split Faces Script Generator

    /// <summary>
    /// Handles parametric, two-point and cutter face splits, naming the script variables in
    /// GeneratePreScript to match the call that GenerateScript emits.
    /// </summary>
    public class SplitFaceScriptGenerator
        : ScriptGenerator<SplitFacesCommandInitializer>
    {
        private string _selectionString;
        private string _pointString;
        private SplitterType _splitType;

        public override void GeneratePreScript(SplitFacesCommandInitializer initializer)
        {
            _selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces));
            var sb = new System.Text.StringBuilder();
            _splitType = SplitterHelper.GetExternalInfillType(initializer.SplitterType);

            // The current splitter comes first, then any stored splitters in order.
            IList<FaceSplitter> splitters = new List<FaceSplitter>();
            splitters.Add(initializer.CurrentSplitter);
            if (initializer.StoredSplitters != null)
            {
                foreach (var splitter in initializer.StoredSplitters)
                {
                    splitters.Add(splitter);
                }
            }

            // Counts splitters handled by the two-splitter branch, so the first becomes startPoint
            // and the second endPoint.
            int iSp = 0; //Index Splitter


            foreach (FaceSplitter splitter in splitters)
            {
                ISelectionPoint pick = splitter.SelectionPoint;
                if (pick == null || pick.Target == null || !splitter.Target.Equals(pick.Target))
                {
                    pick = new UserInterface.SelectionPoint(splitter.Target);
                }

                // For face-or-curve splits each splitter's target becomes a cutter selection; with
                // several splitters, later lines reassign cutter.
                if (_splitType == SplitterType.FaceOrCurves)
                {
                    IList<IEvaluation> curves = new List<IEvaluation>();
                    curves.Add(splitter.Target);
                    sb.AppendLine(string.Format("cutter = {0}", ScriptingHelper.GenerateSelection(curves)));
                }

                else if (splitters.Count == 2)
                {
                    // Exactly two splitters are treated as the two ends of the split unless the
                    // type is FaceOrCurves, and the running index picks the variable name.
                    string startBoolName = (iSp == 0) ? "startPoint" : "endPoint";

                    INominalEdge edge = splitter.Target as INominalEdge;
                    // An edge without a stored point uses the default proportion, while an edge
                    // with a point uses the projected parameter normalised into the edge interval.
                    if (edge != null && !splitter.Point.HasValue)
                    {
                        sb.AppendLine(string.Format("{0} = {1}.Items[0].EvalProportion().Point", startBoolName, ScriptingHelper.GenerateSelection(ListHelper.List(pick))));
                    }
                    else if (edge != null)
                    {
                        double param = edge.ModelerEdge.ProjectPoint(splitter.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                        param /= edge.ModelerEdge.Interval.Span;
                        sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}.Items[0].EvalProportion({2}).Point", startBoolName, ScriptingHelper.GenerateSelection(ListHelper.List(pick)), param));
                    }

                    else if (splitter.Target is IEdgePoint)
                    {
                        // Edge point targets are written by their position under the start or end
                        // name.
                        sb.AppendLine(string.Format("{0} = {1}.Items[0].Position", startBoolName, ScriptingHelper.GenerateSelection(ListHelper.List(pick))));
                    }
                    else
                    {
                        INominalFace nFace = splitter.Target as INominalFace;
                        // A face with a point is written as normalised U and V proportions; a face
                        // without a point adds no line.
                        if (nFace != null && splitter.Point != null)
                        {
                            double u = nFace.ModelerFace.ProjectPoint(splitter.Point.Value).Param.U - nFace.ModelerFace.BoxUV.IntervalU.Start;
                            u /= nFace.ModelerFace.BoxUV.IntervalU.Span;
                            double v = nFace.ModelerFace.ProjectPoint(splitter.Point.Value).Param.V - nFace.ModelerFace.BoxUV.IntervalV.Start;
                            v /= nFace.ModelerFace.BoxUV.IntervalV.Span;
                            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}.Items[0].EvalProportion({2}, {3}).Point", startBoolName, ScriptingHelper.GenerateSelection(ListHelper.List(pick)), u, v));
                        }
                    }
                    // Incremented only in this branch, so the index tracks the position among the
                    // two end points.
                    iSp += 1;
                }
                else
                {
                    // With any other splitter count, an edge target with a point becomes a
                    // proportion and an edge point target is written by its Point; other targets
                    // add no line.
                    if (splitter.Point != null)
                    {
                        INominalEdge edge = splitter.Target as INominalEdge;
                        if (edge != null)
                        {
                            double param = edge.ModelerEdge.ProjectPoint(splitter.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                            param /= edge.ModelerEdge.Interval.Span;
                            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(ListHelper.List(pick)), param));
                        }
                    }

                    if (splitter.Target is IEdgePoint)
                    {
                        // Wraps the edge point in a one-item collection so it can be passed to
                        // GenerateSelection.
                        sb.AppendLine(string.Format("point = {0}.Point", ScriptingHelper.GenerateSelection((new Collection<IEvaluation> { splitter.Target as IEdgePoint }))));
                    }

                }


            }

            _pointString = sb.ToString();
        }

        public override string GenerateScript(SplitFacesCommandInitializer initializer)
        {
            bool useOptions = true;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("options = SplitFaceOptions()");
            if (initializer.MakeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                sb.AppendLine(string.Format("options.MakeCurves = {0}", initializer.MakeCurves));
                useOptions = true;
            }

            sb.AppendLine(_selectionString);
            sb.Append(_pointString);

            ICommandInfo convertFlowInfo = initializer.CommandInfo;
            string convertFlowName = convertFlowInfo == null ? string.Empty : ", " + convertFlowInfo.Name;

            // The checks match the variable names written in GeneratePreScript: point for UV and
            // perpendicular splits, startPoint and endPoint for TwoEdge, and cutter for
            // FaceOrCurves.
            if (_splitType == SplitterType.UV)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByParametric(selection, point, FaceSplitType.UV{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }
            if (_splitType == SplitterType.OneEdgePerpendicular)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByParametric(selection, point, FaceSplitType.Perpendicular{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }
            if (_splitType == SplitterType.TwoEdge)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByTwoPoints(selection, startPoint, endPoint{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }
            if (_splitType == SplitterType.FaceOrCurves)
            {
                sb.AppendLine(string.Format("result = SplitFace.ByCutter(selection, cutter{0}{1})", useOptions ? ", options" : string.Empty, convertFlowName));
            }

            return sb.ToString();
        }
    }

    #endregion

    #region Split Edge

    /// <summary>
    /// Builds SplitEdge scripts by count, proportion, length or picked point, accumulating text in
    /// one builder shared by both calls.
    /// </summary>
    public class SplitSegmentScriptGenerator : ScriptGenerator<SplitSegmentCommandInitializer>
    {

        /// <summary>
        /// Holds the pre-script lines until GenerateScript appends the call, returns the text and
        /// replaces the builder, so each command must pass through GeneratePreScript and then
        /// GenerateScript.
        /// </summary>
        System.Text.StringBuilder command = new System.Text.StringBuilder();

        public override void GeneratePreScript(SplitSegmentCommandInitializer initializer)
        {
            // Count, Percent and Length splits select the whole segments; any other dimension type
            // records a selection point on the picked segment at the picked parameter.
            if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Count ||
                initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Percent ||
                initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
            {
                command.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Segments));
                // Percent and Length also write a referencePoint from the anchor point, which
                // ByProportion and ByLength take as an argument; Count needs none.
                if (initializer.dimensionInfo.Value.type != SplitEdgeDimensionType.Count)
                {
                    command.AppendFormat("referencePoint = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.anchorPoint));
                    return;
                }
            }
            else
            {
                command.AppendFormat("selPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(initializer.selSegment, new double?[] { initializer.selParam }));
            }
        }
        public override string GenerateScript(SplitSegmentCommandInitializer initializer)
        {
            // Without a dimension value the split is made at the selection point written by
            // GeneratePreScript.
            if (!initializer.dimensionInfo.Value.hasValue)
            {
                command.AppendFormat("result = SplitEdge.ByPoint(selPoint)\n");
            }
            else
            {
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Percent)
                {
                    command.AppendFormat("result = SplitEdge.ByProportion(selection, referencePoint, {0})\n", ScriptingHelper.GenerateCodeForPercent(initializer.dimensionInfo.Value.value));
                }
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
                {
                    command.AppendFormat("result = SplitEdge.ByLength(selection, referencePoint, {0})\n", ScriptingHelper.GenerateCodeForLength(initializer.dimensionInfo.Value.value));
                }
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Count)
                {
                    // The count value is written with default formatting, without a
                    // ScriptingHelper conversion.
                    command.AppendFormat("result = SplitEdge.ByCount(selection, {0})\n", initializer.dimensionInfo.Value.value);
                }
            }

            String returnString = command.ToString();
            // Replacing the builder clears the accumulated text, so the next command starts from
            // an empty script.
            command = new System.Text.StringBuilder();

            return returnString;
        }
    }

    #endregion

}
