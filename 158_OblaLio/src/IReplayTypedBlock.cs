/*
 * A legacy replay block that carries a value and a typed object and produces a copy expression,
 * optionally converted to a selection.
 */
namespace OblaLio {
	using OblaLio.Scripting_Legacy;
	using ScriptFoundation.Source;
	public interface IReplayTypedBlock : OblaLio.Scripting_Legacy.IReplayBlock_Legacy,
			OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy,
			IReplayExternalTypedBlock {
		object Value { get; set; }

        /// <summary>
        /// Both attributed members are listed for script intellisense under
        /// UsageFilter.AllExceptImports.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.AllExceptImports)]
        IReplayTypedObject TypedObject { get; set; }

        [ScriptIntellisenseUsage(UsageFilter.AllExceptImports)]
        string GetCopyExpression(bool convertToSelection);
	}
}
