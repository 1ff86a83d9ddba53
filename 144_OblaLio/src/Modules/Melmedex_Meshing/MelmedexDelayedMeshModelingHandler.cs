/*
 * Decides, per document, whether meshing modeling is enabled when delayed loading is in use, and
 * which UI commands may run before it is. With delay load off, every document counts as enabled.
 * With it on, a document is enabled only after SetValidityForDocument marks it true.
 * OnDocumentClosed drops the document's entry, so it reads false again.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modules.Melmedex_Modeling.Interfaces;

namespace OblaLio.Modules.Melmedex_Meshing
{
	public class MelmedexDelayedMeshModelingHandler : IMelmedexDelayedModelingHandler
	{
		private bool _isDelayLoadEnabled;
		private Dictionary<IDocument, bool> _modelingEnabledTracker = new Dictionary<IDocument, bool>();
		private readonly HashSet<string> _delayedLoadUICommandNames = new HashSet<string>();

		public MelmedexDelayedMeshModelingHandler(bool isDelayLoadEnabled)
		{
			_isDelayLoadEnabled = isDelayLoadEnabled;
		}

		/// <summary>
		/// The registered commands count as valid delayed-load commands, beside the two meshing ones.
		/// </summary>
		public void RegisterDelayedLoadUICommandName(string commandName)
		{
			_delayedLoadUICommandNames.Add(commandName);
		}

		public bool IsValidDelayedLoadUICommand(UICommands.UICommand command)
		{
			// Names match by ordinal, case-sensitive comparison; the two fixed names always count,
			// and registered names add to them.
			return command.CommandName.Equals("Ami.Connect") || command.CommandName.Equals("Ami.EnableMeshing") || _delayedLoadUICommandNames.Contains(command.CommandName);
		}

		public bool IsModelingEnabled(IDocument document)
		{
			if (!_isDelayLoadEnabled)
			{
				return true;
			}

			var isEnabled = false;
			return _modelingEnabledTracker.TryGetValue(document, out isEnabled) ? isEnabled : false;
		}

		public void SetValidityForDocument(IDocument document, bool isValid)
		{
			if (_modelingEnabledTracker.ContainsKey(document))
			{
				_modelingEnabledTracker[document] = isValid;
			}
			else
			{
				_modelingEnabledTracker.Add(document, isValid);
			}		
		}

		public void OnDocumentClosed(IDocument document)
		{
			if (_modelingEnabledTracker.ContainsKey(document))
			{
				_modelingEnabledTracker.Remove(document);
			}
		}
	}
}
