/*
 * Two bullet variants serialize themselves as DrawingML bullet elements: a character bullet
 * round-trips buChar with its optional char attribute, and the no-bullet variant writes an empty
 * buNone.
 */
using AlroRia.Core.Serialization;
using System.Windows.Media;
using System.Windows;

namespace AlroRia.Drawing
{
    internal class TextCharBullet : TextBullet
    {
        #region Fields and Properties
        private string _char;
        public string Character
        {
            get { return _char; }
            set { _char = value; }
        }
        #endregion
        #region ReadWrite
        /// <summary>
        /// Character takes whatever GetOptionalString yields for the char attribute, and
        /// WriteXmlCore hands that value back unchanged.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var reader = context.Read("buChar"))
            {
                this.Character = reader.GetOptionalString("char");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var writer = context.Write("buChar"))
            { 
                writer.SetOptionalString("char", this.Character);
            }
        }
        #endregion
    }

    internal class TextNoBullet : TextBullet
    {
        #region Fields and Properties
        #endregion
        #region ReadWrite
        /// <summary>
        /// The element carries no data, so opening and disposing the context is all it takes to
        /// consume or emit buNone.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var reader = context.Read("buNone"))
            {
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var writer = context.Write("buNone"))
            { 
            }
        }
        #endregion
    }
}
