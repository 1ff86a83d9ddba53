/*
 * Wraps script text in two IReplayScript types, each stamped with a new Guid at construction and
 * each with nothing to finalize, and provides reflection-based lookup of replay factory methods.
 * CreateMethods scans every type in this assembly once for public static methods that carry
 * ReplayCreateMethodAttribute, and caches the resulting list for later calls. RenderTypes is a
 * fixed list of geometry, selection and primitive types.
 */
using TypeDerivationContracts.Expressions;
using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.PowerSelection;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class ReplayNode : IReplayScript
    {
        public ReplayNode(INode script)
        {
            // The node's text is read once here, so later changes to the node do not reach Script.
            Script = script.Text;
            Id = Guid.NewGuid();
        }

        public void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
            // Not applicable for script node.
        }

        public string Script { get; set; }
        public Guid Id { get; }
    }

    public class ReplayScript : IReplayScript
    {

        #region Constructors

        
        /// <summary>
        /// Script can be replaced later through its setter while Id stays the same.
        /// </summary>
        public ReplayScript(string script)
        {
            Script = script;
            Id = Guid.NewGuid();
        }

        #endregion

        #region Implementation of IReplayScript

        public void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
            // Not applicable for script node.
        }

        public string Script { get; set; }
        public Guid Id { get; }

        #endregion
    }
    #region FactoryMethod Attribute

    internal static class ReplayScriptHelper
    {
        private static List<MethodInfo> _createMethods;
        public static IEnumerable<MethodInfo> CreateMethods
        {
            get
            {
                // The list is built only on the first access, and later calls return the same
                // instance.
                if (_createMethods != null)
                    return _createMethods;
                _createMethods = new List<MethodInfo>();
                foreach (var type in typeof(ReplayScriptHelper).Assembly.GetTypes())
                {
                    // Without FlattenHierarchy, static methods declared on base types are not
                    // returned, so each method is found only on its declaring type.
                    var methods = type.GetMethods(BindingFlags.Static | BindingFlags.Public);
                    foreach (var method in methods)
                    {
                        if (Attribute.GetCustomAttribute(method, typeof(ReplayCreateMethodAttribute)) != null)
                            _createMethods.Add(method);
                    }
                }
                return _createMethods;
            }
        }

        /// <summary>
        /// The field cannot be reassigned, but the list it holds can still be changed.
        /// </summary>
        public static readonly IList<Type> RenderTypes = new List<Type>()
        {
            typeof (Point2D), typeof (Point), typeof (Line), typeof (Plane), typeof (Frame), typeof (Direction),
            typeof (Vector), typeof (ISelection), typeof (global::OblaLio.Api.V23.Scripting.Selection.Selection),
            typeof (SelectionPoint), typeof (global::OblaLio.Api.V23.Scripting.PowerSelection.PowerSelection), typeof (int), typeof (double), typeof (float), typeof(long), typeof(bool),
            typeof (string)
        };
    }
    #endregion
}
