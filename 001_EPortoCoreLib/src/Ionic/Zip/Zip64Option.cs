/*
 * Zip64 policy in which Default and Never share value 0, so they compare equal.
 */
namespace Ionic.Zip
{
    public enum Zip64Option
    {

        Default = 0,

        Never = 0,

        AsNecessary = 1,

        Always = 2
    }
}
