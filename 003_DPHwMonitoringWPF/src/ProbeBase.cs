/*
 * Serves as the base for probes: it provides PropertyChanged support and a Value whose getter
 * passes the stored raw value through an optional formula. Subclasses supply Name, Valid and Unit
 * and raise their own change events; Selected and Formula are plain properties that raise no
 * notification.
 */
using System.Runtime.CompilerServices;
using Mathos.Parser;
using System.ComponentModel;

namespace DPHwMonitoringWPF
{
	public abstract class ProbeBase : IProbe
	{
		protected ProbeBase() { }

		public event PropertyChangedEventHandler? PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		public abstract bool Valid { get; }
		public abstract string Name { get; }
		/// <summary>
		/// With a Formula set, the getter returns a string rather than a number. The raw value is
		/// bound to x, the formula is evaluated and the result is formatted with F2, so a raw 10
		/// with "x/4" gives 2.50, with the current culture's decimal separator.
		/// </summary>
		public virtual object Value
		{
			get 
			{
				var value = _value;
				if (value == null)
				{
					return value;
				}
				var formula = Formula;
				if (formula == null) 
				{
					return value;
				}
				return ApplyFormula(_value, formula);
			}
			set
			{
				_value = value;
			}
		}
            
		public bool Selected { get; set; } = false;
		public String? Formula { get; set; } = null;
		public abstract string Unit { get; set; }
		private object? _value;

		static private object ApplyFormula(object value, string formula)
		{
			var parser = new MathParser(true, true, true);
			parser.LocalVariables.Add("x", Convert.ToDouble(value));
			return parser.Parse(formula).ToString("F2");
		}
	}
}
