using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using flagType = System.UInt32;

namespace DraveVia
{
    internal struct Parameters
    {
        public readonly Type[] Types;
        public readonly object[] Args;
        public Parameters(JournalXmlReader reader, Type type, object ret)        // For functions with a single return value, and no In/Out Args sections
        {
            reader.Read();      // move to <return>
            // <return> const is optional - bug 927
            // we have to deal with either, in the case where there are no args
            // ( <eInArgs/> can mean empty args or missing args ).
            // If this is an element and we find a return tag that's great.
            // otherwise we say there are 0 args and return
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "return")
            {
                Types = new Type[0];
                Args = new object[0];
                return;
            }
            Types = new Type[1];
            Args = new object[1];
            Types[0] = type;
            String length = reader.GetAttribute("length");
            reader.Read();          // Get the Element start

            Args[0] = GetArgument(reader, type, length, ret);

            if (reader.NodeType != XmlNodeType.EndElement || reader.Name != "return")
            {
                throw new InvalidDataException();
            }
            reader.Read();  // Get past the </return>
        }

        public Parameters(JournalXmlReader reader, flagType nargs, Object[] retArgs)       // Typically used for InArgs and OutArgs sections
        {
            Types = new Type[nargs];
            Args = new object[nargs];
            if (nargs == 0)
            {
                reader.Read();
                return;
            }
            reader.Read();      // Get inArgs or outArgs
            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new InvalidDataException();
            }
            String direction;
            switch (reader.Name)
            {
                case "InArgs":
                    direction = "InArgs";
                    break;
                case "OutArgs":
                    direction = "OutArgs";
                    break;
                default:
                    throw new InvalidDataException();
            }
            for (UInt32 i = 0; i < nargs; i++)
            {
                reader.Read();  // May be an element (or endElement) for for each parameter
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "Param" + i)
                {
                    throw new InvalidDataException();
                }
                Types[i] = Type.GetType(reader.GetAttribute("type"));

                // An empty InArgs parameter is replayed as a new default instance of its element
                // type, or as null when the element type is itself an array. The type attribute
                // must name a by-ref type, because GetElementType is null otherwise.
                if (reader.IsEmptyElement && direction=="InArgs")
                {
                    // Can't pass an empty array via xml formatting... but no need.
                    // We just created something of the right length.
                    Type t = Types[i].GetElementType();
                    if (!t.IsArray)
                    {
                        Args[i] = Activator.CreateInstance(t);          // We get to construct and pass an empty object
                    }
                    else
                    {
                        // Just pass a null array
                        Args[i] = null;
                    }
                    // This is the way to handle 'different lengths' as used in OpenMP stuff, which
                    // is why this logic had to get moved out of GetArguments.
                }
                else
                {
                    String length = reader.GetAttribute("length");
                    reader.Read();      // Find this element's content (or end)

                    /* I think this was fixed at the 12 berkeley semantics meeting
                     * by requiring all outargs to be written in the journal, but for now 
                     * continuing to support. */
                    Object ret = (retArgs == null) ? null : retArgs[i];
                    // A parameter with no content keeps its default null in Args.
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        Args[i] = GetArgument(reader, Types[i], length, ret);
                    }

                    if (reader.NodeType != XmlNodeType.EndElement || reader.Name != "Param" + i)
                    {
                        throw new InvalidDataException();
                    }
                }
            }
            reader.Read();      // Get </InArgs> or </OutArgs>
            if (reader.NodeType != XmlNodeType.EndElement || reader.Name != direction)
            {
                throw new InvalidDataException();
            }
        }

        public static Object GetArgument(JournalXmlReader reader, Type type, object length, object returned)
        {
            // Deal with the rare zero length args, e.g. File.Diff
            if (!type.IsArray && (type.GetElementType() != null))
            {
                type = type.GetElementType();
            }
            // A literal "null" value stands for a null argument of any type, and it is checked
            // before the array and type handling below.
            if (reader.Value == "null")
            {
                reader.Read();      // Get the EndElement
                return null;
            }
            if (type.IsArray)
            {
                int length_i = Convert.ToInt32(length);
                type = type.GetElementType();
                Array a = Array.CreateInstance(type, length_i);
                // A zero-length array is only accepted in its "empty" form. Other text with length
                // 0 falls through the loop and returns the array without consuming the value.
                if (length_i == 0 && reader.Value == "empty")
                {
                    reader.Read();  // Get the EndElement
                    return a;
                }

                for (int i = 0; i < length_i; i++)
                {
                    if (reader.NodeType != XmlNodeType.Element && reader.Name != "e")
                    {
                        throw new InvalidDataException();
                    }
                    if (type.IsArray)
                    {
                        length = reader.GetAttribute("length");
                    }

                    reader.Read();      // get to start tag content

                    /* I think this was fixed at the 12 berkeley semantics meeting
                     * by requiring all outargs to be written in the journal, but for now 
                     * continuing to support. */
                    Object ret = (returned == null) ? null : (returned as Array).GetValue(i);
                    // Nested arrays take their own length from each e element's attribute, which
                    // was read above before moving into the content.
                    a.SetValue(GetArgument(reader, type, length, ret), i);

                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new InvalidDataException();
                    }
                    reader.Read();      // get to start of next element
                }
                return a;
            }
            // Next, deal with enums, which need special attention...
            if (type.IsEnum)
            {
                Object r = Enum.Parse(type, reader.Value, true);
                reader.Read();
                return r;
            }
            // Do we have a Loggable?
            if (type.GetInterfaces().Contains(typeof(IJournible)))
            {
                DraveVia.IJournible ijournible = (DraveVia.IJournible)Activator.CreateInstance(type);
                ijournible.ReadXml(reader, returned);
                return ijournible;
            }
            if (type.GetInterfaces().Contains(typeof(IMultipleTasks)))
            {
                // The IMultipleTasks contains the extra data that is supposed to
                // come across when we run with multiple tasks on OpenMP
                // 
                // This is pretty obtuse: we know by now that the TaskManager object has been
                // read and made into the TaskManager that's going to be used in the DriveCrash
                // call flow - in practice typically TaskManagerOpenMP.  We need to store it now
                // because the random number generators will be be using it at this invocation.
                // The argument passed to us now references some future TaskManager in the journal,
                // though we can't determine which without further reading.  When we can, we will
                // look up the value of the long, and use that to match it with the TaskManager
                // created in the journal from the point marked with the IMultipleTasks
                // reference.
                // If it's not the OpenMP operator that we're interested in, just ignore the call.
                int id = Convert.ToInt32(reader.Value.Remove(reader.Value.IndexOf('.')));

                IMultipleTasks taskManager = null;

                if (!reader.MultipleTasks.TryGetValue(id, out taskManager))
                {
                    // The first time a task manager id is seen, it is bound to the object supplied
                    // by the caller. Later references with the same id resolve to that same
                    // instance.
                    taskManager = (IMultipleTasks)returned;
                    reader.MultipleTasks.Add(id, taskManager);
                }

                reader.Read();
                return taskManager;
            }
            if (type == typeof(object) || type.GetInterfaces().Contains(typeof(ILoggableProduct)))
            {
                // Lookup the uid
                int value = Convert.ToInt32(reader.Value.Remove(reader.Value.IndexOf('.')));
                object original;

                // The uid's number, taken from the text before the '.', maps each uid to one live
                // object for the whole replay. An unknown uid binds to the object supplied by the
                // caller, or to a new placeholder object if none was supplied.
                if (!reader.UIDHash.TryGetValue(value, out original))
                {
                    if (returned == null)
                    {
                        original = new Object();
                    }
                    else
                    {
                        original = returned;
                    }
                    reader.UIDHash.Add(value, original);
                }
                reader.Read(); // get past the end element
                return original;
            }
            if (type == typeof(Journaler))
            {
                // Has to be the journaler in here already
                reader.Read(); // get past the end element
                return reader.Journaler;
            }
            if (type == typeof(string))
            {
                string ret = reader.Value;
                if (ret.Equals("null"))
                {
                    ret = null;
                }
                else
                {
                    // This drops the '.' prefix that the writer adds, so ".abc" becomes "abc".
                    ret = ret.Substring(1);     // get rid of the '.'
                }
                reader.Read();  // Get past the end element
                return ret;
            }
            if (type == typeof(TextWriter))
            {
                String Handle = reader.Value;
                StringWriter sw;

                // TextWriter arguments are matched by their recorded text, and each distinct value
                // gets one shared StringWriter.
                if (!reader.StringWriters.TryGetValue(Handle, out sw))
                {
                    // We don't already have a TextWriter, so we must make use of the 
                    //  null one we've already read.
                    sw = new StringWriter();
                    reader.StringWriters.Add(Handle, sw);
                }
                reader.Read(); // get to the end of the element
                return sw;
            }

            // Remaining primitive types are converted from text with the current culture, so this
            // depends on the same number format that was used when writing.
            Object r_out = Convert.ChangeType(reader.Value, type);
            reader.Read();      // Get the EndElem

            return r_out;
        }
    }

    /// <summary>
    /// I want XML elements sorted by field name but I don't want to have to write a lot of
    /// J-O boilerplate for the comparisons.  This one works so long as all fields will be 
    /// alphabetical even if they're not in an alphabetical class hierarchy.
    /// I'd like to see the default comparer able to do this, but no.
    /// See http://support.microsoft.com/kb/321025 for the optimal solution if the classes
    /// I might have to sort get more complicated.
    /// </summary>
    internal class FieldInfoComparer : IComparer<FieldInfo> 
    {
        #region IComparer<FieldInfo> Members

        int IComparer<FieldInfo>.Compare(FieldInfo f1, FieldInfo f2)
        {
            // Fields are ordered by an ordinal-insensitive culture comparison of their names only.
            // Fields declared in different classes are not grouped.
            return f1.Name.CompareTo(f2.Name);
        }

        #endregion
    }

    /// <summary>
    /// The main external interface for creating RALTARIO log files.
    /// </summary>
    public class Journaler : IDisposable, ILoggable
    {
        private string filenameRoot = null;

        private Dictionary<ILoggableProduct, XmlWriter> writers = new Dictionary<ILoggableProduct, XmlWriter>();

        private Dictionary<IMultipleTasks, XmlWriter[]> MultipleTaskWriters { get; set; }
        private Dictionary<IMultipleTasks, StringBuilder[]> MultipleTaskStrings { get; set; }

        // Hash keeping track of what writer in 'writers' the ILoggableProduct corresponds to.  Writer
        // will be used later to distinguish sub-iterations of the same task Manager.
        private Dictionary<XmlWriter, int> writerID = new Dictionary<XmlWriter, int>();

        // Another hash, used when building up the replay files, which maps back to the unique to each
        // writer labels for each of the JournalObjects.  This allows for a little better code reuse,
        // in that we don't have to recalculate a number of things multiple times.
        internal Dictionary<JournalObject, List<XmlWriter>> writerMappings = new Dictionary<JournalObject, List<XmlWriter>>();

        // A hash used to create the UID (unique identification) mapping scheme.
        // When we write out a function call, we check to see if the object to be written has already been
        // assigned a label.  If so, we just use the old label, otherwise we make a new one.
        private Dictionary<object, JournalObject> uidHash = new Dictionary<object, JournalObject>();
        internal Dictionary<object, JournalObject> UIDHash { get { return uidHash; } }

        private object UIDHashLock = new object();
        private object XmlWriterLock = new object();

        internal JournalObject GetJournalObjectFromHash(object obj, XmlWriter writer)
        {
            // The object must already be in UIDHash. The first time a uid appears in a given
            // writer, its mapping is queued for output on that writer.
            JournalObject jobj = UIDHash[obj];
            if (!mappingsToOutput.ContainsKey(writer)) mappingsToOutput.Add(writer, new Stack<object>());
            if (writerMappings.ContainsKey(jobj))
            {
                if (!writerMappings[jobj].Contains(writer))
                {
                    writerMappings[jobj].Add(writer);
                    mappingsToOutput[writer].Push(obj);
                }
            }
            else
            {
                writerMappings.Add(jobj, new List<XmlWriter> { writer });
                mappingsToOutput[writer].Push(obj);
            }
            return jobj;
        }

        private List<Type> basicTypes = new List<Type>();
        internal List<Type> BasicTypes { get { return basicTypes; } }
        internal bool IsBasicTypeOrIJournible(Type type)
        {
            if (IsBasicType(type)) return true;
            if (type.GetInterfaces().Contains(typeof(IJournible))) return true;
            return false;
        }
        internal bool IsBasicType(Type type)
        {
            return BasicTypes.Contains(type);
        }

        private bool IsXmiting { get; set; }
        private Dictionary<object, UInt32> dcmLevel = new Dictionary<object, UInt32>();
        private bool IsInDCM(object dcm, bool enter)
        {
            // A product's level counter is even while outside a recorded call and odd while inside
            // one, so only its parity matters here. With enter set it returns true on an odd
            // level; with enter clear it returns true on an even level. The key must already be in
            // dcmLevel, or the lookup throws.
            UInt64 lvl = (dcmLevel[dcm] % 2);      // Odd numbered levels are within the dcm, so strip what we need from them.
            int cmp;
            if (enter) cmp = 0; else cmp = 1;
            return ((long)lvl != cmp);    // Odd for exits, even for enters.
        }

        // Some calls, particularly constructors and destructors, are naturally recursive - we want to 
        // make sure that we don't record those calls.  Each of the called methods (likely these are only
        // in IAttributeCreator) will push onto a stack, until we see an empty journal object, which means
        // no journal entry for that function call.
        // The empty journal object is to allow Object destructors to get journalled.
        private Stack<MethodBase> methodStack = new Stack<MethodBase>();
        internal Dictionary<XmlWriter, Stack<object>> mappingsToOutput = new Dictionary<XmlWriter, Stack<object>>();

        /// <summary>
        /// Instantiate new Journaler object.
        /// </summary>
        /// <param name="folder">directory where file will be written</param>
        /// <param name="rootFilename">log file name, where .NETjou will be appended to the name</param>
        /// <param name="xmitEvaluates">do we capture DCM.xmit files at Evaluate, Move, and ReEvaluates?</param>
        public Journaler(string folder, string rootFilename, bool xmitEvaluates)
            : this(folder, rootFilename, null)
        {
            // Most nondeterminism happens at evaluates, so we want the xmits at those points
            if (!xmitEvaluates)
            {
                return;
            }
            xmitMethods.Add("Evaluate");            // These are the methods for which we want xmit files
            xmitMethods.Add("ReEvaluate");          //  captured.
            xmitMethods.Add("DynamicEvaluate");
            xmitMethods.Add("MoveAndEvaluate");
        }
        private List<string> xmitMethods = new List<string>();

        /// <summary>
        /// Instantiate new Journaler object.
        /// </summary>
        /// <param name="folder">directory where file will be written</param>
        /// <param name="rootFilename">log file name, where .NETjou will be appended to the name</param>
        /// <param name="xmitMethods">methods where we want xmit files capturing state</param>
        public Journaler(string folder, string rootFilename, List<MethodBase> xmitMethods)
        {
            if (folder == null)
            {
                folder = Directory.GetCurrentDirectory();
            }
            // Forward slashes are turned into backslashes and a trailing backslash is ensured
            // before the name is appended, which gives folder\name.NETjou.
            filenameRoot = folder.Replace("/", @"\");
            if (!Directory.Exists(filenameRoot))
            {
                try
                {
                    Directory.CreateDirectory(filenameRoot);
                }
                catch { throw new JournalerRALTARIOException("Error when creating directory " + filenameRoot); }
            }
            if (!filenameRoot.EndsWith(@"\"))
            {
                filenameRoot = filenameRoot + @"\";
            }
            filenameRoot = filenameRoot + rootFilename + ".NETjou";

            // Automatically include all C# primitive types
            basicTypes.Add(typeof(double));
            basicTypes.Add(typeof(Int32));
            basicTypes.Add(typeof(bool));
            // Lastly, all publically accessible enums
            foreach (Type t in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsEnum && ((t.IsNestedPublic || t.IsPublic))).ToList())
            {
                basicTypes.Add(t);
            }

            if (xmitMethods != null)
            {
                foreach (var xmitMethod in xmitMethods)
                {
                    this.xmitMethods.Add(xmitMethod.Name);
                }
            }

            IsXmiting = false;
            MultipleTaskWriters = new Dictionary<IMultipleTasks, XmlWriter[]>();
            MultipleTaskStrings = new Dictionary<IMultipleTasks, StringBuilder[]>();
        }

        /// <summary>
        /// Instantiate new Journaler object.
        /// </summary>
        /// <param name="folder">directory where file will be written</param>
        /// <param name="rootFilename">log file name, where .NETjou will be appended to the name</param>
        public Journaler(string folder, string rootFilename)
            : this(folder, rootFilename, null)
        { }

        /// <summary>
        /// IDisposable so one can guarantee that the journal is complete
        /// </summary>
        public void Dispose()
        {
            // Disposing clears filenameRoot, which makes IsActive false. Later calls and the
            // finalizer then do nothing.
            if (!IsActive)
            {
                return;
            }
            filenameRoot = null;
            foreach (var writer in writers.Values)
            {
                // Make sure XML file is properly formatted.  (CTRL-C, for example, can leave things unbalanced.)
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                ((IDisposable)writer).Dispose();
            }
            writers.Clear();
        }

        /// <summary>
        /// In freaking sake, I had to write a finalizer just to throw an exception if this was used incorrectly. We are trying to
        /// enforce the journaler being created in a using statement so that we get the correct xml at the end of things
        /// </summary>
        ~Journaler()
        {
            // A Journaler that is still active when finalized throws, so it must be disposed
            // before it is collected.
            if (IsActive)
            {
                throw new JournalerRALTARIOException("Must dispose of journaler before call to finalizer");
            }
        }

        /// <summary>
        /// Given a Journal filename to replay, enumerates the calls for it.  This lets you pretend you're calling into the code.
        /// </summary>
        /// <param name="filename">The Journal filename to replay.</param>
        public static void Replay(string filename)
        {
            using (JournalXmlReader reader = new JournalXmlReader(filename))
            {
                while (!reader.EOF)
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Given a journal file, extracts all the xmit stuff into files, and returns the names of the files.
        /// </summary>
        /// <param name="filename">The journal file to parse for xmits</param>
        /// <returns></returns>
        /// <remarks>
        /// In /dcm12/semantics-doc/RALTARIO_VDI_Journal_Format.pdf the goal is described and a sample code is
        /// first presented.  But In addition to there being even less to the code, in practice, bug 951, there are
        /// corruption issues when a C# program tries to run the xml validation again on a file created
        /// by set.  We don't know exactly why, and the code is at the fragile stage where we want to change
        /// it a little bit at a time, and not compile in xerces.dll from c++ land.  So...
        /// Since the XML reader can actually read non-xml file formats, we end up realizing that all we
        /// need to do is strip comments and buried element attribute values.
        /// </remarks>
        public static List<string> ExtractXmits(string filename)
        {
            List<string> filenames = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = false;
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(filename, settings))
            {
                var counts = new Dictionary<string, uint>();
                Stack<uint> xmitcounts = new Stack<uint>();
                // Start and End xmits nest like calls, so a stack pairs each End with the count of
                // its most recent unmatched Start. For example, evaluate Start, Start, End, End
                // gives evaluate0_start, evaluate1_start, evaluate1_end, evaluate0_end. An End
                // with no Start empties the stack and throws.
                while (reader.ReadToFollowing("Xmit"))
                {
                    bool xmitStart = (reader.GetAttribute("when") == "Start");
                    string method = reader.GetAttribute("func").ToLower();
                    if (!counts.ContainsKey(method)) counts.Add(method, 0);
                    uint count;
                    if (xmitStart)
                    {
                        count = counts[method];
                        xmitcounts.Push(count);
                        counts[method]++;
                    }
                    else
                    {
                        count = xmitcounts.Pop();
                    }
                    var start = method + count.ToString() + (xmitStart ? "_start" : "_end") + ".xmt";
                    // The first child of Xmit is the comment node, and its Value holds the
                    // captured text.
                    reader.Read();          // move from the element to content, so we can get the comments.
                    // The file is written to the current directory with a lowercased method name,
                    // and it overwrites any file of the same name.
                    File.WriteAllText(start, reader.Value);
                    filenames.Add(start);
                }
            }


            return filenames;
        }


        /// <summary>
        /// Property indicating whether we are currently inside a function call, which
        /// usually controls where log writing is allowed.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                return filenameRoot != null && !IsXmiting;
            }
        }
        #region ILoggable Members

        void ILoggable.FunctionEnter(ILoggableProduct parent, MethodBase method, params object[] args)
        {
            if (!IsActive)
            {
                return;
            }
            WriteFunctionEnter(parent, method, false, args);
        }

        void ILoggable.FunctionLeave(ILoggableProduct parent, MethodBase method, Object retVal, params object[] args)
        {
            if (!IsActive)
            {
                return;
            }
            WriteFunctionLeave(parent, method, retVal, false, args);
        }
        void ILoggable.FrustumFunctionEnter(ILoggableProduct parent, MethodBase method)
        {
            if (!IsActive)
            {
                return;
            }
        }
        void ILoggable.FrustumFunctionCall(ILoggableProduct parent, MethodBase method, params object[] args)
        {
            if (!IsActive)
            {
                return;
            }
            WriteFunctionEnter(parent, method, true, args);
        }
        void ILoggable.FrustumFunctionLeave(ILoggableProduct parent, MethodBase method, Object retVal, params object[] args)
        {
            if (!IsActive)
            {
                return;
            }
            WriteFunctionLeave(parent, method, retVal, true, args);
        }
        #endregion

        private void SetJournalLabel(ILoggableProduct parent, MethodBase method, bool entering, Object retVal, params object[] args)
        {
            XmlWriter w = null;
            writers.TryGetValue(parent, out w);
            parent.LogSpecialTypes(this,w, method, entering, retVal, args);
        }

        /// <summary>
        /// Write the function. The reason we check levels and proper entering and leaving is
        /// to deal with the recursive constructors (DirectreeRep being the most often recursive
        /// constructor, which results because equality, inversion, etc all call promote, so we
        /// end up with cases when there are no rules in the tree, and we get constructed promotion
        /// rules based on sharing notations). See the description of the journaler in the NSM Solutions.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="method"></param>
        /// <param name="frustum"></param>
        /// <param name="args"></param>
        private void WriteFunctionEnter(ILoggableProduct parent, MethodBase method, bool frustum, params object[] args)
        {
            if (method == null)
            {
                throw new InternalRALTARIOException();
            }

            SetJournalLabel(parent, method, true, null, args);

            CallInfo info = new CallInfo(this, frustum, method);
            if (!dcmLevel.ContainsKey(parent))      // This gets set up for all the calls... 
            {                                     // (and Application calls, for example, don't have a constructor)
                dcmLevel.Add(parent, 0);
            }

            // We are interested in full DCM calls or the frustum portions of evaluates (changes to dnodes).
            // Deal with that here.
            if (frustum && !IsInDCM(parent, true))
            {
                if ((args.Length == 2) && (args[1] is IMultipleTasks))
                {
                    dcmLevel[parent]++;
                }
                return;
            }
            if (!frustum && !IsInDCM(parent, false))
            {
                return;
            }

            // If we're doing freaking serial openmp, we get one of these messed up.  Happens for event rec
            // so if we didn't fix this we couldn't run anything
            if (frustum && (args.Length == 2) && (args[1] is IMultipleTasks))
            {
                // The per-task writers must exist before any task call is routed through
                // RetriveFunctionWriter. They are merged back into the main writer when the
                // matching frustum leave runs.
                CreateMultipleTaskWriters((IMultipleTasks)args[1]);
            }
            // Normal processing from here on.
            if (method as ConstructorInfo != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.NewLineChars = "\r\n";
                settings.NewLineHandling = NewLineHandling.Replace;
                XmlWriter writer = XmlWriter.Create(filenameRoot + writers.Count + ".xml", settings);
                // writerID records the file index so that WriteXmit can name its temporary file
                // after the same number.
                writerID.Add(writer, writers.Count);
                writer.WriteStartDocument();
                writer.WriteStartElement(parent.GetType().Name);
                writers.Add(parent, writer);
            }
            XmlWriter mainWriter = writers[parent];
            // A call whose arguments are (IMultipleTasks, Int32) is routed to that task's
            // string-backed writer, indexed by the Int32. That index must be below NumberOfTasks,
            // or the array lookup throws.
            XmlWriter writerToUse = RetriveFunctionWriter(mainWriter, args);
            // Per-task writers do not take part in the method stack or the level count. Only calls
            // written to the product's main writer are counted, so enter and leave stay paired on
            // the main stream.
            if (writerToUse == mainWriter)      // it was null, or not an iterator
            {
                methodStack.Push(method);
                dcmLevel[parent]++;
                
            }
            WriteXmit(writerToUse, parent, method, true);
            // Note we want <Call> </Call> pairs sometimes even if their xmit conditions don't match
            writerToUse.WriteStartElement("Call");
            writerToUse.WriteAttributeString("func", info.Function);
            writerToUse.WriteAttributeString("nargs", method.GetParameters().Length.ToString());
            WriteArguments(info, writerToUse, true, args);
            writerToUse.Flush();
        }

        private void WriteFunctionLeave(ILoggableProduct parent, MethodBase method, Object retVal, bool frustum, params object[] args)
        {
            SetJournalLabel(parent, method, false, retVal, args);

            CallInfo info = new CallInfo(this, frustum, method);
            XmlWriter mainWriter = writers[parent];
            XmlWriter writer = RetriveFunctionWriter(mainWriter, args);
            if (writer == mainWriter)
            {
                // Some constructor return early if they don't do anything - for example the Span constructor.
                if ((methodStack.Count == 0) || (methodStack.Peek() != method))
                {
                    if (frustum && (args.Length == 2) && (args[1] is IMultipleTasks))
                    {
                        // This undoes the level bump made on enter for a skipped frustum call,
                        // keeping the enter and leave counts balanced.
                        dcmLevel[parent]--;
                    }
                    return;
                }
                dcmLevel[parent]--;
                methodStack.Pop();
            }
            // The Multiple Task Stuff about the DirectRnd and what not being shared across
            // tasks...
            if (frustum && (args.Length == 2) && (args[1] is IMultipleTasks))
            {
                DisposeMultipleTaskWriters(mainWriter, (IMultipleTasks)args[1]);
            }

            // Write out the trace of what happened when
            // Output the arguments to the trace file, BEFORE writing the return value

            WriteArguments(info, writer, false, args);
            // Write out the return type
            string tag = null;
            string type = null;
            if (method is ConstructorInfo)
            {
                tag = GetJournalObject(retVal, writer, parent.GetType()).ToString();
                type = parent.GetType().ToString();
            }
            else if (method is MethodInfo)
            {
                Type methodRetType = ((MethodInfo)method).ReturnType;
                type = methodRetType.ToString();
                var retJournalObject = GetJournalObject(retVal, writer, methodRetType);
                if (methodRetType != typeof(void))
                {
                    // A double return value uses the same e17 format as double arguments, so both
                    // replay at full precision.
                    tag = (retJournalObject!=null) ?                // If we're already treating it as 'special' because it's a double
                        ((retJournalObject is double) ?             // and we handle the precision issue ourselves.
                        ((double)retJournalObject).ToString("e17") :
                        retJournalObject.ToString()) : "null";
                }
            }
            if (tag != null)
            {
                writer.WriteStartElement("return");
                writer.WriteAttributeString("type", type);
                writer.WriteValue(tag);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();   // Write return to close things out!  This marks the
            // end of the journal entry for this function,
            // and ensures a fully parseable XML file
            writer.Flush();

            // Write out any new uids (we do this last, because the UID mapping may be needed to construct things
            // earlier on.)
            if (dcmLevel[parent] == 0)                                  // only deal with mappings at level 0, because
            {                                                           // inner (pew) objects don't need mappings, but
                // the writer mapping does need to go out at level 0.
                foreach (var obj in mappingsToOutput[writer])
                {
                    
                    writer.WriteStartElement("UIDMapping");
                    writer.WriteAttributeString("uid", UIDHash[obj].ToString());
                    // The product itself supplies its native pointer through a separate property.
                    // Every other object is resolved through the product.
                    if (obj == parent)
                    {
                        writer.WriteAttributeString("native_pointer", parent.GetUnmanagedPointerForProduct.ToString("X"));
                    }
                    else
                    {
                        writer.WriteAttributeString("native_pointer", parent.GetUnmanagedPointer(obj).ToString("X")); 
                    }               
                    writer.WriteEndElement();
                }
                mappingsToOutput[writer].Clear();
            }

            // Write out the header at the end of the constructor (to dedup with map files)
            if (method is ConstructorInfo)
            {
                // The header is written after the constructor's Call element is closed, so it
                // lands as a comment between calls.
                WriteApplicationHeader(writer, parent);
            }

            // Move this to the end because we're stripping off the Evaluate in the xmit
            // file, and triggering evaluates is a hell of a way to create an xmit for
            // an evaluate.
            WriteXmit(writer, parent, method, false);
        }

        private void WriteArguments(CallInfo info, XmlWriter xmlWriter, bool entering, params Object[] args)
        {
            List<Object> origs = GetJournalObjects(xmlWriter, info, entering, args);

            int argNo = 0;
            xmlWriter.WriteStartElement(((entering) ? "In" : "Out") + "Args");
            xmlWriter.WriteAttributeString("time", DateTime.Now.ToString("o"));
            for (int i = 0; i < info.PI.Length; i++)
            {
                xmlWriter.WriteStartElement("Param" + i);
                xmlWriter.WriteAttributeString("type", info.PI[i].ParameterType.FullName);
                // Out parameters on entry still get an empty ParamN element, so the numbering
                // stays continuous for the reader.
                if (!(entering == true && info.PI[i].IsOut))     // Start of call doesn't write out outargs.
                {
                    Object original = origs[argNo++];
                    if (original == null)
                    {
                        xmlWriter.WriteValue("null");
                    }
                    else if (original is IJournible)         // Basically only for IntArray and Dnodes
                    {
                        ((IJournible)original).WriteXml(xmlWriter, this);
                    }
                    else if (original is double)             // We trap certain special cases (like what we are doing when we write initXmit)
                    {
                        xmlWriter.WriteValue(((double)original).ToString("e17"));
                    }
                    else
                    {
                        // write standard stuff
                        xmlWriter.WriteValue(CreateValidXMLStringFrom(original.ToString()));
                    }
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();    // InArgs or OutArgs
        }

        private static string CreateValidXMLStringFrom(string text)
        {
            // This removes unpaired UTF-16 surrogates, C0 and C1 control characters other than
            // tab, LF and CR, and the BOM and noncharacters. XmlWriter would otherwise reject
            // these characters.
            string pattern = @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]";
            // Replace invalid characters with empty strings.
            return Regex.Replace(text, pattern, "");
        }

        // Given the xmlWriter we're writing to (for recording ujnqueness in), the parent?, the 
        // description of the thing we're o operating on, and the thing we're o operating on.
        //  Parse it down to its basic types.  If it's not being logged at all, log it simply as itself.
        // Potential bug return array against no prototype - consolidate code with the same return type.
        private List<Object> GetJournalObjects(XmlWriter writer, CallInfo info, bool entering, params Object[] originals)
        {
            List<Object> retVal = new List<Object>();
            if (originals == null)
            {
                retVal.Add(null);
                return retVal;
            }
            // Pushing a 2d array... It breaks in the replay.  This is a hack workaround
            if (info.PI.Length == 1)
            {
                if (info.PI[0].ParameterType.FullName.EndsWith("[]") || info.PI[0].ParameterType.FullName.EndsWith("[]&"))
                {
                    retVal.Add(GetJournalObject(originals, writer, info.PI[0].ParameterType));
                    return retVal;
                }
            }
            int i = 0;
            foreach (var param in info.PI)
            {
                // Since most functions don't even have an out parameter
                if (entering == true && param.IsOut) continue;
                retVal.Add(GetJournalObject(originals[i++], writer, param.ParameterType));
            }
            return retVal;
        }

        private object GetJournalObject(Object original, XmlWriter writer, Type type)
        {
            if (original == null)
            {
                return null;
            }

            // Deal with the rare zero length args, e.g. File.Diff
            if (!type.IsArray && (type.GetElementType() != null))
            {
                type = type.GetElementType();
            }
            if (type.IsArray)
            {
                return new JournalArrayObject((Array)original);
            }

            // Because strings are object types, we need to 'deep copy' them now, because they work like basic
            // types here.
            // Note - we're not putting the header info (e.g. length) in here, so it outs as string not char* at this point
            if (type == typeof(String))
            {
                String s = (String)original;
                if (s == null)
                {
                    return "null";
                }
                else
                {
                    // Strings are written with a leading '.' so that a real string "null" can be
                    // told apart from a null value. The reader strips this first character.
                    return "." + s;
                }
            }
            if (IsBasicTypeOrIJournible(type))
            {
                return original;
            }
            // An object seen before reuses its uid, and a new one is registered under a new
            // JournalObject. The lock covers the lookup and the insert together.
            lock (UIDHashLock)
            lock (UIDHash)
            {
                if (UIDHash.ContainsKey(original))
                {
                    return GetJournalObjectFromHash(original, writer);
                }
                else
                {
                    return new JournalObject(this, writer, original);
                }
            }
        }

        #region WriteApplicationHeader and helper functions
        void WriteApplicationHeader(XmlWriter writer, ILoggableProduct dcm)
        {

            string NEWLINE_TAB = "\r\n\t";

            string header =
            NEWLINE_TAB + "DCM .NET Journal File, Copyright " + System.DateTime.Now.Year + " Siemens Industry Software";
            header += NEWLINE_TAB + dcm.GetType().Name + " version " + dcm.GetVersion;
            header += NEWLINE_TAB;
            header += NEWLINE_TAB + ".NET Version        : " + Environment.Version;
            header += NEWLINE_TAB + "Operating System    : " + Environment.OSVersion;
            header += NEWLINE_TAB + "No. of Logical CPUs : " + Environment.ProcessorCount;
            using (ManagementObjectSearcher searcher1 =
                new ManagementObjectSearcher("select * from Win32_Processor"))
            using (ManagementObjectCollection results1 = searcher1.Get())
            foreach (ManagementObject share in results1)
            {
                header += NEWLINE_TAB + "CPU Name            : " + share["Name"];
            }

            double totalMemoryInKBytes = 0;
            double availableMemoryInKBytes = 0;

            using (ManagementObjectSearcher searcher2 =
                new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            using (ManagementObjectCollection results2 = searcher2.Get())
            {
            // If WMI returns several rows, only the last one is kept.
            foreach (ManagementObject queryObj in results2)
            {
                // addressing memory in KB since OperatingSystem supplies memory in KB
                totalMemoryInKBytes = Convert.ToUInt64(queryObj["TotalVisibleMemorySize"]);
                availableMemoryInKBytes = Convert.ToUInt64(queryObj["FreePhysicalMemory"]);
            }
            }

            // converting to GB
            totalMemoryInKBytes = totalMemoryInKBytes / Math.Pow(2, 20);
            availableMemoryInKBytes = availableMemoryInKBytes / Math.Pow(2, 20);
            header += NEWLINE_TAB + "Memory              : " + totalMemoryInKBytes.ToString("F") + "GB, free " + availableMemoryInKBytes.ToString("F") + "GB";

            writer.WriteComment(header + NEWLINE_TAB);
        }
        void WriteXmit(XmlWriter writer, ILoggableProduct parent, MethodBase method, bool entering)
        {
            if (!xmitMethods.Contains(method.Name)) return;

            // No xmit when entering a constructor
            if (method as ConstructorInfo != null && entering == true) return;

            String file_name = filenameRoot + writerID[writer] + ".tmp";
            // IsXmiting makes IsActive false while the product dumps its state, so any calls it
            // makes during the dump are not journalled.
            IsXmiting = true;
            bool result = parent.DebugXmitOpts(file_name);
            IsXmiting = false;
            writer.WriteStartElement("Xmit");
            writer.WriteAttributeString("func", method.Name);
            writer.WriteAttributeString("when", (entering) ? "Start" : "End");

            if (result)
            {
                // The whole temporary file is embedded as an XML comment. ExtractXmits later reads
                // these comments back out.
                writer.WriteComment(File.ReadAllText(file_name));
            }
            else
            {
                writer.WriteComment("Error writing xmit file");
            }
            writer.WriteEndElement();
            writer.Flush();
        }

        private void CreateMultipleTaskWriters(IMultipleTasks taskManager)
        {
            // This function is just to create the stringbuilders and writers for use 
            // in the multi-threaded code.
            StringBuilder[] sb = new StringBuilder[taskManager.NumberOfTasks];
            XmlWriter[] writers = new XmlWriter[taskManager.NumberOfTasks];
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.NewLineChars = "\r\n";
            settings.NewLineHandling = NewLineHandling.Replace;
            // Fragment conformance lets each task buffer hold a run of Call elements with no
            // single root element and no XML declaration.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            for (int i = 0; i < taskManager.NumberOfTasks; i++)
            {
                sb[i] = new StringBuilder();
                writers[i] = XmlWriter.Create(sb[i], settings);
            }
            MultipleTaskWriters.Add(taskManager, writers);
            MultipleTaskStrings.Add(taskManager, sb);
        }

        private void DisposeMultipleTaskWriters(XmlWriter writer, IMultipleTasks taskManager)
        {
            XmlWriter[] threadWriters = MultipleTaskWriters[taskManager];
            StringBuilder[] threadStringBuilders = MultipleTaskStrings[taskManager];
            for (int i = 0; i < taskManager.NumberOfTasks; i++)
            {
                // The task buffers are appended in task index order, not in the order the tasks
                // ran. The text is written raw because each buffer is already XML fragment text.
                writer.WriteRaw(threadStringBuilders[i].ToString());
                ((IDisposable)threadWriters[i]).Dispose();
            }
            MultipleTaskWriters.Remove(taskManager);
            MultipleTaskStrings.Remove(taskManager);
        }

        private XmlWriter RetriveFunctionWriter(XmlWriter writer, params object[] args)
        {
            // for creating the streams to write to
            if (args.Length != 2)
            {
                return writer;
            }
            if ((!(args[0] is IMultipleTasks)) || (!(args[1] is Int32)))
            {
                return writer;
            }
            lock (XmlWriterLock)
            {
                // The lock covers only this lookup. The writer it returns is then used without the
                // lock.
                return MultipleTaskWriters[(IMultipleTasks)args[0]][(Int32)args[1]];
            }
        }
        #endregion

        #region CallInfo structure definition
        private struct CallInfo
        {
            public readonly string Function;
            public readonly ParameterInfo[] PI;
            public CallInfo(Journaler intJournaler, bool frustum, MethodBase method)
            {
                // For frustum calls the name also includes the declaring type's outer type, giving
                // Outer.Inner.Method. This needs a nested type, or ReflectedType.ReflectedType is
                // null.
                Function = ((frustum) ? method.ReflectedType.ReflectedType.Name + "." : "") + method.ReflectedType.Name + "." + method.Name;
                PI = method.GetParameters();
            }
        }
        #endregion
    }               // class Journaler


    internal class JournalObject
    {
        public string Label { get; set; }
        private object original;
        private UInt32 uid;
        static private uint nextUID = 0;

        public JournalObject(Journaler intJournaler, XmlWriter writer, object original, string label = "")
        {
            this.original = original;
            // The uid counter is static, so uids are unique across every Journaler in the process,
            // not just within one file. The increment is not synchronized on its own.
            this.uid = nextUID++;
            if (original is TextWriter) Label = "TextWriter";
            else Label = label;
            // Registering an object that is already present throws, so callers check UIDHash
            // first.
            intJournaler.UIDHash.Add(original, this);
            if (writer != null)  // only do it for the top line objects - this is a bit of a hack.
            {
                if (!intJournaler.mappingsToOutput.ContainsKey(writer)) intJournaler.mappingsToOutput.Add(writer, new Stack<object>());
                intJournaler.mappingsToOutput[writer].Push(original);
                intJournaler.writerMappings.Add(this, new List<XmlWriter>() { writer });
            }
        }

        public uint UID { get { return uid; } }

        public override string ToString()
        {
            // The label format is "uid.label", for example 7.TextWriter, or "7." when there is no
            // label. The reader parses the number before the first '.'.
            return uid + "." + Label;
        }


    }

    class JournalArrayObject : IJournible
    {
        // Write out an array - we do this differently now for efficiency and right UID scheme
        // given that an array is immutable, so we keep the referenced elements around - no need
        // to write them out later.

        private Array original;

        void IJournible.ReadXml(JournalXmlReader reader, object returned)
        {
            throw new NotSupportedException();
        }

        void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
        {
            if (original == null)
            {
                writer.WriteValue("null");
                return;
            }
            // The length attribute is written before any content, because attributes must precede
            // the element's value. The reader uses it to size the array.
            writer.WriteAttributeString("length", original.Length.ToString());
            if (original.Length == 0)
            {
                // "empty" marks a zero-length array so it can be told apart from the "null"
                // written for a missing array.
                writer.WriteValue("empty");
                return;
            }
            Type elementType = original.GetType().GetElementType();
            bool isBasicType = journaler.IsBasicType(elementType);
            foreach (Object o in original)
            {
                writer.WriteStartElement("e");
                if (o == null)
                {
                    writer.WriteValue("null");
                    writer.WriteEndElement();
                    continue;
                }
                if (elementType == typeof(double))
                {
                    // Doubles use e17 format, 17 significant digits after the point, so the value
                    // round-trips exactly on replay.
                    writer.WriteValue(((double)o).ToString("e17"));
                    writer.WriteEndElement();
                    continue;
                }
                if (isBasicType)
                {
                    writer.WriteValue(o.ToString());
                    writer.WriteEndElement();
                    continue;
                }
                if (o is IJournible)
                {
                    ((IJournible)o).WriteXml(writer, journaler);
                    writer.WriteEndElement();
                    continue;
                }
                lock (journaler.UIDHash)
                {
                    if (journaler.UIDHash.ContainsKey(o))
                    {
                        writer.WriteValue(journaler.GetJournalObjectFromHash(o, writer).ToString());
                        writer.WriteEndElement();
                        continue;
                    }
                    if (elementType.IsArray)
                    {
                        ((IJournible)new JournalArrayObject((Array)o)).WriteXml(writer, journaler);
                        writer.WriteEndElement();
                        continue;
                    }
                    writer.WriteValue(new JournalObject(journaler, writer, o).ToString());
                    writer.WriteEndElement();
                }
            }
        }

        public JournalArrayObject(Array original)
        {
            this.original = original;
        }
    }
}
