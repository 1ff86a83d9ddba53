/*
 * Maps each sheet metal form parameter value to a resource string, so that
 * SheetMetalFormEnumHelper.ConvertToString can turn a parameter into its display name. The whole
 * table is filled in the constructor through AddMapping from MappedEnumConverter. The helper
 * builds a fresh converter on every call, so this table is rebuilt each time a parameter name is
 * needed.
 */
namespace OblaLio.SheetMetal
{
    using System;
    using Properties;

    /// <summary>
    /// Type converter for sheet metal form parameter types
    /// </summary>
    internal class SheetMetalFormParameterTypeTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetMetalFormParameterTypeTypeConverter()
        {
            // These twelve mappings are the whole table this converter holds, and each pairs one
            // enum value with one resource string.
            AddMapping(SheetMetalFormParameterType.H, Resources.SmtFormParameterH);
            AddMapping(SheetMetalFormParameterType.D, Resources.SmtFormParameterD);
            AddMapping(SheetMetalFormParameterType.D1, Resources.SmtFormParameterD1);
            AddMapping(SheetMetalFormParameterType.D2, Resources.SmtFormParameterD2);
            AddMapping(SheetMetalFormParameterType.Alpha, Resources.SmtFormParameterAlpha);
            AddMapping(SheetMetalFormParameterType.R1, Resources.SmtFormParameterR1);
            AddMapping(SheetMetalFormParameterType.R2, Resources.SmtFormParameterR2);
            AddMapping(SheetMetalFormParameterType.L, Resources.SmtFormParameterL);
            AddMapping(SheetMetalFormParameterType.L1, Resources.SmtFormParameterL1);
            AddMapping(SheetMetalFormParameterType.L2, Resources.SmtFormParameterL2);
            AddMapping(SheetMetalFormParameterType.ThreadSize, Resources.SmtFormParameterThreadSize);
            AddMapping(SheetMetalFormParameterType.Spacing, Resources.SmtFormParameterSpacing);
        }
    }
}
