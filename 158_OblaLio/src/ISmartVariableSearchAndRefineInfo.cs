/*
 * Results of searching and refining: bound and searched flags, search order, quality, first and
 * second matches, all matches, and match lists per characteristic.
 */
using System.Collections.Generic;

namespace OblaLio {
	public interface ISmartVariableSearchAndRefineInfo {
		bool Bound { get; set; }
		bool SearchPerformed { get; }
		ushort SearchOrder { get; set; }
		double MatchQuality { get; }

		ISmartVariableMatch FirstMatch { get; }
		ISmartVariableMatch SecondMatch { get; }
		IList<ISmartVariableMatch> Matches { get;}

		Dictionary<ISearchCharacteristic,
			IList<ISmartVariableMatch>> SearchResults { get; }

		Dictionary<IRefineCharacteristic,
			IList<ISmartVariableMatch>> RefineResults { get; }

		/// <summary>
		/// Compares a match with a plain object rather than with another match.
		/// </summary>
		bool EqualMatches(
			ISmartVariableMatch match,
			object obj );
	}
}
