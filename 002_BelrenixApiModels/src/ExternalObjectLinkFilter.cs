/*
 * Criteria for finding object links; all three constructor arguments are optional and default to
 * null.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class ExternalObjectLinkFilter
{
  public ExternalObjectLinkFilter(List<Guid>? internalObjectIds = null, List<string>? externalObjectIds = null, ObjectType? internalObjectType = null)
  {
    InternalObjectIds = internalObjectIds;
    ExternalObjectIds = externalObjectIds;
    InternalObjectType = internalObjectType;
  }

  /// <summary>
  /// Internal ids are Guids here, while ExternalObjectLink stores InternalObjectId as a string.
  /// </summary>
  public List<Guid>? InternalObjectIds { get; set; }
  public List<string>? ExternalObjectIds { get; set; }
  public ObjectType? InternalObjectType { get; set; }
}
