// Stand-in for the electronics layout database library's Edge: an edge an edge terminal is made on.
namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public abstract class Edge
    {
        public abstract bool IsNull();
    }
}
