namespace OblaLio
{
	/// <summary>
	/// A form that has been evaluated from a template.
	/// </summary>
	public interface IEvaluatedForm
	{
	}
}
