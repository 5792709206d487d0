namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents a web link the add-in opens, looked up by name.
    ///</summary>
    public class Link
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        #endregion
    }
}
