using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the offset (thin wall) relationship of two faces that the script's
    /// FaceOffset makes: a SetupThinCommand of the first and second face, the first face the
    /// baseline when SetBaselines, and every other pair of faces of the body at the same distance
    /// related too when ProcessAdjacentFaces.
    /// </summary>
    public class OffsetCommandInitializer : EvalTrackerCommandInitializer
    {
        public OffsetCommandInitializer(INominalFace face, INominalFace secondaryFace, bool setBaselines, bool processAdjacentFaces, ICommandInfo info = null)
            : base(true, info)
        {
            Face = face;
            SecondaryFace = secondaryFace;
            SetBaselines = setBaselines;
            ProcessAdjacentFaces = processAdjacentFaces;
        }

        /// <summary>The first face (the baseline, with SetBaselines).</summary>
        public INominalFace Face { get; private set; }

        /// <summary>The face related to the first.</summary>
        public INominalFace SecondaryFace { get; private set; }

        /// <summary>Whether the first face is the baseline.</summary>
        public bool SetBaselines { get; private set; }

        /// <summary>Whether the other pairs of faces at the same distance are related too.</summary>
        public bool ProcessAdjacentFaces { get; private set; }

        public override ICommand GetCommand()
        {
            if (!SetupThinCommand.ValidArguments(Face, SecondaryFace))
                throw new System.ArgumentException("The faces cannot be offset from each other");
            return new SetupThinCommand(Face, SecondaryFace, SetBaselines, ProcessAdjacentFaces);
        }
    }
}
