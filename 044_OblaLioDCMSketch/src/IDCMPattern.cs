namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A pattern relation given to the solver: its owner, type and the parent geometries it copies.
    /// </summary>
    public interface IDCMPattern : IHasGenericDCMProxy
    {
        IDCMConstraintProxy Owner { get; }

        DCMConstraintType Identify();

        DCMConstraintCreationType ConstraintCreationType { get; }

        int GetNumGeoms();

        IDCMGeometry GetGeom(int index);

        bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom);
    }
}
