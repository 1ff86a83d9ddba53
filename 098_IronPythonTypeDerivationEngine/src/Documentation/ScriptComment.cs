/*
 * Wraps a DocMember as a trimmed summary, trimmed remarks and a map from parameter name to trimmed
 * text. A null DocMember leaves all three null. Parameters also stays null unless the member has
 * at least one parameter entry, so readers must check it for null. The constructor never sets
 * Value.
 */
using Microsoft.Scripting.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IronPythonTypeDerivationEngine.Documentation
{
    public interface IScriptComment
    {
        Dictionary<string, string> Parameters { get; }
        string Remarks { get; }
        string Summary { get; }
        string Value { get; set; }
    }

    class ScriptComment : IScriptComment
    {
        public ScriptComment(DocMember doc)
        {

            if (doc != null)
            {
                this.Summary = doc.DisplaySummary?.Trim();
                this.Remarks = doc.DisplayRemarks?.Trim();
            }
            if (doc?.param != null && doc.param.Any())
            {
                this.Parameters = new Dictionary<string, string>();
                foreach (var item in doc.param)
                {
                    // Entries with a null name are skipped, and a null text becomes an empty
                    // string. A repeated name keeps its last entry because the indexer overwrites
                    // the earlier one.
                    if (item.name != null)
                    {
                        if (item.Value == null)
                        {
                            this.Parameters[item.name] = string.Empty;
                        }
                        else
                        {
                            this.Parameters[item.name] = item.Value.Trim();
                        }
                    }
                }
            }
        }

        public Dictionary<string, string> Parameters { get; }
        public string Remarks { get; }
        public string Summary { get; }
        public string Value { get; set; }
    }
}
