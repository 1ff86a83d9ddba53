/*
 * Describes one sheet metal form shape inside an SmtFormGroup: its images, display names,
 * parameter set, outline curves and creation command. The group supplies the internal-name prefix,
 * the shared parameters, hints, default values and validation. Subclasses supply the shape value,
 * the internal name, their own parameters and whether the form can rotate. The UI command is built
 * on first access and registered with UICommandManager. By default, curves come from
 * FormShapeFactory and the command is a CreateFormCommand, both keyed by the group's FormType and
 * the subclass's shape.
 */
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal abstract class SmtFormShapeBase
    {

        /// <summary>
        /// The params array lets callers pass any number of diagrams; passing none leaves an empty
        /// array, not null.
        /// </summary>
        protected SmtFormShapeBase(

            SmtFormGroup group,
            Image smallImage,
            Image largeImage,
            params Image[] dimensionDiagrams)

        {
            this.group = group;
            this.smallImage = smallImage;
            this.largeImage = largeImage;
            this.dimensionDiagrams = dimensionDiagrams;
        }

        /// <summary>Gets the text representation of the form shape.</summary>
        public string Text
        {
            get { return SheetMetalFormEnumHelper.ConvertToString(Shape); }
        }

        public virtual SheetMetalFormParameterType AllowedParameterMask
        {
            // The bitwise complement allows every parameter flag except Radius unless a subclass
            // overrides the mask.
            get { return ~SheetMetalFormParameterType.Radius; }
        }

        /// <summary>Gets a value indicating whether this instance is a user-defined form shape.</summary>
        /// <value>
        ///     <c>true</c> if this instance is user defined; otherwise, <c>false</c>.
        /// </value>
        public virtual bool UserDefined { get { return false; } }

        protected abstract SheetMetalFormShape Shape { get; }
        protected abstract string InternalName { get; }

        /// <summary>
        /// Simple concatenation: a group name "A" and a shape name "B" give "AB", and UICommand
        /// then gets the command name "SmtFormAB".
        /// </summary>
        public string FullInternalName
        {
            get { return this.group.InternalName + this.InternalName; }
        }
        public virtual SheetMetalFormParameterType FullParameters
        {
            // Combines the group's flags with the shape's own flags, then filters them through the
            // mask. With the default mask, Radius is dropped even when the group or shape asks for
            // it.
            get { return this.AllowedParameterMask & (this.group.Parameters | this.Parameters); }
        }

        public abstract SheetMetalFormParameterType Parameters { get; }
        public abstract bool CanRotate { get; }

        /// <summary>
        /// Exposes the constructor's array as the collection; as an array it reports read-only, and
        /// Add throws NotSupportedException.
        /// </summary>
        public ICollection<Image> DimensionDiagrams
        {
            get { return this.dimensionDiagrams; }
        }

        public SmtFormGroup Group
        {
            get { return group; }
        }
        public UICommands.UICommand UICommand
        {
            get
            {
                // Built once per instance and cached, so Text, Hint and the images are captured at
                // first access, and the command is added to the manager only on that call.
                if (uiCommand is null)
                {
                    uiCommand = new UICommands.UICommand
                    {
                        CommandName = ($"SmtForm{FullInternalName}"),
                        Text = FullText,
                        Hint = group.GetHint(this),
                        Image = smallImage,
                        LargeImage = largeImage
                    };
                    UICommands.UICommandManager.Instance.UICommands.Add(uiCommand);
                }
                return uiCommand;
            }
        }
        public string FullText
        {
            get { return string.Format(Properties.Resources.SmtFormFullNameFormat, group.Text, Text); }
        }

        public string OptionsPanelText
        {
            get
            {
                // When the group has at most one shape, the shape name adds nothing, so the panel
                // shows only the group text.
                if (group.Shapes.Count <= 1)
                    return group.Text;
                return FullText;
            }
        }

        /// <summary>
        /// Outline curves come from FormShapeFactory, driven by the group's form type, this shape
        /// and the current parameter values, scaled by scaleToOcc.
        /// </summary>
        public virtual ICollection<ITrimmedCurve> CreateCurves(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            return FormShapeFactory.CreateShape(Group.FormType, Shape, parameters, scaleToOcc);
        }


        public virtual ICommand CreateCommand(IInteractionWindow window, ICollection<CreateFormCommand.FormLocation> formLocations, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters)
        {
            return new CreateFormCommand(window, formLocations, group.FormType, Shape, parameters);
        }

        public string GetParameterLabel(SheetMetalFormParameterType parameter)
        {
            return SheetMetalFormEnumHelper.ConvertToString(parameter);
        }

        public virtual bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            return group.TryGetDefaultParameterValue(parameter, thickness, out value);
        }

        /// <summary>
        /// Only the group's rules apply here; an override can add checks specific to the shape.
        /// </summary>
        public virtual bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            if (!group.Validate(paramType, value, allValues, thickness))
                return false;
            return true;
        }


        private readonly Image smallImage;
        private readonly Image largeImage;
        private readonly Image[] dimensionDiagrams;
        private readonly SmtFormGroup group;
        private UICommands.UICommand uiCommand;
    }
}
