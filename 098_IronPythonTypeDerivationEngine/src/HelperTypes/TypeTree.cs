/*
 * Specialises the name tree for parsed types. Every node created along a path gets a
 * ReflectedNamespace for itself as its value. Storing at a path merges reflected member
 * information instead of simply overwriting: the reflection members of the new value and of the
 * value already there are collected and combined with ReflectedMemberInfo.Create.
 */
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    class TypeTree : NameTree<IParsedType>
    {
        private TypeTree(TypeTree parent, string name) : base(parent, name, null)
        {
            Value = new ReflectedNamespace(this);
        }

        private TypeTree()
        {
        }

        public static TypeTree CreateRoot()
        {
            return new TypeTree();
        }

        public IEnumerable<TypeTree> GetTypedChildren()
        {
            // Skips children that are not TypeTree nodes.
            return Children.Values.Select(c => c as TypeTree).Where(c => c != null);
        }

        protected override bool DoAddValue(IParsedType value, string[] names, int index)
        {
            if (Parent != null)
            {
                if (++index == names.Length)
                {
                    var memberInfos = new List<System.Reflection.MemberInfo>();

                    if (value is IReflectedMemberInfo reflected)
                    {
                        memberInfos.Add(reflected.MemberInfo);
                    }
                    else if (value is IReflectedMemberGroup group)
                    {
                        memberInfos.AddRange(group.MemberInfos);
                    }

                    // An existing single member is merged only when the parent is not named Root,
                    // so at the first level below the root it is replaced. An existing member
                    // group is merged at any depth.
                    if (Value is IReflectedMemberInfo existingReflected && Parent.Name != "Root")
                    {
                        memberInfos.Add(existingReflected.MemberInfo);
                    }
                    else if (Value is IReflectedMemberGroup existingGroup)
                    {
                        memberInfos.AddRange(existingGroup.MemberInfos);
                    }

                    // New members come before existing ones. If neither value carries reflection
                    // members, the new value replaces the old. If only the existing value does,
                    // the result is built from it alone and the new value is not stored.
                    Value = memberInfos.Any() ? ReflectedMemberInfo.Create(memberInfos.ToArray()) : value;
                    return true;
                }
            }

            var name = names[index];

            if (name == null)
            {
                return false;
            }

            var child = GetChild(name);
            var tree = child as TypeTree;

            if (child != null)
            {
                // A child that is not a TypeTree makes the add fail and return false.
                return tree != null && tree.DoAddValue(value, names, index);
            }

            tree = new TypeTree(this, name);
            Children[name] = tree;

            return tree.DoAddValue(value, names, index);
        }
    }
}
