/*
 * Describes parent-child links between objects within an org, each with a depth, and a filter that
 * selects such links by child object type and a list of child ids.
 */
namespace Belrenix.Api.Models;

public class InheritedConnection
{
    public string OrgId { get; init; } = "";
    public string ParentObjectId { get; init; } = "";
    public ObjectType ParentObjectType { get; init; }
    public string ChildObjectId { get; init; } = "";
    public ObjectType ChildObjectType { get; init; }
    public int Depth { get; init; }
}

public class InheritedConnectionFilter
{
    public ObjectType ChildObjectType { get; set; }
    public List<string> ChildObjectIds { get; init; } = new List<string>();
}
