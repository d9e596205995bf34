/*
 * Models a VML imagedata element: its own string attributes, a shared ImageAttributes block, an
 * inline binary part and up to two related images. ReadXmlCore opens the element, lets
 * ImageAttributes read first, then reads the plain and office-namespace attributes and resolves
 * each relationship attribute into an object. WriteXmlCore mirrors this, writing ImageAttributes
 * first and turning each held object back into a relationship on the way out. The two images are
 * held only in private fields and are set only by reading, so they round-trip but cannot be
 * supplied by a caller.
 */
using AlroRia.Core.Serialization;
using System;
using AlroRia.Vml.Serialization;
using AlroRia.Vml.Serialization.Internal;

namespace AlroRia.Vml
{
    public class ImageData : ShapeElement
    {
        internal const String xmlName = "imagedata";

        /// <summary>
        /// Not used under Office2007 and is currently undocumented.
        /// </summary>
        private string _movie;

        /// <summary>
        /// Not used under Office2007 and is currently undocumented.
        /// </summary>
        public string movie
        {
            get { return _movie; }
            set { _movie = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Binary part loaded through the office relid attribute; when it is non-null it is written
        /// back as a new inline part on output.
        /// </summary>
        private CachedPart _data;
        public CachedPart Data
        {
            get { return _data; }
            set { _data = value; }
        }



        private string _href;
        public string HRef
        {
            get { return _href; }
            set { _href = value; }
        }

        private string _detectmouseclick;
        public string DetectMouseClick
        {
            get { return _detectmouseclick; }
            set { _detectmouseclick = value; }
        }

        private string _oleid;
        public string OleId
        {
            get { return _oleid; }
            set { _oleid = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _althref;
        public string AltHRef
        {
            get { return _althref; }
            set { _althref = value; }
        }

        private string _recolortarget;
        /// <summary>
        /// Not used under Office2007 and is currently undocumented.
        /// </summary>  
        public string ReColorTarget
        {
            get { return _recolortarget; }
            set { _recolortarget = value; }
        }

        private string _embosscolor;
        public string EmbossColor
        {
            get { return _embosscolor; }
            set { _embosscolor = value; }
        }

        private string _chromakey;
        public string ChromaKey
        {
            get { return _chromakey; }
            set { _chromakey = value; }
        }

        /// <summary>
        /// Created once with the object and never replaced, so it is never null, and every read and
        /// write goes through this same instance.
        /// </summary>
        readonly ImageAttributes _ImageAttributes = new ImageAttributes();
        internal ImageAttributes ImageAttributes { get { return _ImageAttributes; } }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(xmlName))
            {
                this.ImageAttributes.ReadXml(c);
                Id = c.GetOptionalString("id");
                ChromaKey = c.GetOptionalString("chromakey");
                EmbossColor = c.GetOptionalString("embosscolor");
                ReColorTarget = c.GetOptionalString("recolortarget");
                AltHRef = c.GetOptionalString(VmlConstants.OfficeNamespace + "althref");
                Title = c.GetOptionalString(VmlConstants.OfficeNamespace + "title");
                OleId = c.GetOptionalString(VmlConstants.OfficeNamespace + "oleid");
                DetectMouseClick = c.GetOptionalString(VmlConstants.OfficeNamespace + "detectmouseclick");
                movie = c.GetOptionalString(VmlConstants.OfficeNamespace + "movie");

                // The office relid is resolved into a CachedPart held in Data. Like the two images
                // below, Data is assigned only when the attribute yields a non-null value, so
                // reading into an instance that already holds a part keeps the old part if the
                // attribute is missing this time.
                string relNative = c.GetOptionalString(VmlConstants.OfficeNamespace + "relid");
                if (relNative != null)
                {
                    Data = c.GetInlinePart(relNative);
                }

                // The relationship id attribute loads the main image and the pict attribute loads
                // the alternate image, each through VmlImage.Load with the same read context.
                string relid = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "id");
                if (relid != null)
                    _img = VmlImage.Load(c, relid);

                string relpict = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "pict");
                if (relpict != null)
                    _AlternateImageData = VmlImage.Load(c, relpict);

                HRef = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "href");
            }
        }

        private VmlImage _img, _AlternateImageData;
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(xmlName))
            {
                this.ImageAttributes.WriteXml(c);
                c.SetOptionalString("id", Id);
                c.SetOptionalString("chromakey", ChromaKey);
                c.SetOptionalString("embosscolor", EmbossColor);
                c.SetOptionalString("recolortarget", ReColorTarget);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "althref", AltHRef);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "title", Title);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "oleid", OleId);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "detectmouseclick", DetectMouseClick);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "movie", movie);
                c.SetOptionalString(OfficeConstants.RelationshipNamespace + "href", HRef);
                if (Data != null)
                {
                    // The relid written out is whatever WriteInlinePart returns for the part, not
                    // the value that was read, so it can differ from the input; that is why the
                    // attribute can only be set after the part has been written.
                    String relid = c.WriteInlinePart(Data);
                    c.SetOptionalString(VmlConstants.OfficeNamespace + "relid", relid);
                }

                // Each held image writes itself, tagged "image", or "alternateImage" with "pict";
                // an image that is null is skipped and writes nothing.
                if (_img != null)
                    _img.Write(c, "image");
                if (_AlternateImageData != null)
                    _AlternateImageData.Write(c, "alternateImage", "pict");
            }
        }
    }
}
