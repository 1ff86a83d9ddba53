/*
 * Static debugging and diagnostics entry points for nominal evaluations: memory-use reporting, a
 * dump of part usage, and a set of DEBUG-only assertion and notification hooks. Memory reports
 * combine a TimeAndMemoryUse snapshot, printed either in full or as a change from an earlier
 * snapshot the caller kept, with the modeler's own memory report when the active modeler supports
 * IModelerDebug. DumpPartsList writes through DebugOrTrace and indents with Trace. Calls to the
 * hooks marked Conditional on DEBUG are dropped in builds without that symbol, and the three
 * nominal-body hooks swallow every exception so their diagnostics do not propagate into the
 * caller.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio
{
    public static class DebugNominal
    {
        #region Class Constructor
        static DebugNominal() { }
        #endregion

        #region Reporting
        /// <summary>
        /// Static flag, false by default; setting it only stores the value.
        /// </summary>
        private static bool reportModelerMemoryUseAfterRefacetingEachBody = false;
        public static bool ReportModelerMemoryUseAfterRefacetingEachBody
        {
            get
            {
                return reportModelerMemoryUseAfterRefacetingEachBody;
            }
            set
            {
                reportModelerMemoryUseAfterRefacetingEachBody = value;
            }
        }

        public static void ReportSystemAndModelerMemoryUse()
        {
            ReportSystemAndModelerMemoryUse(String.Empty);
        }
        /// <summary>
        /// Reports only when the application has modeler memory tracking switched on; the returned
        /// snapshot is discarded.
        /// </summary>
        public static void ReportSystemAndModelerMemoryUse(string prefix)
        {
            if (ApplicationHelperBase.Instance.IsTrackModelerMemoryUseSet)
                DoReportSystemAndModelerMemoryUse(prefix, null);
        }
        /// <summary>
        /// Overloads without a snapshot print a full report; the result can be kept and passed back
        /// later as old so that only the change since then is reported.
        /// </summary>
        public static TimeAndMemoryUse DoReportSystemAndModelerMemoryUse()
        {
            return DoReportSystemAndModelerMemoryUse(null);
        }
        public static TimeAndMemoryUse DoReportSystemAndModelerMemoryUse(TimeAndMemoryUse old)
        {
            return DoReportSystemAndModelerMemoryUse(String.Empty, old);
        }
        public static TimeAndMemoryUse DoReportSystemAndModelerMemoryUse(string prefix, TimeAndMemoryUse old)
        {
            TimeAndMemoryUse result;
            // With an earlier snapshot the new one reports the difference against it; without one
            // it reports the current state in full.
            if (old != null)
            {
                result = new TimeAndMemoryUse(false, false);
                result.ReportChange(prefix, old);
            }
            else
            {
                result = new TimeAndMemoryUse(true, false);
                result.Report(prefix);
            }

            // The modeler's own report is added only when the active modeler implements
            // IModelerDebug; otherwise only the snapshot is reported.
            OblaLio.Modeler.IModelerDebug debug = OblaLio.Modeler.DefaultModeler.Modeler as OblaLio.Modeler.IModelerDebug;
            if (debug != null)
            {
                debug.DebugWriteMemoryUseReport();
            }
            return result;
        }

        public static void DumpPartsList(IPart rootPart)
        {
            if (rootPart == null)
            {
                return;
            }

            // Two passes over WalkPartMasters: the first counts how often each part master occurs,
            // the second prints each distinct part once. For a walk yielding A, B, A the header
            // reads 2 unique parts, followed by A with 2 occurrences and B with 1.
            Dictionary<IPart, int> usage = new Dictionary<IPart, int>();

            foreach (IPart part in rootPart.WalkPartMasters)
            {
                int partCount;
                if (!usage.TryGetValue(part, out partCount))
                {
                    partCount = 0;
                }
                partCount++;
                usage[part] = partCount;
            }
            DebugOrTrace.WriteLine(String.Format("Total number of unique parts in {0}: {1}", rootPart, usage.Count));
            Trace.Indent();
            // ToString omits indices while the list is printed; the flag is restored when the
            // using block ends, and the indent is undone in finally even if printing throws.
            using (new SetFlag(Base.IncludeIndexInToString, false, true))
            {
                try
                {
                    foreach (IPart part in rootPart.WalkPartMasters)
                    {
                        int partCount;
                        if (usage.TryGetValue(part, out partCount))
                        {
                            // Removing the entry makes later occurrences of the same part fail
                            // TryGetValue, so each part is printed only at its first appearance in
                            // the walk.
                            usage.Remove(part);
                            DebugOrTrace.WriteLine(String.Format("part {0}: {1} occurrences", part, partCount));
                            continue;
                        }
                    }
                }
                finally
                {
                    Trace.Unindent();
                }
            }
        }
        #endregion

        [Conditional("DEBUG")]
        public static void AssertValid(IEvaluation eval)
        {
        }

        [Conditional("DEBUG")]
        public static void AssertValid<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            foreach (TEvaluation eval in evals)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void AssertValid(IEnumerable<ISelectionPoint> evals)
        {
            foreach (ISelectionPoint eval in evals)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void AssertIsOccurrence(IEvaluation eval)
        {
        }

        [Conditional("DEBUG")]
        public static void AssertAreOccurrences<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
        }

        [Conditional("DEBUG")]
        public static void AssertNotOccurrence(IEvaluation eval)
        {
        }

        [Conditional("DEBUG")]
        public static void AssertNotOccurrences<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
        }

        [Conditional("DEBUG")]
        public static void AssertSameParent<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            IEvaluation parent = null;
            foreach (TEvaluation eval in evals)
            {
                IEvaluation ev = eval;
                // The reference parent comes from the first element; if that Parent is null, the
                // next element's Parent becomes the reference instead.
                if (parent == null)
                {
                    parent = ev.Parent;
                }
                else if (parent != ev.Parent)
                {
                    return;
                }
            }
        }

        [Conditional("DEBUG")]
        public static void AssertIsParent<TParent>(TParent parent, IEvaluation eval)
            where TParent : class, IEvaluation
        {
            Object parentAsObject = parent;
            IEvaluation evalParent = eval.Parent;
        }

        [Conditional("DEBUG")]
        public static void AssertIsParent<TParent, TEvaluation>(TParent parent, IEnumerable<TEvaluation> evals)
            where TParent : class, IEvaluation
            where TEvaluation : class, IEvaluation
        {
            foreach (TEvaluation eval in evals)
            {
                IEvaluation ev = eval;
                // TParent is constrained to class, so this comparison is by reference.
                if (parent != ev.Parent)
                {
                    return;
                }
            }
        }

        [Conditional("DEBUG")]
        public static void DebugLogBodiesWithTolerantVerticesOnly(INominalBody nomBody)
        {
            // The debug key is checked first, so the body is not touched unless that key is set;
            // any exception, including one from reading Form.Body, is swallowed.
            try
            {
                if (!DebugKeys.ContainsKey(DebugKeys.DebugLogBodiesWithTolerantVerticesOnly))
                    return;
                if (nomBody == null)
                    return;

                OblaLio.Modeler.ISolidBody body = nomBody.Form.Body;
            }
            catch (Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void OnNominalBodyModifying(INominalBody nomBody)
        {
            // A deleted evaluation is caught on its own, and every other exception is swallowed as
            // well, so the hook does not throw into the modification in progress.
            try
            {
                if (nomBody == null) return;
                INominalForm nomForm = nomBody.Form;
                if (nomForm == null) return;
            }
            catch (EvaluationDeletedException) { }
            catch (Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void OnNominalBodyCreatedOrModified(INominalBody nomBody)
        {
            try
            {
                if (nomBody == null) return;
                INominalForm nomForm = nomBody.Form;
                if (nomForm == null) return;
                OblaLio.Modeler.ISolidBody body = nomForm.Body;
                // Edges and their faces are walked only when the DebugAssertNoWrongEdgeParenting
                // key is set.
                if (DebugKeys.ContainsKey(DebugKeys.DebugAssertNoWrongEdgeParenting))
                {
                    foreach (INominalEdge edge in nomBody.Edges)
                    {
                        foreach (INominalFace face in edge.Faces)
                        {
                        }
                    }
                }
            }
            catch (EvaluationDeletedException) { }
            catch (Exception)
            {
            }
        }
    }
}
