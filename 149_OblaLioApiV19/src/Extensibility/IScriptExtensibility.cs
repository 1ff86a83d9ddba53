using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Api.V19.Unsupported;

namespace OblaLio.Api.V19.Extensibility
{
    /// <summary>
    /// Names the add-in's script namespace, its command namespace and the assemblies that are
    /// scanned for commands.
    /// </summary>
    public interface IScriptExtensibility
    {
        string AddinScriptNamespace { get; }
        string CommandNamespace { get; }
        ICollection<string> CommandAssemblies { get; }
    }

    /// <summary>
    /// CommandStarted runs at execution. CommandComplete runs only on success, and its message is
    /// shown to the user. FeatureTrackImage must name a resource embedded in the add-in assembly.
    /// </summary>
    public interface IScriptedCommand
    {
        /// <summary>
        /// Called when the command is executed
        /// </summary>
        void CommandStarted(IScriptEnvironment environment);

        /// <summary>
        /// Called when the command finished and it is known to succeed
        /// </summary>
        /// <returns>A message to show the user (this is also used by feature track)</returns>
        string CommandComplete(IScriptEnvironment environment);

        /// <summary>
        /// The icon to show on the feature track
        /// (this needs to be an embedded resource in your add-in's assembly)
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        string FeatureTrackImage { get; }

        /// <summary>
        /// The text to show on the feature track
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        string FeatureTrackText { get; }
    }

    /// <summary>
    /// Names the variable the script uses when the object is deserialized into a script feature.
    /// </summary>
    public interface IScriptedCustomObject
    {
        /// <summary>
        /// If this CustomObject is deserialized into a ScriptFeature, then this variable
        /// will be created in the script to talk to the CustomObject
        /// </summary>
        string SmartVariableName { get; }
    }
}
