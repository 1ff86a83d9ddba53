// Stand-in for the electronics layout database library's HFSSSolverProperties: the solver properties of a stackup
// layer.
namespace Melmedex.Prireza.Edb.Cell
{
    public class HFSSSolverProperties
    {
        /// <summary>
        /// Whether the field is solved inside the layer's metal.
        /// </summary>
        public bool SolveInside { get; set; }
    }
}
