namespace OblaLio.Modeler
{
    /// <summary>
    /// A guide for covering curves; without a tolerance the cover uses its own.
    /// </summary>
    public struct GuideConstraint
    {
        public double? tolerance;
    }
}
