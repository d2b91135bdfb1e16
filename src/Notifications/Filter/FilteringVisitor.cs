/*
 * Evaluates a notification filter, a tree of conditions, against the single notification given at
 * construction. Satisfies passes the visitor to the condition's Accept so that the Visit overload
 * for that condition runs. And, Or and Not recurse through Satisfies and stop early. Each leaf
 * condition reads one notification field and hands it, with the condition's operation and compare
 * values, to one of four helpers. These helpers cover ordered comparison through
 * Comparer<T>.Default, ordinal string comparison with regex matching, equality-only checks, and
 * any-of tests over UUID lists.
 */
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

	internal class FilteringVisitor : NotificationFilter.IConditionVisitor<bool>
	{
		/// <summary>
		/// Read by every leaf Visit; the visitor tests only this one notification.
		/// </summary>
		private readonly Notification _Notification;

		public FilteringVisitor(Notification notification)
		{
			this._Notification = notification;
		}

		/// <summary>
		/// Composites call this for each child too, so a null child throws ArgumentNullException
		/// just as a null root does.
		/// </summary>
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

			// Operations other than In look only at the first compare value and ignore the rest.
			// DateTimeOffset compares by instant, so Greater on Created against a compare value
			// one hour earlier gives value > 0 and true.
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
		/// Strings compare ordinally and case-sensitively throughout. In tests the field against
		/// every compare value, Matches uses the regex supplied with the condition, and the
		/// remaining operations compare with the first value only.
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
				// A null field never matches an existing regex.
				if (leftValue == null)
				{
					return false;
				}
				return rhsRegex.IsMatch(leftValue);
			}

			// Ordinal order puts null before any string and compares character codes, so 'B' (66)
			// against 'a' (97) is negative, making Less true and Greater false.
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

			// With a nullable T, Comparer<T>.Default puts null below every value and treats two
			// nulls as equal.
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

		/// <summary>
		/// Equal and In are handled alike, through ContainsAny between the compare values and the
		/// notification's UUID list; any other value throws.
		/// </summary>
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

		public bool Visit(AndCondition andCondition)
		{
			// Stops at the first unsatisfied child; with no children the And is true.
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

		public bool Visit(OrCondition orCondition)
		{
			// Stops at the first satisfied child; with no children the Or is false.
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
			// Only the first child is read, and its result is inverted.
			var condition = notCondition.GetChild(0);

			return !this.Satisfies(condition);
		}

		public bool Visit(StaticCondition staticCondition)
		{
			// Gives its fixed value without reading the notification.
			return staticCondition.Value;
		}

		public bool Visit(SourceCondition sourceCondition)
		{
			return EvalStringComparisonOperation(sourceCondition.Operation, this._Notification.Source, sourceCondition.CompareValues, sourceCondition.CompareRegex);
		}

		public bool Visit(CharacteristicsCondition characteristicsCondition)
		{
			// Parts, measurements and characteristics go through the any-of helper, since the
			// notification holds a list of UUIDs for each.
			return EvalAnyEqualityOperation(characteristicsCondition.Operation, this._Notification.CharacteristicUuids, characteristicsCondition.CompareValues);
		}

		public bool Visit(ChangeStateCondition changeStateCondition)
		{
			// Read, mark and change state, priority and both timestamps use the ordered helper, so
			// their ordering comes from Comparer<T>.Default.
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
			// Rule and Uuid are equality-only: an ordering operation here reaches the exception in
			// EvalEqualityOperation.
			return EvalEqualityOperation(ruleCondition.Operation, this._Notification.AlarmRuleUuid, ruleCondition.CompareValues);
		}

		public bool Visit(SubjectCondition subjectCondition)
		{
			return EvalStringComparisonOperation(subjectCondition.Operation, this._Notification.Subject, subjectCondition.CompareValues, subjectCondition.CompareRegex);
		}

		public bool Visit(TypeCondition typeCondition)
		{
			// Type, like subject, message and source, is a string field, evaluated ordinally.
			return EvalStringComparisonOperation(typeCondition.Operation, this._Notification.Type, typeCondition.CompareValues, typeCondition.CompareRegex);
		}

		public bool Visit(UuidCondition uuidCondition)
		{
			return EvalEqualityOperation(uuidCondition.Operation, this._Notification.Uuid, uuidCondition.CompareValues);
		}
	}
}
