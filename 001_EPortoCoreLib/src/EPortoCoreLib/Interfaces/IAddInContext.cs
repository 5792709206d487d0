namespace EPortoCoreLib.Interfaces
{
    /// <summary>
    /// Mutable state of the add-in shared by all states: current state, franking and cart.
    /// </summary>
    public interface IAddInContext
    {
        #region properties

        /// <summary>Gets or sets the state of the addin</summary>
        IAddInState State { get; set; }

        /// <summary>Gets or sets the franking object.</summary>
        IFrankingObject Franking { get; set; }

        /// <summary>Gets or sets a franking object which is used, while mail merge.</summary>
        IMailMergeFrankingObject MailMergeFranking { get; set; }

        /// <summary>
        /// Cart of frankings to buy; a single state keeps it at the current franking.
        /// </summary>
        IShoppingCart ShoppingCart { get; set; }

        #endregion
    }
}
