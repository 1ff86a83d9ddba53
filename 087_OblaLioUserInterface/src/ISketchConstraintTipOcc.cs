namespace OblaLio.UserInterface
{
    /// <summary>
    /// A sketch constraint tip as it occurs through an instance; it reports its master's Many and
    /// maps the master's constraint into the instance's context.
    /// </summary>
    public interface ISketchConstraintTipOcc : ISketchConstraintTip, IOccurrence<ISketchConstraintTip>
    {
    }
}
