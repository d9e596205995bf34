using System;
using System.IO;
using System.IO.Packaging;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// An image ("blip"). The image part that r:embed names is read in whole and kept as bytes
    /// with its file extension, and stored again as a part next to the one written.
    /// </summary>
    public class Blip : IOfficeXmlSerializable
    {
        private byte[] bytes;
        private string extension;
        private string cstate;
        private Uri uri;

        public Blip()
        {
        }

        public Blip(byte[] bytes, string extension)
        {
            this.bytes = bytes;
            this.extension = extension;
        }

        public byte[] Bytes { get { return bytes; } set { bytes = value; } }

        /// <summary>
        /// With its dot, such as ".png".
        /// </summary>
        public string Extension { get { return extension; } set { extension = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("blip"))
            {
                cstate = c.GetOptionalString("cstate");
                var id = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "embed");
                if (id != null)
                {
                    var part = c.GetInlinePart(id);
                    bytes = part.Data;
                    uri = part.Uri;
                    extension = Path.GetExtension(part.Uri.OriginalString);
                }
                c.WarnIf("extLst");
            }
        }

        /// <summary>
        /// A blip read from a part goes back under the same name; a new one takes the first free
        /// name imageN in the media folder beside the part written.
        /// </summary>
        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("blip"))
            {
                if (bytes != null)
                {
                    var target = uri;
                    for (int n = 1; target == null; n++)
                    {
                        target = PackUriHelper.ResolvePartUri(context.Part.Uri, new Uri("../media/image" + n + extension, UriKind.Relative));
                        if (context.Part.Package.PartExists(target))
                            target = null;
                    }
                    var id = c.WriteInlinePart(new CachedPart { Data = bytes, Uri = target, ContentType = ContentType, RelationshipType = OfficeConstants.ImageRelationshipType });
                    c.SetString(OfficeConstants.RelationshipNamespace + "embed", id);
                }
                c.SetOptionalString("cstate", cstate);
            }
        }

        string ContentType
        {
            get
            {
                switch ((extension ?? "").ToLowerInvariant())
                {
                    case ".jpg":
                    case ".jpeg": return "image/jpeg";
                    case ".gif": return "image/gif";
                    case ".bmp": return "image/bmp";
                    case ".tif":
                    case ".tiff": return "image/tiff";
                    case ".emf": return "image/x-emf";
                    case ".wmf": return "image/x-wmf";
                    default: return "image/png";
                }
            }
        }
    }
}
