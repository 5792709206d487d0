/*
 * Registers designer language LCIDs through the parent component's core; Clear adds the LCID 0.
 */
namespace evrilix.ListLabel19 {
  public sealed class DesignerLanguages {
    private ListLabel _parentComponent;
    internal DesignerLanguages(ListLabel parent) {
      _parentComponent = parent;
    }
    public void Add(int LCID) {
      _parentComponent.Core.LlLocAddDesignLCID(LCID);
    }
    public void Clear() {
      Add(0);
    }
  }

}
