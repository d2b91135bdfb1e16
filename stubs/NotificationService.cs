// Stand-in for the outside notification service API (global namespaces NotificationService and AlarmService):
// the enums, facts, condition tree, visitor and operations that the library names.
using System;

namespace AlarmService
{
    public enum Priority
    {
        Low,
        Normal,
        High,
        Critical
    }
}

namespace NotificationService
{
    public enum ReadState
    {
        Unread,
        Read
    }

    public enum MarkState
    {
        Unmarked,
        Marked
    }

    public enum ChangeState
    {
        Unchanged,
        Changed
    }

    public enum NotificationPropertyDataType
    {
        String,
        Integer,
        Float,
        DateTime,
        Boolean
    }

    public static class NotificationFacts
    {
        /// <summary>
        /// Timestamps are stored to the millisecond.
        /// </summary>
        public static readonly TimeSpan DateTimePrecision = TimeSpan.FromMilliseconds(1);
    }
}

namespace NotificationService.NotificationFilter.Operations
{
    public enum ComparisonOperation
    {
        Equal,
        NotEqual,
        Greater,
        GreaterEqual,
        Less,
        LessEqual,
        In
    }

    public enum StringComparisonOperation
    {
        Equal,
        NotEqual,
        Greater,
        GreaterEqual,
        Less,
        LessEqual,
        Matches,
        In
    }

    public enum EqualityOperation
    {
        Equal,
        NotEqual,
        In
    }

    public enum AnyEqualityOperation
    {
        Equal,
        In
    }
}

namespace NotificationService.NotificationFilter
{
    using Conditions;

    /// <summary>
    /// A node of a notification filter; visitors decide what it means.
    /// </summary>
    public abstract class NotificationCondition
    {
        public static NotificationCondition True { get; } = new StaticCondition(true);

        public static NotificationCondition False { get; } = new StaticCondition(false);

        public static NotificationCondition Not(NotificationCondition condition)
        {
            return new NotCondition(condition);
        }

        public static NotificationCondition And(NotificationCondition left, NotificationCondition right)
        {
            return new AndCondition(left, right);
        }

        public static NotificationCondition Or(NotificationCondition left, NotificationCondition right)
        {
            return new OrCondition(left, right);
        }

        public abstract T Accept<T>(IConditionVisitor<T> visitor);
    }

    public interface IConditionVisitor<out T>
    {
        T Visit(AndCondition andCondition);
        T Visit(OrCondition orCondition);
        T Visit(NotCondition notCondition);
        T Visit(StaticCondition staticCondition);
        T Visit(UuidCondition uuidCondition);
        T Visit(ReadStateCondition readStateCondition);
        T Visit(MarkStateCondition markStateCondition);
        T Visit(ChangeStateCondition changeStateCondition);
        T Visit(RuleCondition ruleCondition);
        T Visit(TypeCondition typeCondition);
        T Visit(SubjectCondition subjectCondition);
        T Visit(MessageCondition messageCondition);
        T Visit(SourceCondition sourceCondition);
        T Visit(PriorityCondition priorityCondition);
        T Visit(CreatedCondition createdCondition);
        T Visit(SyncTimestampCondition syncTimestampCondition);
        T Visit(PartsCondition partsCondition);
        T Visit(CharacteristicsCondition characteristicsCondition);
        T Visit(MeasurementsCondition measurementsCondition);
    }

    /// <summary>
    /// The properties a filter can test.
    /// </summary>
    public enum FilterProperty
    {
        Uuid,
        ReadState,
        MarkState,
        ChangeState,
        Rule,
        Type,
        Subject,
        Message,
        Source,
        Priority,
        Created,
        SyncTimestamp,
        Parts,
        Characteristics,
        Measurements
    }
}
