/*
 * Empty business-layer class with no members and no state.
 */
namespace EvreTix.BLL
{
    public class B_User
    {
    }
}
