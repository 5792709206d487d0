namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents a message text the add-in shows, looked up by name.
    ///</summary>
    public class Message
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The text shown to the user; it may hold string.Format placeholders.
        /// </summary>
        public string Description { get; set; }

        public string Code { get; set; }

        #endregion

        public override string ToString()
        {
            return Description;
        }
    }
}
