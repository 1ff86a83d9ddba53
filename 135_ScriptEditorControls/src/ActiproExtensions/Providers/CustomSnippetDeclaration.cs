/*
 * A code snippet literal declaration that also carries an arbitrary Tag object, so code can attach
 * its own data to a declaration. Nothing in the class reads or sets the Tag.
 */
using ActiproSoftware.Properties.Shared;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Compatibility;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System.Diagnostics.CodeAnalysis;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomSnippetDeclaration : CodeSnippetLiteralDeclaration
    {
        public object Tag { get; set; }
    }
}
