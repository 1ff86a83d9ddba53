// Stand-in for the electronics layout database library's NetlistModel: a netlist model of a component, its netlist
// text.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class NetlistModel : ComponentModel
    {
        public string Netlist { get; private set; } = "";

        /// <summary>
        /// Sets the netlist; false for an empty one.
        /// </summary>
        public bool SetNetlist(string netlist)
        {
            if (string.IsNullOrWhiteSpace(netlist))
            {
                return false;
            }
            Netlist = netlist;
            return true;
        }
    }
}
