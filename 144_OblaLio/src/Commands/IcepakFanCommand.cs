using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes an Icepak fan from one face, or from two opposing faces (each of its own body), with
    /// the modeler's fan operation; the fan is a new body in the part of the first face's body,
    /// marked as an Icepak fan.
    /// </summary>
    public sealed class IcepakFanCommand : WindowCommand, ICommand
    {
        private readonly ISolidBody firstBody;
        private readonly ISolidBody secondBody;
        private readonly INominalFace firstFace;
        private readonly INominalFace secondFace;

        public IcepakFanCommand(IInteractionWindow window, ISolidBody firstBody, ISolidBody secondBody, INominalFace firstFace, INominalFace secondFace)
            : base(window)
        {
            Argument.IsNotNull("firstBody", firstBody);
            Argument.IsNotNull("firstFace", firstFace);
            this.firstBody = firstBody;
            this.secondBody = secondBody;
            this.firstFace = firstFace;
            this.secondFace = secondFace;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The fan made, if any.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        /// <summary>The modeler's answer: 0 when the fan was made.</summary>
        public int ErrorCode { get; private set; }

        public string Name
        {
            get { return "Icepak Fan"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (firstFace.IsDeleted)
                return;
            INominalFace firstMaster = Occurrence.GetMaster(firstFace);
            INominalFace secondMaster = secondFace == null || secondFace.IsDeleted ? null : Occurrence.GetMaster(secondFace);
            int errorCode;
            ISolidBody fan = ((ISolidBodyInternal)firstBody).IcepakFan(new CopyTracker(TrackerOptions.None), firstMaster.ModelerFace,
                secondMaster == null ? null : secondMaster.ModelerFace, firstFace.GetTransformFromMaster(),
                secondFace == null ? Geometry.Matrix.Identity : secondFace.GetTransformFromMaster(), secondBody, out errorCode);
            ErrorCode = errorCode;
            if (fan == null || errorCode != 0)
                return;
            INominalBody nomBody = NominalBody.Create(firstMaster.Parent.Parent, fan);
            IcepakBodyAspect.Create(nomBody, IcepakObjectType.IcepakFan, IcepakGeometryType.Fan);
            CreatedBodies.Add(nomBody);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
