/*
 * Holds the add-in's cached state in one object: the state object, one single franking, one
 * mail-merge franking and the shopping cart. Each is a plain settable reference with no checks or
 * change notification, so a null stays null until a caller assigns a value.
 */
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Context of the ePorto AddIn holding its cached state data.
    /// </summary>
    public class AddInContext : IAddInContext
    {
        private IAddInState state;

        private IFrankingObject frankingObject;

        private IMailMergeFrankingObject mailMergeFrankingObject;

        private IShoppingCart shoppingCart;

        public IAddInState State
        {
            get { return state; }
            set { state = value; }
        }

        public IFrankingObject Franking
        {
            get { return frankingObject; }
            set { frankingObject = value; }
        }

        public IMailMergeFrankingObject MailMergeFranking
        {
            get { return mailMergeFrankingObject; }
            set { mailMergeFrankingObject = value; }
        }

        public IShoppingCart ShoppingCart
        {
            get { return shoppingCart; }
            set { shoppingCart = value; }
        }
    }
}
