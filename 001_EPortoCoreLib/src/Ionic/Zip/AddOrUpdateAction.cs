/*
 * Chooses whether adding an entry may also update an existing one.
 */
namespace Ionic.Zip
{
    internal enum AddOrUpdateAction { AddOnly = 0, AddOrUpdate }
}
