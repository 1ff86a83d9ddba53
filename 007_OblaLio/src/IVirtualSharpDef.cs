/*
 * Defines an IVirtualSharp from two derived geometry items, evaluates it for a context through
 * GetEvaluation, and offers an Upgrade step and a read-only behaviour flag.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using System;

    public interface IVirtualSharpDef : IDefinition, ICloneable, IVersionedDefinition
    {
        IVirtualSharp GetEvaluation(IEvalContext context);
        void Upgrade();

        // Properties
        IDerivedGeometry ItemA { get; set; }
        IDerivedGeometry ItemB { get; set; }
        bool Is2009SP2Behavior { get; }
    }
}
