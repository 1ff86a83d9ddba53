/*
 * A base IScripter whose members are plain properties. CopyScripter transfers the name, script,
 * undo id and a fresh copy of the parameter overrides into another scripter.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V16;

namespace OblaLio
{
	public abstract class ScripterBase : IScripter
	{
		public bool MergeHistoryTracking { get; set; }

		public string Name { get; set; }

		public object ImageKey { get; set; }

		public bool OverwriteName { get; set; }

		public string Script { get; set; }

		public int UndoId { get; set; }

		public void CopyScripter( IScripter scripter )
		{
			scripter.Name = Name;
			scripter.Script = Script;
			scripter.UndoId = UndoId;
			// The new dictionary stops the two scripters from sharing one map. A null
			// ParameterOverrides here throws from the Dictionary constructor.
			scripter.ParameterOverrides = new Dictionary<string,string>( ParameterOverrides );
		}

		public Image Image { get; set; }

		public Dictionary<string,string> ParameterOverrides
		{
			get { return _parameterOverrides; }
			set { _parameterOverrides = value; }
		}

		private Dictionary<string, string> _parameterOverrides = new Dictionary<string, string>();

		public virtual void OnDeserialize( bool copy )
		{
		}

		public virtual bool IgnoreReplay { get { return false; } }
	}
}
