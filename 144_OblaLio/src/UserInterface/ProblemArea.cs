/*
 * Base for highlighted problem regions built from a collection of evaluations. It gates selection
 * and rendering through an optional selection controller, and picks red or green colors from the
 * selected state and the excluded flag. It also caches two bounding boxes, and both are dropped
 * whenever the session's update state differs from the one recorded at the last read. Derived
 * classes that want cached values should read BoundingBox and BodyBoundingBox rather than the
 * compute methods. Mouse handling does nothing, and cloning is left to subclasses, with the
 * ICloneable form forwarding to it.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Runtime;
    using OblaLio;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;

    public abstract class ProblemArea<TEval> : ProblemAreaBase<TEval>, IProblemArea
        where TEval : class, IEvaluation
    {
        /// <summary>
        /// May be null, and then selection and rendering are always allowed.
        /// </summary>
        private readonly IControlProblemAreaSelection selectionController;
        /// <summary>
        /// Caches filled on first read. Null means not yet computed or invalidated by CheckUpdate.
        /// </summary>
        private Box? boundingBox;
        private Box? bodyBoundingBox;
        private bool isExcluded;
        private static readonly System.Drawing.Color problemColor;
        private static readonly System.Drawing.Color selectedProblemColor;
        private static readonly System.Drawing.Color excludedProblemColor;
        private static readonly System.Drawing.Color excludedSelectedProblemColor;
        /// <summary>
        /// Session update state that the cached boxes were computed for.
        /// </summary>
        private SessionUpdateState updateState = SessionUpdateState.Empty;
        public abstract IProblemArea Clone();

        protected ProblemArea(UIObject parent, ICollection<TEval> evals,
            IControlProblemAreaSelection selectionController = null)
            : base(parent, evals)
        {
            this.selectionController = selectionController;
        }

        protected bool CanSelect
        {
            get
            {
                // Without a controller every area is selectable. Otherwise the controller decides
                // for this particular area.
                return this.selectionController == null ||
                        this.selectionController.CanSelect(this);
            }
        }

        protected bool CanRender
        {
            get
            {
                // Unlike CanSelect, the controller gives one answer for all areas rather than
                // judging this one.
                return this.selectionController == null ||
                        this.selectionController.CanRender;
            }
        }

        protected IControlProblemAreaSelection SelectionController
        {
            get { return this.selectionController; }
        }

        protected virtual System.Drawing.Color ProblemColor
        {
            get
            {
                // Excluded areas switch from the red tones to green ones.
                return IsExcluded
                        ? ProblemArea<TEval>.excludedProblemColor
                        : ProblemArea<TEval>.problemColor;
            }
        }

        protected virtual System.Drawing.Color SelectedProblemColor
        {
            get
            {
                return IsExcluded
                        ? ProblemArea<TEval>.excludedSelectedProblemColor
                        : ProblemArea<TEval>.selectedProblemColor;
            }
        }

        /// <summary>
        /// Gets the bounding box to zoom into when zooming is activated.
        /// </summary>
        ///
        public virtual Box ZoomBoundingBox
        {
            // Computes the evaluations' box fresh instead of using the cache, and expands it only
            // when Box reports it as degenerate.
            get { return Box.ExpandBoxIfDegenerate(this.ComputeEvalsBoundingBox(), 0, 0.015); }
        }

        public ICollection<INominalBody> AllBodies
        {
            get
            {
                // A set, so several evaluations on the same body yield that body once.
                Collections.Set<INominalBody> bodies = new Collections.Set<INominalBody>();
                foreach (IEvaluation eval in this.Evals)
                {
                    // Evaluations that neither are bodies nor have a body ancestor are skipped.
                    var nomBody = eval.GetParentOrSelf<INominalBody>();
                    if (nomBody != null)
                        bodies.Add(nomBody);
                }

                return bodies;
            }
        }

        public virtual bool ProvidesBoxSelection
        {
            get { return false; }
        }

        public virtual bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return false;
        }

        /// <summary>
        /// By default problem areas never merge.
        /// </summary>
        public virtual bool CanMerge(IProblemArea other)
        {
            return false;
        }

        public bool IsExcluded
        {
            get { return this.isExcluded; }
            set { this.isExcluded = value; }
        }

        protected void CheckUpdate()
        {
            var updateState = Session.Current.CurrentSessionUpdateState;
            if (updateState != this.updateState)
            {
                // Both caches are cleared together on any change of session update state, not only
                // when this area's own geometry changed.
                this.bodyBoundingBox = this.boundingBox = null;
                this.updateState = updateState;
            }
        }

        protected Box BoundingBox
        {
            get
            {
                this.CheckUpdate();
                // Computed at most once per session update state.
                if (!this.boundingBox.HasValue)
                    this.boundingBox = this.ComputeEvalsBoundingBox();
                return this.boundingBox.Value;
            }
        }

        protected Box BodyBoundingBox
        {
            get
            {
                this.CheckUpdate();
                if (!this.bodyBoundingBox.HasValue)
                    this.bodyBoundingBox = this.ComputeSingleBodyBoundingBox();
                return this.bodyBoundingBox.Value;
            }
        }

        /// <summary>
        /// Gets the collection of bodies affected by the problem area.
        /// </summary>
        ///
        public ICollection<INominalBody> AffectedBodies
        {
            get { return this.GetAffectedObjects<INominalBody>(); }
        }

        /// <summary>
        /// Computes the evals bounding box.
        /// </summary>
        /// <returns>The evals bounding box.</returns>
        ///
        protected virtual Box ComputeEvalsBoundingBox()
        {
            Box box = Box.Empty;
            foreach (IEvaluation eval in this.Evals)
            {
                // Evaluations without bounds add nothing. If none are bounded the result is
                // Box.Empty, which ShowSpot in SphereProblemArea treats as no spot.
                Geometry.IBounded bounded = eval as Geometry.IBounded;
                if (bounded != null)
                    box += bounded.GetBoundingBox(Matrix.Identity);
            }

            return box;
        }

        /// <summary>
        /// Computes the single body bounding box.
        /// </summary>
        /// <returns>The single body bounding box.</returns>
        ///
        protected virtual Box ComputeSingleBodyBoundingBox()
        {
            // Falls back to the union of the evaluation boxes when the evaluations do not share
            // one body.
            if (!NominalHelper.TryGetCommonNominalBody(this.Evals, out var nominalBody) ||
                nominalBody == null)
            {
                Box box = Box.Empty;
                foreach (IEvaluation eval in this.Evals)
                {
                    Geometry.IBounded bounded = eval as Geometry.IBounded;
                    if (bounded != null)
                        box += bounded.GetBoundingBox(Matrix.Identity);
                }

                return box;
            }

            // The display is looked up for the master body, so its box is taken through this
            // occurrence's transform from the master.
            Matrix transform = nominalBody.GetTransformFromMaster();
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nominalBody.GetMaster());
            if (bodyDisplay == null)
                return nominalBody.GetBoundingBox(Matrix.Identity);
            return bodyDisplay.GetBoundingBox(transform);
        }

        /// <inheritdoc/>
        ///
        public override bool AbortMouseOperation()
        {
            // Mouse interaction is inert: nothing is aborted, no drag starts and moves are not
            // consumed.
            return false;
        }

        /// <inheritdoc/>
        ///
        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        /// <inheritdoc/>
        ///
        public override void MouseDown(ILine cursorRay)
        {
        }

        /// <inheritdoc/>
        ///
        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        /// <inheritdoc/>
        ///
        public override void EndDrag(ILine cursorRay)
        {
        }

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            // Forwards to the subclass's typed Clone.
            return this.Clone();
        }

        #endregion

        static ProblemArea()
        {
            // The static colors are shared by all areas with the same TEval. Alpha is 30 for
            // plain, 110 for selected, 70 for excluded and 120 for excluded and selected.
            ProblemArea<TEval>.problemColor =
                System.Drawing.Color.FromArgb(30, System.Drawing.Color.FromArgb(255, 60, 60));
            ProblemArea<TEval>.selectedProblemColor =
                System.Drawing.Color.FromArgb(110, System.Drawing.Color.Red);
            ProblemArea<TEval>.excludedProblemColor = System.Drawing.Color
                .FromArgb(70, System.Drawing.Color.FromArgb(60, 128, 60));
            ProblemArea<TEval>.excludedSelectedProblemColor =
                System.Drawing.Color.FromArgb(120, System.Drawing.Color.Green);
        }
    }
}
