// Stand-in for the electronics layout database library's SParameterModel: an S-parameter model of a component, by
// the name of the component model (of its definition) it uses.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class SParameterModel : ComponentModel
    {
        public string ComponentModelName { get; private set; } = "";

        public bool SetComponentModelName(string name)
        {
            ComponentModelName = name;
            return true;
        }
    }
}
