using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Captures the active context's selection when the initializer is created, so a replay uses
	/// the selection from that moment.
	/// </summary>
	public abstract class WindowCommandInitializer : CommandInitializer
	{
		private OblaLio.UserInterface.IInteractionWindow window;

		public ICollection<SelectionPoint> PrimeSelectionPoints { get; protected set; }
		public ICollection<SelectionPoint> SecondarySelectionPoints { get; protected set; }
		public SelectionPoint Preselection { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowCommandInitializer"/> with the specified window.
		/// </summary>
		/// <param name="window">The window this command will act on.</param>
		protected WindowCommandInitializer(OblaLio.UserInterface.IInteractionWindow window)
		{
			// The window must be non-null, since its active context is read right below.
			Argument.IsNotNull("window", window);
			this.window = window;
			// The prime selection is copied into a list, so later selection changes do not alter
			// it; the secondary collection and preselection are kept as returned.
			PrimeSelectionPoints = window.GetActiveContext<OblaLio.UserInterface.IInteractionContext>().SelectionPoints.ToList();
			SecondarySelectionPoints = window.GetActiveContext<OblaLio.UserInterface.IInteractionContext>().SecondarySelectionPoints;
			Preselection = window.GetActiveContext<OblaLio.UserInterface.IInteractionContext>().PreselectionPoint;
		}

		/// <summary>
		/// Gets or sets the window this command will act on.
		/// </summary>
		public OblaLio.UserInterface.IInteractionWindow Window
		{
			get { return window; }
			set { window = value; }
		}
	}
}
