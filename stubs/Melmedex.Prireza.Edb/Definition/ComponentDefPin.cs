// Stand-in for the electronics layout database library's ComponentDefPin: a named pin of a component definition.
namespace Melmedex.Prireza.Edb.Definition
{
    public class ComponentDefPin
    {
        private readonly string name;

        internal ComponentDefPin(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }
    }
}
