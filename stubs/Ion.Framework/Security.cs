// Stand-in for the Ion server's access groups (Ion.Framework.Security).
namespace Ion.Framework.Security
{
    public enum AccessGroupId
    {
        AccessGroup_OPERATOR,
    }
}
