using OblaLio.IoC;
using OblaLio.Journal;
using Unity;

namespace OblaLio.Components.Features
{
	/// <summary>
	/// The session's journal as a service: registers the journal manager under IJournalManager and
	/// hands it to ApplicationHelper, whose IsJournalRunning asks it.
	/// </summary>
	public class JournalFeature : IApplicationFeature
	{
		public void Configure(IUnityContainer container)
		{
			container.RegisterInstance<IJournalManager>(JournalManager.Instance);
		}

		public void Initialize(IUnityContainer container)
		{
			ApplicationHelper.SetJournalManager(container.Resolve<IJournalManager>());
		}
	}
}
