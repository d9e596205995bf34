/*
 * Read-only paragraph formatting for cell text. The constructor takes the run properties, flow
 * direction, alignment and wrapping, and returns them as given. Line height, indent and the list
 * marker are fixed, and no line is treated as a paragraph's first.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System.Windows;
    using System.Windows.Media.TextFormatting;

    internal class CellTextParagraphProperties : TextParagraphProperties
    {
        /// <summary>
        /// Set once in the constructor and never changed, so one instance can serve every line
        /// formatted with it.
        /// </summary>
        private readonly FlowDirection _flowDirection;
        private readonly CellTextRunPropertiesBase _runProperties;
        private readonly TextAlignment _textAlignment;
        private readonly TextWrapping _textWrapping;

        public CellTextParagraphProperties(
            CellTextRunPropertiesBase runProperties,
            FlowDirection flowDirection,
            TextAlignment textAlignment,
            TextWrapping textWrapping)
        {
            _runProperties = runProperties;
            _textWrapping = textWrapping;
            _textAlignment = textAlignment;
            _flowDirection = flowDirection;
        }

        public override FlowDirection FlowDirection
        {
            get
            {
                return _flowDirection;
            }
        }

        public override TextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }
        }

        public override double LineHeight
        {
            get
            {
                return 0;
            }
        }

        public override bool FirstLineInParagraph
        {
            get
            {
                // Reporting false for every line means no line gets first-line treatment; with
                // Indent at zero all lines start at the same offset.
                return false;
            }
        }

        /// <summary>
        /// The run properties passed in serve as the defaults for text in the paragraph.
        /// </summary>
        public override TextRunProperties DefaultTextRunProperties
        {
            get
            {
                return _runProperties;
            }
        }

        public override TextWrapping TextWrapping
        {
            get
            {
                return _textWrapping;
            }
        }

        public override double Indent
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Cell text has no list marker.
        /// </summary>
        public override TextMarkerProperties TextMarkerProperties
        {
            get
            {
                return null;
            }
        }
    }
}
