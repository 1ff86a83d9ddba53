using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a block from two points: they are opposite corners of the block, whose sides run
    /// along the world axes. The block goes in the current part of the design context and is
    /// combined with the bodies there as the extrude type says; with nearSideBodyOnly it is
    /// combined only with the bodies it meets.
    /// </summary>
    public sealed class SketchBlockCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly IDesignContext context;
        private readonly ExtrudeType extrudeType;
        private readonly Point3D startPoint;
        private readonly Point3D endPoint;
        private readonly bool nearSideBodyOnly;

        public SketchBlockCommand(IRootContext rootContext, IDesignContext context, ExtrudeType extrudeType,
            Point3D startPoint, Point3D endPoint, bool nearSideBodyOnly)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("context", context);
            this.rootContext = rootContext;
            this.context = context;
            this.extrudeType = extrudeType;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.nearSideBodyOnly = nearSideBodyOnly;
        }

        /// <summary>The block body made, once the command has run (it may since be merged away).</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Block"; }
        }

        public void Prepare()
        {
            // A block needs extent along all three axes.
            if (!Accuracy.LengthIsPositive(Math.Abs(endPoint.X - startPoint.X)) ||
                !Accuracy.LengthIsPositive(Math.Abs(endPoint.Y - startPoint.Y)) ||
                !Accuracy.LengthIsPositive(Math.Abs(endPoint.Z - startPoint.Z)))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPart part = context.CurrentPart ?? context.RootPart;
            if (part == null)
                throw CommandException.Create(Name);

            var corner = new Point3D(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y), Math.Min(startPoint.Z, endPoint.Z));
            ISolidBody body = DefaultModeler.Modeler.CreateBlock(corner, Direction.DirX.UnitVector, Direction.DirY.UnitVector,
                Math.Abs(endPoint.X - startPoint.X), Math.Abs(endPoint.Y - startPoint.Y), Math.Abs(endPoint.Z - startPoint.Z));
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
