namespace OblaLio.Commands
{
    /// <summary>
    /// Moves, imprints, copies or extrudes a set of edges along a direction by a distance.
    /// </summary>
    public class MoveImprintEdgesCommand
    {
        /// <summary>
        /// What a pull of edges does: FigureItOut lets the command choose from the edges; Move,
        /// Imprint and the extrude modes work on the edges themselves; the copy modes work on a copy
        /// of them (Add and CopyAdd add the copy to the faces, CopySecondarySelection copies onto the
        /// secondary selection); CreateSheet makes a sheet from the swept edges.
        /// </summary>
        public enum Mode
        {
            FigureItOut,
            Move,
            Imprint,
            Extrude,
            ExtrudeFull,
            ExtrudeOnly,
            ExtrudeWithCutout,
            Add,
            Copy,
            CopyAdd,
            CopyExtrudeOnly,
            CopySecondarySelection,
            CreateSheet
        }
    }
}
