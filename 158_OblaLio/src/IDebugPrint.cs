/*
 * Debug text output, plus a labelled, prefixed dump into a StringBuilder.
 */
using System.Text;
namespace OblaLio {
	public interface IDebugToString {
		string DebugToString();
		void DebugWrite();
	}
	public interface IDebugPrint : IDebugToString {
		void DebugDump( StringBuilder sb, string label, string prefix );
	}
}
