/*
 * Variable element whose IsUsed result comes from the core's LlPrintIsVariableUsed for its name.
 */
namespace evrilix.ListLabel19 {
    ///<exclude/>
    public class Variable: Element {

        internal Variable(ListLabel ll, string name, object value) :
            base(ll, name, value) { }

        public override bool IsUsed() {
            return m_LL.Core.LlPrintIsVariableUsed(m_Name);
        }
    } // End of Variable
}
