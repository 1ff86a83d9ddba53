/*
 * Lists three versions, each member's value equal to the number in its name.
 */
namespace OblaLio
{
    public enum StepVersion
    {
        V203 = 203,
        V214 = 214,
        V242 = 242
    }
}
