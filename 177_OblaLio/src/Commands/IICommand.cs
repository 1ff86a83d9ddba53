/*
 * Lets a command hold a settable nominal body tracker reference.
 */
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public interface ICommandWithNominalBodyTracking
	{
		INominalBodyTracker NominalBodyTracker { get; set; }
	}
}
