/*
 * Adapts reflected extension methods so that the first parameter, which receives the extended
 * object, is hidden from the parameter list. The non-generic variant and the generic variant
 * override GetParameters in the same way. For example, a static Pad(this string s, int width)
 * shows only width. A member that is not a MethodBase yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class ReflectedExtensionMethod : ReflectedMemberInfo
    {
        public ReflectedExtensionMethod(MemberInfo type) : base(type)
        {
        }

        protected override IList<ParameterInfo> GetParameters()
        {
            if (!(MemberInfo is MethodBase methodInfo))
            {
                return new List<ParameterInfo>();
            }

            // Skip(1) drops the receiver parameter, and a method with no parameters gives an empty
            // list.
            return methodInfo.GetParameters().Skip(1).ToList();
        }
    }

    public class ReflectedGenericExtensionMethod : ReflectedGenericMemberInfo
    {
        public ReflectedGenericExtensionMethod(MemberInfo memberInfo,
            System.Collections.Generic.IDictionary<System.Type, IParsedType> genericTypeMap) : base(memberInfo,
            genericTypeMap)
        {
        }

        /// <summary>
        /// The generic variant keeps its base's generic type map and trims the parameters the same
        /// way.
        /// </summary>
        protected override IList<ParameterInfo> GetParameters()
        {
            if (!(MemberInfo is MethodBase methodInfo))
            {
                return new List<ParameterInfo>();
            }

            return methodInfo.GetParameters().Skip(1).ToList();
        }
    }
}
