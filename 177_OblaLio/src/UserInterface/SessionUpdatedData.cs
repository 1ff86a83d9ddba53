/*
 * Groups the session's updates into per-command records and hands the batch to Completed
 * subscribers. The static constructor subscribes to Session.Current.Updated, and an update starts
 * a new record when none is open, capturing the originator and the current or else the committed
 * command. CompleteSessionUpdatedData closes the open record, fills it with the definitions every
 * document reports as changed, and queues it; the queue is raised and dropped only when no
 * deferred commands remain.
 */
using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	public class SessionUpdatedData
	{
		static List<SessionUpdatedData> sessionUpdatedData;
		static SessionUpdatedData lastCommandUpdatedData;

		readonly UpdatedOriginator originator;
		readonly ICommand command;
		bool completed;

		static event System.EventHandler completedEvent;
        /// <summary>
        /// Subscribing turns on ChangedDefinitions.CollectChanges, and removing the last handler
        /// turns it off; while it is off, both SessionUpdated and CompleteSessionUpdatedData do
        /// nothing.
        /// </summary>
        public static event System.EventHandler Completed
        {
            add
            {
                completedEvent += value;
                ChangedDefinitions.CollectChanges = true;
            }
            remove
            {
                completedEvent -= value;
                ChangedDefinitions.CollectChanges = completedEvent != null;
            }
        }

        List<IDefinition> changed = new List<IDefinition>();

		public IEnumerable<IDefinition> Changed
		{
			get
			{
				foreach(IDefinition definition in changed)
					yield return definition;
			}
		}

		private SessionUpdatedData(UpdatedOriginator originator, ICommand command)
		{
			this.originator = originator;
			this.command = command;
		}

		static SessionUpdatedData()
		{
			Session.Current.Updated += SessionUpdated;
		}

		static void SessionUpdated(object sender, UpdatedEventArgs e)
		{
			if (!ChangedDefinitions.CollectChanges)
				return;

			// Later updates within the same command reuse the open record, so its originator and
			// command are those of the first update.
			if (lastCommandUpdatedData == null || lastCommandUpdatedData.completed)
				lastCommandUpdatedData = new SessionUpdatedData(e.Originator, Session.Current.CurrentCommand ?? Session.Current.CommittedCommand);
		}

		internal static void CompleteSessionUpdatedData(bool hasDeferredCommands)
		{
            if (!ChangedDefinitions.CollectChanges)
                return;
            
			if (lastCommandUpdatedData != null)
			{
				lastCommandUpdatedData.completed = true;
				foreach(IDocument document in DocManager.Instance.Documents)
					lastCommandUpdatedData.changed.AddRange(document.ChangedDefinitions.GetAndClear(lastCommandUpdatedData.originator == UpdatedOriginator.Do));

				if (sessionUpdatedData == null)
					sessionUpdatedData = new List<SessionUpdatedData>();
				sessionUpdatedData.Add(lastCommandUpdatedData);
			}

			if (sessionUpdatedData != null && !hasDeferredCommands)
			{
				if (completedEvent != null)
					completedEvent(sessionUpdatedData, System.EventArgs.Empty);

				sessionUpdatedData = null;
			}
			lastCommandUpdatedData = null;
		}

		public UpdatedOriginator Originator
		{
			get { return this.originator; }
		}

		public ICommand Command
		{
			get { return this.command; }
		}
	}
}
