namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents an extra service of a product, e.g. "Einschreiben".
    ///</summary>
    public class ExtraService
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string Name { get; set; }

        #endregion

        #region constructors

        public ExtraService()
        { }

        public ExtraService(string name)
        {
            Name = name;
        }

        #endregion

        /// <summary>
        /// Extra services are equal by Id, so services read by different stores match.
        /// </summary>
        public override bool Equals(object obj)
        {
            ExtraService other = obj as ExtraService;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
