/*
 * Translates operator keyword kinds from the filter syntax into the operation enum for each
 * operand category, so each category accepts only its own set of operators. Every method follows
 * the Try pattern: a supported keyword sets result and returns true. Any other kind sets result to
 * the enum's default and returns false, leaving the caller to handle the unsupported operator. The
 * sets grow from AnyEquality (=, in) through Equality (adds not-equal) and Comparison (adds
 * ordering) to StringComparison (adds like).
 */
using System;
using NotificationService.NotificationFilter.Operations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
    public static class OperatorFacts
    {
        /// <summary>
        /// Only EqualKeyword and InKeyword are accepted; NotEqualKeyword, for example, returns
        /// false.
        /// </summary>
        public static Boolean TryGetAnyEqualityOperation(SyntaxKind operatorKind, out AnyEqualityOperation result)
        {
            switch (operatorKind)
            {
                case SyntaxKind.EqualKeyword:
                    result = AnyEqualityOperation.Equal;
                    return true;
                case SyntaxKind.InKeyword:
                    result = AnyEqualityOperation.In;
                    return true;

                default:
                    // The default value is only there to satisfy the out parameter and carries no
                    // meaning when false is returned.
                    result = default(AnyEqualityOperation);
                    return false;
            }
        }

        /// <summary>
        /// Same set as TryGetAnyEqualityOperation, plus NotEqualKeyword mapped to NotEqual.
        /// </summary>
        public static Boolean TryGetEqualityOperation(SyntaxKind operatorKind, out EqualityOperation result)
        {
            switch (operatorKind)
            {
                case SyntaxKind.EqualKeyword:
                    result = EqualityOperation.Equal;
                    return true;
                case SyntaxKind.NotEqualKeyword:
                    result = EqualityOperation.NotEqual;
                    return true;
                case SyntaxKind.InKeyword:
                    result = EqualityOperation.In;
                    return true;

                default:
                    result = default(EqualityOperation);
                    return false;
            }
        }

        /// <summary>
        /// Adds the four ordering keywords to the equality set. LikeKeyword is not accepted here,
        /// so like on a non-string operand returns false.
        /// </summary>
        public static bool TryGetComparisonOperation(SyntaxKind operatorKind, out ComparisonOperation result)
        {
            switch (operatorKind)
            {
                case SyntaxKind.EqualKeyword:
                    result = ComparisonOperation.Equal;
                    return true;
                case SyntaxKind.NotEqualKeyword:
                    result = ComparisonOperation.NotEqual;
                    return true;
                case SyntaxKind.GreaterKeyword:
                    result = ComparisonOperation.Greater;
                    return true;
                case SyntaxKind.GreaterEqualKeyword:
                    result = ComparisonOperation.GreaterEqual;
                    return true;
                case SyntaxKind.LessKeyword:
                    result = ComparisonOperation.Less;
                    return true;
                case SyntaxKind.LessEqualKeyword:
                    result = ComparisonOperation.LessEqual;
                    return true;
                case SyntaxKind.InKeyword:
                    result = ComparisonOperation.In;
                    return true;

                default:
                    result = default(ComparisonOperation);
                    return false;
            }
        }

        public static bool TryGetStringComparisonOperation(SyntaxKind operatorKind, out StringComparisonOperation result)
        {
            switch (operatorKind)
            {
                case SyntaxKind.EqualKeyword:
                    result = StringComparisonOperation.Equal;
                    return true;
                case SyntaxKind.NotEqualKeyword:
                    result = StringComparisonOperation.NotEqual;
                    return true;
                case SyntaxKind.GreaterKeyword:
                    result = StringComparisonOperation.Greater;
                    return true;
                case SyntaxKind.GreaterEqualKeyword:
                    result = StringComparisonOperation.GreaterEqual;
                    return true;
                case SyntaxKind.LessKeyword:
                    result = StringComparisonOperation.Less;
                    return true;
                case SyntaxKind.LessEqualKeyword:
                    result = StringComparisonOperation.LessEqual;
                    return true;
                // The like keyword maps to Matches, the only operator in this file that only the
                // string category accepts.
                case SyntaxKind.LikeKeyword:
                    result = StringComparisonOperation.Matches;
                    return true;
                case SyntaxKind.InKeyword:
                    result = StringComparisonOperation.In;
                    return true;

                default:
                    result = default(StringComparisonOperation);
                    return false;
            }
        }
    }
}
