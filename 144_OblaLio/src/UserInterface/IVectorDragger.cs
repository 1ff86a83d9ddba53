/*
 * A dragger that turns a translation vector into a command.
 */
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public interface IVectorDragger : IDragger
    {
        ICommand Drag(Vector translation);
    }
}
