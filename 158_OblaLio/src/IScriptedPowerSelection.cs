/*
 * A power selection exposing its scripter.
 */
namespace OblaLio {
	public interface IScriptedPowerSelection {
		IScripter Scripter { get; }
	}
}
