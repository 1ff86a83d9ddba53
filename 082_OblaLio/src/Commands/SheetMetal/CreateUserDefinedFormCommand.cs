using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a form of each given face: the face itself is the form's outline; it is punched
    /// through the sheet (punches) or embossed with the options of its form type (cups,
    /// extrusions, knockouts), and a user-defined form object is made of the faces this gives.
    /// </summary>
    public class CreateUserDefinedFormCommand : CreateFormCommandBase, ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly SheetMetalFormType formType;
        private readonly SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters;

        public CreateUserDefinedFormCommand(IInteractionWindow window, ICollection<INominalFace> faces, SheetMetalFormType formType, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.faces = faces;
            this.formType = formType;
            this.parameters = parameters;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalForms; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// A face that is gone, not a planar sheet face, or whose form cannot be made is left out.
        /// </summary>
        public void Apply()
        {
            foreach (INominalFace face in faces)
            {
                if (!EmbossSheetMetalCommand.IsValidArgument(face))
                    continue;
                IFrame frame = SheetMetalFormHelper.ComputeFrame(face.ModelerFace);
                double thickness = SheetMetalFormHelper.GetThickness(face);
                List<INominalFace> region = new List<INominalFace> { face };
                List<INominalFace> formFaces = new List<INominalFace>();
                bool created;
                switch (formType)
                {
                    case SheetMetalFormType.Cup:
                        created = EmbossSheetMetalCommand.EmbossFaces(region, CreateCupOptions(parameters), formFaces);
                        break;
                    case SheetMetalFormType.Extrusion:
                        created = EmbossSheetMetalCommand.EmbossFaces(region, CreateExtrusionOptions(parameters, thickness), formFaces);
                        break;
                    case SheetMetalFormType.Knockout:
                        created = EmbossSheetMetalCommand.EmbossFaces(region, CreateKnockoutOptions(thickness), formFaces);
                        break;
                    default:
                        created = PunchSheetMetalCommand.PunchFaces(region, true, 0, null, formFaces);
                        break;
                }
                if (created && formFaces.Count > 0)
                    SheetMetalFormHelper.CreateTypedFormObject(formType, SheetMetalFormShape.UserDefined, parameters.AsReadOnlyDictionary, frame, formFaces);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
