/*
 * Base for a sheet-metal form group that ties a form type and internal name to shapes added
 * through Add. It derives display text from the form type and leaves hints, parameter set and
 * value validation to subclasses.
 */
using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal abstract class SmtFormGroup
    {
        readonly List<SmtFormShapeBase> shapes = new List<SmtFormShapeBase>();
        readonly OblaLio.SheetMetal.SheetMetalFormType formType;
        readonly string internalName;

        protected SmtFormGroup(OblaLio.SheetMetal.SheetMetalFormType formType, string internalName)
        {
            this.formType = formType;
            this.internalName = internalName;
        }

        public string InternalName => internalName;

        /// <summary>
        /// Computed from the form type on every read rather than stored.
        /// </summary>
        public string Text => SheetMetalFormEnumHelper.ConvertToString(formType);

        public abstract SheetMetalFormParameterType Parameters { get; }

        public SheetMetalFormType FormType => formType;

        public ICollection<SmtFormShapeBase> Shapes => shapes.AsReadOnly();

        public abstract string GetHint(SmtFormShapeBase shape);

        /// <summary>
        /// By default no parameter has a default value; subclasses may supply one depending on
        /// thickness.
        /// </summary>
        public virtual bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            return OblaLio.TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// Receives all current values and the thickness so subclasses can judge one value in
        /// context.
        /// </summary>
        public abstract bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness);

        public void Add(SmtFormShapeBase shape)
        {
            shapes.Add(shape);
        }
    }
}
