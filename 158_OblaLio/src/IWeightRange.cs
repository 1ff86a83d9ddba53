/*
 * A min-max weight range with a validity flag and normalization.
 */
namespace OblaLio {
	public interface IWeightRange {
		double MaxWeight { get; set; }
		double MinWeight { get; set; }
		bool IsValid { get; }
		double Normalize( double weight );
	}
}
