// Stand-in for the electronics layout database library's ComponentProperty: the property of a component, which its
// kinds (RLC, IC, IO) extend.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class ComponentProperty
    {
        public bool IsNull()
        {
            return false;
        }

        public virtual ComponentProperty Clone()
        {
            return (ComponentProperty)MemberwiseClone();
        }
    }
}
