using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given notches a type and parameters (null parameters: each notch keeps its own).
    /// </summary>
    public class ModifySheetMetalNotchCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalNotch> notches;
        private readonly SheetMetalNotchType type;
        private readonly IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        public ModifySheetMetalNotchCommand(IInteractionWindow window, ICollection<ISheetMetalNotch> notches, SheetMetalNotchType type, IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            Argument.IsNotNull("notches", notches);
            this.window = window;
            this.notches = notches;
            this.type = type;
            this.parameters = parameters;
        }

        /// <summary>
        /// The notches among the selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<ISheetMetalNotch> notches)
        {
            notches = new List<ISheetMetalNotch>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                ISheetMetalNotch notch = eval as ISheetMetalNotch;
                if (notch != null && !notch.IsDeleted && !notches.Contains(notch))
                    notches.Add(notch);
            }
            return notches.Count > 0;
        }

        /// <summary>
        /// A notch of the same type takes the parameters in place; for another type a new notch on
        /// the same faces replaces it. Null parameters keep the notch's own. Returns the notch that
        /// holds the result; null when the notch is gone.
        /// </summary>
        public static ISheetMetalNotch ModifyNotch(ISheetMetalNotch notch, SheetMetalNotchType type, IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            if (notch == null || notch.IsDeleted)
                return null;

            if (notch.Type == type)
            {
                if (parameters != null)
                {
                    foreach (KeyValuePair<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                        notch.SetParameter(parameter.Key, parameter.Value);
                }
                return notch;
            }

            IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> newParameters = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
            if (parameters != null)
            {
                foreach (KeyValuePair<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                    newParameters[parameter.Key] = parameter.Value;
            }
            else
            {
                foreach (KeyValuePair<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> parameter in notch.Parameters.AsReadOnlyDictionary)
                    newParameters[parameter.Key] = parameter.Value;
            }
            IPart parent = notch.Parent;
            ICollection<INominalFace> faces = new List<INominalFace>(notch.Faces);
            notch.Delete();
            return SheetMetalNotch.Create(parent, type, faces, newParameters);
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalNotches; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalNotch notch in notches)
                ModifyNotch(notch, type, parameters);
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
