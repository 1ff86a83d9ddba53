/*
 * Holds one document's script object manager, plus a legacy manager that is created on first use,
 * and loads script objects from XML strings into them. The current-format loaders first try the V2
 * ScriptObjectSerializer. On any exception they fall back to DataContractSerializer with a type
 * resolver and report each failure through the active environment's ErrorMessage instead of
 * throwing. The legacy loaders replace "V1" with "Legacy" in the XML and use the legacy resolver.
 * The objects read are handed to the matching manager, which loads them with renaming and either
 * updates a script string or returns a map of name changes.
 */
namespace OblaLio.ViewModels.Script
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using Scripting.Legacy;
    using Scripting.Xml;
    using OblaLio.UserInterface;
    using TypeDerivationContracts.Namespace;

    public class ScriptDocument : IScriptDocument
    {
        /// <summary>
        /// Each instance gets a new manager and a new Guid. The legacy manager stays null until a
        /// legacy load or an explicit creation call.
        /// </summary>
        public ScriptDocument()
        {
            Manager = new ScriptObjectManager();

            Id = Guid.NewGuid();
        }

        public bool HasRecordedSketch { get; set; }

        public Guid Id { get; }

        /// <summary>
        /// When Scope is null, IsNameFree treats every name as free.
        /// </summary>
        public virtual IDocumentScope Scope { get; set; }

        public IScriptObjectManager Manager { get; protected set; }

        public IScriptObjectManager_Legacy Manager_Legacy { get; protected set; }

        public bool HasLegacyManager => Manager_Legacy != null;

        public bool IsNameFree(string name)
        {
            return Scope == null || Scope.DocumentNamespace.IsNameFree(name, false);
        }

        public void CreateLegacyScriptObjectManager()
        {
            // Repeat calls keep the existing legacy manager and the objects it already holds.
            if (Manager_Legacy != null)
                return;

            Manager_Legacy = new ScriptObjectManager_Legacy();
        }

        /// <summary>
        /// Any V2 failure, including malformed XML or a failed cast, moves to the V1 reader. If
        /// that also fails, the error is reported and null is returned instead of a list.
        /// </summary>
        public List<IScriptObject> DeserializeScriptObjectList(string xml)
        {
            try
            {
                var serializer = new Commands.ScriptObject.V2.ScriptObjectSerializer();
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                // Only the first child of the root element is parsed, and it must yield an
                // enumerable of script objects.
                var serializable = (System.Collections.IEnumerable)((Commands.ScriptObject.V2.MinimalSerializerContext)serializer).Parse(doc.DocumentElement.FirstChild);
                return serializable.Cast<IScriptObject>().ToList();
            }
            catch
            {
                // V1 fallback
                var serializer = new DataContractSerializer(typeof(List<IScriptObject>), null,
                    int.MaxValue, false, false,
                    null, new Commands.ScriptObject.ScriptObjectTypeResolver());

                using (var stringReader = new StringReader(xml))
                using (var reader = new System.Xml.XmlTextReader(stringReader))
                {
                    try
                    {
                        return (List<IScriptObject>)serializer.ReadObject(reader);
                    }
                    catch (Exception e)
                    {
                        Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                    }
                }
            }
            // Reached only when both the V2 and the V1 read fail.
            return null;
        }

        /// <summary>
        /// The fallback is decided per string here, so V2 and V1 items can be mixed. A string that
        /// fails both readers is reported and left out.
        /// </summary>
        public void LoadInternalObjectsXML(ICollection<string> xmls)
        {
            var objs = new List<IPersistedScriptObject>();

            foreach (var xml in xmls)
            {
                try
                {
                    var serializer = new Commands.ScriptObject.V2.ScriptObjectSerializer();
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);
                    objs.Add((IPersistedScriptObject)((Commands.ScriptObject.V2.MinimalSerializerContext)serializer).Parse(doc.DocumentElement.FirstChild));
                }
                catch
                {
                    // V1 fallback
                    var serializer = new DataContractSerializer(typeof(IPersistedScriptObject), null,
                        int.MaxValue, false, false,
                        null, new Commands.ScriptObject.ScriptObjectTypeResolver());

                    using (var stringReader = new StringReader(xml))
                    using (var reader = new System.Xml.XmlTextReader(stringReader))
                    {
                        try
                        {
                            // The as-cast adds null when the V1 object read is not an
                            // IPersistedScriptObject.
                            IPersistedScriptObject obj = serializer.ReadObject(reader) as IPersistedScriptObject;
                            objs.Add(obj);
                        }
                        catch (Exception e)
                        {
                           Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                        }
                    }
                }
            }

            // All collected objects go to the manager in a single call, even when the list is
            // empty.
            LoadInternalScriptObject(objs);
        }

        /// <summary>
        /// Uses only the DataContract reader. Every occurrence of the text "V1" anywhere in each
        /// string is replaced with "Legacy" before reading.
        /// </summary>
        public void LoadInternalObjectsXML_Legacy(ICollection<string> xmls)
        {
            var objs = new List<IInternalSmartVariable_Legacy>();

            foreach (var xml in xmls)
            {
                var serializer = new DataContractSerializer(typeof(IInternalSmartVariable_Legacy), null,
                    int.MaxValue, false, false,
                    null, new Commands.ScriptObject.Legacy.ScriptObjectTypeResolver_Legacy());

                using (var stringReader = new StringReader(xml.Replace("V1", "Legacy")))
                using (var reader = new System.Xml.XmlTextReader(stringReader))
                {
                    try
                    {
                        IInternalSmartVariable_Legacy obj = serializer.ReadObject(reader) as IInternalSmartVariable_Legacy;
                        objs.Add(obj);
                    }
                    catch (Exception e)
                    {
                        Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                    }
                }
            }

            LoadInternalScriptObject_Legacy(objs);
        }

        /// <summary>
        /// The V2 pass is all or nothing: if any string fails, the whole collection is re-read with
        /// V1.
        /// </summary>
        public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, ref string script)
        {
            ICollection<IScriptObject> objs = new List<IScriptObject>();

            try
            {
                foreach (var xml in xmls)
                {
                    var serializer = new Commands.ScriptObject.V2.ScriptObjectSerializer();
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);
                    objs.Add((IScriptObject)((Commands.ScriptObject.V2.MinimalSerializerContext)serializer).Parse(doc.DocumentElement.FirstChild));
                }
            }
            catch
            {
                // Clearing drops the items the V2 pass already read, so no object appears twice
                // after the V1 re-read.
                objs.Clear();
                // V1 fallback
                var serializer = new DataContractSerializer(typeof(IScriptObject), null,
                    int.MaxValue, false, false,
                    null, new Commands.ScriptObject.ScriptObjectTypeResolver());

                foreach (var xml in xmls)
                {
                    using (var stringReader = new StringReader(xml))
                    using (var reader = new System.Xml.XmlTextReader(stringReader))
                    {
                        try
                        {
                            IScriptObject obj = (IScriptObject)serializer.ReadObject(reader);
                            objs.Add(obj);
                        }
                        catch (Exception e)
                        {
                            Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                        }
                    }
                }
            }

            // Runs even when nothing was read; with an empty collection no conflict prompt
            // appears.
            LoadScriptObjects(ref script, objs);

            return objs;
        }

        /// <summary>
        /// Same reading rules as the overload above, but the renames come back as a map, and this
        /// path never shows the conflict prompt.
        /// </summary>
        public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, out Dictionary<string, string> nameChanges)
        {
            ICollection<IScriptObject> objs = new List<IScriptObject>();

            try
            {
                foreach (var xml in xmls)
                {
                    var serializer = new Commands.ScriptObject.V2.ScriptObjectSerializer();
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);
                    objs.Add((IScriptObject)((Commands.ScriptObject.V2.MinimalSerializerContext)serializer).Parse(doc.DocumentElement.FirstChild));
                }
            }
            catch
            {
                objs.Clear();
                // V1 fallback
                var serializer = new DataContractSerializer(typeof(IScriptObject), null,
                    int.MaxValue, false, false,
                    null, new Commands.ScriptObject.ScriptObjectTypeResolver());

                foreach (var xml in xmls)
                {
                    using (var stringReader = new StringReader(xml))
                    using (var reader = new System.Xml.XmlTextReader(stringReader))
                    {
                        try
                        {
                            IScriptObject obj = (IScriptObject)serializer.ReadObject(reader);
                            objs.Add(obj);
                        }
                        catch (Exception e)
                        {
                            Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                        }
                    }
                }
            }

            LoadScriptObjects(out nameChanges, objs);

            return objs;
        }

        /// <summary>
        /// Only legacy smart variables are loaded and returned. For every other object with a name,
        /// references to that name in the script are replaced with "None".
        /// </summary>
        public ICollection<IScriptObject_Legacy> LoadScriptObjectXML_Legacy(ICollection<string> xmls,
            ref string script)
        {
            ICollection<IScriptObject_Legacy> objs = new List<IScriptObject_Legacy>();

            var serializer = new DataContractSerializer(typeof(IScriptObject_Legacy), null,
                int.MaxValue, false, false,
                null, new Commands.ScriptObject.Legacy.ScriptObjectTypeResolver_Legacy());

            foreach (var xml in xmls)
            {
                using (var stringReader = new StringReader(xml.Replace("V1", "Legacy")))
                using (var reader = new System.Xml.XmlTextReader(stringReader))
                {
                    try
                    {
                        IScriptObject_Legacy obj = (IScriptObject_Legacy)serializer.ReadObject(reader);
                        objs.Add(obj);
                    }
                    catch (Exception e)
                    {
                        Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + e.Message);
                    }
                }
            }

            var variables = new List<IScriptObject_Legacy>();

            foreach (var obj in objs)
            {
                if (obj is ISmartVariable_Legacy variable)
                {
                    variables.Add(obj);
                }
                else if (obj.Name != null)
                {
                    // The name must follow the start of the script or a character outside letters,
                    // digits, '_', '-' and '.', and must be followed by a non-word character or
                    // the end. Example: for "Pt1", "x = Pt1.X" becomes "x = None.X", while "a.Pt1"
                    // is left unchanged.
                    script = System.Text.RegularExpressions.Regex.Replace(script, @"([^a-zA-Z_0-9\-\.]|^)" + obj.Name + @"(?=\W|$)", m => m.Value.Replace(obj.Name, "None"));
                }
            }

            LoadScriptObjects_Legacy(ref script, variables);

            return variables;
        }

        private void LoadInternalScriptObject(List<IPersistedScriptObject> objs)
        {
            Manager.LoadInternalObjects(objs);
        }

        private void LoadInternalScriptObject_Legacy(List<IInternalSmartVariable_Legacy> objs)
        {
            // Ensures the legacy manager exists before it is used.
            CreateLegacyScriptObjectManager();
            Manager_Legacy.LoadInternalSmartVariables(objs);
        }

        private void LoadScriptObjects(ref string script, ICollection<IScriptObject> objs)
        {
            // Check for name conflicts
            if (objs.Any(f => !IsNameFree(f.Name)) && MessageBox.Show(
                Properties.Resources.ScriptObjectConflictPaste,
                Properties.Resources.ScriptObjectConflictCaption,
                MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            Manager.LoadObjectsWithRename(objs, ref script);
        }

        protected virtual void LoadScriptObjects(out Dictionary<string, string> nameChanges,
            ICollection<IScriptObject> objs)
        {
            // Virtual, so derived documents can change how objects are loaded; this version loads
            // them with renaming and no prompt.
            Manager.LoadObjectsWithRename(objs, out nameChanges);
        }

        /// <summary>
        /// Creates the legacy manager first if it does not exist yet.
        /// </summary>
        private void LoadScriptObjects_Legacy(ref string script, ICollection<IScriptObject_Legacy> objs)
        {
            CreateLegacyScriptObjectManager();
            // Renames are applied directly to the caller's script string.
            Manager_Legacy.LoadObjectsWithRename(objs, ref script);
        }
    }

}
