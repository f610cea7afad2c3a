namespace Belrenix.Api.Models;

/// <summary>Common linked entity definition.</summary>
public class LinkedEntity
{
    /// <summary>Id of the related entity.</summary>
    public string Id { get; init; } = "";

    /// <summary>Display name of the related entity.</summary>
    public string DisplayName { get; init; } = "";
}

/// <summary>Common linked entity stat definition ("Generic").</summary>
public class LinkedEntityStat
{
    /// <summary>Id of the related entity.</summary>
    public string Id { get; init; } = "";

    /// <summary>List of linked entities.</summary>
    public List<LinkedEntity> Links { get; init; } = new List<LinkedEntity>();
}
