using System;
using System.IO;
using System.IO.Packaging;
using System.Windows.Media.Imaging;
using AlroRia.Core.Serialization;

namespace AlroRia.Vml.Serialization.Internal
{
    /// <summary>
    /// A picture that a fill or image data refers to by relationship id. It is kept as the bytes of
    /// its part, so a picture read from a document is written back unchanged; the bitmap is decoded
    /// from them on request.
    /// </summary>
    internal class VmlImage
    {
        private readonly CachedPart _part;

        private VmlImage(CachedPart part)
        {
            _part = part;
        }

        /// <summary>
        /// Wraps a bitmap set in code; it is stored as PNG.
        /// </summary>
        public VmlImage(BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                _part = new CachedPart { Data = stream.ToArray(), ContentType = "image/png", RelationshipType = OfficeConstants.ImageRelationshipType };
            }
        }

        public BitmapSource Source
        {
            get { return BitmapFrame.Create(new MemoryStream(_part.Data), BitmapCreateOptions.None, BitmapCacheOption.OnLoad); }
        }

        /// <summary>
        /// Loads the picture of the part that the relationship id names.
        /// </summary>
        public static VmlImage Load(ReadContext context, string relationshipId)
        {
            return new VmlImage(context.GetInlinePart(relationshipId));
        }

        /// <summary>
        /// Writes the picture as a part related to the one being written and sets r:id to the
        /// relationship id.
        /// </summary>
        public void Write(WriteContext context, string name)
        {
            Write(context, name, "id");
        }

        /// <summary>
        /// Writes the picture and sets the given attribute of the relationship namespace to the
        /// relationship id. A picture set in code gets a new part in the media folder beside the
        /// drawing, named after name; a picture read keeps the part name it had.
        /// </summary>
        public void Write(WriteContext context, string name, string attribute)
        {
            if (_part.Uri == null)
            {
                Uri uri;
                int i = 0;
                do
                    uri = PackUriHelper.ResolvePartUri(context.Part.Uri, new Uri("../media/" + name + ++i + ".png", UriKind.Relative));
                while (context.Part.Package.PartExists(uri));
                _part.Uri = uri;
            }
            context.SetString(OfficeConstants.RelationshipNamespace + attribute, context.WriteInlinePart(_part));
        }
    }
}
