using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using OblaLio.Core;
using OblaLio.Numeric;
using OblaLio.Tests.AddIns;
using OblaLio.UICommands;
using UnitsNet;
using UnitsNet.Units;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The row the UI report writes for a ribbon group
    /// (UIReportHelper.WriteUICommandTableRow) and the value a time-varying condition's file import
    /// reads from a cell (TimeVaryingBcDataHelper.IsValidValue). Both classes are internal, so they
    /// are reached by name.
    /// </summary>
    [Collection("Session")]
    public class UiReportRowAndTimeVaryingValueTests
    {
        [Fact]
        public void AGroupNameWithABraceIsWrittenIntoTheReport()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            MethodInfo writeRow = typeof(Bootstrapper).Assembly.GetType("OblaLio.UIReportHelper", true)
                .GetMethod("WriteUICommandTableRow", BindingFlags.Static | BindingFlags.Public);
            var command = new UICommand { CommandName = "PullCommand", Text = "Pull" };
            var writer = new StringWriter();

            writeRow.Invoke(null, new object[] { writer, Path.GetTempPath(), command, new List<string>(), "Edit {Sketch}", 1 });

            Assert.Contains(">Edit {Sketch}&nbsp;</td>", writer.ToString());
            Assert.Contains(">Pull&nbsp;</td>", writer.ToString());
        }

        [Fact]
        public void AMomentWrittenWithItsUnitIsImportedAsWritten()
        {
            MethodInfo isValidValue = typeof(Bootstrapper).Assembly.GetType("OblaLio.TimeVaryingBcDataHelper", true)
                .GetMethod("IsValidValue", BindingFlags.Static | BindingFlags.Public);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // As the file import reads each value cell: the number as written, in the document's units
                // (newton metres for metric units), so "1 kN·m" gives 1000.
                string written = "1 " + Torque.GetAbbreviation(TorqueUnit.KilonewtonMeter, CultureInfo.CurrentCulture);
                object[] args = { written, Torque.FromNewtonMeters(0), Units.CreateDefaultMetricMMUnits(), null, true };
                bool valid = (bool)isValidValue.Invoke(null, args);

                Assert.True(valid);
                Assert.Equal(1000, (double)args[3], 9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
