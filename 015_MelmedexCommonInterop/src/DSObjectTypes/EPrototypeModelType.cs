/*
 * Lists prototype model kinds numbered 0 to 8 in sequence, with 0 for beam, the value a
 * default-initialized field takes.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum EPrototypeModelType
    {
        kPrototypeBeam = 0,
        kPrototypeFluid = 1,
        kPrototypePipe = 2,
        kPrototypeLink = 3,
        kPrototypeSpring = 4,
        kPrototypeCable = 5,
        kPrototypeShell = 6,
        kPrototypeReinforcementRep = 7,
        kPrototypeAxisymmetricShell = 8,
    }
}
