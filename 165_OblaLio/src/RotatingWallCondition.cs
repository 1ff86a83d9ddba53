/*
 * Provides the evaluation-side wrapper for a rotating wall condition and a serializable copy proxy
 * for it. The proxy keeps the name and vector gathered by CopyBcProxy plus the source's origin.
 * CreateNewSolutionItem builds a rotating wall item whose three components are the stored vector
 * read as radians per second.
 */
using System;
using OblaLio.Geometry;
using UnitsNet;

namespace OblaLio
{
    public class RotatingWallCondition : RemoteCondition, IRotatingWallCondition
    {
        protected internal RotatingWallCondition(IEvalContext context, IRotatingWallConditionDef def)
          : base(context, def)
        {
        }

        /// <summary>
        /// Gets the definition.
        /// </summary>
        /// <value>The definition - returns the cast value of the definition.</value>
        public new IRotatingWallConditionDef Definition
        {
            get { return (IRotatingWallConditionDef)base.Definition; }
        }

        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopyRotatingWallBcProxy(this);
        }
    }

    [Serializable]
    public class CopyRotatingWallBcProxy : CopyBcProxy, IHasOrigin
    {
        private Point3D origin;
        public Point3D Origin
        {
            get { return origin; }
        }

        // protected constructor for deserialization purposes
        protected CopyRotatingWallBcProxy()
        { }

        /// <summary>
        /// Initializes proxy from a boundary condition, which can be copied
        /// </summary>
        /// <param name="origBc"></param>
        public CopyRotatingWallBcProxy(INominalBoundaryCondition origBc)
          : base(origBc)
        {
            // The source must implement IRotatingWallCondition, because its Origin is read from
            // the cast result directly.
            IRotatingWallCondition origRemWall = origBc as IRotatingWallCondition;
            this.origin = origRemWall.Origin;
        }

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            IRotatingWallSolutionItem newBc = RotatingWallSolutionItem.Create();
            newBc.Name = this.name;

            // bcVector must hold a value here; the base constructor fills it only when the source
            // is a vector condition.
            newBc.X = RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.X);
            newBc.Y = RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.Y);
            newBc.Z = RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.Z);

            return newBc;
        }
    }
}
