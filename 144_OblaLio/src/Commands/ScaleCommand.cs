using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Scales objects (bodies, meshes, and the other objects that can be scaled) about an anchor
    /// point: uniformly, or along one direction only, or by a non-uniform scale (a factor on each
    /// axis of a frame). Occurrences are scaled in their masters, the scale carried into the
    /// master's space. The pull and mesh scale tools update the command while dragging.
    /// </summary>
    public sealed class ScaleCommand : WindowCommand, ICommand
    {
        private readonly IInteractionContext context;
        private readonly ICollection<IEvaluation> objects;
        private readonly bool scalePreserveHoles;
        private readonly Frame referenceFrame;
        private Point3D origin;
        private double scaleFactor;
        private Direction? direction;
        private NonUniformScale nonUniformScale;

        /// <summary>
        /// A scale by scale about origin: along direction only when given, else uniform.
        /// referenceFrame, when given, holds the axes of the scale (its origin is the anchor point's).
        /// scalePreserveHoles keeps the sizes of holes and threads.
        /// </summary>
        public ScaleCommand(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> objects, Point3D origin, double scale,
            Direction? direction = null, bool scalePreserveHoles = false, Frame referenceFrame = null)
            : base(window)
        {
            Argument.IsNotNull("objects", objects);
            this.context = context;
            this.objects = objects;
            this.scalePreserveHoles = scalePreserveHoles;
            this.referenceFrame = referenceFrame;
            Update(origin, scale, direction);
        }

        /// <summary>A non-uniform scale (a factor on each axis of its frame).</summary>
        public ScaleCommand(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> objects, NonUniformScale scale,
            bool scalePreserveHoles = false, Frame referenceFrame = null)
            : base(window)
        {
            Argument.IsNotNull("objects", objects);
            Argument.IsNotNull("scale", scale);
            this.context = context;
            this.objects = objects;
            this.scalePreserveHoles = scalePreserveHoles;
            this.referenceFrame = referenceFrame;
            this.nonUniformScale = scale;
            this.origin = scale.Frame.Origin;
            this.scaleFactor = 1;
        }

        /// <summary>A new uniform scale about origin (the next drag step).</summary>
        public void Update(Point3D origin, double scale)
        {
            Update(origin, scale, null);
        }

        /// <summary>A new scale about origin, along direction when given (the next drag step).</summary>
        public void Update(Point3D origin, double scale, Direction? direction)
        {
            this.origin = origin;
            this.scaleFactor = scale;
            this.direction = direction;
            this.nonUniformScale = CreateScale(origin, scale, direction, referenceFrame);
        }

        public ICollection<IEvaluation> Objects
        {
            get { return objects; }
        }

        public Point3D Origin
        {
            get { return origin; }
        }

        public double ScaleFactor
        {
            get { return scaleFactor; }
        }

        public Direction? Direction
        {
            get { return direction; }
        }

        public NonUniformScale Scale
        {
            get { return nonUniformScale; }
        }

        public bool PreserveHoles
        {
            get { return scalePreserveHoles; }
        }

        public string Name
        {
            get { return "Scale"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (nonUniformScale.IsIdentity)
                return;
            foreach (IEvaluation eval in objects.Where(o => !o.IsDeleted))
            {
                Matrix toMaster = TransformOcc.GetTransformFromMaster(eval).Inverse;
                NonUniformScale masterScale = toMaster.IsIdentity ? nonUniformScale : new NonUniformScale(new Frame(nonUniformScale.Frame, toMaster), nonUniformScale.Scale);
                IEvaluation master = Occurrence.GetMaster(eval);
                IScalable scalable = master as IScalable;
                if (scalable != null)
                {
                    scalable.Scale(masterScale);
                    continue;
                }
                IMesh mesh = master as IMesh;
                if (mesh != null)
                    mesh.Transform(GetMatrix(masterScale));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The scale about origin: uniform, or by scale along direction (1 across it). The axes
        /// are those of referenceFrame when given, else the world's (or any axes with direction
        /// their Z).
        /// </summary>
        private static NonUniformScale CreateScale(Point3D origin, double scale, Direction? direction, Frame referenceFrame)
        {
            if (direction == null)
            {
                IFrame axes = referenceFrame ?? Frame.World;
                return new NonUniformScale(new Frame(origin, axes.DirX, axes.DirY), new Vector(scale, scale, scale));
            }
            return new NonUniformScale(new Frame(origin, direction.Value), new Vector(1, 1, scale));
        }

        /// <summary>The matrix of a non-uniform scale (into its frame, the factors, back).</summary>
        private static Matrix GetMatrix(NonUniformScale scale)
        {
            Matrix toWorld = Matrix.CreateTransformToFrame(scale.Frame);
            Matrix factors = Matrix.Create(scale.Scale.X, 0, 0, 0, 0, scale.Scale.Y, 0, 0, 0, 0, scale.Scale.Z, 0, 0, 0, 0, 1);
            return toWorld * factors * toWorld.Inverse;
        }
    }
}
