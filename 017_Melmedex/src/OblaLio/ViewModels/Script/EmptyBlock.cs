/*
 * Stands in as a script block with no content. Its script is the fixed text "pass", it has no
 * parameters, inputs, scope, script info or parent, and it always reports itself initialized.
 * Construction stores the moniker and name, which are the only values it keeps besides the
 * settable flags and messages. ScriptState is empty and the script name mirrors the name. The
 * command, parameter-change and deserialization hooks do nothing, and attempts to set its script,
 * find a parameter or match a type return false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Scripting;
using TypeDerivationContracts;

namespace OblaLio.ViewModels.Script
{
	/// <summary>
	/// Only Moniker and __Name are marked as data members, so the flags and the error and warning
	/// texts are not part of the contract.
	/// </summary>
	[DataContract]
	public class EmptyBlock : IBlockBase, IFeatureTrackObject
	{
		public event EventHandler<ScriptChangedArgs> __ScriptUpdated;
		public event EventHandler<IFeatureTrackExecutingContext> __ExecuteStarted;
		public event EventHandler<IFeatureTrackExecutingContext> __ExecuteComplete;

		public EmptyBlock(IFeatureTrackScriptMoniker moniker, string name)
		{
			__ScriptMoniker = moniker;
			__Name = name;
		}

		[DataMember]
		public IFeatureTrackMoniker Moniker
		{
			get
			{
				return __ScriptMoniker;
			}
		}
		public string ScriptState
		{
			get
			{
				return string.Empty;
			}
		}
		public IFeatureTrackScriptMoniker __ScriptMoniker { get; }
		public bool __DoParseScript { get; set; }
		public bool __Force { get; set; }
		public string __Error { get; set; }
		public string __Warning { get; set; }
		/// <summary>
		/// The private setter still lets the data contract serializer restore the name.
		/// </summary>
		[DataMember]
		public string __Name { get; private set; }
		/// <summary>
		/// This always returns the same string as __Name.
		/// </summary>
		public string __ScriptName { get { return __Name; } }
		public string __Script { get { return "pass"; } }
		public TypeDerivationContracts.Namespace.IScope __Scope { get { return null; } }
		public IScriptInfo __ScriptInfo { get { return null; } }
		/// <summary>
		/// A fresh empty list is built on each read, so anything a caller adds is gone on the next
		/// read.
		/// </summary>
		public IList<string> __ParameterNames { get { return new List<string>(); } }
		/// <summary>
		/// This builds a new empty list per read, like __ParameterNames.
		/// </summary>
		public ICollection<IScriptObject> __InputScriptObjects { get { return new List<IScriptObject>(); } }
		public bool __Initialized { get { return true; } }
		public bool __CanHide { get; set; }
		public bool __IsHidden { get; set; }
		public IBlockBase __Parent { get { return null; } }

		public void __ClearCommandData()
		{
		}

		/// <summary>
		/// No smart variables are bound, so there is nothing to release.
		/// </summary>
		public void __UnbindSmartVariables()
		{
		}

		/// <summary>
		/// The script is fixed to "pass", so a new one is never accepted.
		/// </summary>
		public bool __TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context)
		{
			return false;
		}

		/// <summary>
		/// There are no parameters to find.
		/// </summary>
		public bool __TryGetParameter(string name, out IFeatureTrackObject parameter)
		{
			parameter = null;
			return false;
		}

		public void __OnParameterChanged(IScriptBlockParameterObject subject, ParameterValueChangedArgs args, IFeatureTrackBlockContext context)
		{
		}

		public void __OnParameterChanging(IScriptBlockParameterObject subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context)
		{
		}

		/// <summary>
		/// Only the moniker and name are stored, so nothing is rewired on reading back.
		/// </summary>
		public void __OnDeserializing(IFeatureTrackBlockContext context, Dictionary<string, string> renames, Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap, Dictionary<Guid, Guid> guidMap)
		{
		}

		public void __OnDeserialized(IFeatureTrackBlockContext context)
		{
		}

		/// <summary>
		/// No type name matches, so type checks against this block always fail.
		/// </summary>
		public bool __IsOfType(string type)
		{
			return false;
		}
	}
}
