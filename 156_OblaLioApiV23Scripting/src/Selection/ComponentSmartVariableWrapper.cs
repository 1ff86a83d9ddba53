/*
 * Exposes a smart variable that resolves to a component as a component item: Component is the
 * first resolved item cast to IComponent, and every other member reads from it. Bodies,
 * Components, Edges and Faces build new selections over the component's contents on each read, and
 * Master, Parent and Part wrap the related component or parts in new item objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;


namespace OblaLio.Api.V23.Scripting.Selection
{
    public class ComponentSmartVariableWrapper : SelectionSmartVariableWrapper, IComponentItem
    {
        internal ComponentSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable) { }
        public IComponentItem Master
        {
            get { return new ComponentItem(Component.Master); }
        }
        public Matrix TransformToMaster
        {
            get { return Component.TransformToMaster; }
        }
        public IPartItem Parent
        {
            get { return new PartItem(Component.Parent); }
        }
        public IPartItem Part
        {
            // Part wraps the component's Content, while Parent wraps the part that holds the
            // component.
            get { return new PartItem(Component.Content); }
        }
        public IComponent Component
        {
            // Null when nothing is resolved or the first item is not a component; the other
            // members then have no component to read.
            get { return Items.FirstOrDefault() as IComponent; }
        }
        public string InstanceName
        {
            get { return Component.Name; }
        }
        public string PartName
        {
            get { return Component.Name; }
        }
        public IComponentSelection Components
        {
            get { return new ComponentSelection(Component.Components); }
        }
        public IBodySelection Bodies
        {
            get { return new BodySelection(Component.GetBodies()); }
        }
        public IEdgeSelection Edges
        {
            get
            {
                // A HashSet keeps each edge once even when the same edge object comes from more
                // than one body; when GetBodies returns null the result is an empty selection.
                var edgeList = new HashSet<IDesignEdge>();
                if (Component.GetBodies() != null)
                {
                    foreach (var bod in Component.GetBodies())
                    {
                        foreach (var e in bod.Edges)
                        {
                            edgeList.Add(e);
                        }
                    }
                }
                return new EdgeSelection(edgeList);
            }
        }
        public IFaceSelection Faces
        {
            get
            {
                // Faces are gathered the same way, one entry per distinct face.
                var faceList = new HashSet<IDesignFace>();
                if (Component.GetBodies() != null)
                {
                    foreach (var bod in Component.GetBodies())
                    {
                        foreach (var f in bod.Faces)
                        {
                            faceList.Add(f);
                        }
                    }
                }
                return new FaceSelection(faceList);
            }
        }
        public IDocObject Object
        {
            get { return Component; }
        }
    }
}
