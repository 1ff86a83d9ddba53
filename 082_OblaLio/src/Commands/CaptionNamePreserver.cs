using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
	/// <summary>
	/// Keeps the names of objects across an operation that may lose them: the names the objects
	/// have when this is made are set back, on each object still alive, when it is disposed.
	/// Objects without a name of their own are left as they are.
	/// </summary>
	public sealed class CaptionNamePreserver : IDisposable
	{
		private readonly List<KeyValuePair<IEvaluation, string>> names = new List<KeyValuePair<IEvaluation, string>>();

		public CaptionNamePreserver(IEnumerable<IEvaluation> evaluations)
		{
			foreach (IEvaluation evaluation in evaluations)
			{
				string name = evaluation == null ? null : CaptionHelper.GetName(evaluation, false);
				if (!string.IsNullOrEmpty(name))
					names.Add(new KeyValuePair<IEvaluation, string>(evaluation, name));
			}
		}

		public void Dispose()
		{
			foreach (KeyValuePair<IEvaluation, string> entry in names)
			{
				if (!entry.Key.IsDeleted && CaptionHelper.GetName(entry.Key, false) != entry.Value)
					CaptionHelper.SetName(entry.Key, entry.Value);
			}
		}
	}
}
