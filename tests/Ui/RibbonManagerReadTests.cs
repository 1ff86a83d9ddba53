using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A saved ribbon read back by the ribbon manager. The ribbon manager (144 Ribbon/RibbonManager) is internal to the main
    /// assembly, so it is reached by name and given the ribbon control that the main window would give it.
    /// </summary>
    public class RibbonManagerReadTests
    {
        [Fact]
        public void ARibbonThatStartsFromScratchReadsItsTabsBack()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type managerType = typeof(Bootstrapper).Assembly.GetType("OblaLio.Ribbon.RibbonManager", true);
            object manager = managerType.GetProperty("Instance").GetValue(null);
            FieldInfo ribbonField = managerType.GetField("ribbonControl", BindingFlags.Instance | BindingFlags.NonPublic);
            object before = ribbonField.GetValue(manager);
            using (var ribbon = new RibbonControl())
            {
                ribbonField.SetValue(manager, ribbon);
                try
                {
                    // The shape RibbonManager.Write saves (version 16): the ribbon started from scratch, then its tabs.
                    var doc = new XmlDocument();
                    doc.LoadXml("<ribbon startFromScratch=\"true\"><tabs>" +
                        "<tab id=\"mends13DesignTab\" label=\"Design\"/><tab id=\"mends13DisplayTab\" label=\"Display\"/>" +
                        "</tabs></ribbon>");

                    new global::OblaLio.Ribbon.V16.RibbonXml().Read(doc.DocumentElement);

                    var names = ribbon.Items.Cast<BaseItem>().Select(item => item.Name).ToList();
                    Assert.Equal(2, names.Count);
                    Assert.Contains("mends13DesignTabRibbonTabItem", names);
                    Assert.Contains("mends13DisplayTabRibbonTabItem", names);
                }
                finally
                {
                    ribbonField.SetValue(manager, before);
                }
            }
        }
    }
}
