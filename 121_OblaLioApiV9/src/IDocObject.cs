using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9 
{
  /// <summary>
  /// Provides properties and methods that are common for all Document Object types, which are basic entities in the structure tree.
  /// </summary>
  /// <seealso cref="DocObject"/>
  public interface IDocObject : IKeepAliveObject, IHasDocument, IDeletable
  {
    /// <summary>
    /// The root of the structure tree is the document which contains this object. <br />
    /// This property can be used to find the document which contains the given document object.
    /// </summary>
    /// <value></value>
    /// <seealso cref="Parent"/>
    /// <seealso cref="GetAncestor{TDocObject}"/>
    /// <seealso cref="DocObject.Root"/>
    DocObject Root { get; }

    /// <summary>
    /// Gets the parent of the given document object. <br />
    /// <note type="note">Each document object in the structure tree has a parent. Groups, layers, sketch planes, and sketch profiles do not have parents. Most entities have their sketch profile as the parent; designbodies, frames, patterned components, and groups have their components as the parent; sketch profiles can have their sketch planes as the parents; sketch planes have their strutures (folders) as the parents; structures have their parent structures as the parents (or if the structure is top-most level, its parent is the document).
    /// </note>
    /// </summary>
    /// <value>A null reference if the given document object is detached from the structure tree.</value>
    /// <seealso cref="Root"/>
    /// <seealso cref="GetAncestor{TDocObject}"/>
    /// <seealso cref="DocObject.Parent"/>
    IDocObject Parent { get; }

    /// <summary>
    /// Returns the the first ancestor in the tree with a matching type as the ancestor parameter.
    /// </summary>
    /// <typeparam name="TDocObject"></typeparam>
    /// <returns>TDocObject, the type of ancestor in question.</returns>
    /// <seealso cref="Root"/>
    /// <seealso cref="Parent"/>
    TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject;

    /// <summary>
    /// Returns a collection of the immediate children of the reference parent object to be used for parsing the tree structure. 
    /// </summary>
    /// <typeparam name="TDocObject">TDocObject, the type of child in question</typeparam>
    /// <returns>The children of a document object; an empty collection if the object has no children.</returns>
    ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject: class, IDocObject;

    /// <summary>
    /// Returns a collection of the child hierarchy of the reference parent object to be used for parsing the tree structure. 
    /// </summary>
    /// <typeparam name="TDocObject">TDocObject, the entity in question</typeparam>
    /// <returns>The descendants of a document object;  an empty collection if the object has no children.</returns>
    ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;

    /// <summary>
    /// Returns the moniker for the document object. <br />
    /// This is so you can use the GetOccurrence method to find the instance of this object for any part occurrence.
    /// </summary>
    /// <value>The moniker for the document object.</value>
    Moniker<IDocObject> Moniker { get; }

    /// <summary>
    /// Returns a document object that is the occurrence matching this document object for a given instance path.
    /// </summary>
    /// <value>The original or a occurrence of the original object.</value>
    /// <seealso cref="Master"/>
    IDocObject Original { get; }

    /// <summary>
    /// Returns the master of the document object.
    /// </summary>
    /// <value>The master of the document object</value>
    /// <seealso cref="Original"/>
    DocObject Master { get; }

    /// <summary>
    /// Returns transformation to convert to master (original, unoccurred) coordinate space. 
    /// </summary>
    /// <value>The transformation object, returned as a <see cref="Matrix" /> object.</value>
    Matrix TransformToMaster { get; }

    /// <summary>
    /// Returns the path to the document object. This path is defined from the master object only.
    /// </summary>
    /// <value>The instance path to the document object.</value>
    IList<Instance> PathToMaster { get; }

    /// <summary>
    /// Returns the instance of the given document object.
    /// </summary>
    /// <value>The instance to the object.</value>
    Instance Instance { get; }

    /// <summary>
    /// Tries to find an occurrence of a master document object for a given instance path.
    /// </summary>
    /// <param name="instancePath">The <see cref="IList&lt;Instance&gt;"/> which is an instance path from the root to the document object. This is a set of occurrences of parent objects. This path does not include the document object to occur itself. If DocObject is root (i.e. is a document), then the path is empty.</param>
    /// <returns>The object found. Returns a null reference if the instance is not occurrence master (i.e. root), and the path is not valid for this document object.</returns>
    IDocObject GetOccurrence(IList<Instance> instancePath);

    /// <remarks>
    /// Requires read access to the tree and structural information.
    /// Requires write access to the document for which the instance was created.
    /// </remarks>
    /// <summary>
    /// Tries to find an occurrence of a master document object for a given instance (i.e. gets the parent of this instance and then gets the occurrence of this definition for this parent).
    /// </summary>
    /// <param name="instance">
    /// The instance which contains the path to the document object.
    /// </param>
    /// <returns>
    /// Found object or null reference if the specified instance is not an occurrence of the parent (and for its "self" case).
    /// </returns>
    IDocObject GetOccurrence(Instance instance);

    /// <remarks>
    /// The routine requires read access to the tree and write access to all 
    /// participating documents.
    /// </remarks>
    /// <param name="companionOcc">Any companion occurrence.</param>
    /// <returns>
    /// Found object or null reference if the occurrences cannot be matched.
    /// </returns>
    /// <summary>
    /// Tries to find an occurrence of a document object for a given companion occurrence.
    /// </summary>
    IDocObject GetOccurrence(IDocObject companionOcc);
  }
}
