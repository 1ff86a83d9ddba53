using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Commands whose nominal body tracker can be assigned from outside as well as read.
	/// </summary>
	public interface ICommandWithNominalBodyTracking
	{
		INominalBodyTracker NominalBodyTracker { get; set; }
	}

    /// <summary>
    /// Implemented by <see cref="ICommand"/> objects that allow themselves to be interrupted.
    /// </summary>
    public interface ICustomInterruptibleCommand
    {
        /// <summary>
        /// Specifies whether the <see cref="ICommand"/> that implements this interface can be interruped.
        /// </summary>
        bool CanInterrupt { get; }
    }
}
