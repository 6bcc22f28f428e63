/*
 * Checks how text is judged to be an expression and how ManagerSymbol applies that judgement. A
 * bracketed name alone is not enough, and neither is an operator alone. Parameters come back once
 * each, and a symbol that holds a source is never an expression.
 */
using CommonObjects;
using Xunit;

namespace M4.Tests
{
    public class CommonObjectsTests
    {
        private class FileSource : ISource
        {
        }

        /// <summary>
        /// Only the serializable attribute sets this class apart from FileSource, and the Source
        /// setter is asserted to refuse FileSource.
        /// </summary>
        [System.Serializable]
        private class SerializableSource : ISource
        {
        }

        [Fact]
        public void ExpressionNeedsBracketsAndAnOperator()
        {
            Assert.False(CommonUtils.IsTextIsExpression("[EURUSD]"));
            Assert.False(CommonUtils.IsTextIsExpression("EUR-USD"));
            Assert.True(CommonUtils.IsTextIsExpression("[ES]*50"));
        }

        [Fact]
        public void ParametersInsideFunctionsAreListedOnce()
        {
            // A appears twice, once as a function argument, yet it is listed once and ahead of B,
            // so the sequence follows first-seen order.
            Assert.Equal(new[] { "A", "B" }, CommonUtils.GetExpressionParameters("Max([A], [B]) - [A] / 2"));
        }

        [Fact]
        public void SymbolWithASourceIsNeverAnExpression()
        {
            var symbol = new ManagerSymbol("[AAPL]/[MSFT]", new SerializableSource());
            Assert.False(symbol.IsExpression);
            Assert.Empty(symbol.ExpressionParams);
            symbol.Source = null;
            Assert.True(symbol.IsExpression);
            Assert.Throws<System.ArgumentException>(() => symbol.Source = new FileSource());
        }

        [Fact]
        public void SymbolWithoutANameIsNoExpression()
        {
            var symbol = new ManagerSymbol();
            Assert.False(symbol.IsExpression);
            Assert.Empty(symbol.ExpressionParams);
        }
    }
}
