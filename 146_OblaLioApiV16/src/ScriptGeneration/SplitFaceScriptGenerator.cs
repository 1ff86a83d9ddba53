/*
 * Records a split-face command as script text. GeneratePreScript builds two strings kept in
 * fields: the selection of faces to split, and a FaceEdgeSplitter with one AddSplitPoint line per
 * splitter. GenerateScript writes an optional SplitFaceOptions block, then the splitter text, then
 * the selection, and finally the SplitFace.Execute call. The pre-script step must therefore run
 * first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using CommandOptions = OblaLio.Api.V16.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class SplitFaceScriptGenerator : ScriptGenerator<SplitFacesByEdgePointsCommandInitializer>
    {
        private string _selectionString;
        private string _splitterString;

        public override void GeneratePreScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            _selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces));
            var generatedScript = new StringBuilder();
            generatedScript.AppendLine(string.Format("splitter = FaceEdgeSplitter({0})", ScriptingHelper.GenerateCodeForParameter(CommandOptions.SplitterHelper.GetExternalInfillType(initializer.SplitterType))));
            // The current splitter comes first, followed by any stored splitters in their order.
            var splitterList = ListHelper.List(initializer.CurrentSplitter);
            if (initializer.StoredSplitters != null)
            {
                foreach (var splitter in initializer.StoredSplitters)
                    splitterList.Add(splitter);
            }
            foreach (OblaLio.Commands.FaceSplitter faceSplitter in splitterList)
            {
                ISelectionPoint selectionPoint = faceSplitter.SelectionPoint;
                // The recorded selection point is replaced by one on the splitter's own target
                // when it is missing, has no target, or points at a different object than the
                // splitter.
                if (selectionPoint == null || selectionPoint.Target == null || !faceSplitter.Target.Equals(selectionPoint.Target))
                    selectionPoint = new UserInterface.SelectionPoint(faceSplitter.Target, null);
                // Without a stored point, the split point is given by the selection alone; with
                // one, its position is added as normalized parameters. A target that is neither an
                // edge nor a face adds no line when a point is present.
                if (!faceSplitter.Point.HasValue)
                    generatedScript.AppendLine(string.Format("splitter.AddSplitPoint({0})", ScriptingHelper.GenerateSelection(ListHelper.List(selectionPoint), null, false)));
                else if (faceSplitter.Target is INominalEdge)
                {
                    var nominalEdge = (INominalEdge)faceSplitter.Target;
                    // The point is projected onto the edge, and its parameter is mapped to a
                    // fraction of the edge interval. For an interval from 2 to 6 and a projected
                    // parameter of 3, the value is (3 - 2) / 4 = 0.25.
                    Double param = nominalEdge.ModelerEdge.ProjectPoint(faceSplitter.Point.Value).Param
                        - nominalEdge.ModelerEdge.Interval.Start;
                    param /= nominalEdge.ModelerEdge.Interval.Span;
                    // InvariantCulture keeps a dot as the decimal separator in the script whatever
                    // the locale.
                    generatedScript.AppendLine(string.Format(CultureInfo.InvariantCulture, "splitter.AddSplitPoint({0}, {1})", ScriptingHelper.GenerateSelection(ListHelper.List(selectionPoint), null, false), param));
                }
                else if (faceSplitter.Target is INominalFace)
                {
                    var face = (INominalFace)faceSplitter.Target;
                    // The same mapping is applied on the face to U and V separately, each against
                    // its own interval of the face's UV box.
                    Double param1 = face.ModelerFace.ProjectPoint(faceSplitter.Point.Value).Param.U
                        - face.ModelerFace.BoxUV.IntervalU.Start;
                    param1 /= face.ModelerFace.BoxUV.IntervalU.Span;
                    Double param2 = face.ModelerFace.ProjectPoint(faceSplitter.Point.Value).Param.V
                        - face.ModelerFace.BoxUV.IntervalV.Start;
                    param2 /= face.ModelerFace.BoxUV.IntervalV.Span;
                    generatedScript.AppendLine(string.Format(CultureInfo.InvariantCulture, "splitter.AddSplitPoint({0}, {1}, {2})", ScriptingHelper.GenerateSelection(ListHelper.List(selectionPoint), null, false), param1, param2));
                }
            }
            _splitterString = generatedScript.ToString();
        }

        public override string GenerateScript(SplitFacesByEdgePointsCommandInitializer initializer)
        {
            var addOptions = false;
            var optionsParameter = new StringBuilder();
            // Options are written only when MakeCurves is true or verbose recording is on. A blank
            // line then separates them from the splitter text.
            if (initializer.MakeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsParameter.AppendLine("options = SplitFaceOptions()");
                optionsParameter.AppendLine(string.Format("options.MakeCurves = {0}", initializer.MakeCurves));
                addOptions = true;
            }
            if (!string.IsNullOrEmpty(optionsParameter.ToString()))
                optionsParameter.AppendLine();
            // The splitter text already ends with a newline, so AppendLine leaves a blank line
            // before the selection.
            optionsParameter.AppendLine(_splitterString);
            optionsParameter.AppendLine(_selectionString);
            var commandInfo = initializer.CommandInfo;
            var commandName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
            // After splitter come the options, when they were written, and then the command name,
            // when CommandInfo is set.
            optionsParameter.AppendLine(string.Format("SplitFace.Execute(selection, splitter{0}{1})", addOptions ? ", options" : string.Empty, commandName));
            return optionsParameter.ToString();
        }
    }
}
