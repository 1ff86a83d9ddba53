/*
 * Holds the process-wide modeler instances in static fields and starts and stops them.
 * StartPrimaryModeler starts a ModelerAssembly and wraps its modeler in a MixedModeler unless it
 * is Parasolid with doc-level partitions. It then registers the result with Transaction, sets
 * ModelerEnvironment.Current, records the converter type and publishes the geometry services, and
 * StopModeler undoes the registration and clears the references. A separate FM kernel has its own
 * start and stop pair with the same already-started guard. Modeler stays null until a start or set
 * call succeeds.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public static class DefaultModeler
    {
        private static ModelerAssembly activeModelerAssembly;
        private static IModeler modeler;
        private static IMeshModeler meshModeler;
        
        private static FMModelerAssembly activeFMModelerAssembly;
        private static IFMModeler fmModeler;

        public static IMeshModeler MeshModeler
        {
            get { return meshModeler; }
            set { meshModeler = value; }
        }

        public static IFMModeler FMModeler
        {
            get { return fmModeler; }
            set { fmModeler = value; }
        }

        public static IModeler Modeler
        {
            get { return modeler; }
            set { modeler = value; }
        }

        /// <summary>
        /// With no modeler set, this reports -1 cast to the enum.
        /// </summary>
        public static ModelerImplementation Type
        {
            get
            {
                if (modeler == null)
                    return (ModelerImplementation)(-1);
                return modeler.Type;
            }
        }

        /// <summary>
        /// Set only by the start and set calls, and StopModeler does not reset it.
        /// </summary>
        static ConverterType converterType = ConverterType.Unknown;

        public static ConverterType ConverterType
        {
            get { return converterType; }
        }

        public static bool IsAcis
        {
            get
            {
                return Type == ModelerImplementation.Acis;
            }
        }

        public static bool IsParasolid
        {
            get
            {
                return Type == ModelerImplementation.Parasolid;
            }
        }

        /// <summary>
        /// Returns false for a null assembly or a failed start, and throws if a primary modeler or
        /// assembly is already active.
        /// </summary>
        public static bool StartPrimaryModeler(ModelerAssembly modelerAssembly, ModelerStartArguments startArguments)
        {
            if (modelerAssembly == null)
                return false;

            if (activeModelerAssembly != null || modeler != null)
                throw new ArgumentException("Modeler already started");

            if (modelerAssembly.Start(startArguments))
            {
                activeModelerAssembly = modelerAssembly;

                var baseModeler = modelerAssembly.Modeler;
                // Only an explicit true for UseDocLevelPartitions keeps the bare Parasolid
                // modeler; every other case is wrapped.
                if (baseModeler.Type == ModelerImplementation.Parasolid && startArguments.UseDocLevelPartitions == true)
                    modeler = baseModeler;
                else
                    modeler = new MixedModeler(baseModeler);

                Transaction.RegisterModeler(modeler);

                ModelerEnvironment.Current = modeler.Type;

                converterType = startArguments.Converter;

                GeometryServicesBinding.Services = modeler.GeometryServices;

                return true;
            }

            // modeler is still null at this point, so Type reports the -1 value.
            Trace.WriteLine("StartModeler: Failed to start:" + Type.ToString());
            return false;
        }

        /// <summary>
        /// Installs a given modeler with the same registration steps as StartPrimaryModeler, but
        /// with no already-started check and no assembly to stop later. Always returns true.
        /// </summary>
        public static bool SetPrimaryModeler(IModeler m, ModelerStartArguments startArguments)
        {
            {
                modeler = m;

                Transaction.RegisterModeler(modeler);

                ModelerEnvironment.Current = modeler.Type;

                converterType = startArguments.Converter;

                GeometryServicesBinding.Services = modeler.GeometryServices;

                return true;
            }
        }

        /// <summary>
        /// Does nothing when no primary modeler is set; ModelerEnvironment.Current and
        /// ConverterType keep their values.
        /// </summary>
        public static void StopModeler()
        {
            if (modeler == null)
                return;

            if (activeModelerAssembly != null)
            {
                activeModelerAssembly.Stop();
                activeModelerAssembly = null;
            }

            Transaction.UnregisterModeler();
            modeler = null;
            GeometryServicesBinding.Services = null;
        }

        public static event EventHandler StateChanging;
        /// <summary>
        /// Raises StateChanging with the current modeler as sender, which is null when none is set.
        /// </summary>
        public static void OnStateChanging()
        {
            if (StateChanging != null)
                StateChanging(modeler, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the primary start, the already-started check comes first, and a null assembly
        /// falls through to the failure trace and returns false.
        /// </summary>
        public static bool StartFMKernel(FMModelerAssembly modelerAssembly, ModelerStartArguments startArguments)
        {
            if (activeFMModelerAssembly != null || fmModeler != null)
                throw new ArgumentException("Modeler already started");

            if (modelerAssembly != null && modelerAssembly.Start(startArguments))
            {
					activeFMModelerAssembly = modelerAssembly;
                fmModeler = modelerAssembly.Modeler;
                return true;
            }

            Trace.WriteLine("Failed to start FMModeler");
            return false;
        }

        public static void StopFMKernel()
        {
            if (fmModeler == null)
                return;

            if (activeFMModelerAssembly != null)
            {
                activeFMModelerAssembly.Stop();
                activeFMModelerAssembly = null;
            }

            fmModeler = null;
        }
    }
}
