using System.Windows.Data;
using System.Windows;
using AlroRia.UI;
using AlroRia.UI.Internals;

namespace AlroRia.UI
{
/// <summary>
/// Holds single shared converter instances, so bindings across the application reuse the same
/// objects. Any per-call state in them would be shared as well.
/// </summary>
public class OfficeConverters
{
#region Constructors/Destructor
#endregion

#region Properties
        /// <summary>
        /// Converts Office 2007 style command to the image source.
        /// </summary>
        public static IMultiValueConverter CommandToIconConverter
        {
            get
            {
                return _commandToIconConverter;
            }
        }

        /// <summary>
        /// Converts Formatting command value to corresponding command value.
        /// </summary>
        public static IMultiValueConverter FormattingConverter
        {
            get
            {
                return _formattingConverter;
            }
        }

        /// <summary>
        /// Converts Office 2007 style command to the text for the command.
        /// </summary>
        public static IValueConverter CommandToTextConverter
        {
            get
            {
                return _commandToTextConverter;
            }
        }
#endregion

#region Methods
        /// <summary>
        /// Created during type initialization and never replaced, so each property always returns
        /// the same instance.
        /// </summary>
        private static readonly CommandToIconConverter _commandToIconConverter = new CommandToIconConverter();
        private static readonly AlroRia.UI.Internals.FormattingConverter _formattingConverter = new AlroRia.UI.Internals.FormattingConverter();
        private static readonly CommandToTextConverter _commandToTextConverter = new CommandToTextConverter();
#endregion
}
}
