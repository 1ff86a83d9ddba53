/*
 * Records a pull-curve-point command in two calls sharing commandString and DimensionDriven:
 * GeneratePreScript starts a new builder with the point selection and, when a dimension matches
 * the pull distance, a reference line, and GenerateScript appends options and an Execute or
 * SetDimension call, or an UpTo call when a pull-up-to target is set. Both methods do nothing when
 * recording is off, and exceptions are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class PullCurvePointScriptGenerator : ScriptGenerator<PullCurvePointCommandInitializer>
    {
        /// <summary>
        /// Created in GeneratePreScript and appended to by GenerateScript, so GenerateScript needs
        /// a preceding GeneratePreScript call; without one the append throws and null is returned.
        /// </summary>
        StringBuilder commandString;
        bool DimensionDriven;
        
        public override void GeneratePreScript(PullCurvePointCommandInitializer initializer)
        {
            //If recording has not been toggled on, we need to avoid this class's logic in this instance
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return;
            
            try
            {
                commandString = new StringBuilder();
                var reversed = initializer.Reversed;
                var distance = initializer.Distance;
                // A reversed negative distance is compared by magnitude, matching the distance
                // GenerateScript records. For example, Reversed with Distance -0.01 is checked as
                // 0.01.
                if (reversed && distance < 0)
                {
                    distance = Math.Abs(distance);
                }

                commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Points));

                // The dimension check runs only for a plain pull; with an up-to target the flag is
                // left as set but GenerateScript ignores it.
                DimensionDriven = initializer.DimensionDriven;

                // see if we should set a dimension on it
                if (initializer.PullUpToTarget == null && DimensionDriven)
                {
                    // see if we should set a dimension instead (it's needed for dimensions already on the part).
                    double? dist = TransformDistanceFromRulerDimension.GetDistance(new List<IEvaluation>(initializer.Points), initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.PullCurvePoint);

                    if (dist != null && Accuracy.EqualLengths(dist.Value, distance) && initializer.Reference != null)
                    {
                        // A null Reference takes the else branch, so a plain pull is recorded
                        // instead.
                        commandString.AppendFormat("reference = " + initializer.Reference.GenerateSelection() + "\n");
                    }
                    else
                    {
                        DimensionDriven = false;
                    }
                }
            }
            catch { }
        }

        public override string GenerateScript(PullCurvePointCommandInitializer initializer)
        {
            //If recording has not been toggled on, we need to avoid this class's logic in this instance
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                var reversed = initializer.Reversed;
                var distance = initializer.Distance;
                // A reversed negative distance is recorded as a positive distance without
                // reversal: Reversed true with Distance -0.01 writes Execute with 0.01 and no
                // Reversed line unless verbose, where it is written as false.
                if (reversed && distance < 0)
                {
                    reversed = false;
                    distance = Math.Abs(distance);
                }

                if (initializer.PullUpToTarget == null)
                {
                    commandString.AppendFormat("options = PullCurvePointOptions()\n");
                    
                    // Linear and Reversed lines appear only when true or when verbose recording is
                    // on.
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Linear == true)
                    {
                        commandString.AppendFormat("options.Linear = {0}\n"
                                , ScriptingHelper.GenerateCodeForBoolean(initializer.Linear));
                    }
                    
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || reversed == true)
                    {
                        commandString.AppendFormat("options.Reversed = {0}\n"
                                , ScriptingHelper.GenerateCodeForBoolean(reversed));
                    }
                    
                    if (DimensionDriven)
                    {
                        // The dimension form uses the reference bound in GeneratePreScript in
                        // place of the distance.
                        commandString.AppendFormat("result = PullCurvePoint.SetDimension(selection, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension) + ", reference, options)\n");
                    }
                    else
                    {
                        commandString.AppendFormat("result = PullCurvePoint.Execute(selection, {0}, options)\n", ScriptingHelper.GenerateCodeForLength(distance));
                    }
                }
                // Pull Up To command
                else
                {
                    // The single target is wrapped in a list so it gets its own selection variable
                    // alongside the pulled points.
                    commandString.AppendFormat("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation> { initializer.PullUpToTarget }));
                    commandString.AppendFormat("result = PullCurvePoint.UpTo(selection, upToSelection)\n");
                }
                
                // The returned text includes the selection lines written by GeneratePreScript.
                return commandString.ToString();
            }
            catch { }
            return null;
        }
    }
}
