using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a sphere about a center point through a second point. The sphere goes in the current
    /// part of the design context and is combined with the bodies there as the extrude type says;
    /// with nearSideBodyOnly it is combined only with the bodies it meets.
    /// </summary>
    public sealed class SketchSphereCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly IDesignContext context;
        private readonly ExtrudeType extrudeType;
        private readonly Point3D centerPoint;
        private readonly Point3D endPoint;
        private readonly bool nearSideBodyOnly;

        public SketchSphereCommand(IRootContext rootContext, IDesignContext context, ExtrudeType extrudeType,
            Point3D centerPoint, Point3D endPoint, bool nearSideBodyOnly)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("context", context);
            this.rootContext = rootContext;
            this.context = context;
            this.extrudeType = extrudeType;
            this.centerPoint = centerPoint;
            this.endPoint = endPoint;
            this.nearSideBodyOnly = nearSideBodyOnly;
        }

        /// <summary>
        /// Makes the sphere; the faces of the body it leaves (the sphere, or the body it was merged
        /// into), or null when the command failed.
        /// </summary>
        public static ICollection<INominalFace> Execute(IRootContext rootContext, IDesignContext context, ExtrudeType extrudeType,
            Point3D centerPoint, Point3D endPoint)
        {
            var command = new SketchSphereCommand(rootContext, context, extrudeType, centerPoint, endPoint, false);
            if (!Session.Current.ExecuteCommand(command) || command.CreatedBody == null || command.CreatedBody.IsDeleted)
                return null;
            return command.CreatedBody.Faces.ToList();
        }

        /// <summary>The sphere body made, once the command has run (it may since be merged away).</summary>
        public INominalBody CreatedBody { get; private set; }

        /// <summary>The radius: the distance from the center to the end point.</summary>
        public double Radius
        {
            get { return (endPoint - centerPoint).Magnitude; }
        }

        public string Name
        {
            get { return "Sphere"; }
        }

        public void Prepare()
        {
            if (!Accuracy.LengthIsPositive(Radius))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPart part = context.CurrentPart ?? context.RootPart;
            if (part == null)
                throw CommandException.Create(Name);

            // A half disc in the XZ plane of the center revolved a full turn about the Z axis.
            double radius = Radius;
            Point3D bottom = centerPoint - radius * Direction.DirZ;
            var halfCircle = TrimmedCurve.Create(new Circle(centerPoint, Direction.DirX, Direction.DirZ, radius), new Interval(-Math.PI / 2, Math.PI / 2));
            var diameter = TrimmedCurve.Create(new Line(bottom, Direction.DirZ), new Interval(0, 2 * radius));
            ISolidBody body = DefaultModeler.Modeler.RevolveProfileCurves(CollectionHelper.Create<ITrimmedCurve>(halfCircle, diameter), centerPoint, Direction.DirZ, 360) as ISolidBody;
            if (body == null)
                throw CommandException.Create(Name);

            INominalBody nomBody = NominalBody.CreateComplete(part, body, null, rootContext.CreationLayer, rootContext.CreationColor);
            CreatedBody = nomBody;
            Sketch3dBodyMerge.Merge(rootContext, nomBody, extrudeType, nearSideBodyOnly);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
