/*
 * Shows a beam, or an evaluation that stands for one, as a tree node labelled from the beam's name
 * or caption, with the cross section appended to the display text. The optional beam passed in
 * takes over from the node's evaluation for naming, for the section text and as AlternativeTag,
 * while visibility is still read from the evaluation. When the meshing integration option is on,
 * the node lists the beam's analysis mesh aspects as child nodes even though CanHaveChildren is
 * false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;


namespace OblaLio
{
    class BeamNode<T> : EvaluationNode<T> 
        where T : class, IEvaluation
    {
        /// <summary>
        /// Optional; when null, the node's own evaluation is used for naming and for the section
        /// lookup.
        /// </summary>
        private IEvaluation beam;
        public BeamNode(StructureTreeView treeView, T obj, IEvaluation beam = null)
            : base(treeView, obj)
        {
            this.beam = beam;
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

        public bool DoesBeamHaveChildren
        {
            get
            {
                bool isMelmedexMeshingIntegrationOn = IncubatorOptions.MelmedexMeshingIntegration;
                // True only with the option on, a non-null beam that is an IBeam, and at least one
                // IAnalysisMeshAspect child.
                if(isMelmedexMeshingIntegrationOn && beam != null && beam is IBeam)
                {
                    int childBeamCount = beam.GetChildren<IAnalysisMeshAspect>().Count;
                    if (childBeamCount > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index++, "ActivateAnnotationPlane");
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, T evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            IEvaluation eval = beam ?? evaluation;
            // The name is taken only from the separate beam, never from the evaluation; without
            // one, the caption lookup below runs.
            IHasName hasName = beam as IHasName;
            if (hasName != null)
            {
                Text = hasName.Name;
            }
            else
            {
                // When there is no caption, the text falls back to the resource name and
                // ToolTipText keeps its previous value.
                ICaption caption = CaptionHelper.GetCaption(eval);
                if (caption == null)
                {
                    Text = Properties.Resources.BeamNodeName;
                }
                else
                {
                    Text = caption.Name;
                    ToolTipText = caption.Description;
                }
            }

            IBeam eBeam = eval as IBeam;
            if (eBeam != null)
            {
                // For example, Text "Beam1" with no section source gives Beam1 followed by the
                // no-section resource text in parentheses.
                DisplayText = string.Format("{0} ({1})", Text, eBeam.SectionSource == null ?
                    Properties.Resources.BeamNodeNoSection :
                    CaptionHelper.GetName(eBeam.SectionSource, true));
            }

            State = TreeView.GetVisibilityOrLayerVisibility(evaluation as IHasLayer);

            bool isMelmedexMeshingIntegrationOn = IncubatorOptions.MelmedexMeshingIntegration;

            if (isMelmedexMeshingIntegrationOn)
            {
                // Children are rebuilt when the caller asks to refresh expanded nodes or when the
                // beam has mesh aspects; the last argument fills them in only for
                // UpdateChildren.Yes.
                if (updateChildren == UpdateChildren.IfExpanded || DoesBeamHaveChildren)
                {
                    bool enforceExpansion = (State == CheckState.No);//if we cannot hide beam doesnt mean we cannot hide its children
                    List<IEvaluation> mtcRelatedFEObjects = eval.GetChildren<IAnalysisMeshAspect>().Cast<IEvaluation>().ToList();
                    if (State != CheckState.No && enforceExpansion)
                        updateChildren = UpdateChildren.Yes;
                    UpdateNodes(this.treeView, this, nativeContext, Nodes, mtcRelatedFEObjects, (updateChildren == UpdateChildren.Yes));
                }
            }

            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            int imageIndex;
            // Hidden beams use the dimmed icon and beams hidden by layer use the layer-dimmed
            // icon; the suppress overlay is added in every case.
            switch (State)
            {
                case CheckState.No:
                    imageIndex = StructureViewImages.BeamDimmed;
                    break;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    imageIndex = StructureViewImages.BeamDimmedByLayer;
                    break;
                default:
                    imageIndex = StructureViewImages.Beam;
                    break;
            }
            AddSuppressOverlay(ref overlayIndex);
            return imageIndex;
        }

        public override object AlternativeTag => beam;
    }
}
