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
    }
}
