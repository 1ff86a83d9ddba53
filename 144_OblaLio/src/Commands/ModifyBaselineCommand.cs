namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a face of a thin wall (offset relationship) its baseline: the face the other face
    /// keeps its offset from.
    /// </summary>
    public sealed class ModifyBaselineCommand : ICommand
    {
        private readonly IOffsetRelationship relationship;
        private readonly INominalFace baseline;

        public ModifyBaselineCommand(IOffsetRelationship relationship, INominalFace baseline)
        {
            Argument.IsNotNull("relationship", relationship);
            Argument.IsNotNull("baseline", baseline);
            this.relationship = relationship;
            this.baseline = baseline;
        }

        public string Name
        {
            get { return "Modify Baseline"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalFace face = Occurrence.GetMaster(this.baseline);
            if (this.relationship.IsDeleted || (face != this.relationship.FirstFace && face != this.relationship.SecondFace))
                throw CommandException.Create(Name);
            this.relationship.BaselineFace = face;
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
