/*
 * Loads the editor's key-to-command bindings once, during construction, into a list that callers
 * read through CommandBindings. The constructor starts with an empty list, records the path and
 * calls ReadFile. ReadFile takes the XML text from that path when the file exists and can be read,
 * and otherwise from the built-in DefaultBinding string. It then passes the text through
 * CommandBinding.Deserialize and appends each resulting entry in document order. A parse or other
 * failure inside ReadFile is shown to the user in a WPF message box and is not passed on to the
 * code that constructed the object, which is then left with a list that may be empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace ScriptEditorViewModels.HelperTypes
{
    /// <summary>
    /// Only reads bindings; nothing here writes them back to the path. The list is filled once in
    /// the constructor and then handed to callers as a mutable List, so any later changes are made
    /// by those callers.
    /// </summary>
    public class BindingManager
    {
          /// <summary>
          /// Fallback XML for when no readable file exists at the path. The root
          /// ArrayOfCommandBinding with CommandBinding children is the shape XmlSerializer reads as
          /// List&lt;CommandBinding&gt;. Key holds System.Windows.Input.Key member names, and
          /// ModifierKeys holds space-separated flag names, so "Control Shift" reads back as
          /// Control | Shift. Key and ModifierKeys both None list a command with no shortcut. A
          /// command may appear more than once, as CopyToClipboard does for Control+C and
          /// Control+Insert. Type appears on few entries and separates commands that share a chord:
          /// Control+W is CloseConsole for Line and CloseDocument for Document. Entries without
          /// Type get Type null.
          /// </summary>
          private const string DefaultBinding =
                "<?xml version=\"1.0\"?>" +
                "<ArrayOfCommandBinding xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "  <CommandBinding>" +
                "    <CommandName>Backspace</CommandName>" +
                "    <Key>Back</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Backspace</CommandName>" +
                "    <Key>Back</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>BackspaceToPreviousWord</CommandName>" +
                "    <Key>Back</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CancelMacroRecording</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Capitalize</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CloseConsole</CommandName>" +
                "    <Key>W</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "    <Type>Line</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CloseDocument</CommandName>" +
                "    <Key>W</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "    <Type>Document</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CodeBlockSelectionContract</CommandName>" +
                "    <Key>Subtract</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CodeBlockSelectionExpand</CommandName>" +
                "    <Key>Add</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CollapseToDefinitions</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CommentLines</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ConvertSpacesToTabs</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ConvertTabsToSpaces</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CopyAndAppendToClipboard</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CopyToClipboard</CommandName>" +
                "    <Key>Insert</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CopyToClipboard</CommandName>" +
                "    <Key>C</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CutAndAppendToClipboard</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CutLineToClipboard</CommandName>" +
                "    <Key>L</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CutToClipboard</CommandName>" +
                "    <Key>Delete</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>CutToClipboard</CommandName>" +
                "    <Key>X</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DebugScript</CommandName>" +
                "    <Key>F5</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Delete</CommandName>" +
                "    <Key>Delete</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteBlankLines</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteHorizontalWhitespace</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteLine</CommandName>" +
                "    <Key>L</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteToLineEnd</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteToLineStart</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DeleteToNextWord</CommandName>" +
                "    <Key>Delete</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>DuplicateLine</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Find</CommandName>" +
                "    <Key>F</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>FormatDocument</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>FormatSelection</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>HideSelection</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>IncrementalSearch</CommandName>" +
                "    <Key>I</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Indent</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>InsertLineBreak</CommandName>" +
                "    <Key>Return</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "    <Type>Document</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>InsertLineBreak</CommandName>" +
                "    <Key>Return</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>InsertTabStopOrIndent</CommandName>" +
                "    <Key>Tab</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MakeLowercase</CommandName>" +
                "    <Key>U</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MakeUppercase</CommandName>" +
                "    <Key>U</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveDown</CommandName>" +
                "    <Key>Down</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "    <Type>Document</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveLeft</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MovePageDown</CommandName>" +
                "    <Key>Next</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MovePageUp</CommandName>" +
                "    <Key>Prior</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveRight</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveSelectedLinesDown</CommandName>" +
                "    <Key>Down</Key>" +
                "    <ModifierKeys>Alt</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveSelectedLinesUp</CommandName>" +
                "    <Key>Up</Key>" +
                "    <ModifierKeys>Alt</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToDocumentEnd</CommandName>" +
                "    <Key>End</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToDocumentStart</CommandName>" +
                "    <Key>Home</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToLineEnd</CommandName>" +
                "    <Key>End</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToLineStart</CommandName>" +
                "    <Key>Home</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToLineStartAfterIndentation</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToMatchingBracket</CommandName>" +
                "    <Key>Oem6</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToNextLineStartAfterIndentation</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToNextWord</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToPreviousLineStartAfterIndentation</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToPreviousWord</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToVisibleBottom</CommandName>" +
                "    <Key>Next</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveToVisibleTop</CommandName>" +
                "    <Key>Prior</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>MoveUp</CommandName>" +
                "    <Key>Up</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "    <Type>Document</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>NewDocument</CommandName>" +
                "    <Key>N</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "    <Type>Document</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>NewConsole</CommandName>" +
                "    <Key>N</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "    <Type>Line</Type>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>OpenLineAbove</CommandName>" +
                "    <Key>Return</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>OpenLineBelow</CommandName>" +
                "    <Key>Return</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "      <CommandName>OpenFile</CommandName>" +
                "      <Key>O</Key>" +
                "      <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Outdent</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>PasteFromClipboard</CommandName>" +
                "    <Key>V</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>PasteFromClipboard</CommandName>" +
                "    <Key>Insert</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>PauseResumeMacroRecording</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>PlayScript</CommandName>" +
                "    <Key>F5</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Redo</CommandName>" +
                "    <Key>Y</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Redo</CommandName>" +
                "    <Key>Z</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RemoveTabStopOrOutdent</CommandName>" +
                "    <Key>Tab</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Replace</CommandName>" +
                "    <Key>H</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptAutoComplete</CommandName>" +
                "    <Key>Space</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptCompletionSession</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptInsertSnippetSession</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptParameterInfoSession</CommandName>" +
                "    <Key>Space</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptQuickInfoSession</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RequestIntelliPromptSurroundWithSession</CommandName>" +
                "    <Key>Insert</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ReverseIncrementalSearch</CommandName>" +
                "    <Key>I</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>RunMacro</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Save</CommandName>" +
                "    <Key>S</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SaveAll</CommandName>" +
                "    <Key>S</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SaveAs</CommandName>" +
                "    <Key>S</Key>" +
                "    <ModifierKeys>Alt</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollDown</CommandName>" +
                "    <Key>Down</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollLeft</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollLineToVisibleBottom</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollLineToVisibleMiddle</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollLineToVisibleTop</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollPageDown</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollPageUp</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollRight</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollToDocumentEnd</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollToDocumentStart</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ScrollUp</CommandName>" +
                "    <Key>Up</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectAll</CommandName>" +
                "    <Key>A</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockDown</CommandName>" +
                "    <Key>Down</Key>" +
                "    <ModifierKeys>Alt Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockLeft</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>Alt Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockRight</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>Alt Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockToNextWord</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>Alt Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockToPreviousWord</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>Alt Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectBlockUp</CommandName>" +
                "    <Key>Up</Key>" +
                "    <ModifierKeys>Alt Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectDown</CommandName>" +
                "    <Key>Down</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectLeft</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectPageDown</CommandName>" +
                "    <Key>Next</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectPageUp</CommandName>" +
                "    <Key>Prior</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectRight</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToDocumentEnd</CommandName>" +
                "    <Key>End</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToDocumentStart</CommandName>" +
                "    <Key>Home</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToLineEnd</CommandName>" +
                "    <Key>End</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToLineStart</CommandName>" +
                "    <Key>Home</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToLineStartAfterIndentation</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToMatchingBracket</CommandName>" +
                "    <Key>Oem6</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToNextWord</CommandName>" +
                "    <Key>Right</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToPreviousWord</CommandName>" +
                "    <Key>Left</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToVisibleBottom</CommandName>" +
                "    <Key>Next</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectToVisibleTop</CommandName>" +
                "    <Key>Prior</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectUp</CommandName>" +
                "    <Key>Up</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>SelectWord</CommandName>" +
                "    <Key>W</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>StartAutomaticOutlining</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Step</CommandName>" +
                "    <Key>F10</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>StepInto</CommandName>" +
                "    <Key>F11</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>StepOutOf</CommandName>" +
                "    <Key>F11</Key>" +
                "    <ModifierKeys>Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Stop</CommandName>" +
                "    <Key>Escape</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>StopHidingCurrent</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>StopOutlining</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TabifySelectedLines</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ToggleAllOutliningExpansion</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ToggleCharacterCasing</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ToggleMacroRecording</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ToggleOutliningExpansion</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>ToggleOverwriteMode</CommandName>" +
                "    <Key>Insert</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TransposeCharacters</CommandName>" +
                "    <Key>T</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TransposeLines</CommandName>" +
                "    <Key>T</Key>" +
                "    <ModifierKeys>Alt Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TransposeWords</CommandName>" +
                "    <Key>T</Key>" +
                "    <ModifierKeys>Control Shift</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TrimAllTrailingWhitespace</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>TrimTrailingWhitespace</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>UncommentLines</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>Undo</CommandName>" +
                "    <Key>Z</Key>" +
                "    <ModifierKeys>Control</ModifierKeys>" +
                "  </CommandBinding>" +
                "  <CommandBinding>" +
                "    <CommandName>UntabifySelectedLines</CommandName>" +
                "    <Key>None</Key>" +
                "    <ModifierKeys>None</ModifierKeys>" +
                "  </CommandBinding>" +
                "</ArrayOfCommandBinding>";
        /// <summary>
        /// Path given to the constructor. It may be null, in which case ReadFile goes straight to
        /// DefaultBinding without touching the file system.
        /// </summary>
        private readonly string _bindingsPath;

        /// <summary>
        /// Does all loading synchronously, so when it returns CommandBindings already holds the
        /// file's entries, the default entries, or nothing if parsing failed. Because ReadFile can
        /// call MessageBox.Show, constructing this object can display a modal dialog and block
        /// until the user dismisses it.
        /// </summary>
        public BindingManager(string bindingsPath)
        {
            // The list must exist before ReadFile runs, because ReadFile appends to it rather than
            // assigning it. Without this line the Add calls would hit a null list and end in
            // ReadFile's catch, showing an error box.
            CommandBindings = new List<ScriptEditorContracts.ViewModels.ICommandBinding>();
            _bindingsPath = bindingsPath;
            // Runs last because it reads both _bindingsPath and CommandBindings, which are set
            // just above.
            ReadFile();
        }

        /// <summary>
        /// Getter-only, so the list reference is fixed at construction, but the list itself is
        /// shared with every caller and can be changed by them. Entries keep the order they have in
        /// the XML, and a command name can occur in several entries, one per chord.
        /// </summary>
        public List<ScriptEditorContracts.ViewModels.ICommandBinding> CommandBindings { get; }

        /// <summary>
        /// Chooses the source text and fills CommandBindings from it. The file is used only when
        /// text was actually read from it. A file that exists and is read but does not parse does
        /// not fall back to DefaultBinding: the exception skips the Add loop, the error is shown,
        /// and the list stays empty.
        /// </summary>
        private void ReadFile()
        {
            // The outer try spans the read decision, the parse and the Add loop, so an exception
            // from any of them ends in the message box. The inner try covers only the file read.
            try
            {
                // null here means no usable file text. It stays null when the path is null, the
                // file is absent or the read throws.
                string text = null;
                // A null path or an absent file skips the read entirely. File.Exists also returns
                // false, instead of throwing, for paths it cannot check.
                if (_bindingsPath != null && File.Exists(_bindingsPath))
                {
                    // Read errors such as a locked file or denied access are swallowed by the
                    // empty catch. text stays null, so the defaults are loaded and no error is
                    // shown for the read itself.
                    try { text = File.ReadAllText(_bindingsPath); }
                    catch { }
                }

                // Only null triggers the fallback. An empty file reads as an empty string, goes to
                // the parser, fails there with a missing root element, and ends in the message box
                // with an empty list.
                if (text == null)
                    text = DefaultBinding;

                // Deserialize builds the whole list before this loop starts, so a parse failure
                // adds nothing and no partial list is left. From DefaultBinding, for example, the
                // first two entries appended are Backspace with Back and None, then Backspace with
                // Back and Shift. MakeUppercase later arrives with Key U and ModifierKeys Control
                // | Shift.
                foreach (var v in CommandBinding.Deserialize(text))
                    CommandBindings.Add(v);
            }
            catch (Exception ex)
            {
                // The user sees only ex.Message, and nothing is logged or rethrown. A caller can
                // detect a failed load only by finding CommandBindings empty.
                MessageBox.Show("Error reading command bindings file: " + ex.Message,
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
