using System;
using System.Windows.Documents;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Base of what a paragraph holds: text runs, line breaks and fields, each reading and writing
    /// its own element.
    /// </summary>
    public abstract class RunBase : IOfficeXmlSerializable
    {
        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);

        /// <summary>
        /// The run as a WPF inline; without text of its own it is an empty run.
        /// </summary>
        internal virtual Inline Inline
        {
            get { return new Run(); }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            ReadXmlCore(context);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            WriteXmlCore(context);
        }

        /// <summary>
        /// A WPF run becomes a text run and a line break a break; only the text is carried over.
        /// </summary>
        internal static RunBase FromInline(Inline inline)
        {
            if (inline is LineBreak)
                return new TextLineBreak();
            var run = inline as Run;
            if (run != null)
                return new RegularTextRun(run.Text);
            throw new NotSupportedException(inline.GetType().Name);
        }
    }
}
