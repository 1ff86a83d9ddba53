using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Finds custom objects of one type among a parent's children by remote read access.
    /// </summary>
    class CustomWrapperStatic : RemoteStatic
    {
        #region GetChildren
        public ICollection<CustomObject> GetChildren(string type, ICustomObjectParentMaster parent)
        {
            Argument.ObjectIsNotNull("parent", parent);
            return RemoteObject.Result<IList<CustomObject>>(
                RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () =>
                {
                    // Only direct children whose Type string matches exactly are returned, in the
                    // order the parent lists them.
                    IEvaluation root = DocObject.Unwrap("parent", (DocObject) parent);
                    LazyList<CustomObject> list = new LazyList<CustomObject>();
                    foreach (OblaLio.ICustomObject child in root.GetChildren<OblaLio.ICustomObject>())
                    {
                        if (child.Type == type)
                            list.Add(CustomObject.Wrap(child));
                    }
                    return list.List;
                });
        }
        #endregion
    }
}
