/*
 * Abstract base holding one static collection of script editor snippets that only subclasses can
 * assign.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using OblaLio.Commands;

namespace OblaLio.Api.Scripting
{
    using Snippet = ScriptEditorContracts.Snippet;
    public abstract class SnippetGenerator
    {
        /// <summary>
        /// Being static, this value is shared by every subclass and stays null until one assigns
        /// it.
        /// </summary>
        public static ICollection<Snippet> Snippets
        {
            get; protected set;
        }

        protected SnippetGenerator()
        {
       }
    }
}
