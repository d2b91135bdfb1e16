namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Value literals with a separator between each two, in source order: value, separator,
	/// value, ... Built by <see cref="SeparatedValueLiteralListBuilder"/>.
	/// </summary>
	public sealed class SeparatedValueLiteralList : SyntaxNode
	{
		private readonly Token[] _Tokens;

		internal SeparatedValueLiteralList(Token[] tokens)
			: base(SyntaxKind.SeparatedList)
		{
			this._Tokens = tokens;
			// Counts from 255 on are answered by GetSlotCount.
			this.SlotCount = Math.Min(tokens.Length, byte.MaxValue);

			foreach (var token in tokens)
			{
				this.AdjustWidth(token);
			}
		}

		/// <summary>
		/// Gets the number of values
		/// </summary>
		public int ValueCount => (this._Tokens.Length + 1) / 2;

		/// <summary>
		/// Gets the value literal at the given value index
		/// </summary>
		public Token GetValueSlot(int index) => this._Tokens[index * 2];

		/// <summary>
		/// Gets the separator after the value at the given value index
		/// </summary>
		public Token GetSeparatorSlot(int index) => this._Tokens[index * 2 + 1];

		/// <inheritdoc/>
		protected override int GetSlotCount() => this._Tokens.Length;

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			return index < this._Tokens.Length ? this._Tokens[index] : null;
		}
	}

	/// <summary>
	/// Collects value literals and separators in turn: a value first, then a separator before each
	/// further value; a wrong order throws
	/// </summary>
	public sealed class SeparatedValueLiteralListBuilder
	{
		private readonly List<Token> _Tokens = new List<Token>();

		/// <summary>
		/// True when the next token must be a value: at the start and after a separator
		/// </summary>
		private bool ExpectsValue => this._Tokens.Count % 2 == 0;

		public void AddValueLiteral(Token valueLiteral)
		{
			if (!SyntaxFacts.IsValueLiteralToken(valueLiteral.Kind))
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToAddLiteralValueTokens, valueLiteral.Kind), nameof(valueLiteral));
			}

			if (!this.ExpectsValue)
			{
				throw new InvalidOperationException(Errors.ExpectedSeparator);
			}

			this._Tokens.Add(valueLiteral);
		}

		public void AddSeparator(Token separator)
		{
			if (separator.Kind != SyntaxKind.CommaToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToAddSeparatorTokens, separator.Kind), nameof(separator));
			}

			if (this.ExpectsValue)
			{
				throw new InvalidOperationException(Errors.ExpectedValue);
			}

			this._Tokens.Add(separator);
		}

		public SeparatedValueLiteralList ToSeparatedValueLiteralList()
		{
			if (this._Tokens.Count > 0 && this.ExpectsValue)
			{
				throw new InvalidOperationException(Errors.ValueListCannotEndWithSeparator);
			}

			return new SeparatedValueLiteralList(this._Tokens.ToArray());
		}
	}
}
