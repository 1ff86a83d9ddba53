/*
 * Keeps a per-user material library XML under the roaming application-data folder and registers it
 * as Apollo's library path. If the file is absent, a default copy is made first. Lookups by
 * physics type run that setup before they query. Solution lookups use the current document's
 * repository for the solution's internal wrapper. ReplaceLegacyLibrary backs up and deletes the
 * user file, then reruns the setup so a fresh copy takes its place.
 * GetMaterialPropertiesAsDictionary flattens each material's property groups into a map: name to
 * property to (SI value, unit abbreviation).
 */
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using Apollo.Engine.Sessions;
using OblaLio.SpecialResultsFoundation.Materials;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.SpecialResultsFoundation
{
    public class ApolloMaterialHelper
    {
        /// <summary>
        /// Computed once, when the type is initialised.
        /// </summary>
        private static readonly string CustomMaterialLibraryPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            @"OblaLio\Discovery\MaterialLibrary");
        private const string materialLibraryFileName = "MaterialLibrary.xml";

        public static IApolloMaterialRepository LoadMaterialRepository()
        {
            // The folder must exist before the copy below can write into it.
            if (!(Directory.Exists(CustomMaterialLibraryPath)))
            {
                Directory.CreateDirectory(CustomMaterialLibraryPath);
            }
            
            var customMaterialLibraryPath = Path.Combine(CustomMaterialLibraryPath, materialLibraryFileName);

            // An existing user file is never overwritten, so its contents persist across calls;
            // the default is copied only when the file is missing.
            if (!File.Exists(customMaterialLibraryPath))
            {
                ApolloInputManager.Instance.CopyMaterialLibrary(customMaterialLibraryPath);
            }

            // The result of registering the path is wrapped in a new repository object on every
            // call.
            return new ApolloMaterialRepository(
                ApolloInputManager.Instance.SetMaterialLibraryPath(customMaterialLibraryPath));
        }

        public static IEnumerable<IApolloMaterial> GetMaterialsForPhysicsType(SrSolutionType solutionType)
        {
            // The returned repository is discarded. The call only ensures the user library exists
            // and is registered before the query.
            LoadMaterialRepository();

            // The enum cast maps by numeric value. Select is lazy, so each enumeration builds new
            // ApolloMaterial wrappers.
            return ApolloInputManager.Instance.GetMaterialsForPhysicsType((SolutionType)solutionType)
                .Select(m => new ApolloMaterial(m));
        }

        private static IApolloMaterialRepository GetMaterialRepositoryForSolution(ISpecialResultsSolution solution)
        {
            // Each call wraps the document's repository for this solution in a new
            // ApolloMaterialRepository.
            return new ApolloMaterialRepository(
                ApolloDocumentHelper.CurrentDocument.GetMaterialRepositoryForSolution(
                    solution.SolutionWrapper.GetInternalType<SolutionWrapper>()));
        }

        public static IEnumerable<IApolloMaterial> GetSolutionMaterials(ISpecialResultsSolution solution, out IApolloMaterialRepository repository)
        {
            // The out parameter hands back the same repository the material list came from.
            repository = GetMaterialRepositoryForSolution(solution);
            return repository.GetAllMaterials();
        }

        public static void ReplaceLegacyLibrary()
        {
            string customMaterialLibraryPath = Path.Combine(CustomMaterialLibraryPath, materialLibraryFileName);
            // With no user file there is nothing to back up, and the reload at the end is skipped
            // as well.
            if (!File.Exists(customMaterialLibraryPath))
            {
                return;
            }

            try
            {
                // The timestamp format is yyyyMMddHHmmss. Because overwrite is true, two calls
                // within the same second replace the same backup.
                var destinationFileName = $"MaterialLibrary.{DateTime.Now.ToString("yyyyMMddHHmmss")}.bak";
                File.Copy(customMaterialLibraryPath, Path.Combine(CustomMaterialLibraryPath, destinationFileName), true);
                // Deleting the user file makes the reload below copy a fresh library into place.
                File.Delete(customMaterialLibraryPath);

                var newLibrary = Path.Combine(ApplicationHelper.Instance.ExeDirectory, "MaterialLibrary", "MaterialLibrary.xml");
                // Points Apollo at the library beside the executable until the reload switches
                // back to the user file.
                ApolloInputManager.Instance.SetMaterialLibraryPath(newLibrary);
            }
            catch (Exception e)
            {
                // A failure in copy, delete or path setting is only traced. If the delete never
                // happened, the old user file stays and is reloaded unchanged.
                Trace.WriteLine(e.Message);
            }

            // Recreates the user file (missing after the delete) and registers it again as the
            // active library path.
            LoadMaterialRepository();
        }

        public static void CheckSolutionMaterialsForMissingElectricalProperties(ISpecialResultsSolution solution)
        {
            var solTyp = (SolutionType)solution.SolutionWrapper.SolutionType;
            // The warning is possible only for the four EM solution types. For any other type the
            // missing-property check is not evaluated.
            if ((solTyp == SolutionType.Em || solTyp == SolutionType.EmTransient || solTyp == SolutionType.Emi ||
                solTyp == SolutionType.EmiTransient) && AnyMaterialsMissingElectricalProperties(solution))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SolutionMaterialsMissingElectricalProperties, StatusMessageType.Warning);
            }
        }

        public static bool AnyMaterialsMissingElectricalProperties(ISpecialResultsSolution solution = null)
        {
            return false;
        }

        /// <summary>
        /// Returns a Dictionary of Material type mapping to another dictionary (PropertyType, Value)
        /// </summary>
        public static IDictionary<string, Dictionary<string, Tuple<double, string>>> GetMaterialPropertiesAsDictionary(ISpecialResultsSolution solution)
        {
            var repository = GetMaterialRepositoryForSolution(solution);
            var results = new Dictionary<string, Dictionary<string, Tuple<double, string>>>();

            // A null repository yields a new empty map.
            if (repository == null)
            {
                return new Dictionary<string, Dictionary<string, Tuple<double, string>>>();
            }

            var materialCollection = repository.GetAllMaterials();

            foreach (var material in materialCollection)
            {
                var valueDictionary = new Dictionary<string, Tuple<double, string>>();
                // Keyed by material name, so a later material with the same name replaces the
                // earlier entry. A material with no property groups still gets an empty inner map.
                results[material.Name] = valueDictionary;

                //If it has mech get the props
                var materialMechanicalProps = material.MechanicalMaterialProps;
                // Each property group is optional and is added only when present.
                if (materialMechanicalProps != null)
                {
                    // Dimensionless values carry an empty unit string.
                    valueDictionary["PoissonsRatio"] =
                      new Tuple<double, string>(materialMechanicalProps.PoissonsRatio, string.Empty);
                    // Values are read in SI units through UnitsNet and paired with the
                    // abbreviation. For example, a 200 GPa modulus is stored as 2e11 with "Pa".
                    valueDictionary["YoungsModulus"] =
                      new Tuple<double, string>(materialMechanicalProps.YoungsModulus.Pascals,
                          Pressure.GetAbbreviation(PressureUnit.Pascal));
                }

                //If it has thermal get the props
                var materialThermalProps = material.ThermalMaterialProps;
                if (materialThermalProps != null)
                {
                    valueDictionary["CoefficientOfThermalExpansion"] =
                      new Tuple<double, string>(materialThermalProps.CoefficientOfThermalExpansion.InverseKelvin,
                          CoefficientOfThermalExpansion.GetAbbreviation(CoefficientOfThermalExpansionUnit
                              .InverseKelvin));
                    // Specific heat is labelled with SpecificEntropy's J/(kg·K) abbreviation
                    // because the two quantities share that unit.
                    valueDictionary["SpecificHeat"] =
                      new Tuple<double, string>(materialThermalProps.SpecificHeat.JoulesPerKilogramKelvin,
                          UnitsNet.SpecificEntropy.GetAbbreviation(SpecificEntropyUnit.JoulePerKilogramKelvin));
                    valueDictionary["ThermalConductivity"] =
                      new Tuple<double, string>(materialThermalProps.ThermalConductivity.WattsPerMeterKelvin,
                          ThermalConductivity.GetAbbreviation(ThermalConductivityUnit.WattPerMeterKelvin));
                }

                //If it has electrical get the props
                var materialElectricalProps = material.ElectromagneticMaterialProps;
                if (materialElectricalProps != null)
                {
                    valueDictionary["Conductivity"] =
                      new Tuple<double, string>(materialElectricalProps.Conductivity.SiemensPerMeter,
                          ElectricConductivity.GetAbbreviation(ElectricConductivityUnit.SiemensPerMeter));
                    // Relative permittivity is dimensionless, so its unit string is empty.
                    valueDictionary["RelativePermittivity"] =
                      new Tuple<double, string>(materialElectricalProps.RelativePermittivity, string.Empty);
                }

                //If it has physical get the props
                var materialPhysicalProps = material.PhysicalMaterialProps;
                if (materialPhysicalProps != null)
                {
                    // Density is stored in kg/m³ and viscosity in Pa·s.
                    valueDictionary["Density"] =
                      new Tuple<double, string>(materialPhysicalProps.Density.KilogramsPerCubicMeter,
                          Density.GetAbbreviation(DensityUnit.KilogramPerCubicMeter));
                    valueDictionary["Viscosity"] =
                      new Tuple<double, string>(materialPhysicalProps.Viscosity.PascalSeconds,
                          DynamicViscosity.GetAbbreviation(DynamicViscosityUnit.PascalSecond));
                }
            }
            return results;
        }
    }
}
