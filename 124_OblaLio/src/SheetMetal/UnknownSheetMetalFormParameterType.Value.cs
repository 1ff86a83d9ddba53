namespace OblaLio.SheetMetal
{
    using System;
    
    /// <summary>
    /// The unknown, fallback type of sheet metal form parameter.
    /// </summary>
    [Serializable]
    public sealed class UnknownSheetMetalFormParameterValue : ExtensibleData, ISheetMetalFormParameterValue
    {
    }
}
