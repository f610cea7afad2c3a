/*
 * Selects export files by a set of ids, so duplicate ids collapse.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public record ExportFileFilter(ISet<string> ExportFileIds);
