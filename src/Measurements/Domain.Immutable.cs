namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using AttributeFilter;
	using Exceptions;

	/// <summary>
	/// Stands in where a measurement store is required but none is available. Single reads throw,
	/// because there is no measurement to return, while bulk reads answer with an empty sequence.
	/// </summary>
	public class EmptyMeasurementRepository : IMeasurementRepository
	{
		/// <summary>
		/// No resources are held, so there is nothing to release. Derived classes can override this
		/// to release their own.
		/// </summary>
		protected virtual void Dispose(bool disposing) { }

		public void Dispose()
		{
			this.Dispose(true);
			// Keeps a derived class that adds a finalizer from running it twice after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The exception is thrown directly from the call rather than returned in a faulted Task.
		/// Callers see it before any await, so a try around only the await will not catch it.
		/// </summary>
		public Task<Measurement> GetMeasurementAsync(Guid measurementUuid, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The requested uuid is passed into the exception so a handler can tell which
			// measurement failed.
			throw new MeasurementReadException("Unable to read measurements with this empty repository.", new[] { measurementUuid });
		}

		public Task<Measurement> GetMeasurementAsync(Guid measurementUuid, IEnumerable<Guid> characteristicUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			throw new MeasurementReadException("Unable to read measurements with this empty repository.", new[] { measurementUuid });
		}

		/// <summary>
		/// Returns an empty sequence for any input, including null or empty uuid lists, without
		/// touching the arguments.
		/// </summary>
		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(IEnumerable<Guid> measurementUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(IEnumerable<Guid> measurementUuids, IEnumerable<Guid> characteristicUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		/// <summary>
		/// The reference measurement, search direction, count and filters are all ignored. The
		/// result is always empty.
		/// </summary>
		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(Measurement referenceMeasurement, Guid partUuid, Guid characteristicUuid, SearchDirection searchDirection, int numberOfMeasurements, AttributeFilterConditions attributeFilters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(Measurement referenceMeasurement, Guid partUuid, Guid characteristicUuid, SearchDirection searchDirection, TimeSpan searchInterval, AttributeFilterConditions attributeFilters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
	using System;
	using System.Collections.Generic;

	using EntityAttributes;

	/// <summary>
	/// Immutable pairing of one characteristic with an optional numeric value and its attributes.
	/// Equality covers all three members.
	/// </summary>
	public sealed class MeasuredValue : IEquatable<MeasuredValue>
	{
		/// <summary>
		/// Defaults to EntityAttributeCollection.Empty, so Attributes is never null for values
		/// built through this constructor.
		/// </summary>
		public MeasuredValue(Guid characteristicUuid, double? value) : this(characteristicUuid, value, EntityAttributeCollection.Empty) { }

		public MeasuredValue(Guid characteristicUuid, double? value, EntityAttributeCollection attributes)
		{
			this.CharacteristicUuid = characteristicUuid;
			this.Value = value;
			// Attributes must not be null. Equals and GetHashCode dereference it without checking.
			this.Attributes = attributes ?? throw new ArgumentNullException(nameof(attributes));
		}

		public Guid CharacteristicUuid { get; }

		/// <summary>
		/// Null means no value was recorded for the characteristic. It is distinct from zero.
		/// </summary>
		public double? Value { get; }

		public EntityAttributeCollection Attributes { get; }

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Short cut for comparing an instance against itself.
			if (this == obj)
			{
				return true;
			}

			var other = obj as MeasuredValue;
			return other != null && this.Equals(other);
		}

		public override int GetHashCode()
		{
			// The hash mixes the same three members that Equals compares. Any member added to
			// Equals must be added here as well, or equal values could land in different hash
			// buckets.
			var hashCode = 1143245621;
			hashCode = hashCode * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(this.CharacteristicUuid);
			hashCode = hashCode * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(this.Value);
			hashCode = hashCode * -1521134295 + EqualityComparer<EntityAttributeCollection>.Default.GetHashCode(this.Attributes);
			return hashCode;
		}

		public bool Equals(MeasuredValue other)
		{
			if (other == null)
			{
				return false;
			}

			if (this == other)
			{
				return true;
			}

			// Two missing values count as equal. A present value is compared with double.Equals,
			// so NaN equals NaN, but 0.0 and a stored -0.0 are treated as equal values.
			return this.CharacteristicUuid.Equals(other.CharacteristicUuid) && this.Attributes.Equals(other.Attributes) && (!this.Value.HasValue && !other.Value.HasValue || this.Value.Equals(other.Value));
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	/// <summary>
	/// Full equality for notifications. It covers identity, timestamps, text, rule, priority, the
	/// property set and the uuid sets. User state (read, mark and change) can optionally be
	/// excluded.
	/// </summary>
	public class NotificationComparer : INotificationComparer
	{
		/// <summary>
		/// Both Default and Instance are separate instances built with the default property
		/// comparer and with user fields included.
		/// </summary>
		public static NotificationComparer Default { get; } = new NotificationComparer();

		public static readonly NotificationComparer Instance = new NotificationComparer();

		private readonly IEqualityComparer<NotificationProperty> _PropertyComparer;
		private readonly bool _IgnoreUserFields;

		/// <summary>
		/// With ignoreUserFields set, two notifications that differ only in read, mark or change
		/// state compare equal. A null property comparer falls back to
		/// NotificationPropertyComparer.Default.
		/// </summary>
		public NotificationComparer(IEqualityComparer<NotificationProperty> propertyComparer = null, bool ignoreUserFields = false)
		{
			this._IgnoreUserFields = ignoreUserFields;
			this._PropertyComparer = propertyComparer ?? NotificationPropertyComparer.Default;
		}

		public bool Equals(Notification x, Notification y)
		{
			// Two nulls are equal. A null and a non-null are not.
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.Uuid, y.Uuid) &&
				Equals(x.Created, y.Created) &&
				Equals(x.SyncTimestamp, y.SyncTimestamp) &&
				Equals(x.AlarmRuleUuid, y.AlarmRuleUuid) &&
				Equals(x.Type, y.Type) &&
				Equals(x.Subject, y.Subject) &&
				Equals(x.Message, y.Message) &&
				Equals(x.Source, y.Source) &&
				Equals(x.Priority, y.Priority) &&
				(
					Equals(x.ReadState, y.ReadState) ||
					this._IgnoreUserFields
				) &&
				(
					Equals(x.MarkState, y.MarkState) ||
					this._IgnoreUserFields
				) &&
				(
					Equals(x.ChangeState, y.ChangeState) ||
					this._IgnoreUserFields
				) &&
				SetCompareUtils.SetEquals(x.Properties, y.Properties, this._PropertyComparer) &&
				SetCompareUtils.SetEquals(x.PartUuids, y.PartUuids) &&
				SetCompareUtils.SetEquals(x.MeasurementUuids, y.MeasurementUuids) &&
				SetCompareUtils.SetEquals(x.CharacteristicUuids, y.CharacteristicUuids);
		}

		/// <summary>
		/// Only members compared in every mode are hashed. User state, timestamps, text and
		/// properties are left out, so the hash stays consistent whether or not ignoreUserFields is
		/// set. Equal notifications therefore always share a hash.
		/// </summary>
		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				// Unlike Equals, a null argument is rejected here.
				throw new ArgumentNullException(nameof(obj));
			}

			// The multiply-add is expected to wrap on overflow. An unchecked block keeps it from
			// throwing when the project is built with overflow checking.
			unchecked
			{
				var hash = 1009;
				hash = hash * 9176 + obj.Uuid.GetHashCode();
				hash = hash * 9176 + obj.Priority.GetHashCode();
				hash = hash * 9176 + obj.AlarmRuleUuid.GetHashCode();
				hash = hash * 9176 + obj.Type.GetHashCode();
				// The uuid collections are hashed through the set helper so the hash agrees with
				// the SetEquals comparisons above.
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.PartUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.MeasurementUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.CharacteristicUuids);
				return hash;
			}
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	/// <summary>
	/// Compares only the content that describes what was reported: rule, type, properties and the
	/// uuid sets. Uuid, timestamps, subject, message, source, priority and user state are ignored,
	/// so two separate notifications about the same event compare equal.
	/// </summary>
	public class NotificationDetailDataComparer : IEqualityComparer<Notification>
	{
		public static NotificationDetailDataComparer Default { get; } = new NotificationDetailDataComparer();

		private readonly IEqualityComparer<NotificationProperty> _PropertyComparer;

		public NotificationDetailDataComparer(IEqualityComparer<NotificationProperty> propertyComparer = null)
		{
			this._PropertyComparer = propertyComparer ?? NotificationPropertyComparer.Default;
		}

		public bool Equals(Notification x, Notification y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.AlarmRuleUuid, y.AlarmRuleUuid) &&
				Equals(x.Type, y.Type) &&
				SetCompareUtils.SetEquals(x.Properties, y.Properties, this._PropertyComparer) &&
				SetCompareUtils.SetEquals(x.PartUuids, y.PartUuids) &&
				SetCompareUtils.SetEquals(x.MeasurementUuids, y.MeasurementUuids) &&
				SetCompareUtils.SetEquals(x.CharacteristicUuids, y.CharacteristicUuids);
		}

		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}

			unchecked
			{
				var hash = 1009;
				hash = hash * 9176 + obj.AlarmRuleUuid.GetHashCode();
				hash = hash * 9176 + obj.Type.GetHashCode();
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.PartUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.MeasurementUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.CharacteristicUuids);
				return hash;
			}
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Value equality for a single notification property over key, data type and value. It is a
	/// singleton reached through Default.
	/// </summary>
	public class NotificationPropertyComparer : IEqualityComparer<NotificationProperty>
	{
		public static NotificationPropertyComparer Default { get; } = new NotificationPropertyComparer();

		private NotificationPropertyComparer()
		{
		}

		public bool Equals(NotificationProperty x, NotificationProperty y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			// The key and value use their own Equals through object.Equals, so two null values
			// match.
			return
				Equals(x.Key, y.Key) &&
				Equals(x.DataType, y.DataType) &&
				Equals(x.Value, y.Value);
		}

		public int GetHashCode(NotificationProperty obj)
		{
			unchecked
			{
				var hash = 1009;
				// A null key or value hashes as 0, which matches Equals treating two nulls as
				// equal.
				hash = hash * 9176 + (obj.Key?.GetHashCode() ?? 0);
				hash = hash * 9176 + obj.DataType.GetHashCode();
				hash = hash * 9176 + (obj.Value?.GetHashCode() ?? 0);
				return hash;
			}
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	/// <summary>
	/// Compares only the per-user state: read, mark and change. This is the complement of the
	/// ignoreUserFields option in NotificationComparer.
	/// </summary>
	public class NotificationUserStateComparer : INotificationComparer
	{
		public static readonly NotificationUserStateComparer Instance = new NotificationUserStateComparer();

		private NotificationUserStateComparer()
		{
		}

		public bool Equals(Notification x, Notification y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.ReadState, y.ReadState) &&
				Equals(x.MarkState, y.MarkState) &&
				Equals(x.ChangeState, y.ChangeState);
		}

		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}

			unchecked
			{
				var hash = 1009;
				hash = hash * 9176 + obj.ReadState.GetHashCode();
				hash = hash * 9176 + obj.MarkState.GetHashCode();
				hash = hash * 9176 + obj.ChangeState.GetHashCode();
				return hash;
			}
		}
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;

	[Serializable]
	public sealed class NotificationReadException : Exception
	{
		public NotificationReadException(string message) : base(message) { }

		public NotificationReadException(string message, Exception innerException) : base(message, innerException) { }
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;

	[Serializable]
	public sealed class NotificationWriteException : Exception
	{
		public NotificationWriteException(string message) : base(message) { }

		public NotificationWriteException(string message, Exception innerException) : base(message, innerException) { }
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;
	public sealed class PropertyDataTypeException : Exception
	{
		public PropertyDataTypeException(string message) : base(message) { }
	}
}

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Filter
{
	using System;
	using System.Collections.Immutable;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	using NotificationService.NotificationFilter.Conditions;
	using NotificationService.NotificationFilter.Operations;

	using Zenlelio.WELVIREL.PiWeb.Common.Collections;
	using NotificationService;
	using AlarmService;

	using NotificationFilter = NotificationService.NotificationFilter;

	/// <summary>
	/// Evaluates a notification filter condition tree against one notification. Each visit returns
	/// whether the notification satisfies that node.
	/// </summary>
	internal class FilteringVisitor : NotificationFilter.IConditionVisitor<bool>
	{
		private readonly Notification _Notification;

		public FilteringVisitor(Notification notification)
		{
			this._Notification = notification;
		}

		public bool Satisfies(NotificationFilter.NotificationCondition condition)
		{
			if (condition == null)
			{
				throw new ArgumentNullException(nameof(condition));
			}

			return this.SatisfiesInternal(condition);
		}

		private bool SatisfiesInternal(NotificationFilter.NotificationCondition condition)
		{
			return condition.Accept(this);
		}

		/// <summary>
		/// In tests membership in the compare values. Every other operation uses only the
		/// first compare value, so an empty set throws InvalidOperationException from First. T must
		/// be comparable through Comparer&lt;T&gt;.Default.
		/// </summary>
		private static bool EvalComparisonOperation<T>(ComparisonOperation operation, T leftValue, IEnumerable<T> rightValues)
		{
			if (operation == ComparisonOperation.In)
			{
				return rightValues.Contains(leftValue);
			}

			var value = Comparer<T>.Default.Compare(leftValue, rightValues.First());

			switch (operation)
			{
				case ComparisonOperation.Equal:
					return value == 0;

				case ComparisonOperation.NotEqual:
					return value != 0;

				case ComparisonOperation.Greater:
					return value > 0;

				case ComparisonOperation.GreaterEqual:
					return value >= 0;

				case ComparisonOperation.Less:
					return value < 0;

				case ComparisonOperation.LessEqual:
					return value <= 0;

				default:
					throw new InvalidOperationException($"Unknown operation type: {operation}");
			}
		}
		/// <summary>
		/// All comparisons are ordinal and case-sensitive, so the result does not depend on the
		/// current culture. In ordinal comparison a null left value sorts before any string.
		/// </summary>
		private static bool EvalStringComparisonOperation(StringComparisonOperation operation, string leftValue, IEnumerable<string> rightValues, Regex rhsRegex)
		{
			if (operation == StringComparisonOperation.In)
			{
				return rightValues.Contains(leftValue, StringComparer.Ordinal);
			}

			if (operation == StringComparisonOperation.Matches)
			{
				// With no regex, Matches accepts only a null field.
				if (rhsRegex == null)
				{
					return leftValue == null;
				}
				// A null field never matches a regex, because IsMatch would throw on null.
				if (leftValue == null)
				{
					return false;
				}
				return rhsRegex.IsMatch(leftValue);
			}

			var value = StringComparer.Ordinal.Compare(leftValue, rightValues.First());

			switch (operation)
			{
				case StringComparisonOperation.Equal:
					return value == 0;

				case StringComparisonOperation.NotEqual:
					return value != 0;

				case StringComparisonOperation.Greater:
					return value > 0;

				case StringComparisonOperation.GreaterEqual:
					return value >= 0;

				case StringComparisonOperation.Less:
					return value < 0;

				case StringComparisonOperation.LessEqual:
					return value <= 0;

				default:
					throw new InvalidOperationException($"Unknown operation type: {operation}");
			}
		}

		/// <summary>
		/// Only In, Equal and NotEqual are accepted. Ordering operations fall through to
		/// the exception.
		/// </summary>
		private static bool EvalEqualityOperation<T>(EqualityOperation operation, T leftValue, IEnumerable<T> rightValues)
		{
			if (operation == EqualityOperation.In)
			{
				return rightValues.Contains(leftValue);
			}

			var value = Comparer<T>.Default.Compare(leftValue, rightValues.First());

			switch (operation)
			{
				case EqualityOperation.Equal:
					return value == 0;

				case EqualityOperation.NotEqual:
					return value != 0;

				default:
					throw new InvalidOperationException($"Unknown operation type: {operation}");
			}
		}

		private static bool EvalAnyEqualityOperation(AnyEqualityOperation operation, ImmutableList<Guid> leftValues, IEnumerable<Guid> rightValues)
		{
			switch (operation)
			{
				case AnyEqualityOperation.Equal:
				case AnyEqualityOperation.In:
					return rightValues.ContainsAny(leftValues);

				default:
					throw new InvalidOperationException($"Unknown operation type: {operation}");
			}
		}

		/// <summary>
		/// Stops at the first failing child. An AND with no children is satisfied.
		/// </summary>
		public bool Visit(AndCondition andCondition)
		{
			for (var i = 0; i < andCondition.ChildCount; i++)
			{
				var condition = andCondition.GetChild(i);

				if (!this.Satisfies(condition))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Stops at the first passing child. An OR with no children is never satisfied.
		/// </summary>
		public bool Visit(OrCondition orCondition)
		{
			for (var i = 0; i < orCondition.ChildCount; i++)
			{
				var condition = orCondition.GetChild(i);

				if (this.Satisfies(condition))
				{
					return true;
				}
			}

			return false;
		}

		public bool Visit(NotCondition notCondition)
		{
			// Only the first child is evaluated. Any further children are ignored.
			var condition = notCondition.GetChild(0);

			return !this.Satisfies(condition);
		}

		public bool Visit(StaticCondition staticCondition)
		{
			// A constant node, independent of the notification.
			return staticCondition.Value;
		}

		public bool Visit(SourceCondition sourceCondition)
		{
			// Source, subject, message and type all go through the ordinal string rules above.
			return EvalStringComparisonOperation(sourceCondition.Operation, this._Notification.Source, sourceCondition.CompareValues, sourceCondition.CompareRegex);
		}

		public bool Visit(CharacteristicsCondition characteristicsCondition)
		{
			return EvalAnyEqualityOperation(characteristicsCondition.Operation, this._Notification.CharacteristicUuids, characteristicsCondition.CompareValues);
		}

		public bool Visit(ChangeStateCondition changeStateCondition)
		{
			return EvalComparisonOperation(changeStateCondition.Operation, this._Notification.ChangeState, changeStateCondition.CompareValues);
		}

		public bool Visit(CreatedCondition createdCondition)
		{
			return EvalComparisonOperation(createdCondition.Operation, this._Notification.Created, createdCondition.CompareValues);
		}

		public bool Visit(MarkStateCondition markStateCondition)
		{
			return EvalComparisonOperation(markStateCondition.Operation, this._Notification.MarkState, markStateCondition.CompareValues);
		}

		public bool Visit(MeasurementsCondition measurementsCondition)
		{
			return EvalAnyEqualityOperation(measurementsCondition.Operation, this._Notification.MeasurementUuids, measurementsCondition.CompareValues);
		}

		public bool Visit(MessageCondition messageCondition)
		{
			return EvalStringComparisonOperation(messageCondition.Operation, this._Notification.Message, messageCondition.CompareValues, messageCondition.CompareRegex);
		}

		public bool Visit(SyncTimestampCondition syncTimestampCondition)
		{
			return EvalComparisonOperation(syncTimestampCondition.Operation, this._Notification.SyncTimestamp, syncTimestampCondition.CompareValues);
		}

		public bool Visit(PartsCondition partsCondition)
		{
			return EvalAnyEqualityOperation(partsCondition.Operation, this._Notification.PartUuids, partsCondition.CompareValues);
		}

		public bool Visit(PriorityCondition priorityCondition)
		{
			return EvalComparisonOperation(priorityCondition.Operation, this._Notification.Priority, priorityCondition.CompareValues);
		}

		public bool Visit(ReadStateCondition readStateCondition)
		{
			return EvalComparisonOperation(readStateCondition.Operation, this._Notification.ReadState, readStateCondition.CompareValues);
		}

		public bool Visit(RuleCondition ruleCondition)
		{
			return EvalEqualityOperation(ruleCondition.Operation, this._Notification.AlarmRuleUuid, ruleCondition.CompareValues);
		}

		public bool Visit(SubjectCondition subjectCondition)
		{
			return EvalStringComparisonOperation(subjectCondition.Operation, this._Notification.Subject, subjectCondition.CompareValues, subjectCondition.CompareRegex);
		}

		public bool Visit(TypeCondition typeCondition)
		{
			return EvalStringComparisonOperation(typeCondition.Operation, this._Notification.Type, typeCondition.CompareValues, typeCondition.CompareRegex);
		}

		public bool Visit(UuidCondition uuidCondition)
		{
			return EvalEqualityOperation(uuidCondition.Operation, this._Notification.Uuid, uuidCondition.CompareValues);
		}
	}
}
