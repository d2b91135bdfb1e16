/*
 * Turns a notification filter, given as text or as an already parsed syntax tree, into a
 * NotificationCondition tree. Text is lexed and parsed first; the tree is then walked recursively,
 * with literals, parentheses, negation and and/or mapped onto NotificationCondition combinators,
 * and each comparison turned into a condition for the property it names. One LocationTracker is
 * created per conversion and moved forward token by token in source order, so each
 * ConversionException carries the position of the token that caused it. A comparison is handled in
 * a fixed order: check the qualifier, read the operator, then read either one value or a value
 * list, converting each string with a converter for that property. Only date values depend on the
 * ConverterSettings held by the instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NotificationService;
using NotificationService.NotificationFilter;
using NotificationService.NotificationFilter.Conditions;
using NotificationService.NotificationFilter.Operations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Parsers;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
	/// <summary>
	/// The only state kept between calls is the settings; the location tracker lives for one
	/// conversion, so nothing from one conversion carries into the next.
	/// </summary>
	public class DefaultConditionConverter : IConditionConverter
	{
		/// <summary>
		/// Read only by ConvertToDateTimeOffset: EnforceTimezoneSpecifier, MinValue and MaxValue
		/// apply to the Created and SyncTimestamp properties.
		/// </summary>
		private readonly ConverterSettings _Settings;

		/// <summary>
		/// Uses a ConverterSettings built with its own default values.
		/// </summary>
		public DefaultConditionConverter( )
		{
			_Settings = new ConverterSettings( );
		}

		/// <summary>
		/// A null settings argument is rejected at once, so _Settings is never null afterwards.
		/// </summary>
		public DefaultConditionConverter( ConverterSettings settings )
		{
			_Settings = settings ?? throw new ArgumentNullException( "settings" );
		}

		/// <summary>
		/// A filter with no expression, such as empty input, converts to NotificationCondition.True
		/// and so places no restriction. The tracker starts fresh here, which keeps positions from
		/// different filters apart.
		/// </summary>
		private NotificationCondition ConvertFullExpression(FullExpression expressionTree)
		{
			var locationTracker = new LocationTracker( );

			if(expressionTree.Expression == null) return NotificationCondition.True;

			return ConvertExpression( expressionTree.Expression, locationTracker );
		}

		/// <summary>
		/// Recursive walk over the logic tree. Each branch updates the tracker in the same order
		/// the tokens appear in the source, because GetLocationAfterTrivia reports positions
		/// relative to the last token passed to UpdateLocation. Visiting tokens out of order would
		/// attach error messages to the wrong place.
		/// </summary>
		private NotificationCondition ConvertExpression(LogicExpression expressionTree, LocationTracker locationTracker)
		{
			switch(expressionTree)
			{
				case LiteralLogicExpression literal:
				{
					// Only TrueKeyword gives True; any other literal token kind gives False.
					locationTracker.UpdateLocation( literal.LiteralToken );

					return literal.LiteralToken.Kind == SyntaxKind.TrueKeyword
						? NotificationCondition.True
						: NotificationCondition.False;
				}

				case ParenthesizedExpression parenthesized:
				{
					// Both parentheses are recorded around the inner conversion, so an error after
					// the closing parenthesis is located past it.
					locationTracker.UpdateLocation( parenthesized.OpenParenToken );

					var result = ConvertExpression( parenthesized.Expression, locationTracker );

					locationTracker.UpdateLocation( parenthesized.CloseParenToken );

					return result;
				}

				case PrefixUnaryExpression prefixUnary:
				{
					locationTracker.UpdateLocation( prefixUnary.OperatorToken );

					return NotificationCondition.Not( ConvertExpression( prefixUnary.Operand, locationTracker ) );
				}

				// The left operand is converted before the operator token is recorded, because its
				// tokens come first in the text. For "a or b", this gives the order a, or, b.
				case BinaryLogicExpression binary:
				{
					var left = ConvertExpression( binary.Left, locationTracker );

					locationTracker.UpdateLocation( binary.OperatorToken );

					var right = ConvertExpression( binary.Right, locationTracker );

					// Only OrKeyword produces Or; every other operator token kind produces And.
					return binary.OperatorToken.Kind == SyntaxKind.OrKeyword
						? NotificationCondition.Or( left, right )
						: NotificationCondition.And( left, right );
				}

				case ComparisonExpression comparison:
				{
					return ConvertComparisonExpression( comparison, locationTracker );
				}
			}

			// Reached only for a LogicExpression subtype that none of the cases above match.
			throw new InvalidOperationException( "not reachable" );
		}

		/// <summary>
		/// Maps the comparison's identifier to a FilterProperty, case-insensitively, so "readstate"
		/// and "ReadState" both select ReadState. It then hands off to the builder for that
		/// property.
		/// </summary>
		private NotificationCondition ConvertComparisonExpression(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			var identifierToken = expressionTree.Identifier;
			// An unknown name is reported at the identifier itself, before the tracker has moved
			// past it.
			if(!Enum.TryParse( expressionTree.Identifier.Text, true, out FilterProperty filterProperty ))
				throw new ConversionException( string.Format( Errors.UnknownPropertyName, identifierToken.Text ), locationTracker.GetLocationAfterTrivia( identifierToken ) );

			// The tracker moves past the identifier only once it is known to be valid, so later
			// errors from the qualifier or operator are placed after it.
			locationTracker.UpdateLocation( expressionTree.Identifier );

			switch(filterProperty)
			{
				case FilterProperty.Uuid:
					return CreateUuidCondition( expressionTree, locationTracker );

				case FilterProperty.ReadState:
					return CreateReadStateCondition( expressionTree, locationTracker );

				case FilterProperty.MarkState:
					return CreateMarkStateCondition( expressionTree, locationTracker );

				case FilterProperty.ChangeState:
					return CreateChangeStateCondition( expressionTree, locationTracker );

				case FilterProperty.Rule:
					return CreateRuleCondition( expressionTree, locationTracker );

				case FilterProperty.Type:
					return CreateTypeCondition( expressionTree, locationTracker );

				case FilterProperty.Subject:
					return CreateSubjectCondition( expressionTree, locationTracker );

				case FilterProperty.Message:
					return CreateMessageCondition( expressionTree, locationTracker );

				case FilterProperty.Source:
					return CreateSourceCondition( expressionTree, locationTracker );

				case FilterProperty.Priority:
					return CreatePriorityCondition( expressionTree, locationTracker );

				case FilterProperty.Created:
					return CreateCreatedCondition( expressionTree, locationTracker );

				case FilterProperty.SyncTimestamp:
					return CreateSyncTimestampCondition( expressionTree, locationTracker );

				case FilterProperty.Parts:
					return CreatePartsCondition( expressionTree, locationTracker );

				case FilterProperty.Characteristics:
					return CreateCharateristicsCondition( expressionTree, locationTracker );

				case FilterProperty.Measurements:
					return CreateMeasurementsCondition( expressionTree, locationTracker );
			}

			// Reached only for a FilterProperty value that has no case in the switch above.
			throw new InvalidOperationException( $"Unknown property: '{filterProperty}'." );
		}

		/// <summary>
		/// Pattern shared by most builders: reject a qualifier, accept only comparison operators,
		/// then branch on In. In needs a parenthesized value list and builds the list form of the
		/// condition. Any other operator needs a single literal and builds the operator and value
		/// form. Values are parsed case-insensitively as ReadState, and null is rejected.
		/// </summary>
		private static ReadStateCondition CreateReadStateCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.ReadState );

			if(operation == ComparisonOperation.In)
				return new ReadStateCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToReadState, FilterProperty.ReadState, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToReadState, FilterProperty.ReadState, operation.ToString( ), locationTracker );

			return new ReadStateCondition( operation, value );
		}

		/// <summary>
		/// Same pattern as read state, with values parsed case-insensitively as MarkState.
		/// </summary>
		private static MarkStateCondition CreateMarkStateCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.MarkState );

			if(operation == ComparisonOperation.In)
				return new MarkStateCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToMarkState, FilterProperty.MarkState, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToMarkState, FilterProperty.MarkState, operation.ToString( ), locationTracker );

			return new MarkStateCondition( operation, value );
		}

		/// <summary>
		/// Same pattern, with values parsed case-insensitively as ChangeState.
		/// </summary>
		private static ChangeStateCondition CreateChangeStateCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.ChangeState );

			if(operation == ComparisonOperation.In)
				return new ChangeStateCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToChangeState, FilterProperty.ChangeState, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToChangeState, FilterProperty.ChangeState, operation.ToString( ), locationTracker );

			return new ChangeStateCondition( operation, value );
		}

		/// <summary>
		/// Rule accepts only equality operators. Its values go through ConvertToOptionalUuid, so a
		/// null literal is allowed and becomes a null Guid?. Rule = null, for example, gives a
		/// RuleCondition with a null value.
		/// </summary>
		private static RuleCondition CreateRuleCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractEqualityOperation( expressionTree, locationTracker, FilterProperty.Rule );

			if(operation == EqualityOperation.In)
				return new RuleCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToOptionalUuid, FilterProperty.Rule, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToOptionalUuid, FilterProperty.Rule, operation.ToString( ), locationTracker );

			return new RuleCondition( operation, value );
		}

		/// <summary>
		/// For the text properties Type, Subject, Message and Source, the converter is the
		/// identity: the literal's text is passed on unchanged, and a null literal becomes a null
		/// string rather than an error.
		/// </summary>
		private static TypeCondition CreateTypeCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractStringComparisonOperation( expressionTree, locationTracker, FilterProperty.Type );

			if(operation == StringComparisonOperation.In)
				return new TypeCondition( ExtractCompareValues( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Type, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Type, operation.ToString( ), locationTracker );

			return new TypeCondition( operation, value );
		}

		/// <summary>
		/// Same as Type: string comparison operators, values kept as raw text, null passed through.
		/// </summary>
		private static SubjectCondition CreateSubjectCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractStringComparisonOperation( expressionTree, locationTracker, FilterProperty.Subject );

			if(operation == StringComparisonOperation.In)
				return new SubjectCondition( ExtractCompareValues( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Subject, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Subject, operation.ToString( ), locationTracker );

			return new SubjectCondition( operation, value );
		}

		/// <summary>
		/// Same as Type: string comparison operators, values kept as raw text, null passed through.
		/// </summary>
		private static MessageCondition CreateMessageCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractStringComparisonOperation( expressionTree, locationTracker, FilterProperty.Message );

			if(operation == StringComparisonOperation.In)
				return new MessageCondition( ExtractCompareValues( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Message, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Message, operation.ToString( ), locationTracker );

			return new MessageCondition( operation, value );
		}

		/// <summary>
		/// Same as Type: string comparison operators, values kept as raw text, null passed through.
		/// </summary>
		private static SourceCondition CreateSourceCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractStringComparisonOperation( expressionTree, locationTracker, FilterProperty.Source );

			if(operation == StringComparisonOperation.In)
				return new SourceCondition( ExtractCompareValues( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Source, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ( val, prop, location ) => val, FilterProperty.Source, operation.ToString( ), locationTracker );

			return new SourceCondition( operation, value );
		}

		/// <summary>
		/// Comparison operators apply, with values parsed case-insensitively as
		/// AlarmService.Priority names; null is rejected.
		/// </summary>
		private static PriorityCondition CreatePriorityCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.Priority );

			if(operation == ComparisonOperation.In)
				return new PriorityCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToPriority, FilterProperty.Priority, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToPriority, FilterProperty.Priority, operation.ToString( ), locationTracker );

			return new PriorityCondition( operation, value );
		}

		/// <summary>
		/// This is an instance method, not static, because the date converter reads _Settings.
		/// </summary>
		private CreatedCondition CreateCreatedCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.Created );

			if(operation == ComparisonOperation.In)
				return new CreatedCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToDateTimeOffset, FilterProperty.Created, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToDateTimeOffset, FilterProperty.Created, operation.ToString( ), locationTracker );

			return new CreatedCondition( operation, value );
		}

		/// <summary>
		/// Same as Created: comparison operators, with date values checked against _Settings.
		/// </summary>
		private SyncTimestampCondition CreateSyncTimestampCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractComparisonOperation( expressionTree, locationTracker, FilterProperty.SyncTimestamp );

			if(operation == ComparisonOperation.In)
				return new SyncTimestampCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToDateTimeOffset, FilterProperty.SyncTimestamp, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToDateTimeOffset, FilterProperty.SyncTimestamp, operation.ToString( ), locationTracker );

			return new SyncTimestampCondition( operation, value );
		}

		/// <summary>
		/// Parts, Characteristics and Measurements are collection properties. They require the any
		/// qualifier, accept only any-equality operators, and take non-null UUID values.
		/// </summary>
		private static PartsCondition CreatePartsCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckAnyQualifier( expressionTree, locationTracker, FilterProperty.Parts );
			var operation = ExtractAnyEqualityOperation( expressionTree, locationTracker, FilterProperty.Parts );

			if(operation == AnyEqualityOperation.In)
				return new PartsCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Parts, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Parts, operation.ToString( ), locationTracker );

			return new PartsCondition( operation, value );
		}

		/// <summary>
		/// Same as Parts: the any qualifier is required and values are non-null UUIDs.
		/// </summary>
		private static CharacteristicsCondition CreateCharateristicsCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckAnyQualifier( expressionTree, locationTracker, FilterProperty.Characteristics );
			var operation = ExtractAnyEqualityOperation( expressionTree, locationTracker, FilterProperty.Characteristics );

			if(operation == AnyEqualityOperation.In)
				return new CharacteristicsCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Characteristics, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Characteristics, operation.ToString( ), locationTracker );

			return new CharacteristicsCondition( operation, value );
		}

		/// <summary>
		/// Same as Parts: the any qualifier is required and values are non-null UUIDs.
		/// </summary>
		private static MeasurementsCondition CreateMeasurementsCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckAnyQualifier( expressionTree, locationTracker, FilterProperty.Measurements );
			var operation = ExtractAnyEqualityOperation( expressionTree, locationTracker, FilterProperty.Measurements );

			if(operation == AnyEqualityOperation.In)
				return new MeasurementsCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Measurements, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Measurements, operation.ToString( ), locationTracker );

			return new MeasurementsCondition( operation, value );
		}

		/// <summary>
		/// Uuid accepts only equality operators, and values must be non-null UUIDs, unlike Rule.
		/// </summary>
		private static UuidCondition CreateUuidCondition(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			CheckNoQualifier( expressionTree, locationTracker );
			var operation = ExtractEqualityOperation( expressionTree, locationTracker, FilterProperty.Uuid );

			if(operation == EqualityOperation.In)
				return new UuidCondition( ExtractCompareValues( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Uuid, operation.ToString( ), locationTracker ) );

			var value = ExtractCompareValue( expressionTree.ValueExpression, ConvertToUuid, FilterProperty.Uuid, operation.ToString( ), locationTracker );

			return new UuidCondition( operation, value );
		}

		/// <summary>
		/// Scalar properties must not carry a qualifier. The error points at the qualifier token
		/// and names both the property and the qualifier text. The tracker is not moved, since the
		/// conversion stops here in either case.
		/// </summary>
		private static void CheckNoQualifier(ComparisonExpression expressionTree, LocationTracker locationTracker)
		{
			var qualifier = expressionTree.AnyQualifierToken;

			if(qualifier != null)
				throw new ConversionException( string.Format( Errors.UnsupportedQualifier, expressionTree.Identifier.Text, qualifier.Text ), locationTracker.GetLocationAfterTrivia( qualifier ) );
		}

		/// <summary>
		/// When the qualifier is missing, the error is placed at the operator token, the first
		/// token after the spot where the qualifier was expected. When it is present, the tracker
		/// moves past it before the operator is read, matching the source order identifier,
		/// qualifier, operator.
		/// </summary>
		private static void CheckAnyQualifier(ComparisonExpression expressionTree, LocationTracker locationTracker, FilterProperty property)
		{
			if(expressionTree.AnyQualifierToken == null)
				throw new ConversionException( string.Format( Errors.MissingAnyQualifier, property ), locationTracker.GetLocationAfterTrivia( expressionTree.OperatorToken ) );

			locationTracker.UpdateLocation( expressionTree.AnyQualifierToken );
		}

		/// <summary>
		/// The four operator readers differ only in which OperatorFacts table they consult. The
		/// token kind decides the operation family, and a kind outside the family, for example an
		/// ordering operator on Uuid, raises UnsupportedOperator at the operator token. The tracker
		/// moves past the operator only on success.
		/// </summary>
		private static ComparisonOperation ExtractComparisonOperation(ComparisonExpression expressionTree, LocationTracker locationTracker, FilterProperty property)
		{
			var operatorToken = expressionTree.OperatorToken;
			if(OperatorFacts.TryGetComparisonOperation( operatorToken.Kind, out var operation ))
			{
				locationTracker.UpdateLocation( expressionTree.OperatorToken );
				return operation;
			}

			throw new ConversionException( string.Format( Errors.UnsupportedOperator, property, operatorToken.Text ), locationTracker.GetLocationAfterTrivia( operatorToken ) );
		}

		private static StringComparisonOperation ExtractStringComparisonOperation(ComparisonExpression expressionTree, LocationTracker locationTracker, FilterProperty property)
		{
			var operatorToken = expressionTree.OperatorToken;
			if(OperatorFacts.TryGetStringComparisonOperation( operatorToken.Kind, out var operation ))
			{
				locationTracker.UpdateLocation( expressionTree.OperatorToken );
				return operation;
			}

			throw new ConversionException( string.Format( Errors.UnsupportedOperator, property, operatorToken.Text ), locationTracker.GetLocationAfterTrivia( operatorToken ) );
		}

		private static EqualityOperation ExtractEqualityOperation(ComparisonExpression expressionTree, LocationTracker locationTracker, FilterProperty property)
		{
			var operatorToken = expressionTree.OperatorToken;
			if(OperatorFacts.TryGetEqualityOperation( operatorToken.Kind, out var operation ))
			{
				locationTracker.UpdateLocation( expressionTree.OperatorToken );
				return operation;
			}

			throw new ConversionException( string.Format( Errors.UnsupportedOperator, property, operatorToken.Text ), locationTracker.GetLocationAfterTrivia( operatorToken ) );
		}

		private static AnyEqualityOperation ExtractAnyEqualityOperation(ComparisonExpression expressionTree, LocationTracker locationTracker, FilterProperty property)
		{
			var operatorToken = expressionTree.OperatorToken;
			if(OperatorFacts.TryGetAnyEqualityOperation( operatorToken.Kind, out var operation ))
			{
				locationTracker.UpdateLocation( expressionTree.OperatorToken );
				return operation;
			}

			throw new ConversionException( string.Format( Errors.UnsupportedOperator, property, operatorToken.Text ), locationTracker.GetLocationAfterTrivia( operatorToken ) );
		}

		/// <summary>
		/// Used only with In. A single literal is rejected at that literal, since In needs a list.
		/// The results are gathered into a List before returning, so every conversion error is
		/// raised here rather than later when the caller enumerates.
		/// </summary>
		private static IEnumerable<T> ExtractCompareValues<T>(ValueExpression valueExpression, Func<string, string, Location, T> converter, FilterProperty property, string operatorText, LocationTracker locationTracker)
		{
			if(valueExpression is LiteralValueExpression literal)
				throw new ConversionException( string.Format( Errors.OperatorRequiresValueLists, operatorText ), locationTracker.GetLocationAfterTrivia( literal.LiteralToken ) );

			if(valueExpression is ListValueExpression list)
			{
				var results = new List<T>( );
				// Recording the opening bracket first places errors for the first value after it.
				locationTracker.UpdateLocation( list.LeftToken );

				var valueList = list.ValueList;
				// Slots are visited in order, with a separator recorded after each value except
				// the last. For ("a", "b") the tracker sees the opening token, a, the separator, b
				// and then the closing token. With zero values the loop does not run and an empty
				// sequence is returned.
				for(var i = 0; i < valueList.ValueCount; i++)
				{
					var valueToken = valueList.GetValueSlot( i );
					if(valueToken.Kind == SyntaxKind.StringLiteralToken)
					{
						// The location is computed before the tracker moves past this value, so a
						// converter error points at the value itself. The property name is passed
						// so converter messages can name it.
						var value = converter( valueToken.ValueText, property.ToString( ), locationTracker.GetLocationAfterTrivia( valueToken ) );
						results.Add( value );
					}
					else if(valueToken.Kind == SyntaxKind.NullKeyword)
					{
						// A null keyword reaches the converter as a null string; each converter
						// decides whether null is allowed.
						var value = converter( null, property.ToString( ), locationTracker.GetLocationAfterTrivia( valueToken ) );
						results.Add( value );
					}

					// The tracker moves past every slot, including those that are neither strings
					// nor null and add nothing to the results, so the positions of later values
					// stay correct.
					locationTracker.UpdateLocation( valueToken );

					if(i < valueList.ValueCount - 1)
						locationTracker.UpdateLocation( valueList.GetSeparatorSlot( i ) );
				}

				locationTracker.UpdateLocation( list.RightToken );

				return results;
			}

			throw new InvalidOperationException( "not reachable" );
		}

		/// <summary>
		/// Used for every operator except In. A value list is rejected at its opening token.
		/// </summary>
		private static T ExtractCompareValue<T>(ValueExpression valueExpression, Func<string, string, Location, T> converter, FilterProperty property, string operatorText, LocationTracker locationTracker)
		{
			if(valueExpression is ListValueExpression list)
				throw new ConversionException( string.Format( Errors.OperatorDoesNotSupportValueLists, operatorText ), locationTracker.GetLocationAfterTrivia( list.LeftToken ) );

			if(valueExpression is LiteralValueExpression literal)
			{
				if(literal.LiteralToken.Kind == SyntaxKind.StringLiteralToken)
				{
					// The converter runs before the tracker moves, so a conversion error is
					// located at this literal.
					var value = converter( literal.LiteralToken.ValueText, property.ToString( ), locationTracker.GetLocationAfterTrivia( literal.LiteralToken ) );
					locationTracker.UpdateLocation( literal.LiteralToken );
					return value;
				}

				if(literal.LiteralToken.Kind == SyntaxKind.NullKeyword)
				{
					var value = converter( null, property.ToString( ), locationTracker.GetLocationAfterTrivia( literal.LiteralToken ) );
					locationTracker.UpdateLocation( literal.LiteralToken );
					return value;
				}
			}

			// Reached for a value expression that is neither a list nor a string or null literal.
			throw new InvalidOperationException( "not reachable" );
		}

		/// <summary>
		/// Null is rejected, naming the property. Other text must satisfy Guid.TryParse, which
		/// accepts its standard formats, such as hyphenated text with or without braces.
		/// </summary>
		private static Guid ConvertToUuid(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(Guid.TryParse( value, out var uuidValue ))
				return uuidValue;

			throw new ConversionException( string.Format( Errors.InvalidUuid, value ), location );
		}

		/// <summary>
		/// Same parsing as ConvertToUuid, except that null is passed through as a null Guid?
		/// instead of causing an error.
		/// </summary>
		private static Guid? ConvertToOptionalUuid(string value, string propertyName, Location location)
		{
			if(value == null)
				return null;

			if(Guid.TryParse( value, out var uuidValue ))
				return uuidValue;

			throw new ConversionException( string.Format( Errors.InvalidUuid, value ), location );
		}

		/// <summary>
		/// All four enum converters reject null and then use case-insensitive Enum.TryParse, so
		/// "read" and "Read" give the same member when the name exists. Text that fails to parse is
		/// reported with its own error message for each kind.
		/// </summary>
		private static ReadState ConvertToReadState(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(Enum.TryParse( value, true, out ReadState readState ))
				return readState;

			throw new ConversionException( string.Format( Errors.InvalidReadState, value ), location );
		}

		private static MarkState ConvertToMarkState(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(Enum.TryParse( value, true, out MarkState markState ))
				return markState;

			throw new ConversionException( string.Format( Errors.InvalidMarkState, value ), location );
		}

		private static ChangeState ConvertToChangeState(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(Enum.TryParse( value, true, out ChangeState changeState ))
				return changeState;

			throw new ConversionException( string.Format( Errors.InvalidChangeState, value ), location );
		}

		private static AlarmService.Priority ConvertToPriority(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(Enum.TryParse( value, true, out AlarmService.Priority priority ))
				return priority;

			throw new ConversionException( string.Format( Errors.InvalidPriority, value ), location );
		}

		/// <summary>
		/// The text is parsed with the invariant culture. When it carries no offset,
		/// DateTimeOffset.TryParse takes the local time zone's offset.
		/// </summary>
		private DateTimeOffset ConvertToDateTimeOffset(string value, string propertyName, Location location)
		{
			if(value == null)
				throw new ConversionException( string.Format( Errors.PropertyCannotHaveNullValues, propertyName ), location );

			if(DateTimeOffset.TryParse( value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result ))
			{
				// With EnforceTimezoneSpecifier set, the text is parsed again as a DateTime only
				// to read its Kind. Date and time with no zone gives Unspecified, which is
				// rejected. A trailing Z gives Utc and an explicit offset such as +02:00 gives
				// Local, and both pass.
				if(_Settings.EnforceTimezoneSpecifier && ( !System.DateTime.TryParse( value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime ) || dateTime.Kind == DateTimeKind.Unspecified ))
				{
					throw new ConversionException( string.Format( Errors.DateTimeMissingTimeZone, value ), location );
				}

				// Range bounds are inclusive: a value exactly equal to MinValue or MaxValue is
				// accepted. The error message shows both bounds in the round-trip "O" format.
				if(result > _Settings.MaxValue ||
				   result < _Settings.MinValue)
				{
					throw new ConversionException( string.Format( Errors.DateTimeOutOfRange, value, _Settings.MinValue.ToString( "O" ), _Settings.MaxValue.ToString( "O" ) ), location );
				}

				return result;
			}

			throw new ConversionException( string.Format( Errors.InvalidDateTime, value ), location );
		}

		/// <summary>
		/// Null text is rejected. Any other text is lexed and parsed into a FullExpression, and the
		/// tree is converted through the same path as the overload below.
		/// </summary>
		public NotificationCondition Convert(string expression)
		{
			if(expression == null)
				throw new ArgumentNullException( nameof( expression ) );

			var lexer = new Lexer( expression );
			var parser = new Parser( lexer );
			var expressionTree = parser.ParseFullExpression( );

			return Convert( expressionTree );
		}

		/// <summary>
		/// Entry point for callers that already have a parsed tree. After the null check, each call
		/// builds its own location tracker inside ConvertFullExpression.
		/// </summary>
		public NotificationCondition Convert(FullExpression expressionTree)
		{
			if(expressionTree == null)
				throw new ArgumentNullException( nameof( expressionTree ) );

			return ConvertFullExpression( expressionTree );
		}
	}
}
