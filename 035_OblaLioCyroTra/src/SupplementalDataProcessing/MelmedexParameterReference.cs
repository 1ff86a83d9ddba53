/*
 * Pairs a COM modeler reference for a parameter with the moniker and name of the selection that
 * drives it. Save writes a version number, the name, a flag and, when a moniker is present, the
 * moniker as a string. Load reads these back in the same order, turns a version 1 named-selection
 * moniker into the stored selection's moniker, and then rebinds the COM reference by looking up a
 * parameter of that name in the assembly. Save and Load must keep the same field order.
 */
#region Using directives

using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using System.IO;

#endregion

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexParameterReference : MelmedexModelerReference, IMelmedexParameterReference
    {
        /// <summary>
        /// Save writes this version. Load handles version 1 specially and reads every other version
        /// the same way.
        /// </summary>
        private const int CURRENTVERSION = 2;
        public IMoniker Moniker { get; internal set; }
        public string Name { get; internal set; }

        /// <summary>
        /// Leaves Name, Moniker and the COM reference unset; Load is expected to fill all three.
        /// </summary>
        internal MelmedexParameterReference()
        {
            
        }

        public MelmedexParameterReference(IMelvirenModelerReferenceCOM parameterReference, IStoredSelection storedSelection) : base(parameterReference)
        {
            // When there is no selection, Moniker and Name stay null and only the base COM
            // reference is set.
            if (storedSelection != null)
            {
                Moniker = storedSelection.Moniker;
                Name = MelmedexParameterHelper.GetDrivenParameterName(storedSelection);
            }
        }

        #region IMelmedexParameterReference Members
        public IMelvirenModelerReferenceCOM ParameterReferenceCOM
        {
            get { return RawCOMReference; }
        }
        #endregion

        #region Save and Load

        public void Save(BinaryWriter writer)
        {
            // Stream layout: int version, string name, bool moniker flag, then the moniker string
            // only when the flag is true.
            writer.Write(CURRENTVERSION);
            writer.Write(Name);
            // The flag tells Load whether a moniker string follows, so a null moniker costs one
            // bool.
            writer.Write(Moniker != null);
            if (Moniker != null)
            {
                string monikerString = MonikerUtilities.MonikerToString(Moniker);
                writer.Write(monikerString);
            }
        }

        public void Load(BinaryReader reader, CyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
        {
            var fileVersion = reader.ReadInt32();
            Name = reader.ReadString();
            // This reads the flag written by Save. If it is false, Moniker keeps its current
            // value.
            if (reader.ReadBoolean())
            {
                string monikerString = reader.ReadString();
                Moniker = MonikerUtilities.MonikerFromString(monikerString);
                //Version 1 saved Named Selections and may need to be converted to StoredSelections
                if (fileVersion == 1)
                {
                    // The old moniker is resolved in the model manager's document. When it points
                    // at a named selection, that object's stored selection moniker replaces it.
                    var evaluation = MonikerUtilities.MonikerResolve(Moniker, modelManager.Document);
                    if (evaluation is INamedSelection)
                    {
                        var storedSelection = evaluation as IStoredSelection;
                        Moniker = storedSelection.Moniker;
                    }
                }
            }

            // Hook up parameter modeler reference.            
            RawCOMReference = GetParameterReferenceByName(modelManager, assemblyReference, Name);
        }

        #endregion

        #region Helper Functions
        /// <summary>
        /// Returns null when no parameter has this name, or when the match is not an
        /// MelmedexParameterReference.
        /// </summary>
        private IMelvirenModelerReferenceCOM GetParameterReferenceByName(CyroTra modelManager, IMelmedexAssemblyReference assemblyReference, string parameterName)
        {
            // The COM reference is taken from whatever reference the component query finds under
            // this name, not from this instance's previous state.
            var parameterReference = modelManager.ModelManagerQuery.ComponentQuery.GetParameterByName(assemblyReference, parameterName);
            if (parameterReference == null)
            {
                return null;
            }

            // Only matches of this concrete class can supply a COM reference; any other
            // implementation leads to null.
            var parmReference = parameterReference as MelmedexParameterReference;

            if (parmReference == null)
            {
                return null;
            }

            return parmReference.ParameterReferenceCOM;
        }
        #endregion
    }
}
