/*
 * A message with a default flag and a debug text that carries the evaluations it concerns. These
 * can be replaced all at once or added one at a time.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IModificationMessage
	{
		string Message { get; }

		bool IsDefaultMessage { get; }

		string DebugMessage { get; }

		ICollection<IEvaluation> Objects { get; set; }

		void AddObject(IEvaluation eval);
	}
}
