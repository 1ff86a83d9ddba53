namespace OblaLio
{
    /// <summary>
    /// Define the types of underlying units a value might have - 
    /// not needed for <see cref="Unitless"/> and things
    /// like <see cref="Angular"/> and <see cref="Length"/>
    /// may have specific measure derived units on expose
    /// </summary>
    public enum ValueUnits
    {
        /// <summary>
        /// Unitless is zero, so an unset value carries no units.
        /// </summary>
        Unitless,
        Angular,
        Length,
        Area,
        Volume,
        Mass,
        Density
    };
}
