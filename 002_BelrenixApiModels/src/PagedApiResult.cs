/*
 * Adds an optional continuation token to an ApiResult that holds one page of items as a list.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace Belrenix.Api.Models
{
    public class PagedApiResult<TData> : ApiResult<IList<TData>>
    {
        public string? NextToken { get; init; } = null;
    }
}
