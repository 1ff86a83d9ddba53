using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a cylinder from three points: the first two are the ends of its axis, the third lies
    /// on its side (its distance from the axis is the radius). The cylinder goes in the current
    /// part of the design context and is combined with the bodies there as the extrude type says;
    /// with nearSideBodyOnly it is combined only with the bodies it meets.
    /// </summary>
    public sealed class Sketch3PointCylinderCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly IDesignContext context;
        private readonly ExtrudeType extrudeType;
        private readonly Point3D startPoint;
        private readonly Point3D endPoint;
        private readonly Point3D dragPoint;
        private readonly bool nearSideBodyOnly;

        public Sketch3PointCylinderCommand(IRootContext rootContext, IDesignContext context, ExtrudeType extrudeType,
            Point3D startPoint, Point3D endPoint, Point3D dragPoint, bool nearSideBodyOnly)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("context", context);
            this.rootContext = rootContext;
            this.context = context;
            this.extrudeType = extrudeType;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.dragPoint = dragPoint;
            this.nearSideBodyOnly = nearSideBodyOnly;
        }

        /// <summary>The cylinder body made, once the command has run (it may since be merged away).</summary>
        public INominalBody CreatedBody { get; private set; }

        /// <summary>The sketch curve of the cylinder's side, where the command drew one (else null).</summary>
        public ISketchCurve SideCurve { get; private set; }

        /// <summary>The sketch curve of the cylinder's end, where the command drew one (else null).</summary>
        public ISketchCurve EndCurve { get; private set; }

        /// <summary>The radius: the distance of the drag point from the axis.</summary>
        public double Radius
        {
            get
            {
                Vector axis = endPoint - startPoint;
                if (axis.Magnitude == 0)
                    return 0;
                Point3D onAxis = Line.ProjectPoint(startPoint, axis.Direction, dragPoint);
                return (dragPoint - onAxis).Magnitude;
            }
        }

        public string Name
        {
            get { return "Cylinder"; }
        }

        public void Prepare()
        {
            if (!Accuracy.LengthIsPositive((endPoint - startPoint).Magnitude) || !Accuracy.LengthIsPositive(Radius))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPart part = context.CurrentPart ?? context.RootPart;
            if (part == null)
                throw CommandException.Create(Name);
            Direction axis = (endPoint - startPoint).Direction;
            ISolidBody body = ModelerHelper.CreateSolidCylinder(new Cylinder(startPoint, axis, Radius), endPoint, startPoint);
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
