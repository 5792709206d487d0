/*
 * WPF validation rule that accepts null and empty text, rejects non-string values without a
 * message, and checks every other string with StringHelper.ValidateEMail.
 */
using System.Globalization;
using System.Windows.Controls;
using EPortoCoreLib.Classes;

namespace EPortoGui.Classes.Validation
{
	public class EMailValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			if (value == null)
			{
				return new ValidationResult(true, null);
			}

			if (value.GetType() != typeof(string))
			{
				return new ValidationResult(false, null);
			}

			string address = value as string;
			if (!string.IsNullOrEmpty(address))
			{
				if (StringHelper.ValidateEMail(address))
				{
					Log.Debug("EMail is valid");
					return new ValidationResult(true, null);
				}
				else
				{
					Log.Debug("EMail is invalid");
					return new ValidationResult(false, "EMail is invalid");
				}
			}
			return new ValidationResult(true, null);
		}
	}
}
