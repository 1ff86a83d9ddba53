/*
 * Parameterless void delegate named Task, distinct from System.Threading.Tasks.Task.
 */
namespace OblaLio.Api.V19
{
	public delegate void Task();
}
