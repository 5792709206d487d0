using EPortoCoreLib.Data;

namespace EPortoCoreLib.Wpf
{
    ///<summary>
    ///Represents a class for a combobox-address-command in EPorto.
    ///</summary>
    public class AddressCommand: Address
    {

        #region Member variables
        /// <summary>
        /// Holds the raw text; the getter of CommandText adds the markers, so reading never returns
        /// exactly what was set.
        /// </summary>
        private string commandText;
		private Enums.ComboBoxCommand command;
        #endregion

        #region Getter and Setter methods

        /// <summary>
        /// Gets or sets the command
        /// </summary>
        public Enums.ComboBoxCommand Command
        {
            get { return command; }
            set { command = value; }
        }

        public string CommandText
        {
            // Wraps the stored text for display, e.g. "Neu" is shown as "<< Neu >>".
            get { return "<< " + commandText + " >>"; }
            set { commandText = value; }
        }

        #endregion

        /// <summary>
        /// The base Address constructor runs first, so the command entry also gets the current user
        /// id, creation time and the default country.
        /// </summary>
        public AddressCommand( Enums.ComboBoxCommand command, string commandText)
        {
			Command = command;
			CommandText = commandText;
		}

        #region Overwrites

        /// <summary>
        /// The toString method
        /// </summary>
        /// <returns>The full text with format parameters</returns>
        public override string ToString()
        {
            // The combobox shows the marked command text instead of an address.
            return CommandText;
        }

        #endregion
    }
}
