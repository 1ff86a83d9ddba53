/*
 * Holds the issues of a check in the API's own types, grouped by message ID. Wrap builds an
 * instance from the program's result by feeding each converted message through AddIssue, and
 * UnWrap rebuilds a program result from the flattened Issues. Every public query builds a new set
 * from the groups on each call. Changing a returned set leaves the stored groups untouched, and
 * repeated reads repeat the work.
 */
using System;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
	// The program's OblaLio.CheckMessage would hide the API's own; an issue here is the API's.
	using CheckMessage = OblaLio.Api.V23.Modeler.CheckMessage;

	[Serializable]
	public class InspectResult
	{
		/// <summary>
		/// Filled only through AddIssue, so every key maps to a list that holds at least one
		/// message.
		/// </summary>
		private Dictionary<CheckMessage.CheckMessageID, List<CheckMessage>> _errors;

		/// <summary>
		/// Gets the list of Check errors in this result.
		/// </summary>
		public ICollection<CheckMessage> Issues
		{
			get
			{
				// Flattens all groups into one new set, in dictionary order.
				Set<CheckMessage> errors = new Set<CheckMessage>();
				foreach (var errorType in _errors)
				{
					errors.AddRange(errorType.Value);
				}

				return errors;
			}
		}

		/// <summary>
		/// Gets the list of types of Check errors in this result.
		/// </summary>
		public ICollection<CheckMessage.CheckMessageID> IssueTypes
		{
			get
			{
				Set<CheckMessage.CheckMessageID> errors = new Set<CheckMessage.CheckMessageID>();
				foreach (var errorType in _errors)
				{
					errors.Add(errorType.Key);
				}

				return errors;
			}
		}

		/// <summary>
		/// Gets the list of error of issueType
		/// </summary>
		/// <param name="issueType"></param>
		/// <returns></returns>
		public ICollection<CheckMessage> IssuesOfType(CheckMessage.CheckMessageID issueType)
		{
			Set<CheckMessage> errors = new Set<CheckMessage>();

			// An ID with no issues gives an empty set instead of a KeyNotFoundException.
			if (_errors.ContainsKey(issueType))
			{
				errors.AddRange(_errors[issueType]);
			}

			return errors;
		}

		/// <summary>
		/// Returns the set of modeler entities with problems.
		/// </summary>
		public ICollection<Topology> IssueEntities
		{
			get
			{
				var errors = new Set<Topology>();
				foreach (var error in Issues)
				{
					// Counts only the first entity of each issue. An issue naming two entities
					// adds just the first, and issues with no entities are skipped.
					if (error.ModelerEntities.Count > 0)
						errors.Add(error.ModelerEntities.GetFirstMember());
				}
				return errors;
			}
		}
		/// <summary>
		/// Returns List of all Issues for given entity.
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public ICollection<CheckMessage> GetIssuesFor(Topology entity)
		{
			var errors = new Set<CheckMessage>();
			foreach (var error in Issues)
			{
				if (error.ModelerEntities.Count > 0)
					if (error.ModelerEntities.Contains(entity))
						errors.Add(error);
			}
			return errors;
		}

		/// <summary>
		/// Returns the messages whose MessageId matches, found by scanning every issue rather than
		/// by the dictionary lookup that IssuesOfType uses.
		/// </summary>
		public ICollection<CheckMessage> GetIssueEntitiesFor(CheckMessage.CheckMessageID issueType)
		{
			var errors = new Set<CheckMessage>();
			foreach (var error in Issues)
			{
				if (error.MessageId == issueType)
					errors.Add(error);
			}
			return errors;
		}

		internal InspectResult()
		{
			_errors = new Dictionary<CheckMessage.CheckMessageID, List<CheckMessage>>();
		}

		internal static OblaLio.InspectResult UnWrap(InspectResult result)
		{
			OblaLio.InspectResult scResult = new OblaLio.InspectResult();
			foreach (CheckMessage entry in result.Issues)
			{
				// The program's CheckMessage takes the entities first, while the API's constructor
				// in Wrap takes them third. The message type and ID go through
				// CheckMessageTypeHelper in each direction.
				OblaLio.CheckMessage msg = new OblaLio.CheckMessage(Topology.Unwrap("entities", entry.ModelerEntities),
																						   CheckMessageTypeHelper.GetInternal(entry.Type),
																						   CheckMessageTypeHelper.GetInternal(entry.MessageId),
																						   entry.ModelerMessage);
				scResult.AddIssue(msg);
			}
			return scResult;
		}

		internal static InspectResult Wrap(OblaLio.InspectResult scresult)
		{
			InspectResult result = new InspectResult();
			foreach (OblaLio.CheckMessage msg in scresult.Issues)
			{
				CheckMessage checkMessage = new CheckMessage(CheckMessageTypeHelper.GetExternal(msg.MessageType),
															 CheckMessageTypeHelper.GetExternal(msg.MessageID),
															 Topology.Wrap(msg.ModelerEntities),
															 msg.ModelerMessage);
				result.AddIssue(checkMessage);
			}
			return result;
		}

		void AddIssue(CheckMessage msg)
		{
			// The first message of an ID creates its group, and later ones are appended in arrival
			// order.
			if (!_errors.ContainsKey(msg.MessageId))
			{
				_errors[msg.MessageId] = new List<CheckMessage>();
			}
			_errors[msg.MessageId].Add(msg);
		}

		public override string ToString()
		{
			// Each of the three counts rebuilds its set, and IssueEntities reads Issues again.
			return string.Format("InspectResult : Number of Issues: {0} , Number of Entities {1}, Number of Issue types: {2}",
				Issues != null ? Issues.Count.ToString() : "none", IssueEntities.Count, IssueTypes.Count);
		}
	}
}
