/*
 * Design command named "Remove Face from BC" whose Apply opens a transaction and commits it with
 * no model changes in between, while Prepare, Complete and Finally do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands {

	public class RemoveFaceFromBCCommand : DesignCommand {

		public RemoveFaceFromBCCommand( IInteractionWindow window )
			: base( window ) {
		}

		[SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Error. That can't be Static" )]
		public void Prepare() {
			// not used.
		}

		public void Apply() {
			using ( var transaction = new Transaction() ) {
				transaction.Commit();
			}
		}

		public void Complete() {
		}

		public void Finally( bool succeeded ) {
		}

		public string Name {
			get { return "Remove Face from BC"; }
		}
	}
}
