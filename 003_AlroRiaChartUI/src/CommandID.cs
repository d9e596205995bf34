/*
 * Supplies the chart's routed UI commands as static properties, each backed by one slot in a
 * shared array indexed by the private CommandId enumeration. Every property calls ensureCommand.
 * On first use, ensureCommand creates the RoutedUICommand under a lock, labels it with text from
 * getUIText, names it after the enum member and stores it, so later reads return the same
 * instance. To add a command, add an enum member ahead of Last so the array grows to hold it, a
 * property, and a getUIText case; without that case the enum name becomes the display text.
 */
namespace AlroRia.Chart.UI
{
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// This class gives access to this component's commands.
    /// </summary>
    public class ChartCommands
    {
        /// <summary>
        /// This enumeration provides a compact identifier for the commands.
        /// </summary>
        private enum CommandId
        {
            /// <summary>
            /// Values count up from 0 in declaration order and double as indexes into
            /// _internalCommands: AddDataLabels uses slot 0 and SetChartStyle slot 20. Reordering
            /// members moves commands to other slots without changing behavior, because the same
            /// enum drives both the lookup and the store.
            /// </summary>
            AddDataLabels = 0,
            FormatTitle,
            FormatDataLabels,
            FormatDataSeries,
            UnformatDataSeries,
            FormatDataPoint,
            UnformatDataPoint,
            FormatFloor,
            FormatWalls,
            FormatPlotArea,
            FormatChartArea,
            Format3DRotation,
            FormatAxis,
            FormatLegend,
            FormatMajorGridLines,
            FormatMinorGridLines,
            AddMajorGridLines,
            AddMinorGridLines,
            AddTitle,
            AddLegend,
			SetChartStyle,
            /// <summary>
            /// Last is a sentinel, not a command. Its value, 21, equals the number of commands and
            /// sizes the cache array, so it must remain the final member.
            /// </summary>
            Last,
        }
        /// <summary>
        /// Creates an object that implements ICommand to handle the ChartCommands.SetChartStyle.
        /// </summary>
        public static RoutedUICommand SetChartStyle
        {
            get
            {
                // The first read creates and caches the command and later reads return that same
                // instance, so command bindings, which match routed commands by reference, keep
                // working across reads.
                return ensureCommand(CommandId.SetChartStyle);
            }
        }

        public static RoutedUICommand FormatDataSeries
        {
            get
            {
                return ensureCommand(CommandId.FormatDataSeries);
            }
        }

        public static RoutedUICommand UnformatDataSeries
        {
            get
            {
                return ensureCommand(CommandId.UnformatDataSeries);
            }
        }

        public static RoutedUICommand FormatDataPoint
        {
            get
            {
                return ensureCommand(CommandId.FormatDataPoint);
            }
        }

        public static RoutedUICommand UnformatDataPoint
        {
            get
            {
                return ensureCommand(CommandId.UnformatDataPoint);
            }
        }

        public static RoutedUICommand FormatWalls
        {
            get
            {
                return ensureCommand(CommandId.FormatWalls);
            }
        }

        public static RoutedUICommand FormatFloor
        {
            get
            {
                return ensureCommand(CommandId.FormatFloor);
            }
        }

        public static RoutedUICommand FormatDataLabels
        {
            get
            {
                return ensureCommand(CommandId.FormatDataLabels);
            }
        }

        public static RoutedUICommand FormatTitle
        {
            get
            {
                return ensureCommand(CommandId.FormatTitle);
            }
        }

        public static RoutedUICommand AddDataLabels
        {
            get
            {
                return ensureCommand(CommandId.AddDataLabels);
            }
        }

        public static RoutedUICommand FormatPlotArea
        {
            get
            {
                return ensureCommand(CommandId.FormatPlotArea);
            }
        }

        public static RoutedUICommand FormatChartArea
        {
            get
            {
                return ensureCommand(CommandId.FormatChartArea);
            }
        }

        public static RoutedUICommand Format3DRotation
        {
            get
            {
                return ensureCommand(CommandId.Format3DRotation);
            }
        }

        public static RoutedUICommand FormatAxis
        {
            get
            {
                return ensureCommand(CommandId.FormatAxis);
            }
        }

        public static RoutedUICommand FormatLegend
        {
            get
            {
                return ensureCommand(CommandId.FormatLegend);
            }
        }

        public static RoutedUICommand FormatMajorGridLines
        {
            get
            {
                return ensureCommand(CommandId.FormatMajorGridLines);
            }
        }

        public static RoutedUICommand FormatMinorGridLines
        {
            get
            {
                return ensureCommand(CommandId.FormatMinorGridLines);
            }
        }

        public static RoutedUICommand AddMajorGridLines
        {
            get
            {
                return ensureCommand(CommandId.AddMajorGridLines);
            }
        }

        public static RoutedUICommand AddMinorGridLines
        {
            get
            {
                return ensureCommand(CommandId.AddMinorGridLines);
            }
        }

        public static RoutedUICommand AddTitle
        {
            get
            {
                return ensureCommand(CommandId.AddTitle);
            }
        }

        public static RoutedUICommand AddLegend
        {
            get
            {
                return ensureCommand(CommandId.AddLegend);
            }
        }

        #region implementation

        /// <summary>
        /// Uses the enum member's name as the command's Name, so FormatAxis gets Name "FormatAxis".
        /// No gestures are passed, so the params array arrives empty rather than null and the
        /// gesture loop does nothing.
        /// </summary>
        private static RoutedUICommand ensureCommand(CommandId commandId)
        {
            return ensureCommand(commandId, commandId.ToString());
        }

        private static RoutedUICommand ensureCommand(CommandId idCommand, string propertyName, params InputGesture[] gestures)
        {
            // Locking on the array's SyncRoot makes the null check and the store one step, so
            // concurrent first reads of a property create only one command for that slot.
            lock (_internalCommands.SyncRoot)
            {
                // A slot is written at most once; after that this branch is skipped and the stored
                // command is reused.
                if (_internalCommands[(int)idCommand] == null)
                {
                    string text = getUIText(idCommand);
                    // If the lookup yields null, the text becomes "!!Missing" plus the enum name,
                    // for example "!!MissingFormatAxis", so the gap is visible in the UI instead
                    // of the command having no text.
                    if (text == null)
                        text = "!!Missing" + idCommand.ToString();

                    // The constructor takes the display text, the Name and the owner type;
                    // ChartCommands is recorded as the owner of each command made here.
                    RoutedUICommand cmd = new RoutedUICommand(text, propertyName, typeof(ChartCommands));

                    // With a params parameter this is null only if a caller passes null
                    // explicitly. Gestures are added before the command is stored, so no reader
                    // sees a command without its gestures.
                    if (gestures != null)
                    {
                        // Bind the Keys to the command
                        foreach (InputGesture gesture in gestures)
                        {
                            cmd.InputGestures.Add(gesture);
                        }
                    }

                    _internalCommands[(int)idCommand] = cmd;
                }
            }
            
            // This read happens after the lock is released. The slot was filled inside the lock
            // and nothing shown clears it, so it holds the command by this point.
            return(_internalCommands[(int)idCommand]);
        }

        /// <summary>
        /// Maps each id to its UIStringTable text; the order of the cases does not matter, and an
        /// id without a case falls to the default.
        /// </summary>
        private static string getUIText(CommandId idCommand)
        {
            string currentText;
            switch (idCommand)
            {
                case CommandId.AddDataLabels:
                    currentText = UIStringTable.AddDataLabels;
                    break;
                case CommandId.FormatTitle:
                    currentText = UIStringTable.FormatTitle;
                    break;
                case CommandId.FormatDataLabels:
                    currentText = UIStringTable.FormatDataLabels;
                    break;
                case CommandId.FormatDataSeries:
                    currentText = UIStringTable.FormatDataSeries;
                    break;
                case CommandId.UnformatDataSeries:
                    currentText = UIStringTable.UnformatDataSeries;
                    break;
                case CommandId.FormatDataPoint:
                    currentText = UIStringTable.FormatDataPoint;
                    break;
                case CommandId.UnformatDataPoint:
                    currentText = UIStringTable.UnformatDataPoint;
                    break;
                case CommandId.FormatWalls:
                    currentText = UIStringTable.FormatWalls;
                    break;
                case CommandId.FormatFloor:
                    currentText = UIStringTable.FormatFloor;
                    break;
                case CommandId.Format3DRotation:
                    currentText = UIStringTable.Format3DRotation;
                    break;
                case CommandId.FormatChartArea:
                    currentText = UIStringTable.FormatChartArea;
                    break;
                case CommandId.FormatPlotArea:
                    currentText = UIStringTable.FormatPlotArea;
                    break;
                case CommandId.SetChartStyle:
                    currentText = UIStringTable.SetChartStyle;
                    break;
                case CommandId.FormatAxis:
                    currentText = UIStringTable.FormatAxis;
                    break;
                case CommandId.FormatLegend:
                    currentText = UIStringTable.FormatLegend;
                    break;
                case CommandId.FormatMajorGridLines:
                    currentText = UIStringTable.FormatMajorGridLines;
                    break;
                case CommandId.FormatMinorGridLines:
                    currentText = UIStringTable.FormatMinorGridLines;
                    break;
                case CommandId.AddMajorGridLines:
                    currentText = UIStringTable.AddMajorGridLines;
                    break;
                case CommandId.AddMinorGridLines:
                    currentText = UIStringTable.AddMinorGridLines;
                    break;
                case CommandId.AddTitle:
                    currentText = UIStringTable.AddTitle; 
                    break;
                case CommandId.AddLegend:
                    currentText = UIStringTable.AddLegend;
                    break;
                // Reached by Last or by any integer cast to CommandId that has no case. It logs
                // through Debug.WriteLine, which only emits in DEBUG builds, and uses the enum
                // name as text, so this branch never yields null.
                default:
                    Debug.WriteLine("not implemented " + idCommand);
                    currentText = idCommand.ToString();
                    break;
            }
            return currentText;
        }

        /// <summary>
        /// One slot per CommandId below Last, all null until first read. The array reference is
        /// fixed by readonly while its slots fill lazily.
        /// </summary>
        private static readonly RoutedUICommand[] _internalCommands = new RoutedUICommand[(int)CommandId.Last];

        #endregion // implementation
    }
}
