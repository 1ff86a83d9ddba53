/*
 * Handle data for particle emitters, with a double radius and an integer rate, and for LIC, with X
 * and Y scales. Both extend the frame-bearing base.
 */
namespace OblaLio.Disco.Handles
{
    internal interface IParticlesHandleData : IHandleData
    {
        double EmitterRadius { get; set; }
        int EmitterRate { get; set; }
    }

    internal interface ILICHandleData : IHandleData
    {
        double ScaleX { get; set; }
        double ScaleY { get; set; }
    }
}
