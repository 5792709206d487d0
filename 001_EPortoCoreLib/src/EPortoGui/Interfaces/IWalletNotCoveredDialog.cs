namespace EPortoGui.Interfaces
{
    /// <summary>
    /// Tells that the wallet does not cover the price and offers to top it up.
    /// </summary>
    public interface IWalletNotCoveredDialog : IDialog
    {
    }
}
