/*
 * WPF validation rule that accepts every value.
 */
using System.Globalization;
using System.Windows.Controls;

namespace EPortoGui.Classes.Validation
{
	public class RecipientValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			return new ValidationResult(true, null);
		}
	}
}
