using System;
using ScriptFoundation.Source;
using OblaLio.Scripting_Legacy;


namespace OblaLio.Scripting
{
    /// <summary>
    /// Only members declared here are offered in script completion; inherited block members are
    /// hidden.
    /// </summary>
    [ScriptIntellisenseIgnoreOtherMembers()]
    public interface IReplayParameterBlockInterface : IReplayBlockBase_Legacy
    {
        event EventHandler<object> ValueUpdated;

        /// <summary>
        /// The name of the command as it appears in the script
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Commands description to appear to the user. If description not set then return Name property
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The value of the parameter based on the state of the feature
        /// </summary>
        object Value { get; }

        /// <summary>
        /// The value of the parameter in the context of the parameter form
        /// </summary>
        object PreviewValue { get; }

        /// <summary>
        /// The command call in script
        /// </summary>
        string ScriptCall { get; }

        /// <summary>
        /// The type of the parameter
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Hidden from script completion because it exposes the internal parameter object.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
        IReplayParameter Parameter { get; }

        /// <summary>
        /// Must be called with the parameter value before Value or PreviewValue are read; hidden
        /// from scripts.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
        void Initialize(IReplayParameterValue value);
    }
}
