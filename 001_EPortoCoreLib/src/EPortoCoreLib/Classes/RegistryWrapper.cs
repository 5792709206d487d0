using System;
using EPortoCoreLib.Interfaces;
using Microsoft.Win32;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Reads and writes the add-in's values under HKEY_CURRENT_USER\ + Constants.ADDIN_CONFIG.
    /// A missing key or value loads as null.
    /// </summary>
    public class RegistryWrapper : IRegistryWrapper
    {
        public object LoadFromRegAddin(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.ADDIN_CONFIG))
            {
                return (key != null) ? key.GetValue(name) : null;
            }
        }

        public string LoadStringAddin(string name)
        {
            object value = LoadFromRegAddin(name);
            return (value != null) ? value.ToString() : null;
        }

        /// <summary>
        /// "true"/"false" and numbers (0 is false) are read; anything else loads as null.
        /// </summary>
        public bool? LoadBoolAddin(string name)
        {
            string value = LoadStringAddin(name);
            bool result;
            int number;
            if (bool.TryParse(value, out result))
            {
                return result;
            }
            if (int.TryParse(value, out number))
            {
                return number != 0;
            }
            return null;
        }

        public int? LoadIntAddin(string name)
        {
            int result;
            if (int.TryParse(LoadStringAddin(name), out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// The value holds DateTime ticks as a string; a missing or unreadable value loads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LoadDateTimeAddin(string name)
        {
            long ticks;
            if (long.TryParse(LoadStringAddin(name), out ticks) && ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks)
            {
                return new DateTime(ticks);
            }
            return DateTime.MinValue;
        }

        public void SaveBoolAddin(string name, bool value)
        {
            SaveStringAddin(name, value.ToString());
        }

        public void SaveStringAddin(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Constants.ADDIN_CONFIG))
            {
                key.SetValue(name, value ?? string.Empty);
            }
        }
    }
}
