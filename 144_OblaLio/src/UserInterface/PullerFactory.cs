/*
 * GetPuller returns null whatever selection it is given.
 */
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  internal static class PullerFactory
  {
    public static IPuller GetPuller(PullSelectionCache selection)
    {
      return null;
    }
  }
}
