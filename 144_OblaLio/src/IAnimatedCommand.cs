/*
 * A command that takes a write-only double Ratio from its caller.
 */
namespace OblaLio
{
    public interface IAnimatedCommand : OblaLio.Commands.ICommand
    {
        double Ratio { set; }
    }
}
