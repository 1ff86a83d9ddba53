/*
 * Maps sheet metal form shape values to resource strings for SheetMetalFormEnumHelper, which
 * builds a new converter each time it converts a shape. The table is filled in the constructor
 * through AddMapping.
 */
namespace OblaLio.SheetMetal
{
    using System;

    using Properties;

    /// <summary>
    /// Type converter for sheet metal form shapes
    /// </summary>
    internal class SheetMetalFormShapeTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetMetalFormShapeTypeConverter()
        {
            // Six entries follow, one for each shape listed, including UserDefined.
            AddMapping(SheetMetalFormShape.Circle, Resources.SmtFormShapeCircle);
            AddMapping(SheetMetalFormShape.Square, Resources.SmtFormShapeSquare);
            AddMapping(SheetMetalFormShape.Rectangle, Resources.SmtFormShapeRectangle);
            AddMapping(SheetMetalFormShape.DoubleRectangle, Resources.SmtFormShapeDoubleRectangle);
            AddMapping(SheetMetalFormShape.Oblong, Resources.SmtFormShapeOblong);
            AddMapping(SheetMetalFormShape.UserDefined, Resources.SmtFormShapeUserDefined);
        }
    }
}
