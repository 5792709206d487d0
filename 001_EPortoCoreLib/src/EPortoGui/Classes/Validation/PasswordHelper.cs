using System.Windows;
using System.Windows.Controls;

namespace EPortoGui.Classes.Validation
{
	/// <summary>
	/// Helper class to support password data binding
	/// We use the value of the PasswordBox Tag property to verify
	/// the password strength for the textboxes and labels
	/// 
	/// </summary>
	public static class PasswordHelper
	{
		/// <summary>
		/// Mirrors a PasswordBox's Password, which is not a dependency property, so it can be
		/// data-bound.
		/// </summary>
		public static readonly DependencyProperty BoundPassword =
			DependencyProperty.RegisterAttached("BoundPassword", typeof(string), typeof(PasswordHelper), new FrameworkPropertyMetadata(string.Empty, OnBoundPasswordChanged));

		/// <summary>
		/// Setting this to true on a PasswordBox starts copying its password into BoundPassword.
		/// </summary>
		public static readonly DependencyProperty BindPassword = DependencyProperty.RegisterAttached("BindPassword", typeof(bool), typeof(PasswordHelper), new PropertyMetadata(false, OnBindPasswordChanged));

		/// <summary>
		/// Set while the password box pushes its value into BoundPassword, so the change callback
		/// does not write it back into the box.
		/// </summary>
		private static readonly DependencyProperty UpdatingPassword =
			DependencyProperty.RegisterAttached("UpdatingPassword", typeof(bool), typeof(PasswordHelper));

		private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PasswordBox box = d as PasswordBox;

			if (d == null || !GetBindPassword(d))
			{
				return;
			}

			// The handler is detached while the box's password is set, so that assignment does not
			// come back as a change event.
			box.PasswordChanged -= HandlePasswordChanged;

			string newPassword = (string)e.NewValue;

			// Skipped when the change came from the box itself, which would otherwise reset the
			// caret position.
			if (!GetUpdatingPassword(box))
			{
				box.Password = newPassword;
			}

			box.PasswordChanged += HandlePasswordChanged;
		}

		private static void OnBindPasswordChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
		{
			// when the BindPassword attached property is set on a PasswordBox,
			// start listening to its PasswordChanged event

			PasswordBox box = dp as PasswordBox;

			if (box == null)
			{
				return;
			}

			// Removing before adding keeps the handler attached at most once.
			bool wasBound = (bool)(e.OldValue);
			bool needToBind = (bool)(e.NewValue);

			if (wasBound)
			{
				box.PasswordChanged -= HandlePasswordChanged;
			}

			if (needToBind)
			{
				box.PasswordChanged += HandlePasswordChanged;
			}
		}

		private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
		{
			var box = sender as PasswordBox;
			// set a flag to indicate that we're updating the password
			SetUpdatingPassword(box, true);
			// push the new password into the BoundPassword property

			SetBoundPassword(box, box.Password);
			SetUpdatingPassword(box, false);
		}

		public static void SetBindPassword(DependencyObject dp, bool value)
		{
			dp.SetValue(BindPassword, value);
		}

		public static bool GetBindPassword(DependencyObject dp)
		{
			return (bool)dp.GetValue(BindPassword);
		}

		public static string GetBoundPassword(DependencyObject dp)
		{
			return (string)dp.GetValue(BoundPassword);
		}

		public static void SetBoundPassword(DependencyObject dp, string value)
		{
			dp.SetValue(BoundPassword, value);
		}

		private static bool GetUpdatingPassword(DependencyObject dp)
		{
			return (bool)dp.GetValue(UpdatingPassword);
		}

		private static void SetUpdatingPassword(DependencyObject dp, bool value)
		{
			dp.SetValue(UpdatingPassword, value);
		}
	}
}
