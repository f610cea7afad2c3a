/*
 * An organization entity that describes one export file: its name, size, content type and the
 * parent object it belongs to.
 */
namespace Belrenix.Api.Models
{
    public class ExportFile : OrgEntityBase
    {
        /// <summary>
        /// The get-only properties are set only here, so they cannot change after construction; the
        /// arguments are not checked.
        /// </summary>
        public ExportFile(string filename, long size, string contentType, string parentId, ObjectType parentType)
        {
            Filename = filename;
            Size = size;
            ContentType = contentType;
            ParentId = parentId;
            ParentType = parentType;
        }

        public string Filename { get; }

        public long Size { get; }

        public string ContentType { get; }

        public string ParentId { get; }

        public ObjectType ParentType { get; }
    }
}
