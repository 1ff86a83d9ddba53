/*
 * Wraps an existing MemberInfo together with an extra parsed type, so it can go wherever a
 * MemberInfo is expected while carrying the auxiliary type. Name, member kind, declaring type and
 * attribute queries are forwarded to the wrapped member.
 */
using System;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public class MemberInfoWithAuxiliary : MemberInfo, IMemberInfoWithAuxiliary
    {
        public MemberInfoWithAuxiliary(MemberInfo info, IParsedType auxiliaryType)
        {
            InnerMemberInfo = info;
            AuxiliaryType = auxiliaryType;
        }

        public IParsedType AuxiliaryType { get; }

        public override Type DeclaringType => InnerMemberInfo.DeclaringType;

        public MemberInfo InnerMemberInfo { get; }

        public override MemberTypes MemberType => InnerMemberInfo.MemberType;

        public override string Name => InnerMemberInfo.Name;

        /// <summary>
        /// Returns the wrapped member's declaring type rather than its reflected type, so both
        /// properties give the same type on the wrapper.
        /// </summary>
        public override Type ReflectedType => InnerMemberInfo.DeclaringType;

        public override object[] GetCustomAttributes(bool inherit)
        {
            return InnerMemberInfo.GetCustomAttributes(inherit);
        }

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return InnerMemberInfo.GetCustomAttributes(attributeType, inherit);
        }

        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return InnerMemberInfo.IsDefined(attributeType, inherit);
        }
    }
}
