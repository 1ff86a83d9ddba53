namespace OblaLio.Drawing
{
    using System.Collections.Generic;
    using OblaLio.Geometry;

    /// <summary>
    /// Represents the placement of an <see cref="IDrawingView"/>.
    /// 
    /// <para>Placements are defined in 2D cartesian coordinates, the Z coordinate should always be 0.</para>
    /// 
    /// <para>The placement relationships define the position of the view on the sheet <see cref="IDrawingView.Sheet"/>. An independent view is allowed to 
    /// move freely, whereas an aligned view is affected by relationships applied to it such as alignement constraints. This includes 
    /// relationships such as <see cref="IOrthoViewRelationship"/>, <see cref="INonTranslationViewRelationship"/> and 
    /// <see cref="IUserTranslationViewRelationship"/>.</para>
    /// </summary>
    public class PlacementElement : ViewElement, IPlacementElement
    {
        #region Private Fields

        /// <summary>
        /// Overwritten on every read of Position; it only holds the last computed result.
        /// </summary>
        private Point3D position;

        #endregion // Private Fields

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="PlacementElement"/>.
        /// </summary>
        /// <param name="parent"><see cref="IDrawingView"/> that this placement element belongs to.</param>
        /// <param name="userPosition">Location.  All placements are 2D with a Z coordinate
        /// of 0.</param>
        /// <returns>A <see cref="IPlacementElement"/> that affects the location of a single 
        /// drawing view.</returns>
        public static IPlacementElement Create(IDrawingView parent, Point3D userPosition)
        {
            Argument.IsNotNull("parent", parent);
            // A view has at most one placement: if one exists it is returned and userPosition is
            // not used.
            if (parent.Placement != null)
                return parent.Placement;

            return new PlacementElementDef(parent.Definition, userPosition).GetEvaluation(parent.Context);
        }

        #endregion // Constructors

        #region Public Properties

        public new IDrawingView Parent
        {
            get
            {
                return (IDrawingView)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion // Public Properties

        #region Protected Constructors

        protected internal PlacementElement(IEvalContext context, IPlacementElementDef def)
            : base(context, def)
        {
        }

        #endregion // Protected Constructors

        #region Overrides

        #region Overrides of IHasMoniker<IPlacementElement>

        public IMoniker<IPlacementElement> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlacementElement>(sourceContext);
        }

        public new IMoniker<IPlacementElement> Moniker
        {
            get { return GetMoniker<IPlacementElement>(Context); }
        }

        #endregion

        public new IPlacementElementDef Definition
        {
            get { return (IPlacementElementDef)base.Definition; }
        }

        #endregion // Overrides


        #region Public Properties

        /// <summary>
        /// Gets or sets the list of view relationships that will determine the actual position
        /// of this element.
        /// </summary>
        /// <remarks>
        /// Note that the relationships are evaluated in order.
        /// </remarks>
        public IList<IPlacementViewRelationship> Relationships
        {
            get { return Definition.Relationships; }
            set { Definition.Relationships = value; }
        }

        /// <summary>
        /// Gets or sets the 2D position of the <see cref="IDrawingView"/>.  The value of
        /// the Z coordinate will be zero.
        /// </summary>
        /// <remarks>
        /// If the <see cref="Parent"/> view is locked, this property may not be set.
        /// </remarks>
        public Point3D UserPosition
        {
            get { return Definition.UserPosition; }
            set 
            {
                // Assignments to a locked view are ignored without an error.
                if (Parent.Locked)
                    return;

                Definition.UserPosition = value;
            }
        }

        /// <summary>
        /// Gets the 2D position of the <see cref="IDrawingView"/>.  The value
        /// of the Z coordinate will be zero.
        /// </summary>
        public Point3D Position
        {
            get
            {
                // Starts from the user position and passes it through each valid relationship in
                // list order, each one receiving the previous result; invalid relationships are
                // skipped. With a null or empty list the user position is returned unchanged.
                position = UserPosition;
                if (Relationships != null)
                {
                    foreach (IPlacementViewRelationship relationship in Relationships)
                    {
                        if (relationship.IsValid(Context))
                            position = relationship.ProjectPoint(this, position);
                    }
                }

                return position;
            }
        }

        #endregion // Public Properties

        #region IDemandViewDetermination Implementation

        public override bool DeterminedBy<TEvaluation>(TEvaluation determinant)
        {
            return ViewRelationshipHelper.DeterminedBy(Relationships, determinant);
        }

        public override IEnumerable<TEvaluation> Determinants<TEvaluation>()
        {
            foreach (IViewRelationship relationship in Relationships)
                foreach (TEvaluation determinant in relationship.Determinants<TEvaluation>(this))
                    yield return determinant;
        }

        public override void DetachFromDeterminant<TEvaluation>(TEvaluation determinant)
        {
            // Only drawing view determinants can be detached; any other type throws.
            if (!(determinant is IDrawingView))
                throw new System.NotImplementedException();

            IList<IPlacementViewRelationship> newRelationships;

            if (ViewRelationshipHelper.DetachDeterminantFromRelationships(Relationships, determinant, this, out newRelationships))
            {
                // The projected position is captured before the relationships change and stored as
                // the new user position, so the view keeps its place on the sheet instead of
                // moving back to its old user position. The value is written to the definition
                // directly, so this also applies to a locked view.
                Point3D userPositionSave = Position;
                Relationships = newRelationships;
                Definition.UserPosition = userPositionSave;
                Update();
            }
        }

        #endregion // IDemandViewDetermination Implementation

        public DrawingViewAlignmentType AlignmentType
        {
            get
            {
                // Aligned as soon as any relationship yields a drawing view determinant; otherwise
                // independent.
                foreach (IPlacementViewRelationship relationship in Collections.Walk.Filter<IPlacementViewRelationship>(Relationships))
                    foreach (IDrawingView view in relationship.Determinants<IDrawingView>(this))
                        return DrawingViewAlignmentType.Aligned;
                return DrawingViewAlignmentType.Independent;
            }
        }
    }
}
