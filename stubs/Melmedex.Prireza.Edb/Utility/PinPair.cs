// Stand-in for the electronics layout database library's PinPair: two pins of a component, by name.
namespace Melmedex.Prireza.Edb.Utility
{
    public class PinPair
    {
        public PinPair(string firstPin, string secondPin)
        {
            FirstPin = firstPin;
            SecondPin = secondPin;
        }

        public string FirstPin { get; }

        public string SecondPin { get; }
    }
}
