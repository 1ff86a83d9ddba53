namespace OblaLio.Annotations
{
    /// <summary>
    /// Object property that a text field can show, from display attributes through mass properties,
    /// thread data and bill of materials entries.
    /// </summary>
    public enum ObjectFieldName
    { 
        None,
        Layer,
        Color,
        LineStyle,
        Visibility,
        CenterOfMass,
        Volume,
        Moments,
        Axes,
        SurfaceArea,
        Length,
        Angle,
        Diameter,
        MinorDiameter,
        MajorDiameter,
        ArcRadius,
        Name,
        Material,
        Density,
        Mass,
        NominalThreadSeries,
        NominalThreadSize,
        NominalThreadDepth,
        BillOfMaterialsItemNumber,
        BillOfMaterialsQuantity,
        BillOfMaterialsPartNumber,
        Thickness,
        BendTableName,
        // The balloon tools' spellings of the bill of materials fields: the item number (a standard part's
        // item), the part number and the quantity (the components here).
        ItemNumber = BillOfMaterialsItemNumber,
        PartNumber = BillOfMaterialsPartNumber,
        Quantity = BillOfMaterialsQuantity,
        StandardPartlrgItem = BillOfMaterialsItemNumber,
        StandardPartnumber = BillOfMaterialsPartNumber,
        StandardComponentsHere = BillOfMaterialsQuantity
    }
}
