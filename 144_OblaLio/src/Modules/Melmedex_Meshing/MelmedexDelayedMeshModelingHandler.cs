using System;
using System.Collections.Generic;
using OblaLio.Modules.Melmedex_Modeling.Interfaces;

namespace OblaLio.Modules.Melmedex_Meshing
{
	public class MelmedexDelayedMeshModelingHandler : IMelmedexDelayedModelingHandler
	{
		private bool _isDelayLoadEnabled;
		private Dictionary<IDocument, bool> _modelingEnabledTracker = new Dictionary<IDocument, bool>();

		public MelmedexDelayedMeshModelingHandler(bool isDelayLoadEnabled)
		{
			_isDelayLoadEnabled = isDelayLoadEnabled;
		}

		public bool IsValidDelayedLoadUICommand(UICommands.UICommand command)
		{
			return command.CommandName.Equals("Ami.Connect") || command.CommandName.Equals("Ami.EnableMeshing");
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
