/*
 * Presents a scripting-runtime NamespaceTracker as a parsed type, so that a namespace reached
 * through a Python import can be listed and looked up by name. GetMembers and ResolveName read the
 * tracker's name/value entries and map them the same way. A nested NamespaceTracker becomes a new
 * PythonNamespaceTracker, and a TypeTracker or a Type becomes a ReflectedMemberInfo. Any other
 * value is dropped. Assign and ToInstance hand back the same object and Call yields null, so a
 * namespace is neither callable nor distinct from its instance.
 */
using System;
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Documentation;
using Microsoft.Scripting.Actions;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class PythonNamespaceTracker : ParsedTypeBase
    {
        public PythonNamespaceTracker(string name, NamespaceTracker tracker) : base(name)
        {
            Tracker = tracker;
        }

        public NamespaceTracker Tracker { get; }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            return null;
        }

        public override IDocumentation GetDocumentation()
        {
            return new NamespaceDocumentation(Name);
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            IList<INamedTypeProxy> children = new List<INamedTypeProxy>();
            // The tracker is enumerated as name/value pairs, and each pair is mapped on its own;
            // nothing is cached between calls.
            foreach (KeyValuePair<string, object> importName in Tracker)
            {
                string name = importName.Key;
                object value = importName.Value;
                // Entries with a null key or value would give a proxy without a name or a target,
                // so they are skipped.
                if (value == null || name == null)
                {
                    continue;
                }

                switch (value)
                {
                    case NamespaceTracker nsTracker:
                        children.Add(new TypeProxy(new PythonNamespaceTracker(name, nsTracker)));
                        break;
                    case TypeTracker typeTracker:
                        // A TypeTracker whose Type is null yields no member rather than a proxy
                        // around nothing.
                        if (typeTracker.Type != null)
                        {
                            children.Add(new TypeProxy(new ReflectedMemberInfo(typeTracker.Type)));
                        }
                        break;
                    case Type type:
                        children.Add(new TypeProxy(new ReflectedMemberInfo(type)));
                        // Values of any other kind match no case and are silently left out of the
                        // list.
                        break;
                }
            }

            return children;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // An unknown name yields null, which callers must treat as "not found".
            if (!Tracker.TryGetValue(name, out object tracker))
            {
                return null;
            }

            switch (tracker)
            {
                case NamespaceTracker nsTracker:
                    return new PythonNamespaceTracker(name, nsTracker);
                case TypeTracker typeTracker:
                    // This mirrors the mapping in GetMembers, so any name listed there resolves to
                    // an equivalent object here.
                    return typeTracker.Type != null ? new ReflectedMemberInfo(typeTracker.Type) : null;
                case Type type:
                    return new ReflectedMemberInfo(type);
            }

            return null;
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
