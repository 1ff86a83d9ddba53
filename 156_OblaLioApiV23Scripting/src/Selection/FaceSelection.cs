using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class FaceSelection : TypedFaceSelection<IFaceItem, IFaceSelection>, IFaceSelection
    {
        internal FaceSelection(ICollection<IDesignFace> faces) : base(faces.Select(f => new FaceItem(f) as IFaceItem).ToList(), 0)
        {
        }

        internal FaceSelection(IList<IFaceItem> items, int index) : base(items, index)
        {
        }

        public override IFaceSelection Tail
        {
            get
            {
                return list.Count > index + 1 ? new FaceSelection(list, index + 1) : null;
            }
        }

        /// <summary>
        /// Creates a selection from a design face.
        /// </summary>
        /// <param name="designFace">The design face from which to create the selection</param>
        /// <returns>Returns the created selection</returns>
        [CanRenderPrimitiveMethod]
        public new static FaceSelection Create(IDesignFace designFace)
        {
            return new FaceSelection(new List<IDesignFace> { designFace });
        }

        /// <summary>
        /// Creates a selection from multiple design faces.
        /// </summary>
        /// <param name="designFaces">The design faces from which to create the selection</param>
        /// <returns>Returns the created selection</returns>
        [CanRenderPrimitiveMethod]
        public new static FaceSelection Create(IEnumerable<IDesignFace> designFaces)
        {
            return new FaceSelection(designFaces.ToList());
        }

        /// <summary>
        /// Creates a selection from a collection of design faces.
        /// </summary>
        /// <param name="faceObjects">The collection of design faces from which to create the selection</param>
        /// <returns>Returns the created selection</returns>
        [CanRenderPrimitiveMethod]
        public new static FaceSelection Create(params IDesignFace[] faceObjects)
        {
            return new FaceSelection(faceObjects);
        }

        /// <summary>
        /// Creates a selection from a collection of smart variable wrappers.
        /// </summary>
        /// <param name="smartVariableWrappers">The collection of smart variable wrappers from which to create the selection</param>
        /// <returns>Returns the created selection</returns>
        [CanRenderPrimitiveMethod]
        public new static FaceSelection Create(params ISmartVariableWrapper[] smartVariableWrappers)
        {
            return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
        }

        /// <summary>
        /// Creates a selection from a collection of smart variables.
        /// </summary>
        /// <param name="smartVariables">The collection of smart variables from which to create the selection</param>
        /// <returns>Returns the created selection</returns>
        [CanRenderPrimitiveMethod]
        public new static FaceSelection Create(params IScriptSmartVariable[] smartVariables)
        {
            var list = new List<IDesignFace>();
            var currentContext = SmartVariableResolveManager.Instance.CurrentContext;
            try
            {
                SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
                foreach (var smartVariable in smartVariables)
                {
                    var d = smartVariable.Item;
                    if (d is ICollection collection)
                    {
                        foreach (var e in collection)
                        {
                            var designFace = e as IDesignFace;
                            list.Add(designFace ?? throw new EmptySelectionException());
                        }
                    }
                    else
                    {
                        var designFace = d as IDesignFace;
                        list.Add(designFace ?? throw new EmptySelectionException());
                    }
                }
            }
            finally
            {
                SmartVariableResolveManager.Instance.CurrentContext = currentContext;
            }
            return new FaceSelection(list);
        }
    }
}
