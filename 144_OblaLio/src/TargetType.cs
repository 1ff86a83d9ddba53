/*
 * Target kinds: solution items, named selections or script parameters.
 */
namespace OblaLio
{
    internal enum TargetType
    {
        SolutionItems,
        NamedSelection,  
        ScriptParameter
    };
}
