// Stand-in for the Mathos.Parser package (MathParser), with only what DPHwMonitoringWPF calls: it
// evaluates numbers (such as 100.), local variables, + - * / and parentheses, and throws on a
// malformed formula.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mathos.Parser
{
	public class MathParser
	{
		private string _text = "";
		private int _pos;

		/// <summary>
		/// The package's flags load its predefined functions, operators and variables; the formulas
		/// evaluated here need none of them.
		/// </summary>
		public MathParser(bool loadPreDefinedFunctions = true, bool loadPreDefinedOperators = true, bool loadPreDefinedVariables = true)
		{
		}

		public Dictionary<string, double> LocalVariables { get; } = new Dictionary<string, double>();

		/// <summary>
		/// A leading minus such as -5 throws "value expected", and a ^ throws "unexpected '^'",
		/// whereas Mathos.Parser accepts both.
		/// </summary>
		public double Parse(string mathExpression)
		{
			_text = mathExpression;
			_pos = 0;
			double value = Sum();
			SkipSpaces();
			if (_pos < _text.Length)
				throw Error("unexpected '" + _text[_pos] + "'");
			return value;
		}

		private double Sum()
		{
			double value = Product();
			while (true)
			{
				if (Accept('+'))
					value += Product();
				else if (Accept('-'))
					value -= Product();
				else
					return value;
			}
		}

		private double Product()
		{
			double value = Operand();
			while (true)
			{
				if (Accept('*'))
					value *= Operand();
				else if (Accept('/'))
					value /= Operand();
				else
					return value;
			}
		}

		private double Operand()
		{
			if (Accept('('))
			{
				double value = Sum();
				if (!Accept(')'))
					throw Error("')' expected");
				return value;
			}
			int start = _pos;
			if (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
			{
				while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
					_pos++;
				if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
					throw Error("malformed number");
				return number;
			}
			while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
				_pos++;
			if (_pos == start)
				throw Error("value expected");
			string name = _text.Substring(start, _pos - start);
			if (!LocalVariables.TryGetValue(name, out double variable))
				throw Error("unknown variable '" + name + "'");
			return variable;
		}

		private bool Accept(char c)
		{
			SkipSpaces();
			if (_pos < _text.Length && _text[_pos] == c)
			{
				_pos++;
				return true;
			}
			return false;
		}

		private void SkipSpaces()
		{
			while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
				_pos++;
		}

		private ArithmeticException Error(string reason)
		{
			return new ArithmeticException("Invalid formula \"" + _text + "\" at " + _pos + ": " + reason + ".");
		}
	}
}
