/*
 * Records an offset-edges command in two calls sharing scommand and DimensionDriven:
 * GeneratePreScript resets the text, binds the selection and, when a dimension matches the offset,
 * a reference, and GenerateScript appends either a SetDimension or an Execute call. Parameter
 * overrides keyed "Selection" and "Offset" replace the generated text for those arguments.
 */
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class OffsetEdgesScriptGenerator : ScriptGenerator<OffsetEdgesCommandInitializer>
    {
        string scommand;
        bool DimensionDriven;

        public override void GeneratePreScript(OffsetEdgesCommandInitializer initializer)
        {
            try
            {
                //If recording has not been toggled on, we need to avoid this class's logic in this instance
                if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                    return;

                // Reset here because GenerateScript appends to the same field; without it each
                // recording would repeat earlier commands. It is not reset when recording is off.
                scommand = string.Empty;
                
                string selectionCommandText;
                // Override text wins; the selection is generated from the initializer only when no
                // "Selection" override exists.
                if (!initializer.ParameterOverrides.TryGetValue("Selection", out selectionCommandText))
                {
                    selectionCommandText = initializer.Selection.GenerateSelection();
                }

                scommand += string.Format("selection = {0}\n", selectionCommandText);

                DimensionDriven = initializer.DimensionDriven && initializer.Reference != null;

                if (DimensionDriven)
                {
                    try
                    {
                        var dist = TransformDistanceFromRulerDimension.GetDistance(initializer.Selection.Value, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.OffsetEdges);

                        // The reference line is kept only when the offset measured from the
                        // dimension equals the actual offset within Accuracy.EqualLengths;
                        // otherwise, or on an exception, the plain offset is recorded.
                        if (dist != null && Accuracy.EqualLengths(dist.Value, initializer.Offset))
                        {
                            scommand += string.Format("reference = " + initializer.Reference.GenerateSelection() + "\n");
                        }
                        else
                        {
                            DimensionDriven = false;
                        }
                    }
                    catch
                    {
                        DimensionDriven = false;
                    }
                }
            }
            catch { }
        }

        public override string GenerateScript(OffsetEdgesCommandInitializer initializer)
        {
            if (DimensionDriven)
            {
                scommand += string.Format("result = OffsetEdges.SetDimension(selection, reference, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension) + ")");
            }
            else
            {
                string offsetCommandText;
                // An "Offset" override is used verbatim in place of the generated length.
                if (!initializer.ParameterOverrides.TryGetValue("Offset", out offsetCommandText))
                {
                    offsetCommandText = ScriptingHelper.GenerateCodeForLength(initializer.Offset);
                }
                scommand += string.Format("result = OffsetEdges.Execute(selection, {0})\n", offsetCommandText);
            }
            return scommand;
        }
    }
}
