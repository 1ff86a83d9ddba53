using System;
using System.Reflection;
using Xunit;

namespace OblaLio.Tests.Licensing
{
    public class LicenseLimitTests
    {
        // The licence library's limits are internal: the test reaches them by name in its assembly, as the
        // library itself creates a limit from the kind its licence XML names (Limit.CreateLimitFromName).
        static readonly Assembly Library = typeof(VeltaLia.ResourceLoad).Assembly;

        static object Create(string typeName)
        {
            return Activator.CreateInstance(Library.GetType("ZaltaVex.Licensing.v4." + typeName, true), true);
        }

        [Fact]
        public void ALicenceMarkedInvalidRefusesAndReportsWhy()
        {
            Type limitType = Library.GetType("ZaltaVex.Licensing.v4.Limit", true);
            object limit = limitType.GetMethod("CreateLimitFromName").Invoke(null, new object[] { "Invalid" });
            object context = Create("SecureLicenseContext");

            object result = limit.GetType().GetMethod("Validate").Invoke(limit, new[] { context });

            Assert.Equal("InvalidLimit", limit.GetType().Name);
            Assert.Equal("Invalid", result.ToString());
            object record = context.GetType().GetProperty("LatestValidationRecord").GetValue(context, null);
            Assert.Equal("E_LicenseMarkedInvalid", record.GetType().GetProperty("ErrorId").GetValue(record, null));
        }

        static object Range(string first, string last)
        {
            Type rangeType = Library.GetType("ZaltaVex.Licensing.v3.IPRange", true);
            return Activator.CreateInstance(rangeType, System.Net.IPAddress.Parse(first), System.Net.IPAddress.Parse(last));
        }

        [Fact]
        public void AnIPAddressLimitsRangeHoldsItsEndsAndWhatLiesBetweenOnly()
        {
            object range = Range("10.0.0.0", "10.0.255.255");
            MethodInfo contains = range.GetType().GetMethod("Contains");

            Assert.True((bool)contains.Invoke(range, new object[] { System.Net.IPAddress.Parse("10.0.0.0") }));
            Assert.True((bool)contains.Invoke(range, new object[] { System.Net.IPAddress.Parse("10.0.17.4") }));
            Assert.True((bool)contains.Invoke(range, new object[] { System.Net.IPAddress.Parse("10.0.255.255") }));
            Assert.False((bool)contains.Invoke(range, new object[] { System.Net.IPAddress.Parse("10.1.0.0") }));
            Assert.False((bool)contains.Invoke(range, new object[] { System.Net.IPAddress.Parse("9.255.255.255") }));
        }

        [Fact]
        public void ARangeBelongsToOneIPAddressLimitOnly()
        {
            object first = Create("IPAddressLimit");
            object second = Create("IPAddressLimit");
            object range = Range("192.168.0.1", "192.168.0.9");
            object firstRanges = first.GetType().GetProperty("Ranges").GetValue(first, null);
            object secondRanges = second.GetType().GetProperty("Ranges").GetValue(second, null);
            MethodInfo add = firstRanges.GetType().GetMethod("Add");

            add.Invoke(firstRanges, new[] { range });
            var thrown = Assert.Throws<TargetInvocationException>(() => add.Invoke(secondRanges, new[] { range }));

            Assert.IsType<NotSupportedException>(thrown.InnerException);
            Assert.Equal(0, (int)secondRanges.GetType().GetProperty("Count").GetValue(secondRanges, null));
        }

        [Fact]
        public void ALicenceServerLimitRefusesWhenNoServerAnswers()
        {
            Type limitType = Library.GetType("ZaltaVex.Licensing.v4.Limit", true);
            object limit = limitType.GetMethod("CreateLimitFromName").Invoke(null, new object[] { "License Server" });
            object servers = limit.GetType().GetProperty("Servers").GetValue(limit, null);
            servers.GetType().GetMethod("Add").Invoke(servers, new object[] { "http://localhost/licensing" });
            object context = Create("SecureLicenseContext");

            object result = limit.GetType().GetMethod("Validate").Invoke(limit, new[] { context });

            Assert.Equal("LicenseServerLimit", limit.GetType().Name);
            Assert.Equal("Invalid", result.ToString());
            // A server that cannot be reached leaves the limit disconnected, not verified.
            Assert.Equal("Disconnected", limit.GetType().GetProperty("State").GetValue(limit, null));
        }
    }
}
