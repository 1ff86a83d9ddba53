/*
 * A search characteristic carrying a settable EvalName string.
 */
using InterpreterContracts.Variable;
namespace OblaLio {
	public interface INameCharacteristic : ISearchCharacteristic {
        string EvalName { get; set; }
	}
}
