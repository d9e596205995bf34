/*
 * Holds a set of common VML attributes as plain strings plus one parsed Style, and copies them to
 * and from an element through a ReadContext or WriteContext. ReadXml and WriteXml touch the same
 * ten unprefixed attribute names in the same order, so a value read by one is written back under
 * the same name by the other. Style is the only member that is converted: it is parsed from the
 * style string on read and turned back into a string with ToString on write, while every other
 * property passes through unchanged.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    class CoreAttributes
    {
        private string _print;
        public string Print
        {
            get { return _print; }
            set { _print = value; }
        }
        
        private string _wrapcoords;
        public string WrapCoords
        {
            get { return _wrapcoords; }
            set { _wrapcoords = value; }
        }


        private string _coordorigin;
        public string CoordOrigin
        {
            get { return _coordorigin; }
            set { _coordorigin = value; }
        }

        private string _coordsize;
        public string CoordSize
        {
            get { return _coordsize; }
            set { _coordsize = value; }
        }


        private string _alt;
        public string Alt
        {
            get { return _alt; }
            set { _alt = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _class;
        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Style _style;
        public Style Style
        {
            get { return _style; }
            set { _style = value; }
        }

        private string _href;
        public string HRef
        {
            get { return _href; }
            set { _href = value; }
        }



        /// <summary>
        /// Every property is overwritten on each call, even for an attribute that is not present,
        /// so a second read replaces earlier values instead of merging with them. The style string
        /// is handed to Style.Parse whatever GetOptionalString returned for it, null included.
        /// </summary>
        public void ReadXml(ReadContext c)
        {
            Id = c.GetOptionalString("id");
            this.Style = AlroRia.Vml.Style.Parse(c.GetOptionalString("style"));
            HRef = c.GetOptionalString("href");
            Class = c.GetOptionalString("class");
            Title = c.GetOptionalString("title");
            Alt = c.GetOptionalString("alt");
            CoordSize = c.GetOptionalString("coordsize");
            CoordOrigin = c.GetOptionalString("coordorigin");
            WrapCoords = c.GetOptionalString("wrapcoords");
            Print = c.GetOptionalString("print");
        }

        public void WriteXml(WriteContext c)
        {
            c.SetOptionalString("id", Id);
            // Style can be null, for example after a caller assigns null, so it is checked before
            // ToString is called; when it is null, no style attribute is written.
            if (this.Style != null)
                c.SetOptionalString("style", this.Style.ToString());
            c.SetOptionalString("href", HRef);
            c.SetOptionalString("class", Class);
            c.SetOptionalString("title", Title);
            c.SetOptionalString("alt", Alt);
            c.SetOptionalString("coordsize", CoordSize);
            c.SetOptionalString("coordorigin", CoordOrigin);
            c.SetOptionalString("wrapcoords", WrapCoords);
            c.SetOptionalString("print", Print);
        }
    }
}
