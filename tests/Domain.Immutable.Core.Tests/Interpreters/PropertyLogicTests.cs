/*
 * Runs the property logic language end to end. A Lexer turns text into tokens, a Parser builds a
 * syntax tree from them, and DefaultEvaluator reduces the tree to a bool, looking names up through
 * an IPropertyResolver. A nested graph of DictionaryResolver instances supplies properties and
 * string keys. The tests check results, tree shape by precedence, token values and trivia, and the
 * exact "(line,column) error:" messages of failures. Lexer and parser failures surface as
 * ParserException and evaluation failures as EvaluationException, and ErrorOf catches either
 * through PLLException.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Parsers;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax;

namespace Domain.Immutable.Core.Tests.Interpreters
{
    public class PropertyLogicTests
    {
        /// <summary>
        /// Resolves properties and index keys from two dictionaries, as a caller's resolver would.
        /// </summary>
        private sealed class DictionaryResolver : IPropertyResolver
        {
            /// <summary>
            /// Answers plain names and member access after '.'; a nested resolver stored here is
            /// what the next '.' or '[...]' is applied to.
            /// </summary>
            public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
            /// <summary>
            /// Answers the string keys used by '["..."]' indexing.
            /// </summary>
            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

            /// <summary>
            /// A false return is reported as "Cannot find property". A stored null still returns
            /// true, so 'nothing' resolves to null instead of failing.
            /// </summary>
            public bool TryGetProperty(string identifier, out object value) => Properties.TryGetValue(identifier, out value);

            /// <summary>
            /// A false return is reported as "Cannot find key".
            /// </summary>
            public bool TryGetValue(string key, out object value) => Values.TryGetValue(key, out value);
        }

        /// <summary>
        /// Shared by every test; the graph is only read after CreateResolver builds it.
        /// </summary>
        private static readonly DictionaryResolver Resolver = CreateResolver();

        /// <summary>
        /// Builds three levels, root to part to attributes, so 'part.attributes["K1001"]' takes two
        /// property lookups and then one key lookup that ends at "Bore". The root values cover
        /// double, int, bool, string and null.
        /// </summary>
        private static DictionaryResolver CreateResolver()
        {
            var attributes = new DictionaryResolver();
            attributes.Values["K1001"] = "Bore";
            var part = new DictionaryResolver();
            part.Properties["attributes"] = attributes;

            var resolver = new DictionaryResolver();
            resolver.Properties["part"] = part;
            resolver.Properties["value"] = 3.7;
            resolver.Properties["count"] = 3;
            resolver.Properties["checked"] = true;
            resolver.Properties["name"] = "Bore";
            resolver.Properties["nothing"] = null;
            return resolver;
        }

        /// <summary>
        /// Each call uses a fresh DefaultEvaluator with the shared resolver, going through the
        /// string overload that lexes and parses first.
        /// </summary>
        private static bool Evaluate(string expression) => new DefaultEvaluator().Evaluate(expression, Resolver);

        /// <summary>
        /// Returns the message of any PLLException-derived failure, for cases where the concrete
        /// exception type does not matter.
        /// </summary>
        private static string ErrorOf(string expression) => Assert.ThrowsAny<PLLException>(() => Evaluate(expression)).Message;

        [Fact]
        public void Evaluate_ResolvesPropertiesAndComputes()
        {
            IEvaluator evaluator = new DefaultEvaluator();

            // Trace: the key lookup gives "Bore", so the left side is true; value 3.7 > 3.5 is
            // true, so the parenthesised || is true whatever !checked gives.
            Assert.True(evaluator.Evaluate("part.attributes[\"K1001\"] == \"Bore\" && (value > 3.5 || !checked)", Resolver));
            Assert.False(evaluator.Evaluate("value < 3", Resolver));
            // Integer arithmetic stays integral, so 7 / 2 is 3 and not 3.5, while 1 + 2.5 mixes
            // int and double and gives 3.5; count 3 * 2 + 1 gives 7.
            Assert.True(Evaluate("count * 2 + 1 == 7 && 7 / 2 == 3 && 7 % 4 == 3 && 1 + 2.5 == 3.5 && -count < 0 && count >= 3 && value <= 4.0"));
            // + also concatenates strings, and a null property compares equal to the null literal.
            Assert.True(Evaluate("nothing == null && name != \"Drill\" && name == \"Bo\" + \"re\""));
            // The left literal writes the tab as the escape \t and the right one holds a real tab
            // character, so \t, \" and \\ decode to the same text and a raw tab is allowed inside
            // a string.
            Assert.True(Evaluate("\"tab\\t\\\"q\\\"\\\\\" == \"tab\t\\\"q\\\"\\\\\""));
            // A null resolver is rejected before evaluation, even for an expression that needs no
            // lookup.
            Assert.Throws<ArgumentNullException>(() => evaluator.Evaluate("true", null));
        }

        [Fact]
        public void Parse_BuildsTreeByPrecedenceAndLeftAssociativity()
        {
            // Expected tree: ((a - b) - (c * d)) || ((!e) && f). || binds loosest, then &&, then
            // -, then *, with ! tightest, and equal operators group to the left. The tree is only
            // parsed, so the unknown names are never resolved.
            var tree = new Parser(new Lexer("a - b - c * d || !e && f")).ParseFullExpression();

            var or = Assert.IsType<BinaryExpression>(tree.Expression);
            Assert.Equal(SyntaxKind.LogicalOrExpression, or.Kind);
            var minus = Assert.IsType<BinaryExpression>(or.Left);
            Assert.Equal(SyntaxKind.MinusExpression, minus.Kind);
            Assert.Equal(SyntaxKind.MinusExpression, minus.Left.Kind);
            Assert.Equal(SyntaxKind.TimesExpression, minus.Right.Kind);
            var and = Assert.IsType<BinaryExpression>(or.Right);
            Assert.Equal(SyntaxKind.LogicalAndExpression, and.Kind);
            Assert.Equal(SyntaxKind.LogicalNotExpression, and.Left.Kind);
            Assert.Equal("a", tree.GetFirstToken().Text);
            Assert.Equal(SyntaxKind.EndOfFileToken, tree.GetLastToken().Kind);

            // A tree that has already been parsed can be passed to the evaluator directly.
            var parsed = new Parser(new Lexer("(count == 3) && part.attributes[\"K1001\"] == name")).ParseFullExpression();
            Assert.True(new DefaultEvaluator().Evaluate(parsed, Resolver));
            // Empty input and input made only of whitespace both evaluate to true.
            Assert.True(new DefaultEvaluator().Evaluate(new Parser(new Lexer("")).ParseFullExpression(), Resolver));
            Assert.True(Evaluate(" \r\n\t"));
        }

        [Fact]
        public void Lexer_LiteralValuesAndTrivia()
        {
            // The two leading spaces are trivia, and the \r\n after 3.25 is trivia as well.
            var lexer = new Lexer("  12 3.25\r\n \"a\\\"b\" null x_1");

            var integer = lexer.Lex();
            Assert.Equal(SyntaxKind.IntegerLiteralToken, integer.Kind);
            Assert.Equal(12, integer.Value);
            // FullWidth 5 is the two leading spaces, '12' and the one trailing space; Width 2 is
            // '12' alone.
            Assert.Equal(5, integer.FullWidth);
            Assert.Equal(2, integer.Width);
            var number = lexer.Lex();
            Assert.Equal(3.25, number.Value);
            // The trailing trivia of 3.25 is the single line-break token, so nothing from the next
            // line is attached to it.
            Assert.Equal(SyntaxKind.EndOfLineTrivia, Assert.IsType<Token>(number.GetTrailingTrivia()).Kind);
            var text = lexer.Lex();
            // Text keeps the quotes and the escape as written, while Value is the decoded string.
            Assert.Equal("\"a\\\"b\"", text.Text);
            Assert.Equal("a\"b", text.Value);
            // 'null' lexes as a keyword, and 'x_1' as one identifier that takes an underscore and
            // a digit.
            Assert.Equal(SyntaxKind.NullKeyword, lexer.Lex().Kind);
            Assert.Equal(SyntaxKind.IdentifierToken, lexer.Lex().Kind);
            Assert.Equal(SyntaxKind.EndOfFileToken, lexer.Lex().Kind);
        }

        [Theory]
        [InlineData("a ==\n  #", "(2,3) error: Unexpected character '#'")]
        [InlineData("a = 1", "(1,3) error: The operator '=' is reserved")]
        [InlineData("a &\n& b", "(1,3) error: The operator '&' is reserved")]
        [InlineData("1.x", "(1,3) error: Unexpected character 'x'; '1.' is not a valid number format (expected another digit)")]
        [InlineData("x ==\r\n 1.", "(2,4) error: Unexpected end of input; '1.' is not a valid number format (expected another digit)")]
        [InlineData("99999999999", "(1,1) error: '99999999999' is not a valid integer value")]
        [InlineData("s == \"a\\qb\"", "(1,8) error: Invalid escape sequence")]
        [InlineData("s == \"ab\ncd\"", "(1,9) error: Newline in string literal")]
        [InlineData("s ==\n \"ab", "(2,5) error: Unexpected end of input in string literal")]
        public void Lexer_ProblemsBecomeParserErrorsAtTheirPlace(string expression, string message)
        {
            // Lexer problems reach the caller as ParserException.
            Assert.Equal(message, Assert.Throws<ParserException>(() => Evaluate(expression)).Message);
        }

        [Fact]
        public void Lexer_DoubleOutOfRangeIsAParseError()
        {
            // A 1 followed by 400 zeros is beyond the range of double, so conversion fails and the
            // message quotes the whole literal.
            var digits = "1" + new string('0', 400) + ".5";

            Assert.Equal($"(1,1) error: '{digits}' is not a valid double value", ErrorOf(digits));
        }

        [Theory]
        [InlineData("(a\n || b", "(2,6) error: Unexpected end of input. Expected ')'.")]
        [InlineData("(a b)", "(1,4) error: Invalid token 'b'. Expected ')'.")]
        [InlineData("a[\"k\" == 1", "(1,7) error: Invalid token '=='. Expected ']'.")]
        [InlineData("a[1]", "(1,3) error: Invalid token '1'. Expected a string literal.")]
        [InlineData("a.\n", "(2,1) error: Unexpected end of input. Expected an identifier.")]
        [InlineData("a.1", "(1,3) error: Invalid token '1'. Expected an identifier. ")]
        [InlineData("a ==", "(1,5) error: Unexpected end of input. Expected a property, literal value or subexpression.")]
        [InlineData("a == ]", "(1,6) error: Invalid token ']'. Expected a property, literal value or subexpression.")]
        [InlineData("a\n  b", "(2,3) error: The expression should end here but it does not.")]
        public void Parser_ErrorsPointAtTheOffendingToken(string expression, string message)
        {
            Assert.Equal(message, Assert.Throws<ParserException>(() => Evaluate(expression)).Message);
        }

        /// <summary>
        /// Lookup errors point at the missing identifier or key, for example 'nope' at column 6
        /// after "part." and the string literal at column 17. Type errors point at the operator:
        /// '.' at column 6 in "count.x", '&lt;' at (2,7), '-' at (1,12). A non-boolean final result
        /// has no position.
        /// </summary>
        [Theory]
        [InlineData("count == 3 &&\n  nope", "(2,3) error: Cannot find property 'nope'.")]
        [InlineData("part.nope", "(1,6) error: Cannot find property 'nope'.")]
        [InlineData("part.attributes[\"K9\"] == 1", "(1,17) error: Cannot find key 'K9'.")]
        [InlineData("count.x", "(1,6) error: The operator '.' cannot be applied to a value of type Integer.")]
        [InlineData("name[\"k\"]", "(1,5) error: The operator '[]' cannot be applied to a value of type String.")]
        [InlineData("value > 1 &&\n name < 1", "(2,7) error: The operator '<' cannot be applied to values of type String and Integer.")]
        [InlineData("checked && -name", "(1,12) error: The operator '-' cannot be applied to a value of type String.")]
        [InlineData("!count", "(1,1) error: The operator '!' cannot be applied to a value of type Integer.")]
        [InlineData("count + 1", "error: Expression does not evaluate to a boolean value. Value was of type Integer.")]
        [InlineData("nothing", "error: Expression does not evaluate to a boolean value. Value was of type Null.")]
        public void Evaluate_ErrorsPointAtTheOffendingToken(string expression, string message)
        {
            Assert.Equal(message, Assert.Throws<EvaluationException>(() => Evaluate(expression)).Message);
        }

        [Fact]
        public void Evaluate_ShortCircuitSkipsTheRightSide()
        {
            // The missing property on the right is never looked up.
            Assert.False(Evaluate("false && nope"));
            Assert.True(Evaluate("true || nope.x[\"y\"]"));
            Assert.Equal("(2,15) error: The operator '.' cannot be applied to a value of type Integer.", ErrorOf("false && (nope\n  .x) || count.y"));
        }
    }
}
