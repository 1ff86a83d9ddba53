/*
 * A script-facing refine characteristic view with weighted data and a match lookup for a given
 * value.
 */
namespace OblaLio {
	[ScriptFoundation.Source.ScriptIntellisenseIgnoreOtherMembers]
	public interface IRefineCharacteristicIntellisense : IWeightedCharacteristicIntellisense{
		ISmartVariableMatchIntellisense GetMatch( object value );
	}
}
