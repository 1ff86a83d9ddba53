namespace OblaLio.Api.V23 {
	/// <summary>
	/// Gives the mass properties of the object.
	/// </summary>
	public interface IHasMassProperties {
        MassProperties MassProperties { get; }
	}
}
