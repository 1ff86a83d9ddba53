using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Builds the command that turns sketch picks, or ready-made creation data, into geometric
    /// constraints for the sketch solver.
    /// </summary>
    public class DCMCreateConstraintCommandInitializer
     : ContextCommandInitializer, ISketchCommandInitializer, IScripter
    {
        public IList<SketchSelection> SketchSelections;
        public IList<Point3D> HelpPoints;
        bool swapSelections;

        public IInteractionContext CurrentContext { get; }
        public ConstraintType ConstraintType { get; }
        public DCMConstraintCreationData ConstraintData { get; }

        /// <summary>
        /// DCMCreateConstraintCommand initializer/>
        /// </summary>
        /// <param name="context">current interaction context</param>
        /// <param name="sketchSelections">sketchpicks in one or two selection sets</param>
        /// <param name="constraintType">constraint tool type</param>
        public DCMCreateConstraintCommandInitializer(
            IRootContext context,
            IInteractionContext currentContext,
            IList<SketchSelection> sketchSelections,
            ConstraintType constraintType, IList<Point3D> helpPoints)
            : base(context)
        {
            CurrentContext = currentContext;
            SketchSelections = sketchSelections;
            ConstraintType = constraintType;
            HelpPoints = helpPoints;
            // This constructor always allows swapping; the overload below lets the caller turn it
            // off.
            swapSelections = true;

            // For these ConstraintTypes, the Datum line will be removed, because it means a web selection when doing constraint.
            // But it means a dimension selection when creating a dimension. 
            if (ConstraintType == ConstraintType.Horizontal ||
               ConstraintType == ConstraintType.Vertical)
            {
                // Removes only the first datum line found. If none is present, FirstOrDefault
                // yields null, Remove finds nothing and the list is unchanged. The list passed in
                // is changed in place, so the caller sees the removal too.
                SketchSelections.Remove(SketchSelections.FirstOrDefault(p => p.Evaluation is IDatumLine));
            }
        }

        /// <summary>
        /// DCMCreateConstraintCommand initializer/>
        /// </summary>
        /// <param name="context">current interaction context</param>
        /// <param name="sketchSelections">sketchpicks in one or two selection sets</param>
        /// <param name="constraintType">constraint tool type</param>
        public DCMCreateConstraintCommandInitializer(
            IRootContext context,
            IInteractionContext currentContext,
            IList<SketchSelection> sketchSelections,
            ConstraintType constraintType, IList<Point3D> helpPoints, bool swapSelections)
            : base(context)
        {
            CurrentContext = currentContext;
            SketchSelections = sketchSelections;
            ConstraintType = constraintType;
            HelpPoints = helpPoints;
            // Only used when there is more than one pick; a single pick always builds its data
            // with swapping on.
            this.swapSelections = swapSelections;

            // For these ConstraintTypes, the Datum line will be removed, because it means a web selection when doing constraint.
            // But it means a dimension selection when creating a dimension. 
            if (ConstraintType == ConstraintType.Horizontal ||
               ConstraintType == ConstraintType.Vertical)
            {
                SketchSelections.Remove(SketchSelections.FirstOrDefault(p => p.Evaluation is IDatumLine));
            }
        }

        /// <summary>
        /// DCMCreateConstraintCommand initializer with CreateConstraintCreationData
        /// </summary>
        public DCMCreateConstraintCommandInitializer(
            IRootContext context,
            IInteractionContext currentContext,
            DCMConstraintCreationData constraint)
            : base(context)
        {
            CurrentContext = currentContext;
            ConstraintData = constraint;
            // SketchSelections here is the list the creation data holds, so the datum line removal
            // below also changes that data's list.
            SketchSelections = ConstraintData.CombinedList;
            ConstraintType = ConstraintData.ConstraintType;
            HelpPoints = ConstraintData.ExtractHelpPoints();
            swapSelections = true;
            // For these ConstraintTypes, the Datum line will be removed, because it means a web selection when doing constraint.
            // But it means a dimension selection when creating a dimension. 
            if (ConstraintType == ConstraintType.Horizontal ||
               ConstraintType == ConstraintType.Vertical)
            {
                SketchSelections.Remove(SketchSelections.FirstOrDefault(p => p.Evaluation is IDatumLine));
            }
        }

        /// <summary>
        /// Creation data given to the constructor is passed on as is. Otherwise the first pick is
        /// the element and every later pick is a subsequent selection.
        /// </summary>
        public override ICommand GetCommand()
        {
            // check from dimensionPick
            if (ConstraintData != null)
            {
                return CreateDCMConstraintsCommand.GetCommand(Context, CurrentContext, ConstraintData);
            }
            // SketchSelections.First will be Element. mouseSketchSelection will be the subsequent pick.
            var firstSelection = SketchSelections[0];
            List<SketchSelection> subsequentSelection = new List<SketchSelection>();
            for (int i = 1; i < SketchSelections.Count; i++)
            {
                subsequentSelection.Add(SketchSelections[i]);
            }

            // One pick builds single-selection data with swapping forced on. Two or more picks
            // build data with the stored swap flag.
            DCMConstraintCreationData constraintData = subsequentSelection.Count == 0 ? DCMConstraintCreationData.CreateSingleSinglectionConstraintData(firstSelection, ConstraintType, (Matrix?)null, true, false) : DCMConstraintCreationData.CreateConstraintCreationData(firstSelection, subsequentSelection, ConstraintType, (Matrix?)null, swapSelections, false);
            return CreateDCMConstraintsCommand.GetCommand(Context, CurrentContext, constraintData);
        }

        /// <summary>
        /// Kept out of the pre-script.
        /// </summary>
        public bool AddToPreScript
        {
            get { return false; }
        }
    }
}
