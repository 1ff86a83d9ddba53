using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Xml;
using Xunit;

namespace OblaLio.Tests.Document
{
    /// <summary>
    /// The field serializer's type caches are not made for several threads, so these tests share a
    /// collection with the field serializer's and never run beside them.
    /// </summary>
    [Collection("XmlFieldSerializer")]
    public class XmlSerializerDocumentTests
    {
        /// <summary>
        /// Like a definition, a folder carries an Id attribute, which marks its element, written
        /// after the fields of its parent, as an object of its own.
        /// </summary>
        [Serializable]
        public class Folder
        {
            [System.Xml.Serialization.XmlAttribute("Id")]
            public int Id;
            public string Name;
            [NonSerialized]
            public List<Folder> Children = new List<Folder>();
            [NonSerialized]
            public Folder Parent;
        }

        /// <summary>
        /// Writes a folder's children as its child elements, and links them back on load.
        /// </summary>
        private class FolderElement : XmlSerializerElement<Folder>
        {
            public FolderElement(Type type, XmlSerializerDocument doc) : base(type, doc) { }

            protected override ICollection<XmlSerializerElement> CreateChildNodes()
            {
                return RealObject.Children.Select(child =>
                {
                    var element = OwnerDocument.CreateElement(typeof(Folder));
                    element.RealObject = child;
                    return element;
                }).ToList();
            }

            public override void ConstructHierachy()
            {
                RealObject.Children = WalkChildElements<FolderElement>().Select(e => e.RealObject).ToList();
                foreach (Folder child in RealObject.Children)
                    child.Parent = RealObject;
            }

            public override void PostLoadElement()
            {
                ((FolderDocument)OwnerDocument).PostLoaded.Add(RealObject.Name);
            }
        }

        private class FolderDocument : XmlSerializerDocument<Folder>
        {
            public readonly List<string> PostLoaded = new List<string>();

            public override XmlSerializerElement CreateElement(Type type)
            {
                return type == typeof(Folder) ? new FolderElement(type, this) : base.CreateElement(type);
            }
        }

        private static Folder Add(Folder parent, string name)
        {
            var child = new Folder { Id = parent.Id * 10 + parent.Children.Count + 1, Name = name };
            parent.Children.Add(child);
            return child;
        }

        [Fact]
        public void ATreeSavedAsElementsIsLoadedWithItsHierarchyAndPostLoadedParentsFirst()
        {
            var top = new Folder { Id = 1, Name = "top" };
            Add(Add(top, "a"), "a1");
            Add(top, "b");

            string text = new FolderDocument { RealDocument = top }.Save();

            var doc = new FolderDocument();
            doc.Load(text);
            doc.PostLoad();

            Folder read = doc.RealDocument;
            Assert.Equal("top", read.Name);
            Assert.Equal(new[] { "a", "b" }, read.Children.Select(f => f.Name));
            Folder a = read.Children[0];
            Assert.Same(read, a.Parent);
            Assert.Equal("a1", a.Children.Single().Name);
            Assert.Same(a, a.Children[0].Parent);
            Assert.Empty(read.Children[1].Children);
            Assert.Equal(new[] { "top", "a", "a1", "b" }, doc.PostLoaded);
        }
    }
}
