// Stand-in for the electronics layout database library's component model: what an RLC component property holds (a
// pin pair, S-parameter or netlist model).
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public abstract class ComponentModel
    {
        public bool IsNull()
        {
            return false;
        }

        public virtual ComponentModel Clone()
        {
            return (ComponentModel)MemberwiseClone();
        }
    }
}
