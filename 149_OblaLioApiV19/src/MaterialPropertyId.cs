namespace OblaLio.Api.V19
{
    /// <summary>
    /// Units are defined by application and are:
    /// <ul>
    /// <li>Density: <b>kg/m3</b></li>
    /// <li>TensileStrength: <b>Pa (yield stress)</b></li>
    /// <li>ElasticModulus: <b>Pa ("Stiffness Ex" in MatML, "Young's Modulus" in Melmedex)</b></li>
    /// <li>ShearModulus: <b>Pa ("Stiffness Gxy" in MatML, "Shear Modulus" in Melmedex)</b></li>
    /// <li>PoissonsRatio: <b>unitless (absolute value)</b></li>
    /// <li>ThermalConductivity: <b>W/(m-K)</b></li>
    /// <li>SpecificHeat: <b>J/(kg-K)</b></li>
    /// </ul>
    /// </summary>
    public static class MaterialPropertyId
    {
        /// <summary>
        /// This is a RO key that indicates a site may have density applicability.
        /// </summary>
        public const string Density = "General.Density.Mass";

        /// <summary>
        /// This is a RO key that indicates a site may have tensile_strength applicability.
        /// </summary>
        public const string TensileStrength = "Nonlinear.vonMises.Ultimate";

        /// <summary>
        /// This is a RO key that indicates a site may have Young modulus applicability.
        /// </summary>
        public const string ElasticModulus = "Linear.Isotropic.Emodulus";

        /// <summary>
        /// This is a RO key that indicates a site may have Shear modulus applicability.
        /// </summary>
        public const string ShearModulus = "Linear.Isotropic.Gmodulus";

        /// <summary>
        /// This is a RO key that indicates a site may have Poisson's ratio applicability.
        /// </summary>
        public const string PoissonsRatio = "Linear.Isotropic.Poisson";

        /// <summary>
        /// This is a RO key that indicates a site may have isotropic thermal conductivity
        /// applicability.
        /// </summary>
        public const string ThermalConductivity = "Heat.Iso.Conduction";

        /// <summary>
        /// This is a RO key that indicates a site may have specific heat applicability.
        /// </summary>
        public const string SpecificHeat = "Heat.Iso.Cp";
    }
}
