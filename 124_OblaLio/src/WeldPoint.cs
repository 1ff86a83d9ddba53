namespace OblaLio
{
    using OblaLio.Geometry;

    /// <summary>
    /// A point at the end of one of the curves of a weld.
    /// </summary>
    public class WeldPoint : ImplicitEvaluation<IWeldPoint>, IWeldPoint, ITransformable
    {
        private readonly Point3D _position;

        /// <summary>
        /// Creates a new weld point and parents it to the specified weld.
        /// </summary>
        /// <param name="parent">The new parent</param>
        /// <param name="pt">Location of the point</param>
        public WeldPoint(IEvaluation parent, Point3D pt)
            : base(parent)
        {
            _position = pt;
        }

        /// <summary>
        /// Called when a moniker for this evaluation is being created.
        /// </summary>
        /// <typeparam name="TEvaluation">Evaluation type of the moniker to return.</typeparam>
        /// <param name="sourceContext">Evaluation context in which the moniker is being created.</param>
        /// <returns>The moniker.</returns>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is keyed on the parent weld's moniker plus this exact position, so a
            // point that moves no longer matches monikers made before the move.
            return new WeldPointMoniker<TEvaluation>(Weld.GetTargetMoniker(sourceContext), this.Position);
        }

        /// <summary>
        /// Called to create the occurrence of this evaluation, when a request for an occurrence is made, but no occurrence exists.
        /// </summary>
        /// <param name="instance">The instance that contains the occurrence.</param>
        /// <returns>The created occurrence.</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WeldPointOcc((ITransformInstance)instance, this);
        }

        public Point3D Position
        {
            get { return this._position; }
        }

        /// <summary>
        /// The weld containing the point.
        /// </summary>
        public IWeldObject Weld
        {
            get { return (IWeldObject)this.Parent; }
        }

        /// <summary>
        /// Returns the tangent of the first curve found with an end within LengthAccuracy of this
        /// point, pointing along the curve's own parameter direction, so it is reversed at an end
        /// point; stays Direction.Zero when no curve ends here.
        /// </summary>
        public Direction GetDirection()
        {
            Direction dir = Direction.Zero;
            if (this.Weld.Geometry == null)
                return dir;
            foreach (WeldWire ww in this.Weld.Geometry.Wires)
            {
                for (int i = 0; i < ww.NPolylines; ++i)
                {
                    ITrimmedCurve cur = ww.GetCurve(i);
                    if (Point3D.GetDistanceSquaredOfTwoPoints(cur.StartPoint, this._position) < Accuracy.LengthAccuracySquared)
                    {
                        dir = cur.EvalProportion(0).Tangent;
                        // Return at once so the first match is kept; later wires are not scanned.
                        return dir;
                    }
                    else if (Point3D.GetDistanceSquaredOfTwoPoints(cur.EndPoint, this._position) < Accuracy.LengthAccuracySquared)
                    {
                        dir = cur.EvalProportion(1).Tangent;
                        return dir;
                    }
                }
            }
            return dir;
        }

        public bool IsValid => true;

        public override int GetHashCode()
        {
            // Casting to int truncates each coordinate, so points within the same unit cell hash
            // alike. Example: X = 0.2 and X = 0.9 both give 500.
            return Parent.GetHashCode() ^ (((int)_position.X + 500) ^ ((int)_position.Y + 500) ^ ((int)_position.Z + 500));
        }

        /// <summary>
        /// Moves only this point; the curves that meet it are rebuilt by the weld definition.
        /// </summary>
        public void Transform(Matrix transform)
        {
            (Weld as FilletWeld).SetPoint(this, transform * this._position);
        }

        /// <summary>
        /// Deletes the object evaluation from the model.
        /// </summary>
        public override void Delete()
        {
            (Weld as FilletWeld).DeletePoint(this);
        }
    }
}
