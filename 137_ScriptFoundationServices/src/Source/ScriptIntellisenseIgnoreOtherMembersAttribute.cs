using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// On an interface or class: the script editor lists only the members of the types that carry
    /// this attribute and does not walk the rest of the type's bases.
    /// </summary>
    public class ScriptIntellisenseIgnoreOtherMembersAttribute : Attribute
    {
    }
}
