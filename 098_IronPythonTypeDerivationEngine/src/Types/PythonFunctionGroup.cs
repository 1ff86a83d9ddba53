/*
 * Presents a set of Python function overloads as one parsed type. Either constructor fills
 * Overloads, and the second one flattens nulls and nested groups away. After that, nearly every
 * property and call forwards to the first overload, so the order of Overloads decides what the
 * group reports. An empty group answers with null, or with true for IsStatic and false for the
 * other flags. Only parameter validation, equality and documentation look at every overload.
 */
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonFunctionGroup : ParsedTypeBase, IPythonFunctionGroup
    {
        /// <summary>
        /// Keeps the given list itself rather than a copy, so later changes to that list show up in
        /// Overloads; null entries are not filtered here.
        /// </summary>
        public PythonFunctionGroup(string name, IList<IPythonFunction> methods) : base(name)
        {
            this.Overloads = methods;
        }

        /// <summary>
        /// Flattens the input: null items are skipped, plain functions are added in order and a
        /// nested group contributes its own overloads at that point, so [f, group(g, h)] becomes
        /// [f, g, h]. Items of neither kind match no case and are dropped.
        /// </summary>
        public PythonFunctionGroup(string name, IList<IPythonFunctionBase> methods) : base(name)
        {
            this.Overloads = new List<IPythonFunction>();
            foreach (IPythonFunctionBase item in methods)
            {
                switch (item)
                {
                    case null:
                        continue;

                    case IPythonFunction function:
                        this.Overloads.Add(function);
                        continue;

                    case IPythonFunctionGroup group:
                        foreach (IPythonFunction member in group.Overloads)
                        {
                            this.Overloads.Add(member);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// With no overloads, the group counts as static.
        /// </summary>
        public bool IsStatic => (Overloads.FirstOrDefault()?.IsStatic ?? true);

        public IList<IPythonFunction> Overloads { get; }

        public IList<IParsedType> Decorators => Overloads.FirstOrDefault()?.Decorators;

        public string Documentation => Overloads.FirstOrDefault()?.Documentation;

        public bool IsGenerator => Overloads.FirstOrDefault()?.IsGenerator ?? false;

        public bool IsLambda => Overloads.FirstOrDefault()?.IsLambda ?? false;

        public IList<IPythonParameter> Parameters => Overloads.FirstOrDefault()?.Parameters;

        public IParsedType ReturnType => Overloads.FirstOrDefault()?.ReturnType;

        /// <summary>
        /// The arguments suit the group when they suit any of its overloads.
        /// </summary>
        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            // Null overloads are skipped, and an empty group accepts no argument list.
            return Overloads.Any(o => o != null && o.AreParametersValid(parameterTypes));
        }

        public IParsedType GetParameterType(int index)
        {
            return Overloads.FirstOrDefault()?.GetParameterType(index);
        }

        public bool HasParameters()
        {
            return Overloads.FirstOrDefault()?.HasParameters() ?? false;
        }

        public static bool operator ==(PythonFunctionGroup left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonFunctionGroup left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            return Overloads.FirstOrDefault()?.Assign();
        }

        public override IParsedType Call()
        {
            return Overloads.FirstOrDefault()?.Call();
        }

        public bool Equals(PythonFunctionGroup other)
        {
            if (other == null)
            {
                return false;
            }

            // Groups are equal only when their base state matches and their overloads are equal
            // element by element in the same order, so [f, g] differs from [g, f].
            return base.Equals(other) && Overloads.SequenceEqual(other.Overloads);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonFunctionGroup)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonFunctionGroup)obj);
        }

        public override IDocumentation GetDocumentation()
        {
            // Each overload is documented separately, while the group's summary text comes from
            // the first overload only.
            List<IDocumentation> functions = Overloads.Select(p => p.GetDocumentation()).ToList();
            return new FunctionGroupDocumentation(Name, Overloads.FirstOrDefault()?.Documentation, functions, true);
        }

        public ICollection<IParsedType> GetGroupMembers()
        {
            // Returns a fresh list, so callers can change it without touching Overloads.
            return new List<IParsedType>(Overloads);
        }

        public override int GetHashCode()
        {
            // Hashes only the base state, which stays consistent with Equals because Equals
            // requires base equality before it compares overloads.
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Every group returns the same shared static-function member list, whatever the
            // namespace.
            return ModuleManager.Instance.GetStaticFunctionMembers();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return Overloads.FirstOrDefault()?.ResolveName(ns, name);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
