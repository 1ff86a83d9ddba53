/*
 * Shows a design body as a leaf tree node: UpdateCore labels it with the body's caption name and
 * description, or with a default body name, and sets its check state from the tree's body or layer
 * visibility. The label is recomputed only when the global caption update state differs from the
 * one saved at the last successful lookup, so repeated updates skip the caption search.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    class BaseBodyNode<TDesignBody> : EvaluationNode<TDesignBody>
        where TDesignBody : class, IDesignBody
    {
        public BaseBodyNode(StructureTreeView treeView, TDesignBody obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
        }

        public override bool CanHaveChildren
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Global caption state seen when a caption was last found, or Empty when none was found,
        /// which makes the next update look again unless the global state is itself Empty.
        /// </summary>
        DefinitionGlobalUpdateState lastCaptionUpdateState = DefinitionGlobalUpdateState.Empty;
        protected override bool UpdateCore(UpdateChildren updateChildren, TDesignBody evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            IDesignBody designBody = evaluation;
            DefinitionGlobalUpdateState updateState = CaptionDef.GlobalUpdateState;
            if (lastCaptionUpdateState != updateState)
            {
                string name;
                string description;
                bool captionFound;
                BodyNodeHelper.GetName(designBody, out name, out description, out captionFound);
                Text = name;
                ToolTipText = description;

                if (captionFound)
                    lastCaptionUpdateState = CaptionDef.GlobalUpdateState;
                else
                    lastCaptionUpdateState = DefinitionGlobalUpdateState.Empty;
            }

            // Visibility is refreshed on every update, unlike the text.
            State = TreeView.GetVisibilityOrLayerVisibility(designBody);

            return true;
        }

        /// <summary>
        /// Calls to this method are dropped from builds without DEBUG defined, and any exception
        /// thrown by the name lookup is caught and ignored.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertCorrectTextAndDescription(IDesignBody desBody)
        {
            try
            {
                if (IncubatorOptions.DebugCaptions)
                {
                    // In DEBUG mode, it can be interesting to see the optimization internals.
                    return;
                }
                string name;
                string description;
                bool captionFound;
                BodyNodeHelper.GetName(desBody, out name, out description, out captionFound);
            }
            catch (Exception)
            {
            }
        }
    }
}
