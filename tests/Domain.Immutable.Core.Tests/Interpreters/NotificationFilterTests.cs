/*
 * Tests the notification filter language end to end. Lexer and Parser turn text into a syntax
 * tree, DefaultConditionConverter turns it into a NotificationCondition, and
 * Notification.Satisfies evaluates it. Three fixed notifications, N1 to N3, differ in every
 * filterable property, so each filter picks a distinct subset. Error tests check the exact message
 * and the one-based (line,column) of the failing token, separately for parser and converter
 * errors.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using AlarmService;
using NotificationService;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Parsers;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;

namespace Domain.Immutable.Core.Tests.Interpreters
{
    public class NotificationFilterTests
    {
        /// <summary>
        /// Fixed uuids spliced into both the filter texts and the notifications so the two agree.
        /// </summary>
        private const string U1 = "10000000-0000-0000-0000-000000000001";
        private const string U2 = "10000000-0000-0000-0000-000000000002";
        private const string R1 = "20000000-0000-0000-0000-000000000001";
        private const string P1 = "30000000-0000-0000-0000-000000000001";
        private const string P2 = "30000000-0000-0000-0000-000000000002";
        private const string P3 = "30000000-0000-0000-0000-000000000003";
        private const string C1 = "40000000-0000-0000-0000-000000000001";
        private const string M2 = "50000000-0000-0000-0000-000000000002";

        /// <summary>
        /// N1 was created at 10:00+02:00, which is 08:00Z, with priority high, rule R1, parts P1
        /// and P2 and characteristic C1. N2 has no rule, priority low, is read, marked and changed,
        /// and has part P3 and measurement M2. N3 has rule R1, priority critical, is marked, has
        /// part P2 and an empty message, and a random uuid.
        /// </summary>
        private static readonly (string Name, Notification Notification)[] Notifications =
        {
            ("N1", new NotificationBuilder
            {
                Uuid = new Guid(U1), Created = DateTimeOffset.Parse("2024-05-01T10:00:00+02:00"), SyncTimestamp = DateTimeOffset.Parse("2024-05-02T00:00:00Z"),
                AlarmRuleUuid = new Guid(R1), Type = "Limit", Subject = "Temperature high", Message = "Bore 12", Source = "Line_1", Priority = Priority.High,
                PartUuids = ImmutableList.Create(new Guid(P1), new Guid(P2)), CharacteristicUuids = ImmutableList.Create(new Guid(C1))
            }.ToNotification()),
            ("N2", new NotificationBuilder
            {
                Uuid = new Guid(U2), Created = DateTimeOffset.Parse("2024-04-01T00:00:00Z"), SyncTimestamp = DateTimeOffset.Parse("2024-04-02T00:00:00Z"),
                Type = "Trend", Subject = "Pressure low", Message = "Drill 3", Source = "Line_2", Priority = Priority.Low,
                ReadState = ReadState.Read, MarkState = MarkState.Marked, ChangeState = ChangeState.Changed,
                PartUuids = ImmutableList.Create(new Guid(P3)), MeasurementUuids = ImmutableList.Create(new Guid(M2))
            }.ToNotification()),
            ("N3", new NotificationBuilder
            {
                Uuid = Guid.NewGuid(), Created = DateTimeOffset.Parse("2024-06-01T00:00:00Z"), SyncTimestamp = DateTimeOffset.Parse("2024-06-01T00:00:00Z"),
                AlarmRuleUuid = new Guid(R1), Type = "Limit", Subject = "Temp warning", Message = "", Source = "Cell_A", Priority = Priority.Critical,
                MarkState = MarkState.Marked, PartUuids = ImmutableList.Create(new Guid(P2))
            }.ToNotification())
        };

        /// <summary>
        /// Converts with default or given settings and returns the names of the matching
        /// notifications in array order, comma-joined. The result is an empty string when none
        /// match.
        /// </summary>
        private static string Matching(string filter, ConverterSettings settings = null)
        {
            var condition = (settings == null ? new DefaultConditionConverter() : new DefaultConditionConverter(settings)).Convert(filter);
            return string.Join(",", Notifications.Where(entry => entry.Notification.Satisfies(condition)).Select(entry => entry.Name));
        }

        [Fact]
        public void Convert_FilterTextSelectsNotifications()
        {
            IConditionConverter converter = new DefaultConditionConverter();
            // Priority ge high keeps N1 (high) and N3 (critical). Both are unread, and both
            // subjects, "Temperature high" and "Temp warning", match Temp%. The result is N1,N3.
            // The newline acts only as whitespace.
            var condition = converter.Convert("priority ge 'high' and not (readstate eq 'read') and\n(subject like 'Temp%' or parts any in ('" + P3 + "', '" + P1 + "'))");

            Assert.Equal(new[] { "N1", "N3" }, Notifications.Where(entry => entry.Notification.Satisfies(condition)).Select(entry => entry.Name));

            // Convert also accepts an already parsed tree. N2's "Line_2" matches "Line__" because
            // each _ stands for one character.
            var tree = new Parser(new Lexer("source like 'Line__'")).ParseFullExpression();
            Assert.True(Notifications[1].Notification.Satisfies(converter.Convert(tree)));
        }

        /// <summary>
        /// Property names and enum values are case-insensitive ("ReadState eq 'READ'"). "rule eq
        /// null" picks N2, which has no rule. Dates compare as instants: N1's 10:00+02:00 is
        /// 08:00Z, so it is after 07:00Z and also le its own time. The cutoff
        /// 2024-04-03T00:00+01:00 is 2024-04-02T23:00Z, so only N2 is before it. "source gt 'D'"
        /// drops N3, whose source is "Cell_A".
        /// </summary>
        [Theory]
        [InlineData("", "N1,N2,N3")]
        [InlineData("uuid eq '" + U1 + "'", "N1")]
        [InlineData("uuid in ('" + U1 + "', '" + U2 + "')", "N1,N2")]
        [InlineData("ReadState eq 'READ'", "N2")]
        [InlineData("markstate neq 'marked'", "N1")]
        [InlineData("changestate in ('changed')", "N2")]
        [InlineData("rule eq null", "N2")]
        [InlineData("rule neq '" + R1 + "'", "N2")]
        [InlineData("rule in (null, '" + R1 + "')", "N1,N2,N3")]
        [InlineData("type eq 'Limit'", "N1,N3")]
        [InlineData("subject like 'Temp%'", "N1,N3")]
        [InlineData("message in ('Drill 3', '')", "N2,N3")]
        [InlineData("source like 'Line__'", "N1,N2")]
        [InlineData("source gt 'D'", "N1,N2")]
        [InlineData("priority lt 'normal'", "N2")]
        [InlineData("created gt '2024-05-01T07:00:00Z'", "N1,N3")]
        [InlineData("created le '2024-05-01T10:00:00+02:00'", "N1,N2")]
        [InlineData("synctimestamp lt '2024-04-03T00:00:00+01:00'", "N2")]
        [InlineData("parts any eq '" + P2 + "'", "N1,N3")]
        [InlineData("parts any in ()", "")]
        [InlineData("characteristics any eq '" + C1 + "'", "N1")]
        [InlineData("measurements any in ('" + M2 + "')", "N2")]
        [InlineData("true", "N1,N2,N3")]
        [InlineData("not true", "")]
        [InlineData("priority eq 'low' or true and false", "N2")]
        [InlineData("(priority eq 'low' or true) and not false", "N1,N2,N3")]
        public void Convert_EachPropertyAndOperatorFilters(string filter, string expected)
        {
            // "priority eq 'low' or true and false" gives only N2 because and binds tighter than
            // or; the parentheses in the next case change that. An empty "in ()" list matches
            // nothing.
            Assert.Equal(expected, Matching(filter));
        }

        [Theory]
        [InlineData("color eq 'red'", "(1,1) error: Invalid property: 'color'.")]
        [InlineData("true and\n  uuid gt '" + U1 + "'", "(2,8) error: Property 'Uuid' does not support operator 'gt'.")]
        [InlineData("priority like 'h%'", "(1,10) error: Property 'Priority' does not support operator 'like'.")]
        [InlineData("parts eq '" + P1 + "'", "(1,7) error: Property 'Parts' can have multiple values and requires a qualifier. E.g. Parts any eq ...")]
        [InlineData("parts any neq '" + P1 + "'", "(1,11) error: Property 'Parts' does not support operator 'neq'.")]
        [InlineData("subject any eq 'x'", "(1,9) error: Property 'subject' does not support qualifier 'any'.")]
        [InlineData("subject eq ('a')", "(1,12) error: Operator 'Equal' does not support value lists.")]
        [InlineData("parts any in '" + P1 + "'", "(1,14) error: Operator 'In' requires a list of values.")]
        [InlineData("readstate eq null", "(1,14) error: Property 'ReadState' cannot be null.")]
        [InlineData("parts any in ('" + P1 + "',\n null)", "(2,2) error: Property 'Parts' cannot be null.")]
        [InlineData("uuid eq 'x'", "(1,9) error: Value 'x' is not a valid uuid. Example value: 'b2a921b4-1457-4652-9c77-6f2f1f96028c'")]
        [InlineData("rule eq 'x'", "(1,9) error: Value 'x' is not a valid uuid. Example value: 'b2a921b4-1457-4652-9c77-6f2f1f96028c'")]
        [InlineData("markstate eq 'yes'", "(1,14) error: Value 'yes' is not a valid mark state. Valid values: 'marked', 'unmarked'")]
        [InlineData("readstate eq 'no'", "(1,14) error: Value 'no' is not a valid read state. Valid values: 'read', 'unread'")]
        [InlineData("changestate eq 'x'", "(1,16) error: Value 'x' is not a valid change state. Valid values: 'changed', 'unchanged'")]
        [InlineData("priority eq 'urgent'", "(1,13) error: Value 'urgent' is not a valid priority. Valid values: 'low', 'normal', 'high', 'critical'")]
        [InlineData("created in ('2024-01-01Z', 'yesterday')", "(1,28) error: Value 'yesterday' is not a valid date and time. Example value: '2008-06-12T18:45:15.0000000+07:00'")]
        public void Convert_ErrorsPointAtTheOffendingToken(string filter, string message)
        {
            // ConversionException is raised inside Convert in Matching, before any notification is
            // evaluated.
            Assert.Equal(message, Assert.Throws<ConversionException>(() => Matching(filter)).Message);
        }

        [Fact]
        public void Convert_DateSettingsAreEnforced()
        {
            // Dates must now carry an offset and must not fall before 2000-01-01Z.
            var settings = new ConverterSettings { EnforceTimezoneSpecifier = true, MinValue = DateTimeOffset.Parse("2000-01-01T00:00:00Z") };

            // 1999-12-31T23:00-02:00 is 2000-01-01T01:00Z, which lies within range. Without the
            // settings, the offset-less '2000-01-01' on the next line is accepted too.
            Assert.Equal("N1,N2,N3", Matching("created ge '1999-12-31T23:00:00-02:00'", settings));
            Assert.Equal("N1,N2,N3", Matching("created gt '2000-01-01'"));
            Assert.Equal("(1,12) error: Value '2024-05-01T10:00:00' is missing a timezone specifier. Example values: '2008-06-12T18:45:15.0000000+07:00', '2008-06-12T18:45:15.0000000Z'",
                Assert.Throws<ConversionException>(() => Matching("created gt '2024-05-01T10:00:00'", settings)).Message);
            // 23:00Z on 1999-12-31 is one hour before MinValue. The message shows the upper bound
            // as the largest DateTimeOffset value.
            Assert.Equal("(1,18) error: Value '1999-12-31T23:00:00Z' is not within the valid range from '2000-01-01T00:00:00.0000000+00:00' to '9999-12-31T23:59:59.9999999+00:00'.",
                Assert.Throws<ConversionException>(() => Matching("synctimestamp gt '1999-12-31T23:00:00Z'", settings)).Message);
        }

        /// <summary>
        /// End-of-input errors point one past the last character: "readstate any" has 13
        /// characters, giving column 14, and a trailing newline gives (2,1). An unterminated string
        /// is reported at its end, (2,7), not at its opening quote. Token texts are quoted with
        /// their own quotes kept, as in ''read''.
        /// </summary>
        [Theory]
        [InlineData("readstate\n 'read'", "(2,2) error: Invalid token ''read''. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'.")]
        [InlineData("readstate any", "(1,14) error: Unexpected end of input. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'.")]
        [InlineData("readstate eq", "(1,13) error: Unexpected end of input. Expected a literal value or null.")]
        [InlineData("readstate eq true", "(1,14) error: Invalid token 'true'. Expected a literal value or null.")]
        [InlineData("(readstate eq 'read'\n", "(2,1) error: Unexpected end of input. Expected ')'.")]
        [InlineData("(true false)", "(1,7) error: Invalid token 'false'. Expected ')'.")]
        [InlineData("parts any in ('a',)", "(1,19) error: Invalid token ')'. Expected a literal value or null.")]
        [InlineData("parts any in ('a' 'b')", "(1,19) error: Invalid token ''b''. Expected ',' or ')'.")]
        [InlineData("parts any in ('a'", "(1,18) error: Unexpected end of input. Expected ',' or ')'.")]
        [InlineData("parts any in (and", "(1,15) error: Invalid token 'and'. Expected a literal value or ')'.")]
        [InlineData("subject eq\n  'abc", "(2,7) error: Unexpected end of input in string literal")]
        [InlineData("subject eq 'a' &", "(1,16) error: Unexpected character '&'")]
        [InlineData("true\n false", "(2,2) error: The expression should end here but it does not.")]
        [InlineData("not", "(1,4) error: Unexpected end of input. Expected '(', 'true', 'false' or an identifier.")]
        [InlineData("true or and", "(1,9) error: Invalid token 'and'. Expected '(', 'true', 'false' or an identifier.")]
        public void Parse_ErrorsPointAtTheOffendingToken(string filter, string message)
        {
            // ParserException is thrown while parsing, before conversion starts.
            Assert.Equal(message, Assert.Throws<ParserException>(() => Matching(filter)).Message);
        }

        [Fact]
        public void Syntax_RefusesWrongKindsAndOrder()
        {
            // The lexer yields one token per call: a string literal, a comma, then the eq keyword.
            var lexer = new Lexer("'a' , eq");
            var value = lexer.Lex();
            var comma = lexer.Lex();
            var equal = lexer.Lex();
            // The list builder enforces the order value, separator, value and so on. It cannot
            // start with a separator, take two values in a row, or end on a separator, and it
            // rejects non-literal tokens with an ArgumentException naming the token kind.
            var builder = new SeparatedValueLiteralListBuilder();

            Assert.Equal("A value literal token was expected. Another separator can only be added after a value literal token.", Assert.Throws<InvalidOperationException>(() => builder.AddSeparator(comma)).Message);
            builder.AddValueLiteral(value);
            Assert.Equal("A separator token was expected. Another value can only be added after a separator token.", Assert.Throws<InvalidOperationException>(() => builder.AddValueLiteral(value)).Message);
            builder.AddSeparator(comma);
            Assert.Equal("A value list cannot end on a separator token. Another value literal token must be added.", Assert.Throws<InvalidOperationException>(() => builder.ToSeparatedValueLiteralList()).Message);
            Assert.StartsWith("This method can only be used to add literal value tokens - EqualKeyword", Assert.Throws<ArgumentException>(() => builder.AddValueLiteral(equal)).Message);
            // The factories check the operator token's kind first, so the wrong kind throws even
            // though the operands are null.
            Assert.StartsWith("This method can only be used to create binary logic expressions - EqualKeyword", Assert.Throws<ArgumentException>(() => BinaryLogicExpression.Create(null, equal, null)).Message);
            Assert.StartsWith("This method can only be used to create binary comparison expressions - CommaToken", Assert.Throws<ArgumentException>(() => ComparisonExpression.Create(new Lexer("x").Lex(), null, comma, null)).Message);
        }
    }
}
