/*
 * An empty class: it declares no fields, properties or methods.
 */
namespace OblaLio
{
	public class ReplayDropData
	{
	}
}
