using CommonObjects;
using Xunit;

namespace M4.Tests
{
    public class CommonObjectsTests
    {
        [Fact]
        public void ExpressionParametersAreTheBracketedSymbols()
        {
            var symbol = new ManagerSymbol("[AAPL]/[MSFT]");
            Assert.True(symbol.IsExpression);
            Assert.Equal(new[] { "AAPL", "MSFT" }, symbol.ExpressionParams);
        }
    }
}
