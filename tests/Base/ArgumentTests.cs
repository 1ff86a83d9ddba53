using System;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class ArgumentTests
    {
        [Fact]
        public void ArgumentChecksThrowWithTheResourceMessageFormattedWithTheirValues()
        {
            var tooSmall = Assert.Throws<ArgumentException>(() => Argument.IsGreaterThan("count", 0, 0));
            Assert.Equal("count", tooSmall.ParamName);
            Assert.StartsWith("The value must be greater than 0.", tooSmall.Message);

            object same = new object();
            var notDifferent = Assert.Throws<ArgumentException>(() => Argument.IsNotObject("first", same, "second", same));
            Assert.StartsWith("first must be different than second.", notDifferent.Message);

            Argument.IsGreaterThan("count", 1, 0);
            Argument.IsNotObject("first", same, "second", new object());
        }
    }
}
