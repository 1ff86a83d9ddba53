/*
 * Records a split-face command as a script for four split types. GeneratePreScript writes the face
 * selection and resolves the split type. For each splitter it then either collects the target into
 * a cutter list or writes point lines. The text and the type are kept in fields that
 * GenerateScript, which must run afterwards, replays before the matching SplitFace.Execute call.
 * With exactly two splitters the points are named startPoint and endPoint for the two-edge form;
 * otherwise edge splitters write 'point' lines for the UV and perpendicular forms.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using System;
    using System.Globalization;
    using System.Text;

    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using global::OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    using System.Collections.Generic;
    using SplitterType = OblaLio.Api.V17.Scripting.Commands.CommandOptions.SplitterType;
    using OblaLio.Collections;
    using System.Linq;
    using OblaLio.Commands.Script;

    /// <summary>
    /// The three fields carry state from GeneratePreScript to GenerateScript, so calls for two
    /// commands must not interleave.
    /// </summary>
    public class SplitFaceScriptGenerator : ScriptGenerator<SplitFacesCommandInitializer>
    {
        private string _selectionString = null;
        private string _pointString = null;
        private SplitterType _splitType;

        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(SplitFacesCommandInitializer initializer)
        {
            _selectionString = string.Format(CultureInfo.InvariantCulture, "selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.NomFaces));

            StringBuilder str = new StringBuilder();
            _splitType = SplitterHelper.GetExternalInfillType(initializer.SplitterType);
           
            // The current splitter is always first, which makes it startPoint in the two-splitter
            // case; stored splitters follow in their order.
            IList<FaceSplitter> splitterList = new List<FaceSplitter>();
            splitterList.Add(initializer.CurrentSplitter);
            if (initializer.StoredSplitters != null)
            {
                foreach (FaceSplitter item in initializer.StoredSplitters)
                {
                    splitterList.Add(item);
                }
            }
            int index = 0;
            IList<IEvaluation> cutter = new List<IEvaluation>();
            foreach (FaceSplitter item in splitterList)
            {               

                ISelectionPoint sp = item.SelectionPoint;
                // A stored selection point that names another entity is replaced by a fresh one on
                // the splitter's target.
                if (sp == null || sp.Target == null || !item.Target.Equals(sp.Target))
                {                 
                        sp = new SelectionPoint(item.Target, null);
                }

                // Every splitter's target is collected into "cutter", which is written once after
                // the loop.
                if (_splitType == SplitterType.FaceOrCurves)
                {
                    cutter.Add(item.Target);
                }
                else
                {                   
                        // Exactly two splitters, current included, write startPoint and endPoint,
                        // which only the TwoEdge call uses; any other count writes 'point' lines.
                        if (splitterList.Count == 2)
                        {                        
                            // index rises once per splitter in this branch, so the first splitter
                            // becomes startPoint and the second endPoint.
                            string variableName = index == 0 ? "startPoint" : "endPoint";
                            INominalEdge edge = item.Target as INominalEdge;
                            if (edge != null)
                            {
                                // An edge splitter here must carry a Point value. The parameter
                                // becomes a fraction of the edge interval: start 1, span 2 and
                                // projected parameter 2 give 0.5.
                                double param1 = edge.ModelerEdge.Curve.ProjectPoint(item.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                                param1 = param1 / edge.ModelerEdge.Interval.Span;
                                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}.Items[0].EvalProportion({2}).Point",
                                       variableName, ScriptingHelper.GenerateSelection(ListHelper.List(sp)), param1));
                            }
                            else if (item.Target is IEdgePoint)
                            {
                                // An edge point target is written by its position and needs no
                                // proportion.
                                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}.Items[0].Position",
                                       variableName, ScriptingHelper.GenerateSelection(ListHelper.List(sp))));
                            }
                            else
                            {
                                INominalFace nominalFace = item.Target as INominalFace;
                                if (nominalFace != null)
                                {
                                    // A face splitter without a point writes no line for its
                                    // variable.
                                    if (item.Point.HasValue)
                                    {
                                        // U and V are each normalised over the face's UV box; for
                                        // example IntervalV start 0, span 4 and projected V 1 give
                                        // 0.25.
                                        double param2 = nominalFace.ModelerFace.ProjectPoint(item.Point.Value).Param.U - nominalFace.ModelerFace.BoxUV.IntervalU.Start;
                                        param2 = param2 / nominalFace.ModelerFace.BoxUV.IntervalU.Span;

                                        double param3 = nominalFace.ModelerFace.ProjectPoint(item.Point.Value).Param.V - nominalFace.ModelerFace.BoxUV.IntervalV.Start;
                                        param3 = param3 / nominalFace.ModelerFace.BoxUV.IntervalV.Span;

                                        str.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}.Items[0].EvalProportion({2}, {3}).Point", variableName,
                                        ScriptingHelper.GenerateSelection(ListHelper.List(sp)), param2, param3));

                                    }

                                }
                            }
                            index += 1;
                        }                   
                        else
                        {
                            // With any count other than two, only edge targets write a line, and
                            // each one rebinds 'point', so the script passes the last one.
                            INominalEdge edge = item.Target as INominalEdge;
                            if (edge != null)
                            {
                                double param1 = edge.ModelerEdge.Curve.ProjectPoint(item.Point.Value).Param - edge.ModelerEdge.Interval.Start;
                                param1 = param1 / edge.ModelerEdge.Interval.Span;
                                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "point = {0}.Items[0].EvalProportion({1}).Point",
                                    ScriptingHelper.GenerateSelection(ListHelper.List(sp)), param1));
                            }
                        }
                    
                }

            }
            if (_splitType == SplitterType.FaceOrCurves)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "cutter = {0}",
                ScriptingHelper.GenerateSelection(cutter)));
            }
            _pointString = str.ToString();
        }

        /// <summary>
        /// Generates the script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(SplitFacesCommandInitializer initializer)
        {
            bool generateSplitFaceOptions = true;
            StringBuilder str = new StringBuilder();
            str.AppendLine("options = SplitFaceOptions()");
            // MakeCurves is written when true or when verbose recording is on; the bool prints as
            // True or False.
            if (initializer.MakeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.MakeCurves = {0}",
                    initializer.MakeCurves));
                generateSplitFaceOptions = true;
            }
            // The stored selection and point text is replayed first, so the variables exist before
            // Execute uses them.
            str.AppendLine(_selectionString);
            str.Append(_pointString);

            OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;

            // A present command info adds its name as the final Execute argument.
            string commandInfoOutput = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            // Default and OneEdgePerpendicular differ only in the FaceSplitType, and both use
            // 'point'.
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
            // TwoEdge relies on startPoint and endPoint, which the pre script writes only when
            // there were exactly two splitters.
            if (_splitType == SplitterType.TwoEdge)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitFace.Execute(selection, startPoint, endPoint{0}{1})",
                    (generateSplitFaceOptions) ? ", options" : string.Empty,
                    commandInfoOutput));
            }
            // FaceOrCurves uses the cutter selection written above.
            if (_splitType == SplitterType.FaceOrCurves)
            {             
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitFace.Execute(selection, cutter{0}{1})",
                    (generateSplitFaceOptions) ? ", options" : string.Empty,
                    commandInfoOutput));
            }
            return str.ToString();
        }
    }
}
