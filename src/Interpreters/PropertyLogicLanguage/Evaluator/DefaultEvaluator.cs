/*
 * Evaluates an expression in the property logic language to a boolean, either from source text or
 * from an already parsed tree. The string overload lexes and parses the text, then hands the tree
 * to the tree overload, which walks it recursively through EvaluateExpression and dispatches on
 * each node's type. Operators are applied with dynamic binding, so the operators the runtime types
 * support are the ones the language gets; a binder failure becomes an EvaluationException that
 * names the operator and the operand types. Names, members and index keys are looked up through
 * IPropertyResolver, and a resolver returned as a value can itself be read further. One
 * LocationTracker is shared by a whole evaluation and advanced through the tokens in source order,
 * so every handler must update it in the order its tokens appear for error locations to stay
 * correct.
 */
using System;
using System.Collections.Generic;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Parsers;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator
{
    public class DefaultEvaluator : IEvaluator
    {
        /// <summary>
        /// Names used for operand types in error messages. Any type not listed falls back to its
        /// full CLR name, so a decimal value would be reported as System.Decimal.
        /// </summary>
        private static readonly Dictionary<Type, string> TypeNameMap = new Dictionary<Type, string>
        {
            {typeof(int), "Integer"},
            {typeof(double), "Double"},
            {typeof(float), "Float"},
            {typeof(short), "Short"},
            {typeof(string), "String"},
            {typeof(long), "Long"},
            {typeof(bool), "Boolean"}
        };

        /// <summary>
        /// A FullExpression with no inner expression counts as true. Any other result must be a
        /// bool; a non-bool result, null included, throws, and an int result is reported as
        /// Integer. The resolver is not null-checked here, only in the string overload.
        /// </summary>
        public bool Evaluate(FullExpression expression, IPropertyResolver resolver)
        {
            if (expression == null) throw new ArgumentNullException(nameof(expression));

            if (expression.Expression == null)
            {
                return true;
            }

            // A new tracker for each evaluation, so reported locations count from the start of
            // this expression.
            var locationTracker = new LocationTracker();

            var result = EvaluateExpression(expression.Expression, resolver, locationTracker);

            if (result is bool)
            {
                return (bool) result;
            }

            throw new EvaluationException(string.Format(Errors.ExpressionDoesNotEvaluateToTrue, GetTypeName(result)));
        }

        /// <summary>
        /// Central dispatch that every handler recurses through; any node type not matched here
        /// throws InvalidOperationException.
        /// </summary>
        private static object EvaluateExpression(Expression expression, IPropertyResolver resolver,
            LocationTracker locationTracker)
        {
            switch (expression)
            {
                case LiteralExpression literalExpression:
                    return EvaluateLiteralExpression(literalExpression, locationTracker);

                case ParenthesizedExpression parenthesizedExpression:
                    return EvaluateParenthesizedExpression(parenthesizedExpression, resolver, locationTracker);

                case IdentifierExpression identifierExpression:
                    return EvaluateIdentifierExpression(identifierExpression, resolver, locationTracker);

                case IndexExpression indexExpression:
                    return EvaluateIndexExpression(indexExpression, resolver, locationTracker);

                case PrefixUnaryExpression prefixUnaryExpression:
                    return EvaluatePrefixUnaryExpression(prefixUnaryExpression, resolver, locationTracker);

                case BinaryExpression binaryExpression:
                    return EvaluateBinaryExpression(binaryExpression, resolver, locationTracker);

                case MemberExpression memberExpression:
                    return EvaluateMemberExpression(memberExpression, resolver, locationTracker);

                default:
                    throw new InvalidOperationException("not reachable");
            }
        }

        /// <summary>
        /// The operator's location is taken before the tracker moves past it, so an error points at
        /// the operator and not at the operand. The operand is evaluated fully before the operator
        /// is applied.
        /// </summary>
        private static object EvaluatePrefixUnaryExpression(PrefixUnaryExpression prefixUnaryExpression, IPropertyResolver resolver,
            LocationTracker locationTracker)
        {
            var operatorTokenLocation = locationTracker.GetLocationAfterTrivia(prefixUnaryExpression.OperatorToken);

            locationTracker.UpdateLocation(prefixUnaryExpression.OperatorToken);

            var operand = EvaluateExpression(prefixUnaryExpression.Operand, resolver, locationTracker);

            switch (prefixUnaryExpression.OperatorToken.Kind)
            {
                case SyntaxKind.ExclamationToken:
                    try
                    {
                        // Dynamic negation succeeds for a bool operand; an operand the binder
                        // cannot negate, such as a string, becomes an EvaluationException naming
                        // "!" and its type.
                        return !(dynamic) operand;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyUnaryOperatorOnThisType, "!", GetTypeName(operand)),
                            operatorTokenLocation);
                    }

                case SyntaxKind.MinusToken:
                    try
                    {
                        // Unary minus is bound at runtime, so an int stays an int and a double
                        // stays a double; -"a" is reported with "-" and String.
                        return -(dynamic) operand;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyUnaryOperatorOnThisType, "-", GetTypeName(operand)),
                            operatorTokenLocation);
                    }
            }

            // Reached only for an operator kind other than ! and -.
            throw new InvalidOperationException("not reachable");
        }

        /// <summary>
        /// The left side is always evaluated first, and the operator's location is captured before
        /// the tracker advances past the operator token.
        /// </summary>
        private static object EvaluateBinaryExpression(BinaryExpression binaryExpression,
            IPropertyResolver resolver, LocationTracker locationTracker)
        {
            var left = EvaluateExpression(binaryExpression.Left, resolver, locationTracker);

            var operatorTokenLocation = locationTracker.GetLocationAfterTrivia(binaryExpression.OperatorToken);
            locationTracker.UpdateLocation(binaryExpression.OperatorToken);

            // Begin short circuit evaluation
            if (binaryExpression.OperatorToken.Kind == SyntaxKind.AmpersandAmpersandToken && left is bool && !(bool) left
                || binaryExpression.OperatorToken.Kind == SyntaxKind.BarBarToken && left is bool && (bool) left)
            {
                // The skipped right subtree is still passed to the tracker so that locations
                // reported later in the expression stay aligned with the source.
                locationTracker.UpdateLocation(binaryExpression.Right);

                // True for || with a true left side, false for && with a false left side; the
                // right side is never evaluated, so a missing property there raises no error.
                return binaryExpression.OperatorToken.Kind == SyntaxKind.BarBarToken;
            }

            var right = EvaluateExpression(binaryExpression.Right, resolver, locationTracker);

            // Both values are bound at runtime against their actual types: int 5 plus double 2.5
            // gives double 7.5, and a string plus an int concatenates.
            var leftDynamic = (dynamic) left;
            var rightDynamic = (dynamic) right;

            switch (binaryExpression.OperatorToken.Kind)
            {
                case SyntaxKind.LessThanToken:
                    try
                    {
                        return leftDynamic < rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "<", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }

                case SyntaxKind.GreaterThanToken:
                    try
                    {
                        return leftDynamic > rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, ">", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }

                case SyntaxKind.BarBarToken:
                {
                    try
                    {
                        // Reached when the left side was false, or was not a bool at all; a pair
                        // with no matching operator, such as true || 1, ends in the catch below.
                        return leftDynamic || rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "||", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.AmpersandAmpersandToken:
                {
                    try
                    {
                        // Reached when the left side was true, or was not a bool; with true && x
                        // the binder needs a bool x, and a pair it cannot bind goes to the catch
                        // below.
                        return leftDynamic && rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "&&", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.ExclamationEqualsToken:
                {
                    try
                    {
                        // Numeric operands of different types are promoted before comparing, so 1
                        // != 1.0 is false.
                        return leftDynamic != rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "!=", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.EqualsEqualsToken:
                {
                    try
                    {
                        // Strings compare by content under the runtime string operator; an int and
                        // a double compare after promotion, so 2 == 2.0 is true.
                        return leftDynamic == rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "==", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.LessThanEqualsToken:
                {
                    try
                    {
                        // Ordering operators bind only where the runtime types define them, so
                        // comparing a string with <= fails with a String type name in the message.
                        return leftDynamic <= rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "<=", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.GreaterThanEqualsToken:
                {
                    try
                    {
                        return leftDynamic >= rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, ">=", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.PlusToken:
                {
                    try
                    {
                        // The result type follows the promoted operand types, e.g. Integer + Long
                        // gives a long.
                        return leftDynamic + rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "+", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.MinusToken:
                {
                    try
                    {
                        // Subtraction of mismatched types such as a string and an int has no
                        // binding and is reported with both type names.
                        return leftDynamic - rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "-", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.StarToken:
                {
                    try
                    {
                        // Multiplication of two ints stays in int arithmetic under the binder's
                        // default overflow handling.
                        return leftDynamic * rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "*", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.SlashToken:
                {
                    try
                    {
                        // Two ints divide as integers, so 7 / 2 gives 3. An integer division by
                        // zero raises DivideByZeroException, which is not a binder exception and
                        // leaves this method unchanged.
                        return leftDynamic / rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "/", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                case SyntaxKind.PercentToken:
                {
                    try
                    {
                        // Remainder follows the same typing as division: 7 % 2 gives 1, and an
                        // integer remainder by zero raises DivideByZeroException past this catch.
                        return leftDynamic % rightDynamic;
                    }
                    catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                    {
                        throw new EvaluationException(string.Format(Errors.CannotApplyBinaryOperatorOnTheseTypes, "%", GetTypeName(left), GetTypeName(right)), operatorTokenLocation);
                    }
                }

                default:
                    // Reached only for an operator kind that none of the cases above lists.
                    throw new InvalidOperationException("not reachable");
            }
        }

        /// <summary>
        /// The indexed value must itself be an IPropertyResolver; the key comes from the value
        /// token's text and is looked up with TryGetValue, not TryGetProperty.
        /// </summary>
        private static object EvaluateIndexExpression(IndexExpression indexExpression, IPropertyResolver resolver,
            LocationTracker locationTracker)
        {
            var left = EvaluateExpression(indexExpression.Left, resolver, locationTracker);

            if (!(left is IPropertyResolver hash))
            {
                // A value that cannot be indexed is reported at the opening operator token.
                var operatorTokenLocation = locationTracker.GetLocationAfterTrivia(indexExpression.LeftOperatorToken);

                throw new EvaluationException(
                    string.Format(Errors.CannotGetIndexOnThisType, GetTypeName(left)),
                    operatorTokenLocation);
            }

            // Advanced only after the left side is known to be indexable, so the error above
            // reports the operator's own location.
            locationTracker.UpdateLocation(indexExpression.LeftOperatorToken);

            var key = indexExpression.RightValueToken.ValueText;

            if (!hash.TryGetValue(key, out var result))
            {
                var operatorTokenLocation = locationTracker.GetLocationAfterTrivia(indexExpression.RightValueToken);

                // A missing key is reported at the key token, which the tracker has not yet
                // passed.
                throw new EvaluationException(string.Format(Errors.KeyNotFound, key), operatorTokenLocation);
            }

            // The key and closing tokens are passed in source order to keep the tracker aligned
            // for whatever follows.
            locationTracker.UpdateLocation(indexExpression.RightValueToken);
            locationTracker.UpdateLocation(indexExpression.RightOperatorToken);

            return result;
        }

        /// <summary>
        /// Mirrors index access but looks the name up with TryGetProperty, so members and index
        /// keys can resolve differently in one resolver.
        /// </summary>
        private static object EvaluateMemberExpression(MemberExpression memberExpression, IPropertyResolver resolver, LocationTracker locationTracker)
        {
            var left = EvaluateExpression(memberExpression.Expression, resolver, locationTracker);

            if (!(left is IPropertyResolver hash))
            {
                // A member read on a value that is not a resolver is reported at the operator
                // token, before the tracker moves past it.
                var operatorTokenLocation = locationTracker.GetLocationAfterTrivia(memberExpression.OperatorToken);

                throw new EvaluationException(
                    string.Format(Errors.CannotGetMemberOnThisType, GetTypeName(left)),
                    operatorTokenLocation);
            }

            locationTracker.UpdateLocation(memberExpression.OperatorToken);

            var propertyName = memberExpression.IdentifierToken.ValueText;

            if (!hash.TryGetProperty(propertyName, out var result))
            {
                var identifierLocation = locationTracker.GetLocationAfterTrivia(memberExpression.IdentifierToken);

                // A missing member is reported at the identifier's location, taken while the
                // tracker still stands before it.
                throw new EvaluationException(string.Format(Errors.PropertyNotFound, propertyName),
                    identifierLocation);
            }

            locationTracker.UpdateLocation(memberExpression.IdentifierToken);

            return result;
        }

        /// <summary>
        /// Bare names resolve against the root resolver passed into Evaluate, never against an
        /// intermediate value.
        /// </summary>
        private static object EvaluateIdentifierExpression(IdentifierExpression identifierExpression, IPropertyResolver resolver, LocationTracker locationTracker)
        {
            var value = identifierExpression.IdentifierToken;

            if (!resolver.TryGetProperty(value.ValueText, out var result))
            {
                // The location is taken before updating, so the error points at the unknown name
                // itself.
                var identifierLocation = locationTracker.GetLocationAfterTrivia(value);

                throw new EvaluationException(string.Format(Errors.PropertyNotFound, value.ValueText),
                    identifierLocation);
            }

            locationTracker.UpdateLocation(identifierExpression.IdentifierToken);

            return result;
        }

        /// <summary>
        /// Parentheses add no value of their own; the open and close tokens are tracked around the
        /// inner evaluation so that their widths count toward later locations.
        /// </summary>
        private static object EvaluateParenthesizedExpression(ParenthesizedExpression parenthesizedExpression,
            IPropertyResolver resolver, LocationTracker locationTracker)
        {
            locationTracker.UpdateLocation(parenthesizedExpression.OpenParenToken);
            var result = EvaluateExpression(parenthesizedExpression.Expression, resolver, locationTracker);
            locationTracker.UpdateLocation(parenthesizedExpression.CloseParenToken);

            return result;
        }

        /// <summary>
        /// The value is whatever the token already holds, so a literal's type is fixed before
        /// evaluation starts.
        /// </summary>
        private static object EvaluateLiteralExpression(LiteralExpression literalExpression, LocationTracker locationTracker)
        {
            var result = literalExpression.LiteralToken.Value;

            locationTracker.UpdateLocation(literalExpression.LiteralToken);

            return result;
        }

        /// <summary>
        /// A null value is named "Null" instead of failing on GetType.
        /// </summary>
        private static string GetTypeName(object value)
        {
            if (value == null)
            {
                return "Null";
            }

            var type = value.GetType();

            // An exact type match is needed; a derived type is not matched against a base entry
            // and falls back to its CLR name.
            return TypeNameMap.TryGetValue(type, out var typeName) ? typeName : value.GetType().ToString();
        }

        /// <summary>
        /// Both arguments are checked before any lexing, so a null resolver fails even for an empty
        /// expression.
        /// </summary>
        public bool Evaluate(string expression, IPropertyResolver resolver)
        {
            if (expression == null) throw new ArgumentNullException(nameof(expression));
            if (resolver == null) throw new ArgumentNullException(nameof(resolver));

            // The parser takes tokens from the lexer; its errors surface from this call before any
            // evaluation happens.
            var parser = new Parser(new Lexer(expression));

            var fullExpression = parser.ParseFullExpression();
            return Evaluate(fullExpression, resolver);
        }
    }
}
