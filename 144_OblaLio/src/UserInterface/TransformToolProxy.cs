/*
 * Tool proxy that stores the settings of a move or pull handle. Create turns evaluations into
 * monikers, builds a definition from every parameter and evaluates it in the stored selection's
 * context; the handle, frame, flip and symmetry properties read from that definition, and the few
 * setters write to it. CreateTransformedCopy maps points, frames and the derived value through an
 * occurrence transform and calls Create again with no script upgrade. Execute switches a window to
 * the transform tool.
 */
namespace OblaLio.UserInterface
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    /// <summary>
    /// Implementation of <see cref="ITransformToolProxy"/>
    /// </summary>
    class TransformToolProxy : ToolProxy, ITransformToolProxy
    {
        /// <summary>
        /// Create a new core <see cref="ITransformToolProxy"/> instance with specified parameters.
        /// Create a script copy for the proxy if the derived value is does not have a script, but can get a script
        /// </summary>
        public static ITransformToolProxy Create(IStoredSelection parent, IEvaluation anchor, Point3D? anchorPoint, IEvaluation endEval, Point3D? endPoint, IDerivedValue derivedValue,
                                                HandleAxis handleAxis,
                                                bool rotate,
            //BugFix:11331
                                                IFrame selectionFrame,
                                                IFrame handleFrame,
                                                bool flipX, bool flipY,
                                                bool moveSymmetric, IPlane symmetricPlaneInTranslate, IFrame symmetricFrameInFrontSide,
                                                int? rotateEvaluationId, IFrame rotateEvaluationFrame, bool isRadialMove, bool userSetDirection, IFrame principalFrame, bool tryUpgrade = true)
        {
            // A null anchor or end evaluation becomes a null moniker, so both ends are optional.
            IMoniker<IEvaluation> anchorMoniker = null;
            if (anchor != null)
            {
                anchorMoniker = anchor.Moniker;
            }

            IMoniker<IEvaluation> endMoniker = null;
            if (endEval != null)
            {
                endMoniker = endEval.Moniker;
            }

            // The definition receives monikers instead of the evaluations themselves, together
            // with the points, frames and flags.
            ITransformToolProxyDef transformToolProxyDef = new TransformToolProxyDef(parent.Definition, anchorMoniker, anchorPoint, endMoniker, endPoint, derivedValue,
                handleAxis, rotate,
                //BugFix:11331
                selectionFrame,
                handleFrame, flipX, flipY,
                moveSymmetric, symmetricPlaneInTranslate, symmetricFrameInFrontSide,
                rotateEvaluationId, rotateEvaluationFrame, isRadialMove, userSetDirection, principalFrame);

            // Create returns this proxy even if the script upgrade below does not succeed.
            ITransformToolProxy proxy = transformToolProxyDef.GetEvaluation(parent.Context);

            string additionalText;
            // A measure script is looked up only when tryUpgrade is true and no derived value was
            // passed. It is sought for the new proxy in the active window, and on success a script
            // derived value is set on the definition after the proxy has been evaluated.
            if (tryUpgrade && derivedValue == null && OblaLio.Commands.UpgradeToAdvancedParameterCommand.TryGetMeasureScript(InteractionWindow.ActiveWindow, proxy, out additionalText))
            {
                transformToolProxyDef.DerivedValue = new ScriptToolProxyDerivedValue(additionalText);
            }

            return proxy;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformToolProxy"/> class. 
        /// </summary>
        protected internal TransformToolProxy(IEvalContext context, ITransformToolProxyDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// return its definition
        /// </summary>
        public new ITransformToolProxyDef Definition
        {
            get { return (ITransformToolProxyDef)base.Definition; }
        }

        /// <summary>
        /// return its ToolType. TransformTool
        /// </summary>
        public override Type ToolType
        {
            get { return typeof(TransformTool); }
        }

        /// <summary>
        /// Execute a TransformTool in the given window
        /// </summary>
        /// <param name="windowObj">current active window</param>
        public override void Execute(object windowObj)
        {
            IInteractionWindow window = windowObj as IInteractionWindow;
            // Anything that is not an IInteractionWindow is ignored.
            if (window == null)
            {
                return;
            }

            // Installs a new TransformTool in Objects mode, named with ToolType.Name, which is
            // TransformTool.
            OblaLio.Commands.SetToolCommand.Execute(window, new TransformTool(window, TransformToolMode.Objects), this.ToolType.Name);
        }

        public override IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            // An existing derived value is remapped from this proxy's context into the new
            // parent's context, with references mapped through the transform. When the remapped
            // object is not an IDerivedValue, the copy gets null.
            IDerivedValue newDerivedValue = this.DerivedValue;
            if (newDerivedValue != null)
            {
                IDerivedObject newDerivedObject;
                newDerivedValue.TryCreateRemappedCopy(
                    this.Context,
                    newParent.Context,
                    transform.GetTransformedVersion,
                    out newDerivedObject);
                newDerivedValue = newDerivedObject as IDerivedValue;
            }

            // Points are multiplied by the transform matrix: for a translation by (0, 0, 5), an
            // anchor point at (1, 0, 0) becomes (1, 0, 5). A null point stays null.
            Matrix m = transform.GetMatrix();
            // Evaluations go through GetTransformedVersion and the handle frame is transformed by
            // the matrix. The selection frame is passed as null, the plane and remaining frames
            // are passed unchanged, and tryUpgrade is false, so no measure script is looked up for
            // the copy.
            return Create(
                newParent,
                transform.GetTransformedVersion(this.Anchor),
                this.AnchorPoint == null ? (Point3D?)null : m * this.AnchorPoint.Value,
                transform.GetTransformedVersion(this.EndEvaluation),
                this.EndPoint == null ? (Point3D?)null : m * this.EndPoint.Value, newDerivedValue, this.HandleAxis, this.IsRotate,
            //BugFix:11331
                null,
                this.HandleFrame.CreateTransformedCopy(m),
                this.FlipX, this.FlipY,
                this.IsMoveSymmetric, this.SymmetricPlaneInTranslate, this.SymmetricFrameInFrontSide,
                this.RotateEvaluationId, this.RotateEvaluationFrame, this.IsRadialMove, this.UserSetDirection, this.PrincipalFrame, false);
        }

        #region ITransformToolProxy Members

        /// <summary>
        /// get HandleAxis
        /// </summary>
        public HandleAxis HandleAxis
        {
            get { return this.Definition.HandleAxis; }
        }

        /// <summary>
        /// IsRotate
        /// </summary>
        public bool IsRotate
        {
            get { return this.Definition.IsRotate; }
        }

        /// <summary>
        /// selectionFrame
        /// </summary>
        public IFrame SelectionFrame
        {
            get { return this.Definition.SelectionFrame; }
            // Writes straight into the definition, like the PrincipalFrame setter.
            set { this.Definition.SelectionFrame = value; }
        }

        /// <summary>
        /// HandleFrame
        /// </summary>
        public IFrame HandleFrame
        {
            get { return this.Definition.HandleFrame; }
        }

        /// <summary>
        /// PrincipalFrame
        /// </summary>
        public IFrame PrincipalFrame
        {
            get { return this.Definition.PrincipalFrame; }
            set { this.Definition.PrincipalFrame = value; }
        }

        /// <summary>
        /// FlipX
        /// </summary>
        public bool FlipX
        {
            get { return this.Definition.FlipX; }
        }

        /// <summary>
        /// FlipY
        /// </summary>
        public bool FlipY
        {
            get { return this.Definition.FlipY; }
        }

        /// <summary>
        /// Fixed at creation; it gates both the plane setter and the two symmetric-move methods
        /// below.
        /// </summary>
        public bool IsMoveSymmetric
        {
            get { return this.Definition.IsMoveSymmetric; }
        }

        public IPlane SymmetricPlaneInTranslate
        {
            get { return this.Definition.SymmetricPlaneInTranslate; }
            set
            {
                // Outside a symmetric move, a new plane is silently ignored.
                if (this.IsMoveSymmetric)
                {
                    this.Definition.SymmetricPlaneInTranslate = value;
                }
            }
        }

        public IFrame SymmetricFrameInFrontSide
        {
            get { return this.Definition.SymmetricFrameInFrontSide; }
        }

        public bool IsRadialMove
        {
            get { return this.Definition.IsRadialMove; }
        }

        public bool UserSetDirection
        {
            get { return this.Definition.UserSetDirection; }
        }

        public int? RotateEvaluationId
        {
            get { return this.Definition.RotateEvaluationId; }
        }

        /// <summary>
        /// return rotate frame, it is the base frame when evaluating rotation
        /// </summary>
        public IFrame RotateEvaluationFrame
        {
            get { return this.Definition.RotateEvaluationFrame; }
        }

        public void SetSymmetricPlaneOrigin(Point3D origin)
        {
            // The plane is rebuilt at the new origin with its old direction; nothing happens
            // without a symmetric move or an existing plane.
            if (this.IsMoveSymmetric && (this.SymmetricPlaneInTranslate != null))
            {
                // Goes through the SymmetricPlaneInTranslate setter, so the symmetric-move check
                // applies again.
                this.SymmetricPlaneInTranslate = new Plane(origin, this.SymmetricPlaneInTranslate.Direction);
            }
        }

        public void UpdateEndPointInSymmetricMove()
        {
            if (this.IsMoveSymmetric && (this.SymmetricPlaneInTranslate != null))
            {
                // The end point is replaced by the point that ProjectPoint returns on the
                // symmetric plane; a null end point is left alone.
                if (this.EndPoint != null)
                    this.EndPoint = this.SymmetricPlaneInTranslate.ProjectPoint(this.EndPoint.Value).Point;
            }
        }
        #endregion
    }
}
