/*
 * Editable formulas are kept as an ordered mix of literal text and field wrappers, where each
 * wrapper reads one live value (a document property, drawing sheet field, standard field, custom
 * property, selected-object field or root-part field), mostly through the active interaction
 * window. FormulaWrapper loads its parts from a stored formula reference and lets callers insert
 * text or fields and remove ranges by character position. It turns the parts back into a formula
 * text reference or a flat string array. Character positions count literal text as written and
 * each field as its value formatted with the "F" format. The arrays from Parameters begin with a
 * type tag that FormulaWrapper.Create matches against each wrapper's static FieldType to rebuild
 * the parts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// Holds its parts in textParts in display order. Every position argument is an offset into the
	/// text formed by joining string parts with field values rendered through ToString("F"). Its
	/// own Value is a boxed 0.0, so a formula nested as a part counts as that zero's text.
	/// </summary>
	class FormulaWrapper : FieldWrapper
	{
        /// <summary>
        /// Only Insert and InsertString add entries, so each entry is a String or a FieldWrapper.
        /// </summary>
        List<object> textParts = new List<object>();
        public FormulaWrapper()
            : base()
        {
        }
        /// <summary>
        /// Expects each line of the formula to be either literal text or a field token such as
        /// "&lt;%field2%&gt;", where the number indexes field.ReferenceFields. A null formula
        /// leaves the parts untouched. Parts are appended, so calling Init again adds after the
        /// existing parts.
        /// </summary>
        public void Init(IFormulaFieldTextReference field)
        {
            if (field.Formula is null)
                return;
            // Splitting on "\n" makes every line, empty ones included, its own part.
            Regex regex = new Regex("\n");
            string[] m_text = regex.Split(field.Formula);
            Regex fieldMatch = new Regex("<%field([0-9]+)%>");
            IFieldTextReference[] refFields = field.ReferenceFields.ToArray();
            for (int i = 0; i < m_text.Length; i++)
            {
                if (m_text[i].StartsWith("<%field") && m_text[i].EndsWith("%>"))
                {
                    // Regex.Split keeps captured groups, so "<%field2%>" splits into "", "2", ""
                    // and element 1 is the index text. A token with no digits does not match,
                    // leaves a single element, and indexing element 1 throws.
                    int fieldIndex = int.Parse(fieldMatch.Split(m_text[i])[1]);
                    // An index past the end of the reference fields drops the token without adding
                    // any part.
                    if (refFields != null && refFields.Length > fieldIndex)
                    {
                        // Stored fields are wrapped in the base FieldWrapper, so their Parameters
                        // is empty and their value comes from the reference's RawValue.
                        FieldWrapper wrapper = new FieldWrapper(refFields[fieldIndex]);
                        // -1 appends, keeping the parts in line order.
                        Insert(wrapper, -1);
                    }
                }
                else
                {
                    InsertString(m_text[i], -1);
                }
            }
        }
        /// <summary>
        /// Places a field at a character offset, splitting the string part that contains the
        /// offset; -1 appends. Example: parts ["abc"] with position 1 give ["a", field, "bc"], and
        /// position 0 puts the field before "abc". An offset equal to the end of a string is not
        /// inside it, so the field goes before the next string part or, if none follows, at the
        /// end.
        /// </summary>
        public void Insert(FieldWrapper insert, int position)
        {
            int currentTotal = 0;
            bool inserted = false;
            if (position != -1)
            {
                int added = 0;
                // The list is changed only just before the break, so the counter added still
                // matches the textParts index of every visited part.
                foreach (object part in textParts.Copy())
                {
                    String s = part as String;
                    if (s != null)
                    {
                        if (currentTotal + s.Length > position)
                        {
                            // Clamped because an offset inside a field's text is smaller than
                            // currentTotal once the next string is reached; the field then lands
                            // just before that string.
                            int length = position - currentTotal;
                            if (length < 0) length = 0;
                            int currentPart = added;
                            String end = s.Substring(0, length);
                            if (end.Length != 0)
                            {
                                textParts[currentPart] = end;
                                textParts.Insert(currentPart + 1, insert);
                                end = s.Substring(length);
                                if (end.Length != 0)
                                {
                                    textParts.Insert(currentPart + 2, end);
                                }
                            }
                            else
                            {
                                // The offset is at the string's start, so the field becomes a new
                                // part ahead of it.
                                textParts.Insert(added, insert);
                            }
                            inserted = true;
                            break;
                        }
                        else currentTotal += s.Length;
                    }
                    FieldWrapper fw = part as FieldWrapper;
                    if (fw != null)
                    {
                        // The unboxing cast needs Value to be a boxed double; any other type or
                        // null throws. The rendered length, e.g. 4 for "2.00", is what this field
                        // adds to the running offset.
                        s = ((double)fw.Value).ToString("F");
                        currentTotal += s.Length;
                    }
                    added++;
                }
            }
            // Reached with -1, with an offset at or past the total length, or with one inside a
            // trailing field.
            if (!inserted)
            {
                textParts.Add(insert);
            }
        }
        /// <summary>
        /// Adds text at a character offset. An offset exactly at the start of a part becomes a new
        /// string part ahead of it; otherwise the text is spliced into the string that contains or
        /// ends at the offset. Example: parts ["abc", field "2.00", "x"] with position 3 give "abc"
        /// plus the text as one part, while position 7 adds a new part before "x".
        /// </summary>
        public void InsertString(String insert, int position)
        {
            int currentTotal = 0;
            bool inserted = false;
            if (position != -1)
            {
                int added = 0;
                foreach (object part in textParts.Copy())
                {
                    // Tested before the string check, so offset 0, or one landing right after a
                    // field, inserts a separate part instead of merging.
                    if (currentTotal == position)
                    {
                        textParts.Insert(added, insert);
                        inserted = true;
                        break;
                    }
                    String s = part as String;
                    if (s != null)
                    {
                        // ">=" lets an offset at the very end of a string extend that string
                        // instead of starting a new part.
                        if (currentTotal + s.Length >= position)
                        {
                            int insertPoint = position - currentTotal;
                            // The offset fell inside a preceding field's text, so the text goes at
                            // the start of this string.
                            if (insertPoint < 0) insertPoint = 0;
                            textParts[added] = s.Substring(0, insertPoint) + insert + s.Substring(insertPoint);
                            inserted = true;
                            break;
                        }
                        else currentTotal += s.Length;
                    }
                    FieldWrapper fw = part as FieldWrapper;
                    if (fw != null)
                    {
                        s = ((double)fw.Value).ToString("F");
                        currentTotal += s.Length;
                    }
                    added++;
                }
            }
            // Reached with -1, with an offset past the total length, or with one inside a trailing
            // field.
            if (!inserted)
            {
                textParts.Add(insert);
            }
        }
        /// <summary>
        /// Deletes the characters in [start, start + length) using the same offsets as Insert.
        /// String parts are trimmed, and dropped once empty. A field touched by the range is
        /// dropped whole because its text cannot be partly removed. Example: ["abc", field "2.00",
        /// "xyz"] with start 2 and length 5 trims "abc" to "ab". The field spanning 3 to 7 contains
        /// the end at 7 and is removed, leaving ["ab", "xyz"].
        /// </summary>
        public void RemoveSelection(int start, int length)
        {
            int currentTotal = 0;
            bool foundStart = false;
            bool foundEnd = false;
            int end = start + length;
            int added = 0;
            List<int> removeParts = new List<int>();
            foreach (object part in textParts.Copy())
            {
                String s = part as String;
                if (s != null)
                {
                    int insertPointStart = -1;
                    int insertPointEnd = -1;
                    // A part lying wholly between start and end is cut entirely; if the end also
                    // falls in it, the end test below narrows the cut.
                    if (foundStart && !foundEnd)
                    {
                        insertPointStart = 0;
                        insertPointEnd = s.Length;
                    }
                    // Start must lie strictly inside the part; a start equal to the part's end is
                    // left for the next part.
                    if (!foundStart && currentTotal <= start && currentTotal + s.Length > start)
                    {
                        foundStart = true;
                        insertPointStart = start - currentTotal;
                        insertPointEnd = s.Length;
                    }
                    // The end may equal the part's end, so a range finishing exactly at a boundary
                    // closes here without touching the next part.
                    if (!foundEnd && currentTotal <= end && currentTotal + s.Length >= end)
                    {
                        foundEnd = true;
                        insertPointEnd = end - currentTotal;
                    }
                    currentTotal += s.Length;
                    if (insertPointStart != -1 && insertPointEnd != -1)
                    {
                        s = s.Substring(0, insertPointStart) + s.Substring(insertPointEnd);
                        if (s.Length == 0)
                        {
                            // Indices are collected instead of removed now, so the running index
                            // added stays aligned with textParts during the walk.
                            removeParts.Add(added);
                        }
                        else
                        {
                            textParts[added] = s;
                        }
                    }
                }
                FieldWrapper fw = part as FieldWrapper;
                if (fw != null)
                {
                    s = ((double)fw.Value).ToString("F");
                    int insertPointStart = -1;
                    int insertPointEnd = -1;
                    if (foundStart && !foundEnd)
                    {
                        insertPointStart = 0;
                        insertPointEnd = s.Length;
                    }
                    if (!foundStart && currentTotal <= start && currentTotal + s.Length > start)
                    {
                        foundStart = true;
                        insertPointStart = start - currentTotal;
                        insertPointEnd = s.Length;
                    }
                    if (!foundEnd && currentTotal <= end && currentTotal + s.Length >= end)
                    {
                        foundEnd = true;
                        insertPointEnd = end - currentTotal;
                    }
                    currentTotal += s.Length;
                    if (insertPointStart != -1 && insertPointEnd != -1)
                    {
                        removeParts.Add(added);
                    }
                }
                added++;
                // Parts after both ends are unaffected, so the walk stops.
                if (foundEnd && foundStart)
                    break;
            }
            // Removing from the highest index down keeps the remaining collected indices valid;
            // removing in ascending order would shift them.
            removeParts.Sort();
            removeParts.Reverse();
            foreach (int remove in removeParts)
            {
                textParts.RemoveAt(remove);
            }
        }
        /// <summary>
        /// A formula reports zero rather than evaluating itself.
        /// </summary>
        public override object Value { get { return (double)0; } }
        public override Type Type { get { return typeof(double); } }
        /// <summary>
        /// Each part is followed by "\n", and a field appears as its current value between "&lt;~"
        /// and "~&gt;". For example, ["a", field worth 2] gives "a\n&lt;~2.00~&gt;\n".
        /// </summary>
        public override string ToString()
        {
            string text = String.Empty;
            foreach (object part in textParts.Copy())
            {
                String s = part as String;
                if (s != null)
                {
                    text += s + "\n";
                }
                FieldWrapper fw = part as FieldWrapper;
                if (fw != null)
                {
                    double d = (double)fw.Value;
                    text += "<~" + d.ToString("F") + "~>\n";
                }
            }
            return text;
        }
        /// <summary>
        /// Replays the parts in order into a new formula reference. A field whose GetTextReference
        /// returns null adds nothing.
        /// </summary>
        public override IFieldTextReference GetTextReference()
        {
            IFormulaFieldTextReference reference = new FormulaFieldTextReference();
            foreach (object part in textParts.Copy())
            {
                String s = part as String;
                if (s != null)
                {
                    reference.InsertString(s);
                }
                FieldWrapper fw = part as FieldWrapper;
                if (fw != null)
                {
                    IFieldTextReference fieldref = fw.GetTextReference();
                    if (fieldref != null)
                        reference.InsertField(fieldref);
                }
            }
            return reference;
        }
        /// <summary>
        /// Flattens the parts into strings: a field contributes its own Parameters and a text part
        /// itself. The count is taken before the two header entries are prepended. So ["a",
        /// document field] yields "Formula", "3", "a", "Document", then the field's enum name.
        /// </summary>
        public override string[] Parameters
        {
            get
            {
                List<String> parameters = new List<String>();
                foreach (object part in textParts)
                {
                    FieldWrapper fw = part as FieldWrapper;
                    if (fw != null)
                    {
                        parameters.AddRange(fw.Parameters);
                    }
                    else
                    {
                        parameters.Add(part.ToString());
                    }
                }
                parameters.Insert(0, parameters.Count.ToString());
                parameters.Insert(0, FieldType);
                return parameters.ToArray();
            }
        }
        public static string FieldType { get { return "Formula"; } }
        /// <summary>
        /// Rebuilds a formula from a flat token list. A token equal to a wrapper's FieldType
        /// consumes the following token or tokens as that wrapper's arguments, and any other token
        /// becomes literal text. Each "Selected" token takes the next element of wrappers, in
        /// order, for its evaluations, so wrappers needs one entry per such token.
        /// </summary>
        public static FormulaWrapper Create(List<SelectedObjectWrapper> wrappers, params string[] parameters)
        {
            FormulaWrapper formula = new FormulaWrapper();
            int wrapperCounter = 0;
            for (int i = 0; i < parameters.Length; i++)
            {
                String type = parameters[i];
                FieldWrapper insert = null;
                if (type == DocumentFieldWrapper.FieldType)
                {
                    // ++i consumes the argument, so a tag in the last position makes the index run
                    // past the array and throw.
                    insert = DocumentFieldWrapper.Create(parameters[++i]);
                }
                else if (type == DrawingFieldWrapper.FieldType)
                {
                    insert = DrawingFieldWrapper.Create(parameters[++i]);
                }
                else if (type == StandardFieldWrapper.FieldType)
                {
                    insert = StandardFieldWrapper.Create(parameters[++i]);
                }
                else if (type == CustomFieldWrapper.FieldType)
                {
                    insert = CustomFieldWrapper.Create(parameters[++i]);
                }
                else if (type == SelectedObjectWrapper.FieldType)
                {
                    String field = parameters[++i];
                    // The count says how many of the following tokens belong to this field; the
                    // inner loop moves the index past them.
                    int parameterCount = int.Parse(parameters[++i]);
                    String[] toCreate = new String[parameterCount];
                    for (int j = 0; j < parameterCount; j++)
                        toCreate[j] = parameters[++i];
                    // Enum.Parse is case-sensitive and throws ArgumentException for a name that is
                    // not a member of ObjectFieldName.
                    insert = new SelectedObjectWrapper(wrappers[wrapperCounter++].Evaluations, (ObjectFieldName)Enum.Parse(typeof(ObjectFieldName), field));
                }
                // A null wrapper, which CustomFieldWrapper.Create returns for an unknown property
                // name, sends the tag itself to InsertString as literal text.
                if (insert != null)
                    formula.Insert(insert, -1);
                else
                    formula.InsertString(type, -1);
            }
            return formula;
        }
    }

    partial class SelectedObjectWrapper : FieldWrapper
    {
        private ObjectFieldName fieldName;

        /// <summary>
        /// The collection passed to the constructor is stored as given and read on every Value
        /// access.
        /// </summary>
        private ICollection<IEvaluation> evals;

        /// <summary>
        /// The field fieldName of the objects evals.
        /// </summary>
        public SelectedObjectWrapper(ICollection<IEvaluation> evals, ObjectFieldName fieldName)
        {
            this.evals = evals;
            this.fieldName = fieldName;
        }

        /// <summary>
        /// Parses each parameter as "mid:id", builds an ObjectId and adds an evaluation from every
        /// open design whose document defines it, so one id can yield several evaluations or none.
        /// A parameter without ':' makes IndexOf return -1 and Substring throw.
        /// </summary>
        public static SelectedObjectWrapper Create(string fieldName, params string[] parameters)
        {
            ObjectFieldName field = (ObjectFieldName)Enum.Parse(typeof(ObjectFieldName), fieldName);
            ICollection<IEvaluation> evals = new List<IEvaluation>();
            foreach (String parameter in parameters)
            {
                int index = parameter.IndexOf(':');
                int mid = int.Parse(parameter.Substring(0, index));
                int id = int.Parse(parameter.Substring(index + 1));
                ObjectId objId = new ObjectId(mid, id);
                IDefinition definition = null;
                foreach (IDesign design in Design.Designs)
                {
                    definition = design.Context.Document.GetDefinition(objId);
                    if (definition != null)
                    {
                        IEvaluation evaluation = definition.CreateEvaluation(design.Context);
                        evals.Add(evaluation);
                    }
                }
            }

            return new SelectedObjectWrapper(evals, field);
        }

        public ObjectFieldName FieldName
        {
            get
            {
                return fieldName;
            }
        }
        public ICollection<IEvaluation> Evaluations
        {
            get
            {
                return this.evals;
            }
        }
        public override object Value
        {
            get
            {
                // Recomputed on every read against the active window's evaluation context and
                // document units, so the result follows whichever window is active.
                return ObjectFieldTextReference.GetValue(evals, fieldName, DocumentUnitHelper.GetUnits(InteractionWindow.ActiveWindow.EvalContext));
            }
        }
        public override Type Type
        {
            get
            {
                // Reads Value, so the field is evaluated again just to learn its type.
                return Value.GetType();
            }
        }
        public override IFieldTextReference GetTextReference()
        {
            ObjectFieldTextReference fieldref = new ObjectFieldTextReference();
            fieldref.FieldEvaluations = evals;
            fieldref.FieldName = fieldName;
            return fieldref;
        }
        public override string ToString()
        {
            return ObjectFieldTextReference.GetFieldName(FieldName);
        }
        /// <summary>
        /// Writes the tag, the field name, the evaluation count, and then the Id of each
        /// evaluation's master occurrence. The cast throws InvalidCastException if a master is not
        /// an IEvaluation.
        /// </summary>
        public override string[] Parameters
        {
            get
            {
                List<String> parameters = new List<String>();
                parameters.Add(FieldType);
                parameters.Add(fieldName.ToString());
                parameters.Add(evals.Count.ToString());
                foreach (IEvaluation evaluation in evals)
                {
                    IEvaluation daddy = (IEvaluation)Occurrence.GetMaster(evaluation);
                    parameters.Add(daddy.Id.ToString());
                }
                return parameters.ToArray();
            }
        }
        public static string FieldType { get { return "Selected"; } }
    }

    /// <summary>
    /// Wraps one document property name. Its Parameters pair, "Document" and the enum member name,
    /// is the form Create parses back, because enum ToString gives the member name.
    /// </summary>
    class DocumentFieldWrapper : FieldWrapper
    {
        DocumentPropertyName fieldName;
        public static DocumentFieldWrapper Create(string fieldName)
        {
            return new DocumentFieldWrapper((DocumentPropertyName)Enum.Parse(typeof(DocumentPropertyName), fieldName));
        }
        public DocumentFieldWrapper(DocumentPropertyName fieldName)
        {
            this.fieldName = fieldName;
        }

        public DocumentPropertyName FieldName
        {
            get
            {
                return fieldName;
            }
        }
        public override object Value
        {
            get
            {
                // Read from the active window's evaluation context on each access.
                return DocumentFieldTextReference.GetFieldFromDocument(InteractionWindow.ActiveWindow.EvalContext, fieldName);
            }
        }
        public override Type Type
        {
            get
            {
                // The type comes from the property name alone, without reading the value.
                return DocumentPropertyHelper.GetDocumentPropertyValueType(fieldName);
            }
        }
        public override string ToString()
        {
            return DocumentFieldTextReference.GetFieldName(fieldName);
        }
        public override IFieldTextReference GetTextReference()
        {
            DocumentFieldTextReference fieldref = new DocumentFieldTextReference();
            fieldref.FieldName = fieldName;
            return fieldref;
        }
        public override string[] Parameters
        {
            get
            {
                return new String[] { FieldType, fieldName.ToString() };
            }
        }
        public static string FieldType { get { return "Document"; } }
    }

    /// <summary>
    /// Wraps one drawing sheet field, read from the active window's object whenever Value is
    /// requested.
    /// </summary>
    class DrawingFieldWrapper : FieldWrapper
    {
        DrawingSheetField fieldName;
        public static DrawingFieldWrapper Create(string fieldName)
        {
            return new DrawingFieldWrapper((DrawingSheetField)Enum.Parse(typeof(DrawingSheetField), fieldName));
        }
        public DrawingFieldWrapper(DrawingSheetField fieldName)
        {
            this.fieldName = fieldName;
        }

        public DrawingSheetField FieldName
        {
            get
            {
                return fieldName;
            }
        }
        public override object Value
        {
            get
            {
                return DrawingSheetFieldTextReference.GetFieldFromDrawingSheet(InteractionWindow.ActiveWindow.Object, fieldName);
            }
        }
        public override Type Type
        {
            get
            {
                // The type is looked up from the field name, without reading the value.
                return DrawingSheetFieldTextReference.GetFieldType(fieldName);
            }
        }
        public override string ToString()
        {
            return DrawingSheetFieldTextReference.GetFieldNameTitle(fieldName);
        }
        public override IFieldTextReference GetTextReference()
        {
            return new DrawingSheetFieldTextReference(fieldName);
        }
        public override string[] Parameters
        {
            get
            {
                return new String[] { FieldType, fieldName.ToString() };
            }
        }
        public static string FieldType { get { return "Drawing"; } }
    }

    /// <summary>
    /// Wraps one standard field, read from the active window's root object whenever Value is
    /// requested.
    /// </summary>
    class StandardFieldWrapper : FieldWrapper
    {
        StandardFieldName fieldName;
        public static StandardFieldWrapper Create(string fieldName)
        {
            return new StandardFieldWrapper((StandardFieldName)Enum.Parse(typeof(StandardFieldName), fieldName));
        }
        public StandardFieldWrapper(StandardFieldName fieldName)
        {
            this.fieldName = fieldName;
        }

        public StandardFieldName FieldName
        {
            get
            {
                return fieldName;
            }
        }
        public override object Value
        {
            get
            {
                return StandardFieldNameHelper.GetFieldFromRootObject(InteractionWindow.ActiveWindow.Object, fieldName);
            }
        }
        public override Type Type
        {
            get
            {
                return StandardFieldNameHelper.GetFieldType(fieldName);
            }
        }
        public override string ToString()
        {
            return StandardFieldNameHelper.GetFieldNameTitle(fieldName);
        }
        public override IFieldTextReference GetTextReference()
        {
            return new StandardFieldTextReference(fieldName);
        }
        public override string[] Parameters
        {
            get
            {
                return new String[] { FieldType, fieldName.ToString() };
            }
        }
        public static string FieldType { get { return "Standard"; } }
    }

    /// <summary>
    /// Binds a custom property to the document it was found in.
    /// </summary>
    class CustomFieldWrapper : FieldWrapper
    {
        CustomDocumentProperty property;
        IDocument document;
        /// <summary>
        /// Searches the active document's custom properties for the first exact, case-sensitive
        /// name match and returns null when none matches.
        /// </summary>
        public static CustomFieldWrapper Create(string name)
        {
            IDocument document = InteractionWindow.ActiveWindow.EvalContext.Document;
            foreach (CustomDocumentProperty property in document.CustomProperties.Properties)
            {
                if (property.Name == name)
                {
                    return new CustomFieldWrapper(document, property);
                }
            }
            return null;
        }

        public CustomFieldWrapper(IDocument document, CustomDocumentProperty property)
        {
            this.property = property;
            this.document = document;
        }

        public CustomDocumentProperty Property
        {
            get
            {
                return property;
            }
        }
        public IDocument Document
        {
            get
            {
                return document;
            }
        }
        public override object Value
        {
            get
            {
                return CustomDocumentFieldTextReference.GetValue(property);
            }
        }
        public override Type Type
        {
            get
            {
                // A null value makes GetType throw.
                return Value.GetType();
            }
        }
        public override IFieldTextReference GetTextReference()
        {
            CustomDocumentFieldTextReference fieldref = new CustomDocumentFieldTextReference();
            fieldref.FieldDocument = document;
            fieldref.Property = property;
            return fieldref;
        }
        public override string ToString()
        {
            string text = String.Empty;
            // The resource-string prefix marks a property whose stored document is not the active
            // one.
            if (InteractionWindow.ActiveWindow.EvalContext.Document != document)
                text = Resources.SelectedObject + "." + Resources.Custom + ".";
            return text + property.Name;
        }
        /// <summary>
        /// Only the name is written, so Create resolves it against whichever document is active at
        /// that time, not the stored one.
        /// </summary>
        public override string[] Parameters
        {
            get
            {
                return new String[] { FieldType, property.Name };
            }
        }
        public static string FieldType { get { return "Custom"; } }
    }

    /// <summary>
    /// Pairs a date format string with a sample date. ToString shows the sample rendered in that
    /// format, e.g. "yyyy" gives its four-digit year, while Format returns the format itself.
    /// </summary>
    class DateFormatWrapper
    {
        String format;
        DateTime example;
        public DateFormatWrapper(String format, DateTime example)
        {
            this.format = format;
            this.example = example;
        }
        public String Format
        {
            get
            {
                return format;
            }
        }
        public override String ToString()
        {
            return example.ToString(format);
        }
    }

    /// <summary>
    /// Reads an object field from the root part of the active window's design. It inherits the
    /// empty Parameters, so a formula's Parameters gets no tokens from it.
    /// </summary>
    class DrawingPartWrapper : FieldWrapper
    {
        readonly ObjectFieldName fieldName;

        public DrawingPartWrapper(ObjectFieldName fieldName)
        {
            this.fieldName = fieldName;
        }

        public ObjectFieldName FieldName
        {
            get
            {
                return fieldName;
            }
        }
        public override object Value
        {
            get
            {
                // A temporary reference over the root part is built on each read, so the value
                // follows the active design.
                var fieldref = new ObjectFieldTextReference();
                fieldref.FieldEvaluations = new IEvaluation[] { SamplePart };
                fieldref.FieldName = fieldName;
                return fieldref.RawValue;
            }
        }

        /// <summary>
        /// The null-conditional gives a null Type for a null value instead of throwing.
        /// </summary>
        public override Type Type => Value?.GetType();

        public override IFieldTextReference GetTextReference()
        {
            return new DrawingPartFieldTextReference
            {
                FieldName = fieldName
            };
        }
        public override string ToString()
        {
            return Resources.DrawingPartCategory + " " + ObjectFieldTextReference.GetFieldName(FieldName);
        }

        public static string FieldType => "Root Part";
        /// <summary>
        /// Resolves the design for the active window's evaluation context on each access.
        /// </summary>
        public static IPart SamplePart => Design.GetDesign(InteractionWindow.ActiveWindow.EvalContext).RootPart;
    }
    /// <summary>
    /// Base wrapper around an optional text reference. Subclasses override the virtual members to
    /// read their own source. Each class's static FieldType is not virtual and is resolved by the
    /// class named at the call.
    /// </summary>
    class FieldWrapper
    {
        IFieldTextReference field;
        /// <summary>
        /// Leaves the reference null, so Value and Type return null until a subclass overrides
        /// them.
        /// </summary>
        public FieldWrapper()
        {
        }
        public FieldWrapper(IFieldTextReference field)
        {
            this.field = field;
        }

        public virtual object Value
        {
            get
            {
                if (this.field == null)
                    return null;
                return this.field.RawValue;
            }
        }
        public virtual Type Type
        {
            get
            {
                if (this.field == null)
                    return null;
                // A null RawValue makes GetType throw.
                return this.field.RawValue.GetType();
            }
        }
        public virtual IFieldTextReference GetTextReference()
        {
            return field;
        }
        /// <summary>
        /// Empty by default, so a plain wrapper adds no tokens to a formula's Parameters.
        /// </summary>
        public virtual string[] Parameters => Array.Empty<string>();
        public static string FieldType { get { return "FieldWrapper"; } }
    }

}
