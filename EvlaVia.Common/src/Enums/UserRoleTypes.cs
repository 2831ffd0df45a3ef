/*
 * Lists three user roles with fixed integer values 0, 1 and 2.
 */
namespace EvlaVia.Common.Enums
{
    public enum UserRoleTypes
    {
        Operations = 0,
        CustomerService = 1,
        ExecutiveManagement = 2,
    }
}
