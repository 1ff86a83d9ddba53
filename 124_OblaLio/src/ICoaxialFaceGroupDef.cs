namespace OblaLio
{
    /// <summary>
    /// The stored definition of a coaxial face group.
    /// </summary>
    public interface ICoaxialFaceGroupDef : IFaceGroupDef
    {
        new ICoaxialFaceGroup GetEvaluation(IEvalContext context);
    }
}
