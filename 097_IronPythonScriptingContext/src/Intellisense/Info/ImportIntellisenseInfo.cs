/*
 * Produces completions inside an import statement from the text before the caret. The last dotted
 * identifier run is taken from that text. A missing match, a non-member position or a bare keyword
 * without a from-name falls back to InitializeScope, which lists the import scope plus import
 * keywords. For a member position, the dotted path is resolved segment by segment through
 * ResolveName, and the members of the final type become entries.
 */
using System.Reflection;
using TypeDerivationContracts.Contexts;
using IronPythonScriptingContext;
using IronPythonScriptingContext.HelperTypes;
using IronPythonScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Member;
using IronPythonTypeDerivationEngine.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class ImportIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public ImportIntellisenseInfo(
            ImportContext context
            )
            : base(false)
        {
            // Only import statement nodes yield completions; other nodes leave the info empty.
            if (!(context.Node is IImportStatement statement))
                return;

            var isMember = context.IsMember;

            var previousText = statement.TextUpTo(context.Location);

            if (string.IsNullOrEmpty(previousText))
                return;

            // Matches the trailing run of word characters and dots; for example "from
            // System.Collections." yields "System.Collections.".
            var regExMatch = new Regex("[\\w\\.]+$").Match(previousText.Trim());

            if (!regExMatch.Success)
            {
                InitializeScope(context);
                return;
            }

            var typeName = regExMatch.Value;

            // Directly after from or import, the completion targets the module in FromName. For
            // "from System import " the match is "import", so members of System are listed. After
            // as, a new alias is being typed, so nothing is offered.
            switch (typeName)
            {
                case "from":
                case "import":
                    {
                        if (string.IsNullOrEmpty(statement.FromName))
                        {
                            InitializeScope(context);
                            return;
                        }

                        isMember = true;
                        typeName = statement.FromName;
                        break;
                    }
                case "as":
                    {
                        return;
                    }
            }
            
            // Without member access a bare name is being typed, so the top-level import scope is
            // shown.
            if (!isMember)
            {
                InitializeScope(context);
                return;
            }

            // TrimEnd drops the trailing dot before splitting: "System.Collections." becomes
            // ["System", "Collections"].
            var names = typeName.TrimEnd('.').Split('.');

            if (names.Length == 0)
                return;

            var currentType = context.Namespace.GetImportType(names.First());

            // An import proxy is replaced by its target before walking; if resolution fails the
            // proxy itself is used.
            if (currentType is IImportProxy proxy)
            {
                if (proxy.TryResolve(null, out var outType))
                    currentType = outType;
            }

            // Any segment that cannot be resolved ends construction with no members.
            foreach (var name in names.Skip(1))
            {
                if (currentType == null || name == null)
                    return;

                currentType = currentType.ResolveName(context.Namespace, name);
            }

            var members = currentType?.GetMembers(context.Namespace);

            if (members == null)
                return;

            foreach (var member in members)
            {
                if (member == null)
                    continue;

                Members.Add(
                    new IntellisenseMember(
                        member.Name,
                        member
                    )
                );
            }
        }

        #endregion Constructors
        #region Members

        #region Private

        /// <summary>
        /// Fallback list: every non-null import scope entry, then every non-null import-context
        /// keyword; a null scope counts as empty.
        /// </summary>
        private void InitializeScope(ImportContext context)
        {
            // Add types in scope
            var members = context.Namespace.GetImportScope() ?? new List<INamedTypeProxy>();

            foreach (var member in members)
            {
                if (member == null)
                    continue;

                Members.Add(
                    new IntellisenseMember(
                        member.Name,
                        member
                    )
                );
            }

            // Add keywords
            var keywords = IntellisenseProvider.GetKeywordMembers(ContextType.Import);

            foreach (var keyword in keywords)
            {
                if (keyword == null)
                    continue;

                Members.Add(keyword);
            }
        }

        #endregion Private

        #endregion Members
    }
}
