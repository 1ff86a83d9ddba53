/*
 * Records a split-face-by-edge-point command as a script. GeneratePreScript writes the selection
 * line for the faces, resolves the split type, and writes one 'point' line for each splitter it
 * can place, current first and stored after it, keeping the text and type in fields.
 * GenerateScript must follow: it writes the SplitFaceOptions block, those stored lines, and a
 * SplitFace.Execute call whose FaceSplitType comes from the stored type. Points on edges and faces
 * are expressed as fractions of the entity's parameter range rather than as raw parameters.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Globalization;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    using OblaLio.Collections;

    /// <summary>
    /// Generates the script for Split face by single edge point command.
    /// </summary>
    public class SplitFaceByEdgePointScriptGenerator : ScriptGenerator<SplitFacesByEdgePointsCommandInitializer>
    {
        private string _selectionString = null;
        private string _pointString = null;

        /// <summary>
        /// Set by the pre script and read by GenerateScript to choose the FaceSplitType in the
        /// Execute call.
        /// </summary>
        private SplitterType _splitType;
        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            _selectionString = string.Format(CultureInfo.InvariantCulture, "selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.NomFaces));

            StringBuilder str = new StringBuilder();
            _splitType = SplitterHelper.GetExternalInfillType(initializer.SplitterType);

            // The current splitter goes first and the stored splitters follow in their stored
            // order; each one writes its own point line.
            IList<FaceSplitter> splitterList = ListHelper.List<FaceSplitter>(initializer.CurrentSplitter);
            if (initializer.StoredSplitters != null)
            {
                foreach (FaceSplitter item in initializer.StoredSplitters)
                {
                    splitterList.Add(item);
                }
            }
            foreach (FaceSplitter item in splitterList)
            {
                ISelectionPoint sp = item.SelectionPoint;
                // The recorded selection point is reused only when it refers to the splitter's own
                // target; otherwise a new one is built on the target with no parameters.
                if (sp == null || sp.Target == null || !item.Target.Equals(sp.Target))
                {
                    sp = new SelectionPoint(item.Target, null);
                }
                if (!item.Point.HasValue)
                {
                    // Without a picked point the script evaluates the selection with no proportion
                    // argument.
                    str.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion().Point",
                    ScriptingHelper.GenerateSelection(ListHelper.List(sp))));
                    continue;
                }
                else
                {
                    INominalEdge edge = item.Target as INominalEdge;
                    if (edge != null)
                    {
                        // The edge parameter is mapped to 0..1 over the edge interval. Example:
                        // interval start 2, span 4 and projected parameter 3 give (3 - 2) / 4 =
                        // 0.25.
                        double param1 = edge.ModelerEdge.Curve.ProjectPoint(item.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                        param1 = param1 / edge.ModelerEdge.Interval.Span;
                        str.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}).Point",
                        ScriptingHelper.GenerateSelection(ListHelper.List(sp)), param1));
                        continue;
                    }
                    else
                    {
                        // If the target is neither an edge nor a face, this splitter adds no point
                        // line.
                        INominalFace nominalFace = item.Target as INominalFace;
                        if (nominalFace != null)
                        {
                            // U and V are normalised separately over the face's UV box. Example:
                            // IntervalU starting at 0 with span 10 and a projected U of 2.5 give
                            // 0.25.
                            double param2 = nominalFace.ModelerFace.ProjectPoint(item.Point.Value).Param.U - nominalFace.ModelerFace.BoxUV.IntervalU.Start;
                            param2 = param2 / nominalFace.ModelerFace.BoxUV.IntervalU.Span;

                            double param3 = nominalFace.ModelerFace.ProjectPoint(item.Point.Value).Param.V - nominalFace.ModelerFace.BoxUV.IntervalV.Start;
                            param3 = param3 / nominalFace.ModelerFace.BoxUV.IntervalV.Span;

                            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}, {2}).Point",
                                ScriptingHelper.GenerateSelection(ListHelper.List(sp)), param2, param3));
                            continue;
                        }
                    }
                }
            }
            // Every splitter assigns the same name, so in the generated script the point from the
            // last line is the one Execute receives.
            _pointString = str.ToString();
        }

        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            bool generateSplitFaceOptions = true;
            StringBuilder str = new StringBuilder();
            str.AppendLine("options = SplitFaceOptions()");
            if (initializer.MakeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                // The bool is formatted directly; its ToString gives True or False, which are
                // Python literals.
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.MakeCurves = {0}",
                    initializer.MakeCurves));
                generateSplitFaceOptions = true;
            }
            str.AppendLine(_selectionString);
            str.Append(_pointString);

            OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;

            // When command info exists, its name is passed as the last Execute argument.
            string commandInfoOutput = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            // Only Default and OneEdgePerpendicular produce an Execute line; for other split types
            // the script ends after the point lines.
            if (_splitType == SplitterType.Default)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitFace.Execute(selection, point, FaceSplitType.UV{0}{1})",
                    (generateSplitFaceOptions) ? ", options" : string.Empty,
                    commandInfoOutput));
            }
            if (_splitType == SplitterType.OneEdgePerpendicular)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitFace.Execute(selection, point, FaceSplitType.Perpendicular{0}{1})",
                    (generateSplitFaceOptions) ? ", options" : string.Empty,
                    commandInfoOutput));
            }
            return str.ToString();
        }
    }
}
