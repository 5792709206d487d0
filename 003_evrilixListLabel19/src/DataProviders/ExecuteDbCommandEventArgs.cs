using System;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Event args used for <see cref="DbCommandSetDataProvider.ExecutingCommand"/> event.
    /// </summary>
    public sealed class ExecuteDbCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Private, so an instance can only be created with a command.
        /// </summary>
        private ExecuteDbCommandEventArgs() { }

        /// <summary>Initializes a new instance of the <see cref="ExecuteDbCommandEventArgs"/> class.</summary>
        /// <param name="command">The command about to be executed.</param>
        public ExecuteDbCommandEventArgs(IDbCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Gets or sets the database command.
        /// </summary>
        public IDbCommand Command
        {
            // The setter lets an event handler replace the command instance.
            get;
            set;
        }
    }

}
