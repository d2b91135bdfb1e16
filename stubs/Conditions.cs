// Stand-in for the outside notification filter conditions (NotificationService.NotificationFilter.Conditions).
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AlarmService;
using NotificationService.NotificationFilter.Operations;

namespace NotificationService.NotificationFilter.Conditions
{
    public abstract class CompositeCondition : NotificationCondition
    {
        private readonly NotificationCondition[] _Children;

        protected CompositeCondition(NotificationCondition[] children)
        {
            _Children = children ?? throw new ArgumentNullException(nameof(children));
        }

        public int ChildCount => _Children.Length;

        public NotificationCondition GetChild(int index)
        {
            return _Children[index];
        }
    }

    public sealed class AndCondition : CompositeCondition
    {
        public AndCondition(params NotificationCondition[] children) : base(children) { }

        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class OrCondition : CompositeCondition
    {
        public OrCondition(params NotificationCondition[] children) : base(children) { }

        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class NotCondition : CompositeCondition
    {
        public NotCondition(NotificationCondition child) : base(new[] { child }) { }

        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class StaticCondition : NotificationCondition
    {
        public StaticCondition(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    /// <summary>
    /// Tests one notification property: one compare value, or several for the list operator In.
    /// </summary>
    public abstract class PropertyCondition<TOperation, TValue> : NotificationCondition
    {
        protected PropertyCondition(TOperation operation, TValue value)
        {
            Operation = operation;
            CompareValues = ImmutableList.Create(value);
        }

        protected PropertyCondition(TOperation inOperation, IEnumerable<TValue> values)
        {
            Operation = inOperation;
            CompareValues = values.ToImmutableList();
        }

        public TOperation Operation { get; }

        public IReadOnlyList<TValue> CompareValues { get; }
    }

    /// <summary>
    /// A string condition; for Matches ('like') the pattern is also given as a regular expression:
    /// '%' stands for any run of characters, '_' for one character, the rest is literal.
    /// </summary>
    public abstract class StringCondition : PropertyCondition<StringComparisonOperation, string>
    {
        protected StringCondition(StringComparisonOperation operation, string value) : base(operation, value)
        {
            if (operation == StringComparisonOperation.Matches && value != null)
            {
                var pattern = new StringBuilder("^");
                foreach (var character in value)
                {
                    pattern.Append(character == '%' ? ".*" : character == '_' ? "." : Regex.Escape(character.ToString()));
                }

                CompareRegex = new Regex(pattern.Append(@"\z").ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
        }

        protected StringCondition(IEnumerable<string> values) : base(StringComparisonOperation.In, values) { }

        public Regex CompareRegex { get; }
    }

    public sealed class UuidCondition : PropertyCondition<EqualityOperation, Guid>
    {
        public UuidCondition(EqualityOperation operation, Guid value) : base(operation, value) { }
        public UuidCondition(IEnumerable<Guid> values) : base(EqualityOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class RuleCondition : PropertyCondition<EqualityOperation, Guid?>
    {
        public RuleCondition(EqualityOperation operation, Guid? value) : base(operation, value) { }
        public RuleCondition(IEnumerable<Guid?> values) : base(EqualityOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class ReadStateCondition : PropertyCondition<ComparisonOperation, ReadState>
    {
        public ReadStateCondition(ComparisonOperation operation, ReadState value) : base(operation, value) { }
        public ReadStateCondition(IEnumerable<ReadState> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class MarkStateCondition : PropertyCondition<ComparisonOperation, MarkState>
    {
        public MarkStateCondition(ComparisonOperation operation, MarkState value) : base(operation, value) { }
        public MarkStateCondition(IEnumerable<MarkState> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class ChangeStateCondition : PropertyCondition<ComparisonOperation, ChangeState>
    {
        public ChangeStateCondition(ComparisonOperation operation, ChangeState value) : base(operation, value) { }
        public ChangeStateCondition(IEnumerable<ChangeState> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class PriorityCondition : PropertyCondition<ComparisonOperation, Priority>
    {
        public PriorityCondition(ComparisonOperation operation, Priority value) : base(operation, value) { }
        public PriorityCondition(IEnumerable<Priority> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class CreatedCondition : PropertyCondition<ComparisonOperation, DateTimeOffset>
    {
        public CreatedCondition(ComparisonOperation operation, DateTimeOffset value) : base(operation, value) { }
        public CreatedCondition(IEnumerable<DateTimeOffset> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class SyncTimestampCondition : PropertyCondition<ComparisonOperation, DateTimeOffset>
    {
        public SyncTimestampCondition(ComparisonOperation operation, DateTimeOffset value) : base(operation, value) { }
        public SyncTimestampCondition(IEnumerable<DateTimeOffset> values) : base(ComparisonOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class TypeCondition : StringCondition
    {
        public TypeCondition(StringComparisonOperation operation, string value) : base(operation, value) { }
        public TypeCondition(IEnumerable<string> values) : base(values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class SubjectCondition : StringCondition
    {
        public SubjectCondition(StringComparisonOperation operation, string value) : base(operation, value) { }
        public SubjectCondition(IEnumerable<string> values) : base(values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class MessageCondition : StringCondition
    {
        public MessageCondition(StringComparisonOperation operation, string value) : base(operation, value) { }
        public MessageCondition(IEnumerable<string> values) : base(values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class SourceCondition : StringCondition
    {
        public SourceCondition(StringComparisonOperation operation, string value) : base(operation, value) { }
        public SourceCondition(IEnumerable<string> values) : base(values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class PartsCondition : PropertyCondition<AnyEqualityOperation, Guid>
    {
        public PartsCondition(AnyEqualityOperation operation, Guid value) : base(operation, value) { }
        public PartsCondition(IEnumerable<Guid> values) : base(AnyEqualityOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class CharacteristicsCondition : PropertyCondition<AnyEqualityOperation, Guid>
    {
        public CharacteristicsCondition(AnyEqualityOperation operation, Guid value) : base(operation, value) { }
        public CharacteristicsCondition(IEnumerable<Guid> values) : base(AnyEqualityOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }

    public sealed class MeasurementsCondition : PropertyCondition<AnyEqualityOperation, Guid>
    {
        public MeasurementsCondition(AnyEqualityOperation operation, Guid value) : base(operation, value) { }
        public MeasurementsCondition(IEnumerable<Guid> values) : base(AnyEqualityOperation.In, values) { }
        public override T Accept<T>(IConditionVisitor<T> visitor) => visitor.Visit(this);
    }
}
