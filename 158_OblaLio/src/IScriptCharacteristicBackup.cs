/*
 * The backup that IScriptCharacteristic.Backup returns, offering Restore.
 */
using ScriptFoundation.Source;

namespace OblaLio {
	public interface IScriptCharacteristicBackup : IWeightedCharacteristicIntellisense{
		void Restore();
	}
}
