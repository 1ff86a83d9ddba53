/*
 * A weighted match for one object, with per-characteristic matches and weight ranges keyed by
 * Guid, added weight, liveness and a per-parent occurrence.
 */
using System;
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio {
	public interface ISmartVariableMatch : ISmartVariableMatchIntellisense, IWeightedMatchIntellisense {
		void SetCharacteristicMatch( Guid id, IWeightedMatchIntellisense match );
		Dictionary<Guid, IWeightRange> CharacteristicRangeMap { get; set; }
		object Object { get; }
		void AddWeight( double weight );
		ISmartVariableMatch GetOccurrence( object parent );
		bool IsAlive { get; }
	}

	[ScriptIntellisenseIgnoreOtherMembers]
	public interface ISmartVariableMatchIntellisense : IWeightedMatchIntellisense {

		object Item { get; }
		/// <summary>
		/// Looked up by the same kind of Guid id that SetCharacteristicMatch takes.
		/// </summary>
		IWeightedMatchIntellisense GetCharacteristicMatch(Guid id);
	}
}
