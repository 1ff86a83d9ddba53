/*
 * Weighted characteristics carry a name, description, settable weight, search order and state.
 * Weighted matches report full, raw and normalized weights and percentages.
 */
namespace OblaLio {
	public interface IWeightedCharacteristicIntellisense {
		string Name { get; }
		string Description { get; }
		double Weight { get; set; }
		ushort SearchOrder { get; set; }
		CharacteristicState State { get; set; }
	}
	[ScriptFoundation.Source.ScriptIntellisenseIgnoreOtherMembersAttribute]
	public interface IWeightedMatchIntellisense {

		double FullWeight { get; }
		double Weight { get; }
		double NormalizedWeight { get; }
		double Percentage { get; }
		double NormalizedPercentage { get; }
	}
}
