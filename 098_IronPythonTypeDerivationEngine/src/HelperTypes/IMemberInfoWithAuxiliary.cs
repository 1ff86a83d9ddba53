/*
 * Pairs a reflection MemberInfo with an additional IParsedType kept beside it.
 */
using System.Reflection;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public interface IMemberInfoWithAuxiliary
    {
        IParsedType AuxiliaryType { get; }

        MemberInfo InnerMemberInfo { get; }
    }
}
