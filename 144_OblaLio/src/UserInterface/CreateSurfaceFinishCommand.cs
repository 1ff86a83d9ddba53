/*
 * Creates a surface finish annotation on a planar parent, within a dynamic charcoaled-preview
 * command. Apply creates the finish from the frame and copies the material removal allowance. It
 * then places the finish and each created leader on the active window's current layer and adds the
 * finish as a preview. All leaders start from one connect tag chosen by GetClosestTag, and Finish
 * exposes the result once Apply has run.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio;

namespace OblaLio.UserInterface
{
    [Command(IsDynamic = true, SkipGlobalDefinitionUpdatesOnApply = true)]
    public class CreateSurfaceFinishCommand : CharcoaledPreviewCommand
    {
        private readonly IPlanarEvaluation parent;
        private ICollection<IDerivedPointGeometry> attachments;
        private IEvaluatedAnnotationFrame frame;
        /// <summary>
        /// Set only by the five-argument constructor; the four-argument one leaves it at its
        /// default value.
        /// </summary>
        private readonly SurfaceFinishMaterialRemovalAllowance allowance;

        /// <summary>
        /// Null until Apply runs; each Apply replaces it with a newly created finish.
        /// </summary>
        private ISurfaceFinish finish;

        public CreateSurfaceFinishCommand(IInteractionWindow window, IPlanarEvaluation parent, ICollection<IDerivedPointGeometry> attachments, IEvaluatedAnnotationFrame frame, SurfaceFinishMaterialRemovalAllowance allowance)
            : this(window, parent, attachments, frame)
        {
            this.allowance = allowance;
        }

        public ISurfaceFinish Finish
        {
            get { return finish; }
        }

        public CreateSurfaceFinishCommand(IInteractionWindow window, IPlanarEvaluation parent, ICollection<IDerivedPointGeometry> attachments, IEvaluatedAnnotationFrame frame) 
            : base(window)
        {
            this.parent = parent;
            this.attachments = attachments;
            this.frame = frame;
        }

        public override string Name
        {
            get
            {
                return Properties.Resources.CreateSurfaceFinish;
            }
        }

        public override void Apply()
        {
            finish = SurfaceFinish.Create(parent, frame);
            finish.MaterialRemovalAllowance = allowance;

            // Associate with the current layer as well, similar to dimension
            AppearanceHelper.SetLayer(finish, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext.CurrentLayer);

            finish.EvaluatedFrame = frame;

            // Add leaders to the evaluated geometry based on the closest tag in the frame
            IAnnotationConnectPointTag closestTag = GetClosestTag();
            foreach (IDerivedPointGeometry attachment in attachments)
            {
                ILeader leader = LeaderHelper.AddLeader(finish, closestTag, attachment);
                // Attachments for which no leader is created are skipped without a layer
                // assignment.
                if (leader != null)
                {
                    // Associate with the current layer as well, similar to dimension
                    AppearanceHelper.SetLayer(leader, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext.CurrentLayer);
                }
            }

            AddCharcoalPreviewEval(finish);
        }

        /// <summary>
        /// Gets the tag in the frame associated with the least leader length.
        /// </summary>
        private IAnnotationConnectPointTag GetClosestTag()
        {
            // The origin of each attachment's derived geometry is evaluated in the parent's
            // context.
            List<Point3D> attachmentCenters = new List<Point3D>();
            foreach (IDerivedPointGeometry attachment in attachments)
            {
                attachmentCenters.Add(attachment.GetDerivedGeometry(parent.Context, true).Origin);
            }

            IAnnotationConnectPointTag closestTag = null;
            double? closestSqrMagnitude = null;
            // Each tag is scored by the sum of squared distances from its outer point to all
            // attachment origins, and the lowest score wins. For example, scores of 4+9=13 and
            // 1+16=17 pick the first tag. The strict comparison keeps the first tag on ties, no
            // tags gives null, and no attachments makes every score 0, so the first tag is chosen.
            foreach (IAnnotationConnectPointTag tag in finish.ConnectPointTags)
            {
                Point3D evalPoint;
                finish.TryEvaluateOuterPoint(tag, out evalPoint);
                double sqrMagnitude = 0;
                foreach (Point3D attachmentCenter in attachmentCenters)
                {
                    sqrMagnitude += (evalPoint - attachmentCenter).MagnitudeSquared;
                }
                if (closestSqrMagnitude == null || sqrMagnitude < closestSqrMagnitude.Value)
                {
                    closestTag = tag;
                    closestSqrMagnitude = sqrMagnitude;
                }
            }

            return closestTag;
        }

        public override bool IsAborted
        {
            // Always false: this command never reports itself as aborted.
            get { return false; }
        }
    }
}
