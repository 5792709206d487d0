/*
 * Shipping list choices 0 to 2: none, without addresses, or with addresses.
 */
namespace evrilix.ListLabel25.Internetmarke
{
    public enum ShippingListType { WithoutShippingList = 0, ShippingListWithoutAddress = 1, ShippingListWithAddress = 2 }
}
