namespace OblaLio
{
	/// <summary>
	/// A value of a flexible (extensible-enum keyed) parameter: numeric, string or unknown. A map
	/// of them is copied value by value through <see cref="ICloneable{T}.Clone"/>.
	/// </summary>
	public interface IFlexibleParameterValue : ICloneable<IFlexibleParameterValue>
	{
	}
}
