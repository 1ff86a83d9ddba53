namespace OblaLio
{
    /// <summary>
    /// A colour material of a rendering material library (KeyShot, HyperShot, Lux): the colour button and the
    /// graphics scene treat such a material apart from a plain colour.
    /// </summary>
    public interface IKeyShotMaterial
    {
    }
}
