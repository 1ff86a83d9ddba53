using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given miters a type and parameters (null parameters: each miter keeps its own).
    /// </summary>
    public class ModifySheetMetalMiterCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalMiter> miters;
        private readonly SheetMetalMiterType type;
        private readonly IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        public ModifySheetMetalMiterCommand(IInteractionWindow window, ICollection<ISheetMetalMiter> miters, SheetMetalMiterType type, IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            Argument.IsNotNull("miters", miters);
            this.window = window;
            this.miters = miters;
            this.type = type;
            this.parameters = parameters;
        }

        /// <summary>
        /// The live miters of the selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<ISheetMetalMiter> miters)
        {
            miters = new List<ISheetMetalMiter>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                ISheetMetalMiter miter = eval as ISheetMetalMiter;
                if (miter != null && !miter.IsDeleted && !miters.Contains(miter))
                    miters.Add(miter);
            }
            return miters.Count > 0;
        }

        /// <summary>
        /// A miter of the same type takes the parameters in place; for another type a new miter on
        /// the same faces replaces it. Null parameters keep the miter's own. Returns the miter that
        /// holds the result; null when the miter is gone.
        /// </summary>
        public static ISheetMetalMiter ModifyMiter(ISheetMetalMiter miter, SheetMetalMiterType type, IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            if (miter == null || miter.IsDeleted)
                return null;
            if (miter.Type == type)
            {
                if (parameters != null)
                {
                    foreach (KeyValuePair<SheetMetalMiterParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                        miter.SetParameter(parameter.Key, parameter.Value);
                }
                return miter;
            }

            IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectParameterValue> newParameters = new Dictionary<SheetMetalMiterParameterType, ISheetMetalObjectParameterValue>();
            if (parameters != null)
            {
                foreach (KeyValuePair<SheetMetalMiterParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                    newParameters[parameter.Key] = parameter.Value;
            }
            else
            {
                foreach (KeyValuePair<SheetMetalMiterParameterType, ISheetMetalObjectParameterValue> parameter in miter.Parameters.AsReadOnlyDictionary)
                    newParameters[parameter.Key] = parameter.Value;
            }
            IPart parent = miter.Parent;
            ICollection<INominalFace> faces = new List<INominalFace>(miter.Faces);
            miter.Delete();
            return SheetMetalMiter.Create(parent, type, faces, newParameters);
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalMiters; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalMiter miter in new List<ISheetMetalMiter>(miters))
                ModifyMiter(miter, type, parameters);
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
