/*
 * Maps sheet metal form type values to resource strings so that SheetMetalFormEnumHelper can name
 * a form's type. The helper creates a new converter for each call, so these sixteen AddMapping
 * calls in the constructor run every time a type is converted to a string. The table lives only as
 * long as that converter instance.
 */
namespace OblaLio.SheetMetal
{
    using System;

    using Properties;

    /// <summary>
    /// Type converter for sheet metal form types
    /// </summary>
    internal class SheetMetalFormTypeTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetMetalFormTypeTypeConverter()
        {
            // Each line pairs one form type with the resource string that ConvertToString returns
            // for it.
            AddMapping(SheetMetalFormType.Punch, Resources.SmtFormTypePunch);
            AddMapping(SheetMetalFormType.Countersink, Resources.SmtFormTypeCountersink);
            AddMapping(SheetMetalFormType.FormCountersink, Resources.SmtFormTypeFormCountersink);
            AddMapping(SheetMetalFormType.Knockout, Resources.SmtFormTypeKnockout);
            AddMapping(SheetMetalFormType.Bridge, Resources.SmtFormTypeBridge);
            AddMapping(SheetMetalFormType.Extrusion, Resources.SmtFormTypeExtrusion);
            AddMapping(SheetMetalFormType.Louver, Resources.SmtFormTypeLouver);
            AddMapping(SheetMetalFormType.RoundedLouver, Resources.SmtFormTypeRoundedLouver);
            AddMapping(SheetMetalFormType.Cup, Resources.SmtFormTypeCup);
            AddMapping(SheetMetalFormType.CenterBoss, Resources.SmtFormTypeCenterBoss);
            AddMapping(SheetMetalFormType.UserDefined, Resources.SmtFormTypeUserDefined);
            AddMapping(SheetMetalFormType.Circular, Resources.SmtFormTypeCircular);
            AddMapping(SheetMetalFormType.Flange, Resources.SmtFormTypeFlange);
            AddMapping(SheetMetalFormType.ThreadPunch, Resources.SmtFormTypeThreadPunch);
            AddMapping(SheetMetalFormType.CardGuide, Resources.SmtFormTypeCardGuide);
            AddMapping(SheetMetalFormType.Dimple, Resources.SmtFormTypeDimple);
        }
    }
}
