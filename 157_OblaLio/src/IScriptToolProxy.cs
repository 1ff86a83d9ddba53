using System;
using OblaLio.Collections;

namespace OblaLio
{
    /// <exclude />
	public interface IScriptToolProxyDef : IDefinitionWithUpdate, IDefinition, ICloneable, ILinkedListNode<IDefinitionWithUpdate>
    {
        /// <exclude />
        string ModifyScript { get; set; }

        /// <exclude />
        string MeasureScript { get; set; }

        /// <exclude />
        double? DesiredValue { get; set; }
    }

    /// <exclude />
    public interface IScriptToolProxy : IToolProxy, IHasReferences, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <exclude />
        IScriptToolProxyDef Definition { get; }

        /// <exclude />
        string ModifyScript { get; set; }

        /// <exclude />
        string MeasureScript { get; set; }

        /// <exclude />
        bool ExecuteScript(double newValue);

        /// <exclude />
        double? DesiredValue { get; set; }
    }
}
