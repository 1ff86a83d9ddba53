using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls the axes of holes into slots: the faces of each axis are swept along the slot's path
    /// and the sweep is combined with their body as the extrude type says (a hole's faces cut).
    /// The path is a translation, a turn about an axis by an angle (both ways when symmetric), or
    /// the given curves for a distance: a line leads the sweep along it, an arc turns it about the
    /// arc's axis by the distance over its radius.
    /// </summary>
    public class PullSlotCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatumAxis> axes;
        private readonly ILine rotationAxis;
        private readonly double amount;
        private readonly Vector? translation;
        private readonly ICollection<ISegment> curves;
        private readonly bool symmetric;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults pullResults = new PullResults();

        /// <summary>A slot turning about rotationAxis by angle, or, without an axis, along the translation.</summary>
        public PullSlotCommand(ICollection<IDatumAxis> axes, ILine rotationAxis, double angle, Vector? translation, bool symmetric, ExtrudeType extrudeType,
            IInteractionWindow window)
            : base(window)
        {
            this.axes = axes == null ? new List<IDatumAxis>() : axes.ToList();
            this.rotationAxis = rotationAxis;
            this.amount = angle;
            this.translation = translation;
            this.symmetric = symmetric;
            this.extrudeType = extrudeType;
        }

        /// <summary>A slot along the curves for the distance.</summary>
        public PullSlotCommand(ICollection<IDatumAxis> axes, ICollection<ISegment> curves, double distance, ExtrudeType extrudeType, IInteractionWindow window)
            : base(window)
        {
            this.axes = axes == null ? new List<IDatumAxis>() : axes.ToList();
            this.curves = curves == null ? new List<ISegment>() : curves.ToList();
            this.amount = distance;
            this.extrudeType = extrudeType;
        }

        /// <summary>The faces swept and bodies made, once the command has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Pull Slot"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> faces = PullAxesCommand.GetFaces(axes, true);
            if (faces.Count == 0)
                throw CommandException.Create(Name);
            IDesignContext context = Window.GetActiveContext<IDesignContext>();

            bool done;
            if (curves != null)
                done = SweepAlongCurves(context, faces);
            else if (rotationAxis != null)
                done = !Accuracy.AngleIsZero(amount)
                    && RevolveFacesCommand.Revolve(context, faces, null, rotationAxis, amount, extrudeType, false, symmetric, false, pullResults);
            else
                done = Translate(context, faces, translation ?? Vector.Zero);
            if (!done)
                throw CommandException.Create(Name, faces);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private bool Translate(IDesignContext context, ICollection<INominalFace> faces, Vector move)
        {
            if (Accuracy.LengthIsZero(move.Magnitude))
                return false;
            bool snapped;
            return ExtrudeFacesCommand.Extrude(context, faces, null, move.Direction, move.Magnitude, null, extrudeType, false, symmetric, pullResults, out snapped);
        }

        private bool SweepAlongCurves(IDesignContext context, ICollection<INominalFace> faces)
        {
            if (Accuracy.LengthIsZero(amount))
                return false;
            bool any = false;
            foreach (ISegment segment in curves)
            {
                ITrimmedCurve path;
                if (!segment.TryGetTrimmedCurve(out path))
                    continue;
                var circle = path.Curve as ICircle;
                if (path.Curve is ILine)
                    any |= Translate(context, faces, amount * (path.EndPoint - path.StartPoint).Direction.UnitVector);
                else if (circle != null && !Accuracy.LengthIsZero(circle.Radius))
                    any |= RevolveFacesCommand.Revolve(context, faces, null, circle.Axis, amount / circle.Radius, extrudeType, false, false, false, pullResults);
            }
            return any;
        }
    }
}
