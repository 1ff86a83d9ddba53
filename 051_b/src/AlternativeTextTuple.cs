/*
 * Groups an alternate text string with raw pointers to native text and entity property blocks. The
 * empty constructor leaves all three null.
 */
#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



internal class AlternativeTextTuple
{
    public string altText;

    public unsafe AcadTextProperties* textProps;

    public unsafe AcadEntityProperties* entProps;

    public AlternativeTextTuple() : base()
    {
        return;
    }
}
