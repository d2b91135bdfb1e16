namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using Common.Syntax.Diagnostics;

	/// <summary>
	/// A terminal of the syntax tree: a token with its text and the trivia around it, or a piece of
	/// trivia (whitespace or a line end) itself
	/// </summary>
	public sealed class Token : SyntaxNode
	{
		private readonly Common.Syntax.SyntaxNode _LeadingTrivia;
		private readonly Common.Syntax.SyntaxNode _TrailingTrivia;
		private readonly DiagnosticInfo[] _Diagnostics;

		private Token(SyntaxKind kind, string text, string valueText, Common.Syntax.SyntaxNode leadingTrivia, Common.Syntax.SyntaxNode trailingTrivia, DiagnosticInfo[] diagnostics)
			: base(kind, text.Length)
		{
			this.Text = text;
			this.ValueText = valueText;

			this.AdjustWidth(leadingTrivia);
			this._LeadingTrivia = leadingTrivia;

			this.AdjustWidth(trailingTrivia);
			this._TrailingTrivia = trailingTrivia;

			this._Diagnostics = diagnostics;
		}

		/// <summary>
		/// Gets the text of the token as it stands in the source, without trivia
		/// </summary>
		public string Text { get; }

		/// <summary>
		/// Gets the text the token stands for: a string literal without its quotes, else the text
		/// </summary>
		public string ValueText { get; }

		/// <inheritdoc/>
		public override bool IsToken => !this.IsTrivia;

		/// <inheritdoc/>
		public override bool IsTrivia => IsTriviaKind(this.Kind);

		private static bool IsTriviaKind(SyntaxKind kind) => kind == SyntaxKind.EndOfLineTrivia || kind == SyntaxKind.WhitespaceTrivia;

		/// <summary>
		/// Creates a token by the given parameters
		/// </summary>
		/// <param name="kind">The token kind</param>
		/// <param name="text">The source text of the token</param>
		/// <param name="valueText">The text the token stands for</param>
		/// <param name="leadingTrivia">The trivia before the token, or null</param>
		/// <param name="trailingTrivia">The trivia after the token, or null</param>
		/// <param name="diagnostics">The problems found while lexing the token</param>
		/// <returns>The created token</returns>
		public static Token Create(SyntaxKind kind, string text, string valueText, Common.Syntax.SyntaxNode leadingTrivia, Common.Syntax.SyntaxNode trailingTrivia, params DiagnosticInfo[] diagnostics)
		{
			if (IsTriviaKind(kind))
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateTokens, kind), nameof(kind));
			}

			return new Token(kind, text, valueText, leadingTrivia, trailingTrivia, diagnostics);
		}

		/// <summary>
		/// Creates a piece of trivia
		/// </summary>
		/// <param name="kind">The trivia kind</param>
		/// <param name="text">The source text of the trivia</param>
		/// <returns>The created trivia</returns>
		public static Token CreateTrivia(SyntaxKind kind, string text)
		{
			if (!IsTriviaKind(kind))
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateTrivia, kind), nameof(kind));
			}

			return new Token(kind, text, text, null, null, Array.Empty<DiagnosticInfo>());
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetLeadingTriviaCore()
		{
			return this._LeadingTrivia;
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetTrailingTriviaCore()
		{
			return this._TrailingTrivia;
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// A terminal has no children.
			return null;
		}

		/// <inheritdoc/>
		public override bool IsTriviaOrTokenWithEndOfLine()
		{
			return this.Text.IndexOfAny(new[] { '\r', '\n' }) >= 0;
		}

		/// <inheritdoc/>
		public override string GetText()
		{
			return this.Text;
		}

		/// <inheritdoc/>
		public override IEnumerable<DiagnosticInfo> GetDiagnostics()
		{
			return this._Diagnostics;
		}

		internal override void WriteTo(StringBuilder text)
		{
			this._LeadingTrivia?.WriteTo(text);
			text.Append(this.Text);
			this._TrailingTrivia?.WriteTo(text);
		}
	}
}
