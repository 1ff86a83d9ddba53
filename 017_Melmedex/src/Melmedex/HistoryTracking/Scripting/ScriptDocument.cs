/*
 * Reads script objects and internal persisted objects from XML strings and hands them to a script
 * object manager, with a separate path for legacy objects. Each non-legacy loader first parses
 * with ScriptObjectSerializer, starting at the first child of the document element, and on any
 * exception falls back to a DataContractSerializer with ScriptObjectTypeResolver. Legacy loaders
 * go straight to a DataContractSerializer after rewriting "V1" to "Legacy". Fallback failures are
 * reported through the active environment's ErrorMessage and that string is skipped. The current
 * manager is created in the constructor, while the legacy manager is fetched from the session only
 * when a legacy load first needs it.
 */
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Properties;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.Commands.ScriptObject.V2;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TypeDerivationContracts.Namespace;

namespace Melmedex.HistoryTracking.Scripting
{
  public class ScriptDocument : IScriptDocument
  {
    /// <summary>
    /// Each instance gets a fresh Guid and its own ScriptObjectManager, so the non-legacy loaders
    /// can run right after construction.
    /// </summary>
    public ScriptDocument()
    {
      Manager = new Managers.ScriptObjectManager();
      Id = Guid.NewGuid();
    }

    public bool HasRecordedSketch { get; set; } = false;

    public System.Guid Id { get; }

    public virtual IDocumentScope Scope { get; set; }

    public IScriptObjectManager Manager { get; protected set; }

    public IScriptObjectManager_Legacy Manager_Legacy { get; protected set; }

    /// <summary>
    /// True only once CreateLegacyScriptObjectManager, or a subclass through the protected setter,
    /// has assigned a non-null manager.
    /// </summary>
    public bool HasLegacyManager { get => Manager_Legacy != null; }

    /// <summary>
    /// With no Scope every name counts as free, so LoadScriptObjects never shows its conflict
    /// prompt for a document without a scope.
    /// </summary>
    public bool IsNameFree( string name )
    {
      return Scope == null
             || Scope.DocumentNamespace.IsNameFree( name, false );
    }

    public void CreateLegacyScriptObjectManager()
    {
      // The early return keeps the first manager obtained, so repeated legacy loads reuse it
      // instead of fetching a new one from the session.
      if ( Manager_Legacy != null )
        return;

      Manager_Legacy = Session.Current.ScriptingContext.ScriptObjectManagerLegacy;     
    }

    /// <summary>
    /// Expects one XML document holding a whole list, not one string per object, and returns null
    /// when both the new-format parse and the fallback fail. Unlike the Load methods it passes
    /// nothing to a manager.
    /// </summary>
    public List<IScriptObject> DeserializeScriptObjectList( string xml )
    {
      try
      {
        var serializerV2 = new ScriptObjectSerializer();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml( xml );
        // If Parse returns something that is not a collection, or any element is not an
        // IScriptObject, the cast or ToList throws and control moves to the fallback below.
        return ( (ICollection<IObjectSerializable>) serializerV2.Parse( xmlDoc.DocumentElement.FirstChild ) ).Cast<IScriptObject>().ToList();
      }
      catch ( Exception )
      {

        // Arguments in order: no known types, an unlimited object graph size, extension data kept,
        // object references not preserved, no surrogate, and the resolver that maps type names.
        var deserializer = new DataContractSerializer( typeof( List<IScriptObject> ), null, int.MaxValue, false, false, null, new ScriptObjectTypeResolver() );
        using ( StringReader stringReader = new StringReader( xml ) )
        {
          // With XmlResolver set to null the reader does not fetch external resources referenced
          // in the XML, such as DTDs.
          using ( XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null } )
          {
            try
            {
              return (List<IScriptObject>)deserializer.ReadObject( xmlTextReader );
            }
            catch ( Exception ex )
            {
              Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage( "Smart Variables did not load correctly: " + ex.Message );
            }

          }
        }
      }

      // Reached only after the fallback has also thrown and the error message has been shown.
      return null;
    }

    /// <summary>
    /// The try sits inside the loop, so a failed new-format parse sends only that string to the
    /// fallback. The manager still receives the list when every string failed and it is empty.
    /// </summary>
    public void LoadInternalObjectsXML(ICollection<string> xmls)
    {
      List<IPersistedScriptObject> internalScriptObjects;

      internalScriptObjects = new List<IPersistedScriptObject>();
      foreach ( string str in xmls )
      {
        try
        {
          var serializerV2 = new ScriptObjectSerializer();
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml( str );
          // A Parse result that is not an IPersistedScriptObject makes this direct cast throw,
          // which also sends the string to the fallback.
          internalScriptObjects.Add( (IPersistedScriptObject) serializerV2.Parse( xmlDoc.DocumentElement.FirstChild ) );
        }
        catch ( Exception)
        {
          var deserializer = new DataContractSerializer( typeof( IPersistedScriptObject ), null, int.MaxValue, false, false, null, new ScriptObjectTypeResolver());
          using (StringReader stringReader = new StringReader( str ))
          {
            using (XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null })
            {
              try
              {
                IPersistedScriptObject obj = deserializer.ReadObject( xmlTextReader ) as IPersistedScriptObject;
                internalScriptObjects.Add( obj );
              }
              catch (Exception ex)
              {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage( "Smart Variables did not load correctly: " + ex.Message );
              }
              
            }
          }
        }
      }
      LoadInternalScriptObject( internalScriptObjects );
    }

    public void LoadInternalObjectsXML_Legacy( ICollection<string> xmls )
    {
      List<IInternalSmartVariable_Legacy> internalScriptObjects;

      internalScriptObjects = new List<IInternalSmartVariable_Legacy>();
      foreach ( string xml in xmls )
      {
        // Every occurrence of the substring "V1" anywhere in the text becomes "Legacy" before the
        // legacy resolver reads it.
        string str = xml.Replace( "V1", "Legacy" );
        // A new serializer is built for each string here, whereas LoadScriptObjectXML_Legacy
        // shares one across all strings.
        var dataContractSerializer = new DataContractSerializer( typeof( IInternalSmartVariable_Legacy )
          , null
          , int.MaxValue
          , false
          , false
          , null
          , new ScriptObjectTypeResolver_Legacy()
        );
        using ( StringReader stringReader = new StringReader( str ) )
        {
          using ( XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null } )
          {
            try
            {
              IInternalSmartVariable_Legacy smartVariableLegacy = dataContractSerializer.ReadObject( xmlTextReader ) as IInternalSmartVariable_Legacy;
              internalScriptObjects.Add( smartVariableLegacy );
            }
            catch ( Exception ex )
            {
              Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
            }
          }
        }
      }
      LoadInternalScriptObject_Legacy( internalScriptObjects );
    }

    /// <summary>
    /// Returns the parsed objects even when the user cancels the conflict prompt in
    /// LoadScriptObjects, in which case the manager receives none of them.
    /// </summary>
    public ICollection<IScriptObject> LoadScriptObjectXML( ICollection<string> xmls, ref string script )
    {
      var scriptObjects = new List<IScriptObject>();
      // One bad string in the new format sends all strings, including already parsed ones, through
      // the fallback; the earlier entries are dropped first, so none appears twice.
      try
      {
        foreach (var xml in xmls)
        {
          var serializerV2 = new ScriptObjectSerializer();
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml( xml );
          scriptObjects.Add( (IScriptObject) serializerV2.Parse( xmlDoc.DocumentElement.FirstChild ) );
        }
      }
      catch ( Exception )
      {
        scriptObjects.Clear();
        // Unlike the fallback in DeserializeScriptObjectList, each string is read as a single
        // IScriptObject rather than as a list.
        var serializer = new DataContractSerializer( typeof( IScriptObject )
          , null
          , int.MaxValue
          , false
          , false
          , null
          , new ScriptObjectTypeResolver()
        );
        foreach ( string xml in xmls )
        {
          using ( StringReader stringReader = new StringReader( xml ) )
          {
            using ( XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null } )
            {
              try
              {
                IScriptObject obj = (IScriptObject)serializer.ReadObject( xmlTextReader );
                scriptObjects.Add( obj );
              }
              catch ( Exception ex )
              {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage( "Smart Variables did not load correctly: " + ex.Message );
              }
            }
          }
        }
      }
      // The script text goes by reference to the manager's LoadObjectsWithRename, so any change it
      // makes reaches the caller.
      LoadScriptObjects( ref script, scriptObjects );

      return scriptObjects;
    }

    /// <summary>
    /// Parses exactly like the ref-script overload, but reports renames through nameChanges and
    /// goes through the virtual LoadScriptObjects, which does not check names or prompt.
    /// </summary>
    public ICollection<IScriptObject> LoadScriptObjectXML( ICollection<string> xmls
      , out Dictionary<string, string> nameChanges )
    {
      var scriptObjects = new List<IScriptObject>();
      try
      {
        foreach ( var xml in xmls )
        {
          var serializerV2 = new ScriptObjectSerializer();
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml( xml );
          scriptObjects.Add( (IScriptObject) serializerV2.Parse( xmlDoc.DocumentElement.FirstChild ) );
        }
      }
      catch ( Exception )
      {
        scriptObjects.Clear();
        var serializer = new DataContractSerializer( typeof( IScriptObject )
          , null
          , int.MaxValue
          , false
          , false
          , null
          , new ScriptObjectTypeResolver()
        );
        foreach ( string xml in xmls )
        {
          using ( StringReader stringReader = new StringReader( xml ) )
          {
            using ( XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null } )
            {
              try
              {
                IScriptObject obj = (IScriptObject)serializer.ReadObject( xmlTextReader );
                scriptObjects.Add( obj );
              }
              catch ( Exception ex )
              {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage( "Smart Variables did not load correctly: " + ex.Message );
              }
            }
          }
        }
      }
      LoadScriptObjects( out nameChanges, scriptObjects );

      return scriptObjects;
    }

    /// <summary>
    /// Only smart variables are loaded and returned. Each other legacy object with a name is
    /// removed from the script by replacing its name with "None".
    /// </summary>
    public ICollection<IScriptObject_Legacy> LoadScriptObjectXML_Legacy( ICollection<string> xmls
      , ref string script )
    {
      ICollection<IScriptObject_Legacy> scriptObjectLegacyCollection;

      scriptObjectLegacyCollection = new List<IScriptObject_Legacy>();
      var dataContractSerializer = new DataContractSerializer( typeof( IScriptObject_Legacy )
        , null
        , int.MaxValue
        , false
        , false
        , null
        , new ScriptObjectTypeResolver_Legacy()
      );
      foreach ( string xml in xmls )
      {
        using ( StringReader stringReader = new StringReader( xml.Replace( "V1", "Legacy" ) ) )
        {
          using ( XmlTextReader xmlTextReader = new XmlTextReader( stringReader ) { XmlResolver = null } )
          {
            try
            {
              IScriptObject_Legacy obj = (IScriptObject_Legacy)dataContractSerializer.ReadObject( xmlTextReader );
              scriptObjectLegacyCollection.Add( obj );
            }
            catch ( Exception ex )
            {
              Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage( "Smart Variables did not load correctly: " + ex.Message );
            }
          }
        }
      }
      var smartVariableList = new List<IScriptObject_Legacy>();
      foreach ( var scriptObjectLegacy in scriptObjectLegacyCollection )
      {
        // Example for a name Foo: in "x = Foo.Bar" the match " Foo." becomes " None.", but
        // "a.Foo", "my-Foo" and "Foo2" stay unchanged. A dot, hyphen or word character before the
        // name, or a word character after it, blocks the match.
        if ( scriptObjectLegacy is ISmartVariable_Legacy )
          smartVariableList.Add( scriptObjectLegacy );
        else if (scriptObjectLegacy.Name != null)
          script = Regex.Replace( script
            , "([^a-zA-Z_0-9\\-\\.]|^)" + scriptObjectLegacy.Name + "(\\W|$)"
            , ( m ) => m.Value.Replace( scriptObjectLegacy.Name, "None" ) );
      }
      // Receives only the smart variables filtered above, and the script after the name
      // replacements.
      LoadScriptObjects_Legacy( ref script, smartVariableList );

      return smartVariableList;
    }

    private void LoadInternalScriptObject(List<IPersistedScriptObject> objs)
    {
      Manager.LoadInternalObjects(objs);
    }

    private void LoadInternalScriptObject_Legacy(List<IInternalSmartVariable_Legacy> objs)
    {
      CreateLegacyScriptObjectManager();
      Manager_Legacy.LoadInternalSmartVariables(objs);
    }

    /// <summary>
    /// If any incoming name is already taken in the scope, the user gets an OK/Cancel box. Cancel
    /// returns without loading anything, and OK hands all objects to the manager for renaming.
    /// </summary>
    private void LoadScriptObjects(ref string script, ICollection<IScriptObject> objs)
    {
      if (objs.Any(f => !IsNameFree(f.Name)))
      {
        DialogResult result = MessageBox.Show(Resources.ScriptObjectConflictPaste, Resources.ScriptObjectConflictCaption, MessageBoxButtons.OKCancel);
        if (result == System.Windows.Forms.DialogResult.Cancel)
          return;
      }
      Manager.LoadObjectsWithRename( objs, ref script );
    }

    /// <summary>
    /// Protected and virtual, so a subclass can change how the nameChanges overload loads. The
    /// manager call assigns nameChanges, and no conflict check or prompt happens here.
    /// </summary>
    protected virtual void LoadScriptObjects(out Dictionary<string, string> nameChanges
      , ICollection<IScriptObject> objs)
    {
      Manager.LoadObjectsWithRename(objs, out nameChanges);
    }

    /// <summary>
    /// Creates the legacy manager first if it does not exist yet.
    /// </summary>
    private void LoadScriptObjects_Legacy(ref string script, ICollection<IScriptObject_Legacy> objs)
    {
      CreateLegacyScriptObjectManager();
      Manager_Legacy.LoadObjectsWithRename(objs, ref script);
    }
  }
}
