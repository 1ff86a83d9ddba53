/*
 * Presents a pen stroke as seen through an instance by mapping geometry between this occurrence's
 * frame and its master's frame with TransformFromMaster and TransformToMaster. Each call is then
 * forwarded to the master. Reads such as Points and GetBoundingBox map master data outward. Writes
 * such as Transform, Scale and IsConstruction are applied to the master, so the changes land
 * there. The explicit interface members route to the same typed properties and methods.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch {
    internal class PenStrokeOcc : SketchCurveAppearanceBaseOcc, IPenStrokeOcc, IPenStroke, IHasMoniker<IPenStroke>, ITransformable, IScalable, IBounded, IOccurrence<IHasLayer>, IOccurrence<IPenStroke> {
        public new IPenStroke Master => (IPenStroke)base.Master;

#pragma warning disable 0109
        public new IPenStroke Original => (IPenStroke)base.Original;
#pragma warning restore 0109

        public new IPenStrokeDef Definition => (IPenStrokeDef)base.Definition;

        public new ISketchCurveContainer Parent => (ISketchCurveContainer)base.Parent;

        IMoniker<IPenStroke> IHasMoniker<IPenStroke>.Moniker => Moniker;

        IMoniker<IPenStroke> IHasMoniker<IPenStroke>.GetTargetMoniker(IEvalContext sourceContext) => GetTargetMoniker(sourceContext);

        /// <summary>
        /// Prefixing the inverse of the master-to-occurrence transform turns the requested
        /// transform into the master's frame before the master applies it.
        /// </summary>
        public void Transform(Matrix transform) => ((ITransformable)Master).Transform(TransformFromMaster.Inverse * transform);

        public void Scale(NonUniformScale scale) => ((IScalable)Master).Scale(TransformFromMaster.Inverse * scale);

        /// <summary>
        /// Composing transf with TransformFromMaster lets the master compute its box as this
        /// occurrence would appear under transf.
        /// </summary>
        public Box GetBoundingBox(Matrix transf) => ((IBounded)Master).GetBoundingBox(transf * TransformFromMaster);

        public PenStrokeOcc(ITransformInstance instance, IPenStroke original)
          : base(instance, original)
        {
        }


        /// <summary>
        /// The new occurrence takes this occurrence as its original, so instances can be nested.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new PenStrokeOcc((ITransformInstance)instance, this);

        IHasLayer IOccurrence<IHasLayer>.Original => Original;

        IHasLayer IOccurrence<IHasLayer>.Master => Master;

        IPenStroke IOccurrence<IPenStroke>.Master => Master;

        IPenStroke IOccurrence<IPenStroke>.Original => Original;

        public IList<Point3D> Points
        {
            get
            {
                // The master's points are copied into an array so they can be mapped to occurrence
                // coordinates without touching the master's list, and the result is returned
                // read-only.
                var retval = Master.Points;
                Point3D[] array = new Point3D[retval.Count];
                retval.CopyTo(array, 0);
                var m = TransformFromMaster;
                for (int i = 0; i < array.Length; ++i)
                    array[i] = m * array[i];
                return ListHelper.AsReadOnly(array);
            }
        }

        /// <summary>
        /// The plane is moved into the master's frame instead of moving every point, and a null
        /// plane gives false without calling the master.
        /// </summary>
        public bool IsInPlane(IPlane plane) => (plane != null) && Master.IsInPlane(plane.CreateTransformedCopy(TransformToMaster));

        public bool IsInPlaneQuickReject(IPlane plane) => (plane != null) && Master.IsInPlaneQuickReject(plane.CreateTransformedCopy(TransformToMaster));

        public bool IsConstruction
        {
            get => Master.IsConstruction;
            // The setter writes straight through to the master.
            set => Master.IsConstruction = value;
        }

        public IMoniker<IPenStroke> Moniker => this.GetMoniker<IPenStroke>(Context);


        /// <summary>
        /// Unlike Moniker, which uses this occurrence's own Context, this builds the moniker for
        /// the given source context.
        /// </summary>
        public IMoniker<IPenStroke> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPenStroke>(sourceContext);
        }
    }
}
