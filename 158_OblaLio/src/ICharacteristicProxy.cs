/*
 * Gives access to the inner script characteristic behind a proxy.
 */
namespace OblaLio {
	public interface ICharacteristicProxy{
		IScriptCharacteristic Inner { get; }
	}
}
