/*
 * Operations of a franking state. StateUp and StateDown move the context to another state, as
 * DefaultState.StateUp does.
 */
using EPortoCoreLib.Enums;

namespace EPortoCoreLib.Interfaces
{
    public interface IAddInState
    {
        #region methods

        PrintResult Print();
        PrintResult Checkout();
        void Edit();
        void Insert();
        void InsertEx(object doc, object recipientRangeObj, object senderRangeObj, bool fPrint);
        void StateUp();
        void StateDown();

        #endregion
    }
}
