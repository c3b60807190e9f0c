/*
 * Enumerations shared by V1 and V2; ProductIds declares no members.
 */
namespace Ixdalin.Core.Enumerations
{
    public enum ConnectionMethods
    {
        LocalNetwork,
        Cloud,
        EasyAccess
    }

    public enum Mode2ConnectionUsers
    {
        Normal
    }

    public enum ProductIds
    {
    }
}
