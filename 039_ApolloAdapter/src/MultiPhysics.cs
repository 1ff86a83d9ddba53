using System.Collections.Generic;
using System.Linq;
using OblaLio;

namespace ApolloAdapter
{
    /// <summary>
    /// A coupling of physics solved as one solution. Its value is the combination of the coupled solution types (the
    /// SrSolutionType bits, e.g. Structural | Thermal), and its primary type is the physics that drives the others.
    /// </summary>
    public class MultiPhysics
    {
        public static readonly MultiPhysics ThermalStress = new MultiPhysics(SrSolutionType.ThermalSolutionType, SrSolutionType.StructuralSolutionType);
        public static readonly MultiPhysics ElectroThermal = new MultiPhysics(SrSolutionType.ElectricSolutionType, SrSolutionType.ThermalSolutionType);
        public static readonly MultiPhysics ElectroThermalStress = new MultiPhysics(SrSolutionType.ElectricSolutionType, SrSolutionType.ThermalSolutionType, SrSolutionType.StructuralSolutionType);

        static readonly MultiPhysics[] all = { ThermalStress, ElectroThermal, ElectroThermalStress };

        MultiPhysics(SrSolutionType primarySolutionType, params SrSolutionType[] coupledSolutionTypes)
        {
            PrimarySolutionType = primarySolutionType;
            SolutionTypes = new[] { primarySolutionType }.Concat(coupledSolutionTypes).ToList().AsReadOnly();
            Value = SolutionTypes.Aggregate(SrSolutionType.Undefined, (value, type) => value | type);
        }

        /// <summary>The solution type that stands for the whole coupling.</summary>
        public SrSolutionType Value { get; }

        /// <summary>The physics that drives the coupling (it is solved first).</summary>
        public SrSolutionType PrimarySolutionType { get; }

        /// <summary>The coupled solution types, the primary one first.</summary>
        public IEnumerable<SrSolutionType> SolutionTypes { get; }

        public static bool IsMultiPhysics(SrSolutionType solutionType) => GetMultiPhysics(solutionType) != null;

        /// <summary>The coupling a solution type stands for, or null for a single physics.</summary>
        public static MultiPhysics GetMultiPhysics(SrSolutionType solutionType) => all.FirstOrDefault(m => m.Value == solutionType);

        /// <summary>The coupling of a solution of one type with another physics, or null when none couples them.</summary>
        public static MultiPhysics GetMultiPhysics(SrSolutionType solutionType, SrSolutionType otherSolutionType) => GetMultiPhysics(solutionType | otherSolutionType);

        /// <summary>
        /// The physics a solution of this type (single or coupled) can still be coupled with, or null when it can be
        /// coupled with none.
        /// </summary>
        public static IEnumerable<SrSolutionType> GetAllowableCoupling(SrSolutionType solutionType)
        {
            var allowed = all.Where(m => m.Value != solutionType && (m.Value & solutionType) == solutionType)
                .SelectMany(m => m.SolutionTypes)
                .Where(t => (t & solutionType) == 0)
                .Distinct()
                .ToList();
            return allowed.Count == 0 ? null : allowed;
        }
    }
}
