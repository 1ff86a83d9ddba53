// Stand-in for the electronics layout database library's Rlc: the resistance, inductance and capacitance of a pin
// pair, each with whether it is present, in series or in parallel.
namespace Melmedex.Prireza.Edb.Utility
{
    public class Rlc
    {
        public Value R { get; set; } = new Value(0);

        public Value L { get; set; } = new Value(0);

        public Value C { get; set; } = new Value(0);

        public bool REnabled { get; set; }

        public bool LEnabled { get; set; }

        public bool CEnabled { get; set; }

        public bool IsParallel { get; set; }
    }
}
