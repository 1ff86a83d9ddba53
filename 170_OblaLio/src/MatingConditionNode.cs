/*
 * Represents a mating condition (mate) as a leaf node in the structure tree. UpdateCore turns the
 * mate's type into the label, IsEnabled into the check state, and the satisfied and valid flags
 * into the tooltip; GetImage picks an icon from type, enabled and satisfied. Toggling the check
 * box runs a session command that enables or disables the mate's master through the component
 * constraint solver. A type value this code does not recognise is shown through
 * DowngradeMessageHelper instead of a named label, and gets a fixed icon.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.ComponentConstraintSolver;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    class MatingConditionNode : EvaluationNode<IMatingCondition>
    {
        public MatingConditionNode(StructureTreeView treeView, IMatingCondition obj)
            : base(treeView, obj)
        {
        }

        /// <summary>
        /// Mates have no children: GetChildren returns the shared empty collection and
        /// CanHaveChildren is false.
        /// </summary>
        public override ICollection<IEvaluation> GetChildren()
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        /// <summary>
        /// Each reverse or pattern-update command is offered only when UICommandManager reports it
        /// enabled. DeleteNode is always appended after them, so its position depends on how many
        /// of them were added.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            if (UICommandManager.Instance.IsUICommandEnabled("ReverseMateSense", true))
                e.InsertMenuItem(index++, "ReverseMateSense");
            if (UICommandManager.Instance.IsUICommandEnabled("ReverseRotationDirection", true))
                e.InsertMenuItem(index++, "ReverseRotationDirection");
            if (UICommandManager.Instance.IsUICommandEnabled("UpdateComponentsOnPattern", true))
                e.InsertMenuItem(index++, "UpdateComponentsOnPattern");

            e.InsertMenuItem(index++, "DeleteNode");
            e.Cancel = false;
        }

        /// <summary>
        /// Resolves the mate's master first and does nothing when there is none. The command runs
        /// at once through Session.Current.ExecuteCommand. The new enabled value is State ==
        /// CheckState.No, so an unchecked node becomes enabled and a checked one disabled.
        /// </summary>
        public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes)
        {
            var mate = Occurrence.GetMaster(Evaluation);
            if (mate == null)
                return;
            Session.Current.ExecuteCommand(Properties.Resources.EnableMateCommandName, new Task(() => ComponentConstraintSolver.ComponentConstraintSolver.SetMateEnabled(mate, null, State == CheckState.No)));
        }

        /// <summary>
        /// Expects a non-null mate, since evaluation's Type is read directly after the base update.
        /// </summary>
        protected override bool UpdateCore(UpdateChildren updateChildren, IMatingCondition evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            var updateCore = evaluation;

            // text starts empty, so a known type outside the seven listed cases leaves the label
            // empty.
            var text = string.Empty;
            if (updateCore.Type.HasUnknownValue)
            {
                text = DowngradeMessageHelper.FormatFutureEnumValue(updateCore.Type);
            }
            else
            {
                switch (updateCore.Type.Value)
                {
                    case MatingConditionType.AlignPlanes:
                        text = Properties.Resources.AlignPlanesMate;
                        break;
                    case MatingConditionType.OrientDirections:
                        text = Properties.Resources.OrientDirectionsMate;
                        break;
                    case MatingConditionType.Tangent:
                        text = Properties.Resources.Tangent;
                        break;
                    case MatingConditionType.Rigid:
                        text = Properties.Resources.Rigid;
                        break;
                    case MatingConditionType.AssemblyGear:
                        text = Properties.Resources.AssemblyGear;
                        break;
                    case MatingConditionType.AlignFrames:
                        text = Properties.Resources.AlignFramesMate;
                        break;
                    case MatingConditionType.Anchor:
                        text = Properties.Resources.AnchorMate;
                        break;
                }
            }

            Text = text;
            // The check state follows IsEnabled only; whether the mate is satisfied does not
            // affect it.
            State = updateCore.IsEnabled ? CheckState.Yes : CheckState.No;
            // Tooltip priority is the unknown-type message first, then InvalidMate or
            // MateNotSatisfied for an unsatisfied mate, otherwise empty. Example: a known, valid
            // but unsatisfied mate gets MateNotSatisfied; an unsatisfied, invalid one gets
            // InvalidMate.
            if (updateCore.Type.HasUnknownValue)
            {
                ToolTipText = DowngradeMessageHelper.FormatFutureEnumValue(updateCore.Type);
            }
            else if (!updateCore.IsSatisfied)
            {
                ToolTipText = updateCore.IsValid
                    ? Properties.Resources.MateNotSatisfied
                    : Properties.Resources.InvalidMate;
            }
            else
            {
                ToolTipText = string.Empty;
            }
            return true;
        }

        /// <summary>
        /// Returns -1 for a null mate, for a mate that is deleted or whose document was removed,
        /// and for a known type outside the listed cases.
        /// </summary>
        public override int GetImage(out int overlayIndex)
        {
            int value = -1;
            overlayIndex = -1;
            var mate = Evaluation;
            if (mate != null && !mate.IsDeletedOrDocumentRemoved)
            {
                // Unknown types get one fixed image, whether or not the mate is enabled or
                // satisfied.
                if (mate.Type.HasUnknownValue)
                {
                    value = StructureViewImages.UnknownMatingConditionType;
                }
                else
                {
                    var isMateEnabled = mate.IsEnabled;
                    // Most types have four images: enabled or disabled, crossed with satisfied or
                    // failed. Rigid, AssemblyGear and Anchor have a single disabled image whatever
                    // IsSatisfied is, and Rigid reuses the AlignFrames image set. Example: a
                    // disabled, unsatisfied Tangent mate gets AssemblyTangentDisabledFailed, while
                    // a disabled, unsatisfied Anchor mate gets AssemblyAnchorDisabled.
                    switch (mate.Type.Value)
                    {
                        case MatingConditionType.AlignPlanes:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyConcentric : StructureViewImages.AssemblyConcentricFailed) : (mate.IsSatisfied ? StructureViewImages.AssemblyConcentricDisabled : StructureViewImages.AssemblyConcentricDisabledFailed);
                            break;
                        case MatingConditionType.OrientDirections:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyOrient : StructureViewImages.AssemblyOrientFailed) : (mate.IsSatisfied ? StructureViewImages.AssemblyOrientDisabled : StructureViewImages.AssemblyOrientDisabledFailed);
                            break;
                        case MatingConditionType.Tangent:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyTangent : StructureViewImages.AssemblyTangentFailed) : (mate.IsSatisfied ? StructureViewImages.AssemblyTangentDisabled : StructureViewImages.AssemblyTangentDisabledFailed);
                            break;
                        case MatingConditionType.Rigid:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyAlignFramesMate : StructureViewImages.AssemblyAlignFramesMateFailed) : (StructureViewImages.AssemblyAlignFramesMateDisabled);
                            break;
                        case MatingConditionType.AssemblyGear:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyGeared : StructureViewImages.AssemblyGearedFailed) : (StructureViewImages.AssemblyGearedDisabled);
                            break;
                        case MatingConditionType.AlignFrames:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyAlignFramesMate : StructureViewImages.AssemblyAlignFramesMateFailed) : (mate.IsSatisfied ? StructureViewImages.AssemblyAlignFramesMateDisabled : StructureViewImages.AssemblyAlignFramesMateDisabledFailed);
                            break;
                        case MatingConditionType.Anchor:
                            value = isMateEnabled ? (mate.IsSatisfied ? StructureViewImages.AssemblyAnchor : StructureViewImages.AssemblyAnchorFailed) : (StructureViewImages.AssemblyAnchorDisabled);
                            break;
                    }
                }
            }
            return value;
        }
    }
}
