/*
 * Stages of a franking image. After a purchase, checkout sets downloaded images to Valid.
 */
namespace EPortoCoreLib.Enums
{
    public enum FrankingImageStatus
    {
        None,
        Prototype,
        Preview,
        PreviewAddressTiedUp,
        Valid,
        ValidAddressTiedUp
    }
}
