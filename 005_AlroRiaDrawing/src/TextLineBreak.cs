/*
 * Represents a DrawingML line break inside a paragraph, serialized as a br element whose only
 * content is an optional rPr child holding the break's character properties, read and written
 * through TextCharacterProperties under that element name.
 */
using AlroRia.Core.Serialization;
using System;
using System.Windows.Documents;
using System.Windows;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public class TextLineBreak : RunBase
    {
        #region Fields
        private TextCharacterProperties rPr;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the rPr read from the br element, which is the only data the break carries.
        /// </summary>
        public TextCharacterProperties CharacterProperties
        {
            get { return rPr; }
            set { rPr = value; }
        }


        internal override Inline Inline
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IOfficeXmlSerializable Members

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext reader = context.Read("br"))
            {
                this.CharacterProperties = reader.ReadOptionalElementAs<TextCharacterProperties>("rPr");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext writer = context.Write("br"))
            {
                writer.WriteOptionalElementAs(this.CharacterProperties, "rPr");
            }
        }

        #endregion
    }

}
