using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given hems a type and parameters (null parameters: each hem keeps its own).
    /// </summary>
    public class ModifySheetMetalHemCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalHem> hems;
        private readonly SheetMetalHemType type;
        private readonly IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        public ModifySheetMetalHemCommand(IInteractionWindow window, ICollection<ISheetMetalHem> hems, SheetMetalHemType type, IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            Argument.IsNotNull("hems", hems);
            this.window = window;
            this.hems = hems;
            this.type = type;
            this.parameters = parameters;
        }

        /// <summary>
        /// The hems in the selection (each once, none deleted); false when there is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<ISheetMetalHem> hems)
        {
            hems = new List<ISheetMetalHem>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                ISheetMetalHem item = eval as ISheetMetalHem;
                if (item != null && !item.IsDeleted && !hems.Contains(item))
                    hems.Add(item);
            }
            return hems.Count > 0;
        }

        /// <summary>
        /// A hem of the same type takes the parameters in place; for another type a new hem on the
        /// same faces (with the same bend allowance override) replaces it. Null parameters keep the
        /// hem's own. Returns the hem that holds the result; null when the hem is gone.
        /// </summary>
        public static ISheetMetalHem ModifyHem(ISheetMetalHem hem, SheetMetalHemType type, IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            if (hem == null || hem.IsDeleted)
                return null;

            if (hem.Type == type)
            {
                if (parameters != null)
                {
                    foreach (KeyValuePair<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                        hem.SetParameter(parameter.Key, parameter.Value);
                }
                return hem;
            }

            IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> newParameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            if (parameters != null)
            {
                foreach (KeyValuePair<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                    newParameters[parameter.Key] = parameter.Value;
            }
            else
            {
                foreach (KeyValuePair<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameter in hem.Parameters.AsReadOnlyDictionary)
                    newParameters[parameter.Key] = parameter.Value;
            }
            IPart parent = hem.Parent;
            ICollection<INominalFace> faces = new List<INominalFace>(hem.Faces);
            double? bendAllowanceOverride = hem.BendAllowanceOverride;
            hem.Delete();
            return SheetMetalHem.Create(parent, type, faces, newParameters, bendAllowanceOverride);
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalHems; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalHem hem in hems)
                ModifyHem(hem, type, parameters);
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
