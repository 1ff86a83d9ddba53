using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Cached box and cone meshes are found again for keys equal within the
    /// tolerance (BoxKey, ConeKey); the sections a design section destroys are handed back, not a
    /// cleared view (DesignSection); a section on a published form that is not composite gives
    /// its clipped curves (BodySection); a texture converted to PNG for a glTF export lies next to the
    /// written file, which names it by a relative URI (Gltf.Root).
    /// </summary>
    public class MeshCacheSectionsAndGltfTextureTests
    {
        static readonly Assembly Program = typeof(BoxKey).Assembly;

        static float NextUp(float value)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(BitConverter.ToInt32(BitConverter.GetBytes(value), 0) + 1), 0);
        }

        [Fact]
        public void MeshCacheKeysEqualWithinTheToleranceFindTheCachedMesh()
        {
            var boxes = new Dictionary<BoxKey, int> { { new BoxKey(0.3f, 0.7f, 1f), 1 } };
            var cones = new Dictionary<ConeKey, int> { { new ConeKey(0.3f, 0.7f, 24, 3), 1 } };

            Assert.True(boxes.ContainsKey(new BoxKey(NextUp(0.3f), 0.7f, 1f)));
            Assert.True(cones.ContainsKey(new ConeKey(NextUp(0.3f), 0.7f, 24, 3)));
        }

        [Fact]
        public void DestroyedBodySectionsAreHandedBack()
        {
            var section = new DesignSection(null, null, null);
            var map = (IDictionary)typeof(DesignSection).GetField("bodyToSection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(section);
            var bodySection = Fake.Of<IBodySection>((m, a) => null);
            map.Add(Fake.Of<IDesignBody>((m, a) => null), bodySection);
            var destroy = typeof(DesignSection).GetMethod("DestroyBodySections", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(ICollection<IBodySection>).MakeByRefType() }, null);

            var args = new object[1];
            destroy.Invoke(section, args);

            Assert.Equal(new[] { bodySection }, (ICollection<IBodySection>)args[0]);
        }

        [Fact]
        public void ASectionOnAPublishedFormThatIsNotCompositeGivesItsClippedCurves()
        {
            var section = (BodySection)FormatterServices.GetUninitializedObject(typeof(BodySection));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(section, "publishedCompositeXsec", Fake.Of<IPublishedCompositeCrossSectionBase>((m, a) => null));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(section, "isPublished", true);
            SheetMetalDefinitionsAndSkewLinesTests.SetField(section, "transFromMaster", OblaLio.Geometry.Matrix.Identity);

            Assert.Empty(section.GetCrossSection());
        }

        [Fact]
        public void ATextureConvertedForGltfLiesNextToTheFileAndIsNamedRelatively()
        {
            var dir = Path.Combine(Path.GetTempPath(), "MeshCache_" + Guid.NewGuid().ToString("N"));
            var outDir = Path.Combine(dir, "out");
            var workDir = Path.Combine(dir, "work");
            Directory.CreateDirectory(outDir);
            Directory.CreateDirectory(workDir);
            var texture = Path.Combine(dir, "tex.bmp");
            using (var bitmap = new System.Drawing.Bitmap(2, 2))
                bitmap.Save(texture, System.Drawing.Imaging.ImageFormat.Bmp);
            var previous = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = workDir;
                var root = Activator.CreateInstance(Program.GetType("Gltf.Root"), true);
                root.GetType().GetProperty("FileName").SetValue(root, Path.Combine(outDir, "scene.glb"));
                root.GetType().GetProperty("TextureAsExternal").SetValue(root, true);
                var image = Activator.CreateInstance(Program.GetType("Gltf.Image"), 0, texture, "tex");
                ((IDictionary)root.GetType().GetField("Images").GetValue(root)).Add(texture, image);

                root.GetType().GetMethod("Serialize").Invoke(root, null);

                Assert.True(File.Exists(Path.Combine(outDir, "tex.bmp.png")));
                Assert.Contains("\"uri\":\"tex.bmp.png\"", Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(outDir, "scene.glb"))));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                Directory.Delete(dir, true);
            }
        }
    }
}
