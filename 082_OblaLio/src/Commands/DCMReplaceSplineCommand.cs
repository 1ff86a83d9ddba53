/*
 * Runs a spline edit and then lets the DCM sketch solver update the curves that depend on it.
 * Execute builds the command and hands it to the session. Apply first runs the wrapped
 * modification command, then records one replace-spline undo action per table entry, then applies
 * any follow-up curve changes the DCM provider reports. DCMSplineModificationHelper runs this for
 * knot edits and returns the curves that were created or changed.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    public class DCMReplaceSplineCommand : ICommand, IHasCreatedOrModifiedCurves
    {

        private ModifiedCurveTable modifiedSketchCurvesWithOriginalCurves;
        private IRootContext rootContext;
        private SketchCurveModificationCommand curveModificationCommand;
        private ISketchCurveModifiedOptions splineEditOps;

        /// <summary>
        /// The "as" cast makes the stored command null when the wrapped command is not a
        /// SketchCurveModificationCommand, so Apply skips it and Name falls back to the resource
        /// string.
        /// </summary>
        private DCMReplaceSplineCommand(ModifiedCurveTable modifiedSketchCurvesWithOriginalCurves, IRootContext rootContext, ICommand curveModificationCommand, ISketchCurveModifiedOptions splineEditOps)
        {
            this.modifiedSketchCurvesWithOriginalCurves = modifiedSketchCurvesWithOriginalCurves;
            this.rootContext = rootContext;
            this.curveModificationCommand = curveModificationCommand as SketchCurveModificationCommand;
            this.splineEditOps = splineEditOps;
        }

        /// <summary>
        /// Returns the instance after the session has run it, so the caller can read
        /// CreatedOrModifiedCurves from it.
        /// </summary>
        public static DCMReplaceSplineCommand Execute(ModifiedCurveTable modifiedSketchCurvesWithOriginalCurves, IRootContext rootContext, ICommand splineModificationCommand = null, ISketchCurveModifiedOptions splineEditOps = null)
        {
            var replaceHelper = new DCMReplaceSplineCommand(modifiedSketchCurvesWithOriginalCurves, rootContext, splineModificationCommand, splineEditOps);
            Session.Current.ExecuteCommand(replaceHelper);

            return replaceHelper;
        }

        /// <summary>
        /// Filters out null and deleted curves, since the modification may remove curves it
        /// created. Without a wrapped command, the collection is empty.
        /// </summary>
        public System.Collections.Generic.ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { if (curveModificationCommand == null) return new List<ISketchCurve>(); return curveModificationCommand.CreatedOrModifiedCurves.Where(createdOrModifiedCurve => createdOrModifiedCurve != null && !createdOrModifiedCurve.IsDeleted).ToList(); }
        }

        public string Name
        {
            get
            {
                if (curveModificationCommand == null) return Properties.Resources.DCMReplaceSplinesCommand;
                return curveModificationCommand.Name;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The wrapped edit runs first so the curves in the table already hold their new shapes
            // before any undo actions are recorded.
            if (curveModificationCommand != null) Session.Current.ExecuteCommand(curveModificationCommand); 
            if (!License.Instance.IsSuperSketcherEnabled) return;
            // An empty table gives no curve to find a DCM provider from, so the method stops here.
            if (modifiedSketchCurvesWithOriginalCurves.KeyCount == 0) return;
            OblaLio.Sketch.ISketchCurve sketchCurve = null;
            // Takes the first key that is not deleted; if every key is deleted, sketchCurve stays
            // null and the null checks below end the method.
            foreach (var keyPair in modifiedSketchCurvesWithOriginalCurves)
            {
                if (keyPair.Key.IsDeleted) continue;
                sketchCurve = keyPair.Key;
                break;
            }
            // The curve's grandparent must be a datum, because that datum is used to find the
            // curve's spline proxy.
            var evaluation = sketchCurve?.Parent.Parent as IDatum;
            if (evaluation == null) return;
            var sketchCurveProxy = sketchCurve.CurveProxy(evaluation) as ISketchSplineProxy;
            if (sketchCurveProxy == null) return;
            var proxyParent = sketchCurveProxy.Parent as IDatum;
            var dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(sketchCurve);
            if (dcmProvider == null) return;
            // Every entry gets an undo action, deleted keys included, using the first original
            // curve. First() throws if an entry has no original curves.
            foreach (var keyPair in modifiedSketchCurvesWithOriginalCurves)
            {
                DCMReplaceSplineUndoAction.Create(keyPair.Key, proxyParent, keyPair.Value.First(), null);
            }
            // After the replacements, the provider is asked for the curves it changed in response,
            // and they are applied as a separate constraint modification.
            var modifiedCurveTable = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider, false, false);
            if (!modifiedCurveTable.IsEmpty) 
                SketchCurveModificationCommand.DoModification(rootContext, rootContext, "Adjust Related Curves", SketchCommandType.Constraint, modifiedCurveTable, null);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Has no setter, so it keeps its default of false.
        /// </summary>
        public bool IsAborted { get; }

        /// <summary>
        /// Null until StartExecutableCommand is called, so GetExecutableCommand returns null before
        /// that call.
        /// </summary>
        private DCMReplaceSplineCommandInitializer _initializer;

        //Methods to makes this is Scriptable and Replayable
        public IHasExecutableCommand StartExecutableCommand()
        {
            // Built from the same table, context, wrapped command and options, so that a replay
            // can rebuild this command.
            _initializer = new DCMReplaceSplineCommandInitializer(rootContext, modifiedSketchCurvesWithOriginalCurves, curveModificationCommand, splineEditOps);
            return _initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }
    }

    /// <summary>
    /// RemoveKnot and AddKnot have identical bodies. The only difference is that AddKnot lets
    /// splineEditOps default to null. Each runs a DCMReplaceSplineCommand and returns its
    /// non-deleted curves.
    /// </summary>
    public class DCMSplineModificationHelper
    {
        public static System.Collections.Generic.ICollection<ISketchCurve> RemoveKnot(OblaLio.Sketch.ModifiedCurveTable modifiedCurvesWithOriginalTrimmedCurves, IRootContext rootContext, ICommand splineModificationCommand, ISketchCurveModifiedOptions splineEditOps)
        {
            var textHelperCommand = DCMReplaceSplineCommand.Execute(modifiedCurvesWithOriginalTrimmedCurves, rootContext, splineModificationCommand, splineEditOps);
            return textHelperCommand.CreatedOrModifiedCurves;
        }

        public static System.Collections.Generic.ICollection<ISketchCurve> AddKnot(OblaLio.Sketch.ModifiedCurveTable modifiedCurvesWithOriginalTrimmedCurves, IRootContext rootContext, ICommand splineModificationCommand, ISketchCurveModifiedOptions splineEditOps = null)
        {
            var textHelperCommand = DCMReplaceSplineCommand.Execute(modifiedCurvesWithOriginalTrimmedCurves, rootContext, splineModificationCommand, splineEditOps);
            return textHelperCommand.CreatedOrModifiedCurves;
        }
    }
}
