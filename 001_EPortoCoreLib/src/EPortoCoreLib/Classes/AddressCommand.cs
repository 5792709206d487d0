using EPortoCoreLib.Enums;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// The model of the PHBCommand.
    /// </summary>
    public class AddressCommand : Address
    {
        private string commandText;
        private ComboBoxCommand command;

        /// <summary>
        /// The ComboBox command of this PHBCommand.
        /// </summary>
        public ComboBoxCommand Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// The ComboBox command text of this PHBCommand.
        /// </summary>
        public string CommandText
        {
            // The text is stored bare and wrapped on every read, so "Neu" reads back as "<< Neu
            // >>". Writing the read value back would wrap it twice. A null text reads as "<<  >>".
            get { return "<< " + commandText + " >>"; }
            set { commandText = value; }
        }


        //  Constructors

        /// <summary>
        /// Creates an instance of the PHBCommand class.
        /// </summary>
        /// <param name="command">The ComboBox command of this PHBCommand.</param>
        /// <param name="commandText">The ComboBox command text of this PHBCommand.</param>
        public AddressCommand(ComboBoxCommand command, string commandText)
        {
            this.Command = command;
            this.CommandText = commandText;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
                // Combo boxes showing this item display the wrapped form.
                return CommandText;
        }
    }
}
