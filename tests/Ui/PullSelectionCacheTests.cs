using System;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The unfold state the pull tool's selection cache keeps when the selection empties. The cache (144 PullSelectionCache, on
    /// SelectionCache) is internal to the main assembly, so it and its cached unfold info are reached by name.
    /// </summary>
    public class PullSelectionCacheTests
    {
        [Fact]
        public void AfterAnUnfoldedPartTheEmptySelectionNeitherIsUnfoldedNorForcesSheetMetalOn()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Assembly main = typeof(Bootstrapper).Assembly;
            Type baseType = main.GetType("OblaLio.UserInterface.SelectionCache", true);
            object cache = Activator.CreateInstance(main.GetType("OblaLio.UserInterface.PullSelectionCache", true), true);
            // As the cache stands after reading the unfold info of a selected unfolded sheet-metal part.
            FieldInfo unfoldInfo = baseType.GetField("sheetMetalUnfoldInfo", BindingFlags.Instance | BindingFlags.NonPublic);
            Type unfoldInfoType = unfoldInfo.FieldType.Assembly.GetType("OblaLio.SheetMetal.SheetMetalUnfoldInfo", true);
            unfoldInfo.SetValue(cache, FormatterServices.GetUninitializedObject(unfoldInfoType));
            baseType.GetField("sheetMetalUnfoldInfoSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cache, true);
            baseType.GetProperty("SheetMetalEnabled").SetValue(cache, false);

            // The selection becomes empty: the pull tool resets its cache.
            cache.GetType().GetMethod("Reset").Invoke(cache, null);

            Assert.False((bool)baseType.GetProperty("IsUnfoldedSheetMetalPart").GetValue(cache));
            Assert.False((bool)baseType.GetProperty("SheetMetalEnabled").GetValue(cache));
        }
    }
}
