using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reduces faces (fewer control points) with the modeler's face reduction: each face's master
    /// is reduced within the tolerance, keeping its parameterization if asked, with the given
    /// number of subdivisions.
    /// </summary>
    public sealed class FixReduceFacesCommand : FixCommand
    {
        private readonly ICollection<INominalFace> faces;

        public FixReduceFacesCommand(IInteractionWindow window, ICollection<INominalFace> faces, double tolerance, bool keepParameterization, int minPoints)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
            Tolerance = tolerance;
            KeepParameterization = keepParameterization;
            MinPoints = minPoints;
        }

        /// <summary>How far a reduced face may depart from the original.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether the faces keep their parameterization.</summary>
        public bool KeepParameterization { get; private set; }

        /// <summary>The subdivisions of each face during reduction (the tool's slider).</summary>
        public int MinPoints { get; private set; }

        public override string NameSingular
        {
            get { return "Reduce Face"; }
        }

        public override string NamePlural
        {
            get { return "Reduce Faces"; }
        }

        public override string ProgressMessage
        {
            get { return "Reducing faces..."; }
        }

        public override void Apply()
        {
            foreach (INominalFace master in faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList())
            {
                if (master.IsDeleted)
                    continue;
                INominalBody body = master.Parent;
                ((ISolidBodyInternal)body.Form.Body).ReduceFace(master.ModelerFace, new BodyTracker(body), Tolerance, KeepParameterization, MinPoints);
            }
        }
    }
}
