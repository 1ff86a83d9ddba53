/*
 * Presents a master topology placed elsewhere by a matrix, without copying its geometry. Spatial
 * queries move incoming points into the master's frame with the inverse matrix, ask the master,
 * and map any returned point back with the forward matrix. Deletion state and key are read
 * straight from the master, so the wrapper shares its identity.
 */
using System;
using OblaLio.Geometry;


namespace OblaLio.Modeler
{
    public abstract class TransformedTopology<TTopology> : ITopology where TTopology : class, ITopology
    {
        private readonly TTopology master;
        /// <summary>
        /// Maps master coordinates to this wrapper's coordinates; its inverse is used for the
        /// reverse direction.
        /// </summary>
        private readonly Matrix trans;

        protected TransformedTopology(TTopology master, Matrix trans)
        {
            this.master = master;
            this.trans = trans;
        }

        public TTopology Master { get {return master; } }
        public Matrix Transform { get { return trans; } }

        #region ITopology Members

        IBody ITopology.Body
        {
            get { throw Error.NotImplementedException(this); }
        }

        public bool IsDeleted
        {
            get { return master.IsDeleted; }
        }

        Key<ITopology> ITopology.Key
        {
            get { return master.Key; }
        }

        [Obsolete("Not implemented.")]
        public IModel Model
        {
            get { throw Error.NotImplementedException(this); }
        }

        ITopologyExtreme ITopology.GetExtreme(IFrame frame)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region ISpatial Members

        public Box GetBoundingBox(Matrix trans)
        {   
            // The caller's matrix is applied after this one, so the box covers the master as
            // placed by this wrapper and then by the caller.
            return master.GetBoundingBox(trans * this.trans);
        }

        public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return BoundedSpatialHelper.TryGetTransformedExtremePoint(master, trans, dir1, dir2, dir3, ModelerBehavior.Standard, out extremePoint);
        }

        public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return BoundedSpatialHelper.TryGetTransformedExtremePoint(master, trans, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            // Example: with a translation by (5,0,0), the point (6,0,0) is projected onto the
            // master as (1,0,0), and the result is shifted back by 5 in x.
            return trans * master.ProjectPoint(trans.Inverse * point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return master.ContainsPoint(trans.Inverse * point);
        }

        #endregion

        #region IDebugger Members

        public void DebugWrite()
        {
        }

        public string DebugToString()
        {
            // Prefixes the master's text with the runtime type name of the wrapper.
            return $"{GetType().Name}: {master.DebugToString()}";
        }

        #endregion
    }
}
