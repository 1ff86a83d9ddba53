using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.SheetMetal;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Deleting a GDT folder deletes its datum reference
    /// frames too (GDTFolder.Delete), and the sheet-metal text expansion node reads its page under
    /// the key the pages use (SheetMetalTextChildList.GetExpansionNode).
    /// </summary>
    public class GdtFolderDeleteAndSheetMetalTextTests
    {
        [Fact]
        public void DeletingAGdtFolderDeletesItsDatumReferenceFramesToo()
        {
            var deleted = new List<string>();
            var feature = Fake.Of<IFeature>((m, a) => { if (m.Name == "Delete") deleted.Add("feature"); return null; });
            var frame = Fake.Of<IDatumReferenceFrameEval>((m, a) => { if (m.Name == "Delete") deleted.Add("frame"); return null; });
            var part = Fake.Of<IPart>((m, a) =>
            {
                if (m.Name != "GetChildren")
                    return null;
                Type child = m.GetGenericArguments()[0];
                return child == typeof(IFeature) ? new List<IFeature> { feature }
                    : child == typeof(IDatumReferenceFrameEval) ? (object)new List<IDatumReferenceFrameEval> { frame }
                    : Activator.CreateInstance(typeof(List<>).MakeGenericType(child));
            });
            var folder = (GDTFolder)Activator.CreateInstance(typeof(GDTFolder), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { part }, null);

            folder.Delete();

            Assert.Equal(new[] { "feature", "frame" }, deleted);
        }

        [Fact]
        public void TheSheetMetalTextExpansionNodeOfTheSecondPageSaysMore()
        {
            Assembly program = typeof(GDTFolder).Assembly;
            Type childList = program.GetType("OblaLio.SheetMetalTextChildList", true);
            object list = Activator.CreateInstance(childList, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { new List<IEvaluation>(), true }, null);
            var states = new Dictionary<Type, int> { { typeof(ISheetMetalText), 1 } };

            var node = (System.Windows.Forms.TreeNode)childList.GetMethod("GetExpansionNode").MakeGenericMethod(typeof(IEvaluation))
                .Invoke(list, new object[] { null, states });

            string more = (string)program.GetType("OblaLio.Properties.Resources", true)
                .GetProperty("MoreSheetMetalText", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            Assert.Equal(1, (int)node.GetType().GetProperty("ExpansionLevel").GetValue(node));
            Assert.Equal(more, node.Text);
        }
    }
}
