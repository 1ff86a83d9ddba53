/*
 * An IScripter with no behaviour of its own: Name and Script start as fixed defaults,
 * OnDeserialize does nothing, and the other members are plain settable properties.
 */
using System.Collections.Generic;
using OblaLio.Api.V16;

namespace OblaLio
{
	public class EmptyScripter : IScripter
	{
		public string Name { get; set; } = "ignore";
		public string Script { get; set; } = "pass";

		#region IScripter Members

		public object ImageKey { get; set; }
		public bool OverwriteName { get; set; }
		public int UndoId { get; set; }

		public void OnDeserialize( bool copy )
		{
		}

		#endregion

		#region IScripter Members

		public System.Drawing.Image Image { get; set; }

		#endregion

		#region IScripter Members

		public bool MergeHistoryTracking { get; set; }

		#endregion

		#region IScripter Members

		/// <summary>
		/// Always false, so replay never skips this scripter.
		/// </summary>
		public bool IgnoreReplay { get { return false; } }

		#endregion

		#region IScripter Members

		// dummy scripter does not override parameters
		public Dictionary<string,string> ParameterOverrides { get; set; }

		#endregion
	}
}
