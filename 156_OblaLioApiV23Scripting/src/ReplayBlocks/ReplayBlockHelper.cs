/*
 * Lets replay blocks compute a value by running script text in the active scripting environment
 * and reading the result back through the static Value property. Blocks can also restart replay
 * from themselves. ComputeValue appends an assignment to Value, runs the script, returns Value and
 * then clears it. ReplayFrom marks the run-from block and aborts the running script, and
 * RestoreSimulation passes straight through to the scripting context.
 */
using OblaLio.Scripting;
using OblaLio.UserInterface;
using ScriptFoundation.Source;
using System.Text;
using System;
using InterpreterContracts.Exceptions;

namespace OblaLio.Api.V23.Scripting.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    public class ReplayBlockHelper : IFeatureTrackBlockValueHelper
    {

        /// <summary>
        /// Value is a single static slot, so this lock keeps concurrent ComputeValue calls from
        /// reading each other's results.
        /// </summary>
        private static readonly object ClassLock = new object();

        // value storing a computed result
        [ScriptIntellisenseUsage(UsageFilter.Implementation)]
        public static object Value { get; set; }

        #region IFeatureTrackBlockValueHelper Members

        public static void RestoreSimulation()
        {
            Session.Current.ScriptingContext.RestoreSimulation();
        }

        [ScriptIntellisenseUsage(UsageFilter.Implementation)]
        public object ComputeValue(string preScript, string valueStatement)
        {
            StringBuilder script = new StringBuilder();
            if (preScript != null)
            { script.AppendLine(preScript); }

            // Example: preScript "x = 4" and valueStatement "x * 2" give the lines "x = 4" and
            // "ReplayBlockHelper.Value = x * 2", and running them leaves the result in Value. A
            // null preScript leaves only the assignment line.
            script.AppendLine("ReplayBlockHelper.Value = " + valueStatement);
            lock (ClassLock)
            {
                try
                {
                    Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(script.ToString());

                    return Value;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs after success and after a throw, so Value never carries a result into
                    // the next call; the return value has already been read by then.
                    Value = null;
                }
            }
        }

        public static void ReplayFrom(object block, bool undo = true)
        {
            if ((block is IBlockBase castedBlock) && Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
            {
                Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.SetRunFrom(castedBlock, undo);
                // Aborts the running script once the run-from point is set. When block is not an
                // IBlockBase or there is no feature-track environment, the method returns with no
                // effect.
                throw new ScriptAbortedException();
            }
        }
        #endregion
    }
}
