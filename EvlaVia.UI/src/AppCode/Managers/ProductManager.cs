/*
 * Declares an internal manager class that has no members.
 */
namespace EvlaVia.UI.AppCode.Managers
{
    internal class ProductManager
    {
        
    }
}
