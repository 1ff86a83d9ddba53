/*
 * Represents a selection point on a design axis at an optional curve parameter u. Point and
 * Evaluation both cast the axis geometry to Curve and evaluate it at u on each access. With no u,
 * Point falls back to default(Point) and Evaluation returns null.
 */
using System;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class DesignAxisSelectionPoint : SelectionPoint
    {
        private readonly IDesignAxis _axis;
        private readonly double? _u;

        public override Point Point
        {
            get
            {
                if (this._u.HasValue)
                {
                    return ((Curve)this._axis.Shape.Geometry).Evaluate(this._u.Value).Point;
                }
                else
                {
                    return default(Point);
                }
            }
        }

        public CurveEvaluation Evaluation
        {
            get
            {
                if(this._u.HasValue)
                {
                    return ((Curve)this._axis.Shape.Geometry).Evaluate(this._u.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// u is also handed to the base as its parameter array.
        /// </summary>
        internal DesignAxisSelectionPoint(IDesignAxis axis, double? u) : base(axis, ArrayHelper.Array(u))
        {
            this._axis = axis;
            this._u = u;
        }
    }
}
