/*
 * Holds a script run's success flag, code, and output and error text.
 */
namespace OblaLio
{
	public class ScriptOutput
	{
		public bool Success { get; set; }
		public string Code { get; set; }
		public System.Text.StringBuilder Output { get; set; }
		public System.Text.StringBuilder Error { get; set; }
	}
}
