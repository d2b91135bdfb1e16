/*
 * Tests Notification.Satisfies and NotificationCondition.IsSatisfiedBy against two fixed
 * notifications. _High is the default sample, and _Low differs in priority, subject, creation
 * time, rule and parts. The conditions cover ordered comparison and membership lists, ordinal
 * string comparison, anchored LIKE-style patterns where '%' matches any run and '_' exactly one
 * character, nullable equality on the rule id, matching on any shared uuid, and And/Or/Not
 * composition.
 */
using System;
using System.Collections.Immutable;
using AlarmService;
using NotificationService.NotificationFilter;
using NotificationService.NotificationFilter.Conditions;
using NotificationService.NotificationFilter.Operations;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;

namespace Domain.Immutable.Core.Tests.Notifications
{
    public class FilteringTests
    {
        private static readonly Guid PartA = new Guid("22222222-2222-2222-2222-222222222222");
        private static readonly Guid PartB = new Guid("33333333-3333-3333-3333-333333333333");
        /// <summary>
        /// Set as the rule only on _Low; _High keeps no rule id.
        /// </summary>
        private static readonly Guid Rule = new Guid("44444444-4444-4444-4444-444444444444");

        private readonly Notification _High = NotificationTests.Sample();
        private readonly Notification _Low = NotificationTests.Sample(b =>
        {
            b.Priority = Priority.Low;
            b.Subject = "Pressure low";
            b.Created = new DateTimeOffset(2024, 4, 1, 0, 0, 0, TimeSpan.Zero);
            b.AlarmRuleUuid = Rule;
            b.PartUuids = ImmutableList.Create(PartB);
        });

        [Fact]
        public void Satisfies_EvaluatesAConditionTree()
        {
            // _High passes because High >= Normal and "Temperature high" does not match
            // "Pressure%". _Low already fails the priority test with Low.
            var condition = NotificationCondition.And(
                new PriorityCondition(ComparisonOperation.GreaterEqual, Priority.Normal),
                NotificationCondition.Not(new SubjectCondition(StringComparisonOperation.Matches, "Pressure%")));

            Assert.True(_High.Satisfies(condition));
            Assert.False(_Low.Satisfies(condition));
            Assert.True(condition.IsSatisfiedBy(_High));
        }

        [Fact]
        public void ComparisonConditions_OrderAndListMembership()
        {
            // Priorities are ordered, with High above Normal.
            Assert.True(_High.Satisfies(new PriorityCondition(ComparisonOperation.Greater, Priority.Normal)));
            Assert.False(_High.Satisfies(new PriorityCondition(ComparisonOperation.Less, Priority.High)));
            Assert.True(_High.Satisfies(new PriorityCondition(ComparisonOperation.NotEqual, Priority.Low)));
            // The array form matches when the priority is any of the listed values.
            Assert.True(_Low.Satisfies(new PriorityCondition(new[] { Priority.Low, Priority.Critical })));
            Assert.False(_High.Satisfies(new PriorityCondition(new[] { Priority.Low, Priority.Critical })));

            // Created is 08:00 UTC; the same instant in another offset is equal.
            var sameInstant = new DateTimeOffset(2024, 5, 1, 8, 0, 0, TimeSpan.Zero);
            Assert.True(_High.Satisfies(new CreatedCondition(ComparisonOperation.Equal, sameInstant)));
            Assert.True(_High.Satisfies(new CreatedCondition(ComparisonOperation.LessEqual, sameInstant)));
            // _Low was created before that instant, so GreaterEqual fails.
            Assert.False(_Low.Satisfies(new CreatedCondition(ComparisonOperation.GreaterEqual, sameInstant)));
        }

        [Fact]
        public void StringConditions_AreOrdinalAndLikeIsAnchored()
        {
            Assert.True(_High.Satisfies(new SubjectCondition(StringComparisonOperation.Equal, "Temperature high")));
            // Equal is case-sensitive.
            Assert.False(_High.Satisfies(new SubjectCondition(StringComparisonOperation.Equal, "temperature high")));
            // 'Line__' needs exactly two characters after "Line" and matches "Line_1". 'Line_'
            // needs one and fails, so a pattern must cover the whole string.
            Assert.True(_High.Satisfies(new SourceCondition(StringComparisonOperation.Matches, "Line__")));
            Assert.False(_High.Satisfies(new SourceCondition(StringComparisonOperation.Matches, "Line_")));
            Assert.True(_High.Satisfies(new MessageCondition(StringComparisonOperation.Matches, "%12%")));
            // As a regular expression "Bore.*" would match the message, so patterns are not
            // regular expressions.
            Assert.False(_High.Satisfies(new MessageCondition(StringComparisonOperation.Matches, "Bore.*")));
            // "limit" differs from "Limit" in case, and a null pattern matches nothing.
            Assert.False(_High.Satisfies(new TypeCondition(StringComparisonOperation.Matches, "limit")));
            Assert.False(_High.Satisfies(new TypeCondition(StringComparisonOperation.Matches, null)));
            Assert.True(_High.Satisfies(new TypeCondition(new[] { "Other", "Limit" })));
            // "Limit" sorts before "M" ordinally.
            Assert.True(_High.Satisfies(new TypeCondition(StringComparisonOperation.Less, "M")));
        }

        [Fact]
        public void EqualityConditions_HandleMissingRule()
        {
            // _High has no rule id, so Equal null holds. _Low has Rule, so NotEqual null holds,
            // and a list with null and Rule matches either notification.
            Assert.True(_High.Satisfies(new RuleCondition(EqualityOperation.Equal, null)));
            Assert.False(_Low.Satisfies(new RuleCondition(EqualityOperation.Equal, null)));
            Assert.True(_Low.Satisfies(new RuleCondition(EqualityOperation.NotEqual, null)));
            Assert.True(_Low.Satisfies(new RuleCondition(new Guid?[] { null, Rule })));
            Assert.True(_High.Satisfies(new UuidCondition(EqualityOperation.Equal, _High.Uuid)));
        }

        [Fact]
        public void AnyEqualityConditions_MatchWhenAnyUuidIsShared()
        {
            // PartA is the sample's default part id; _Low has only PartB.
            Assert.True(_High.Satisfies(new PartsCondition(AnyEqualityOperation.Equal, PartA)));
            Assert.False(_Low.Satisfies(new PartsCondition(AnyEqualityOperation.Equal, PartA)));
            Assert.True(_Low.Satisfies(new PartsCondition(new[] { PartA, PartB })));
            // _High shares no characteristic or measurement id with PartA.
            Assert.False(_High.Satisfies(new CharacteristicsCondition(AnyEqualityOperation.Equal, PartA)));
            Assert.False(_High.Satisfies(new MeasurementsCondition(new[] { PartA })));
        }

        [Fact]
        public void LogicConditions_CombineChildren()
        {
            Assert.True(_Low.Satisfies(NotificationCondition.Or(NotificationCondition.False, NotificationCondition.True)));
            Assert.False(_Low.Satisfies(NotificationCondition.And(NotificationCondition.True, NotificationCondition.False)));
            // An empty And is true and an empty Or is false, the neutral values of each operation.
            Assert.True(_Low.Satisfies(new AndCondition()));
            Assert.False(_Low.Satisfies(new OrCondition()));
            Assert.Throws<ArgumentNullException>(() => _Low.Satisfies(null));
            Assert.Throws<ArgumentNullException>(() => NotificationCondition.True.IsSatisfiedBy(null));
        }
    }
}
