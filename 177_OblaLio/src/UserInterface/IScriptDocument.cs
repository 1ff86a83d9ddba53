/*
 * Represents a script document with an id, a scope, a script object manager and a legacy manager.
 * It loads script objects and internal objects from collections of XML strings.
 */
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TypeDerivationContracts.Namespace;

namespace OblaLio.UserInterface
{
    public interface IScriptDocument
    {
        Guid Id { get; }
        IDocumentScope Scope { get; }
        IScriptObjectManager Manager { get; }
        IScriptObjectManager_Legacy Manager_Legacy { get; }
        bool HasRecordedSketch { get; set; }
        bool HasLegacyManager { get; }

        bool IsNameFree(string name);

        void CreateLegacyScriptObjectManager();

        /// <summary>
        /// The two LoadScriptObjectXML overloads differ in what they return besides the loaded
        /// objects. This one updates the script text through ref, and the other reports name
        /// changes through out as a dictionary from string to string.
        /// </summary>
        ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, ref string script);

        ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, out Dictionary<string, string> nameChanges);

        void LoadInternalObjectsXML(ICollection<string> xmls);

        void LoadInternalObjectsXML_Legacy(ICollection<string> xmls);

        ICollection<IScriptObject_Legacy> LoadScriptObjectXML_Legacy(ICollection<string> xmls, ref string script);

    }
}
