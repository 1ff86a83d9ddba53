/*
 * A master-level smart variable that scores match quality against other masters, with or without
 * parents. It links to a feature variable or command Guid, raises VariableBound, and has pre- and
 * post-copy hooks.
 */
namespace OblaLio {
	public interface IMasterSmartVariable : ISmartVariable {
		double GetMatchQuality( IMasterSmartVariable other );
		double GetMatchQualityWithParents( IMasterSmartVariable other );
		void UpdateSearchOrder();

		event VariableBoundHandler VariableBound;
		double MatchQuality { get; }
		void LinkToFeatureVariable( IMasterSmartVariable variable );
		void LinkToCommandInfo( System.Guid id );
		System.Guid FeatureId { get; }
		System.Guid CommandId { get; }
		void PreCopy();
		void PostCopy();
	}
}
