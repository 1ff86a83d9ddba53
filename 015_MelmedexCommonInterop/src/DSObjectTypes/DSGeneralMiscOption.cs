/*
 * Bodies a general option covers: program controlled 0, all 1, structural 2, acoustic 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGeneralMiscOption
    {
        kGeneralMiscOption_ProgramControlled,
        kGeneralMiscOption_AllBodies,
        kGeneralMiscOption_StructuralBodies,
        kGeneralMiscOption_AcousticBodies
    }
}
