namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Collections;

    /// <summary>
    /// A moniker for a weld point.
    /// </summary>
    /// <typeparam name="TEvaluation">The evaluation type to resolve the moniker to.</typeparam>
    [Serializable]
    public class WeldPointMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IWeldObject> _moniker;
        private readonly Point3D _position;

        public WeldPointMoniker(IMoniker<IWeldObject> moniker, Point3D position)
        {
            _moniker = moniker;
            _position = position;
        }

        protected WeldPointMoniker() { }

        public override bool Equals(object obj)
        {
            WeldPointMoniker<TEvaluation> weldPointMoniker = obj as WeldPointMoniker<TEvaluation>;
            if (weldPointMoniker == null || !_moniker.Equals(weldPointMoniker._moniker))
            {
                return false;
            }

            // Equality needs the exact same position, with no LengthAccuracy tolerance.
            return weldPointMoniker._position.Equals(_position);
        }

        public override int GetHashCode()
        {
            // Uses the same truncated-coordinate scheme as WeldPoint.GetHashCode, so equal
            // monikers always hash equally.
            return _moniker.GetHashCode() ^ ((int)_position.X + 500) ^ ((int)_position.Y + 500) ^ ((int)_position.Z + 500);
        }
        /// <summary>
        /// Resolves the moniker, returning the first object that matches.
        /// </summary>
        /// <param name="context">the graph context to resolve against</param>
        /// <returns>The object that matches, or <c>null</c> if no object or survivor is found.</returns>
        /// <remarks>By default, this simply resolves the moniker using <see cref="IMoniker.ResolveSurvivors">one of
        /// the survivors</see>, but it may be sufficiently identifying to just resolve for the result.
        /// If your moniker matches a specific object, this is slightly more performant.
        /// For example <see cref="WeldPointMoniker{TEvaluation}.Resolve">weldpoint</see> does this</remarks>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // A new WeldPoint is created at the stored position each time; it is not checked
            // against the weld's current curve ends.
            IWeldObject welp = this._moniker.Resolve(context);
            if (welp == null) { return null; }
            return new WeldPoint(welp, this._position);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // A moniker whose position was never set resolves to no survivors.
            if (!this._position.IsSet)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            return CollectionHelper.ConvertAll(this._moniker.ResolveSurvivors(context),
                welp => (IEvaluation)new WeldPoint(welp, _position));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            if (!(eval is IWeldPoint weldPoint))
            {
                return false;
            }

            // Matches when this weld moniker resolves to the point's parent and the point lies at
            // the stored position.
            return _moniker.ResolvesTo(weldPoint.Parent)
                && weldPoint.Position.Equals(_position);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return _moniker.IsResolvable(doc, def);
        }

		#region IInterDocMoniker
		protected override sealed bool HasInterDocRelationshipCore
		{
			get
			{
				// Guards against a null weld moniker, which the parameterless constructor leaves
				// in place; InterDocRelationship below has no such guard.
				return _moniker != null && _moniker.HasInterDocRelationship;
			}
		}
		public override sealed InterDocRelationship InterDocRelationship
		{
			get
			{
				return _moniker.InterDocRelationship;
			}
		}
		#endregion
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new WeldPointMoniker<TOtherEvaluation>(_moniker, _position);
        }
    }
}
