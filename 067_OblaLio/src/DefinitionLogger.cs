using System;
using System.Threading;

namespace OblaLio
{
	/// <summary>
	/// Interface for definition logging which can used in the appropriate places
	/// </summary>
	public abstract class DefinitionLogger
	{
		/// <summary>
		/// The event is raised when a definition is first encountered.
		/// </summary>
		public static System.EventHandler<SubjectEventArgs<Type>> DefinitionFirstEncountered;
	}

	/// <summary>
	/// Some types of definition logging are too detailed and cost-expensive to add 
	/// to the Document.StoreDefinition,RemoveDefinition or ReplaceDefinition functions.
	/// The more cost-effective alternative is to call this template class's OnDefinitionEncountered()
	/// static function ourselves once from the DefinitionUtils functions that specifically want to log definitions.
	/// </summary>
	/// <typeparam name="TDefinition">Definition type</typeparam>
	public sealed class DefinitionLogger<TDefinition> : DefinitionLogger where TDefinition : Definition
	{
		/// <summary>
		/// There is one flag for each closed generic type, because static fields are kept
		/// separately for each TDefinition.
		/// </summary>
		private static int firstCall = 1;

		private DefinitionLogger()
		{
		}

		/// <summary>
		/// This will be called once from DefinitionUtils to generate an event the first time a definition is encountered.
		/// </summary>
		public static void OnDefinitionEncountered()
		{
			// The atomic exchange lets only the first caller across all threads clear the flag; if
			// nobody is subscribed at that moment, the event is lost for good.
			if (Interlocked.Exchange(ref firstCall, 0) != 0 && DefinitionFirstEncountered != null)
			{
				DefinitionFirstEncountered(typeof(DefinitionLogger<TDefinition>), new SubjectEventArgs<Type>(typeof(TDefinition)));
			}
		}
	}

}
