/*
 * Passed to removal of inconsistent frankings: remove, keep, or decide by purchase state.
 */
namespace EPortoCoreLib.Enums
{
    public enum DefaultRemovalAction
    {
        DependsOnPurchaseState,
        Remove,
        DoNotRemove
    }
}
