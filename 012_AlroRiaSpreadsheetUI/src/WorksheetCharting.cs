/*
 * Handles the insert-chart and insert-picture commands of a spreadsheet UI element. EnableCommands
 * binds both commands, and both are enabled only while the worksheet's object protection is off. A
 * picture is decoded from a chosen file, given a name not yet used by any picture on the sheet,
 * and placed in a one-cell anchor. A chart command picks a builder from its template parameter;
 * the builder assembles a chart area, plot area, axes, legend and series, then hands it to
 * AddChartSpace, which wraps it in a graphic frame inside a two-cell anchor. Each builder takes
 * its series from the nested Slicer, which splits the current selection into row or column slices
 * and decides whether the first slice holds categories and whether the first cell of each slice
 * holds a series name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlroRia.Chart;
using AlroRia.Chart.UI;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Chart;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.UI;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holder of static command handlers and chart builders. Each method works on the worksheet
    /// resolved from the command's sender, so nothing is kept between calls.
    /// </summary>
    class WorksheetCharting
    {
        /// <summary>
        /// Adds two command bindings that share onCanInsertObject, so InsertChart and InsertPicture
        /// are enabled or disabled together for this element and the commands routed through it.
        /// </summary>
        internal static void EnableCommands(UIElement g)
        {
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.InsertChart,
                onInsertChart, onCanInsertObject));
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.InsertPicture, onInsertPicture, onCanInsertObject));
        }

        /// <summary>
        /// Disables both insert commands whenever the worksheet's protection includes objects.
        /// Marking the event handled stops the routed query from travelling further up the element
        /// tree.
        /// </summary>
        static void onCanInsertObject(object sender, CanExecuteRoutedEventArgs args)
        {
            var w = SpreadsheetElement.GetWorksheet(sender);
            args.CanExecute = !w.IsProtected(p=>p.Objects);
            args.Handled = true;
        }

        /// <summary>
        /// Lets the user pick an image file, decodes it and adds it to the worksheet's anchors.
        /// Nothing happens if the dialog is cancelled, because GetValueOrDefault turns a null
        /// dialog result into false.
        /// </summary>
        static void onInsertPicture(object sender, ExecutedRoutedEventArgs args)
        {
            var w = getWorksheet(sender);
            var fd = new OpenFileDialog
            {
                RestoreDirectory = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                DefaultExt = "*.emf; *.wmf; *.jpg; *.jpeg; *.jfif; *.jpe; *.png; *.bmp; *.dib; *.rle; *bmz; *.gif, *.gfa, *.emz; *.wmz; *.pcz; *.tif; *.tiff; *.cdr; *.cgm; *.eps; *.pct; *.pict; *.wpg",
                Filter = "All Pictures|*.emf; *.wmf; *.jpg; *.jpeg; *.jfif; *.jpe; *.png; *.bmp; *.dib; *.rle; *bmz; *.gif; *.gfa; *.emz; *.wmz; *.pcz; *.tif; *.tiff; *.cdr; *.cgm; *.eps; *.pct; *.pict; *.wpg"
            };
            if (fd.ShowDialog(AlroRia.UI.WindowServices.GetAncestor<Window>(sender)).GetValueOrDefault())
            {
                using (var stream = fd.OpenFile())
                {
                    string fn = Path.GetFileNameWithoutExtension(fd.FileName);
                    // BitmapCacheOption.OnLoad reads all pixels while the stream is still open,
                    // which is needed because the using block disposes the stream right
                    // afterwards. Only the first frame is kept, so a multi-frame GIF or TIFF
                    // contributes just its first image.
                    var pic = new AlroRia.Drawing.Picture(BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad).Frames[0]);
                    // Finds a picture name not yet taken: the file name is tried as is, then with
                    // 0, 1, 2 and so on appended. For photo.png on a sheet already holding
                    // pictures named photo and photo0, the first pass finds photo and sets photo0,
                    // the second finds photo0 and sets photo1, and the third finds nothing and
                    // stops. Only anchors whose content is a Picture take part in the check.
                    string pf = fn;
                    for (int i = 0; i < 1000000; i++)
                    {
                        bool fe = false;
                        foreach (var anc in w.Anchors)
                        {
                            if (anc.Content is AlroRia.Drawing.Picture)
                            {
                                var picx = (AlroRia.Drawing.Picture)anc.Content;
                                if (picx.Name == pf)
                                {
                                    fe = true;
                                    break;
                                }
                            }
                        }
                        if (!fe)
                        {
                            break;
                        }
                        pf = fn + i;
                    }
                    pic.Name = pf;
                    // The navigation id is one more than the number of anchors held before this
                    // one is added.
                    pic.NavigationId = w.Anchors.Count + 1;
                    pic.Stretch = System.Windows.Media.Stretch.Fill;
                    // The anchor starts at the size reported by the decoded image source, and the
                    // Fill stretch set above makes the image fill the anchor's bounds whatever
                    // size they later take.
                    var anchor = new OneCellAnchor(w) { Content = pic, Width = pic.Source.Width, Height = pic.Source.Height };
                    w.Anchors.Add(anchor);
                }
            }
        }

        private static Worksheet getWorksheet(object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }

        /// <summary>
        /// Chooses the chart builder from the command parameter, using a ColumnChartTemplate when
        /// no parameter is given. The type tests run in the order written and the first match wins;
        /// a parameter of any other type throws NotSupportedException.
        /// </summary>
        static void onInsertChart(object sender, ExecutedRoutedEventArgs args)
        {
            var parameter = args.Parameter ?? new ColumnChartTemplate();
            if (parameter is Column3DChartTemplate)
            {
                var tx = (Column3DChartTemplate)parameter;
                insertAnyBar3DChart(getWorksheet(sender), BarDirection.Column, tx.Grouping, tx.Shape);
            }
            else if(parameter is ColumnChartTemplate)
            {
                var tx = (ColumnChartTemplate)parameter;
                insertAnyBarChart(getWorksheet(sender), BarDirection.Column, tx.Grouping);
            }
            else if (parameter is LineChartTemplate)
            {
                var tx = (LineChartTemplate)parameter;
           
                insertLineChart(getWorksheet(sender), tx.Grouping, tx.Marker);
            }
            else if (parameter is Line3DChartTemplate)
            {
                insertLine3DChart(getWorksheet(sender));
            }
            else if (parameter is Bar3DChartTemplate)
            {
                var tx = (Bar3DChartTemplate)parameter;
                insertAnyBar3DChart(getWorksheet(sender), BarDirection.Bar, tx.Grouping, tx.Shape);
            }
            else if (parameter is BarChartTemplate)
            {
                var tx = (BarChartTemplate)parameter;
                insertAnyBarChart(getWorksheet(sender), BarDirection.Bar, tx.Grouping);
            }
            else if (parameter is Area3DChartTemplate)
            {
                var tx = (Area3DChartTemplate)parameter;
                insertArea3DChart(getWorksheet(sender), tx.Grouping);
            }
            else if (parameter is AreaChartTemplate)
            {
                var tx = (AreaChartTemplate)parameter;
                insertAreaChart(getWorksheet(sender), tx.Grouping);
            }
            else if (parameter is PieChartTemplate)
            {
                var tx = (PieChartTemplate)parameter;
                insertPieChart(getWorksheet(sender), tx.IsExploded);
            }
            else if (parameter is Pie3DChartTemplate)
            {
                var tx = (Pie3DChartTemplate)parameter;
                insertPie3DChart(getWorksheet(sender), tx.IsExploded);
            }
            else if (parameter is ScatterChartTemplate)
            {
                var tx = (ScatterChartTemplate)parameter;
                insertScatterChart(getWorksheet(sender), tx);
            }
            else throw new NotSupportedException();
        }



        /// <summary>
        /// Builds a scatter chart in which the first value slice of the selection supplies the X
        /// values shared by all series, and each later slice becomes one series of Y values. For
        /// number columns A, B and C, column A is the X data, and B and C give two series with
        /// Index and Order 0 and 1. A selection with a single slice yields no series at all.
        /// </summary>
        private static void insertScatterChart(Worksheet worksheet, ScatterChartTemplate t)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var ps = new ScatterChart();
            if (t.IsSmooth) ps.ScatterStyle = ScatterStyle.SmoothMarkers;
            plotArea.Axes.Add(ps.VerticalAxis);
            plotArea.Axes.Add(ps.HorizontalAxis);
            plotArea.Charts.Add(ps);
            var order = 0;
            chartSpace.Legend = new Legend(chartSpace);
            var slice = new Slicer(worksheet.Selection);
            // VaryColors is turned on only when the selection has at most one slice, with any
            // category slice counted too.
            ps.VaryColors = slice.ReferenceCount <= 1;
            RangeNumericReference categories = null;
            foreach (var item in slice.GetValueReferences())
            {
                var series = new ScatterSeries() { Index = order, Order = order };
                series.IsSmooth = t.IsSmooth;
                // NoLine hides the connecting line by giving it an empty fill. The marker setting
                // below is applied separately, so a template can hide lines, markers or both.
                if (t.NoLine) series.ShapeProperties = new ShapeProperties { LineProperties = new LineProperties { LineFillProperties = new NoFillProperties() } };
                // The series object made for the first slice is dropped once that slice is stored
                // as the X data. The order counter advances only for series that are actually
                // added.
                if (categories == null)
                {
                    categories = item;
                    continue;
                }
                else
                {
                    series.XValues = categories;
                    series.YValues = item;
                    if (!t.HasMarkers)
                    {
                        series.Marker = new Marker { Symbol = MarkerStyle.None };
                    }
                    ps.Series.Add(series);
                    order++;
                }
                
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Builds a 3-D pie chart with one pie series per value slice and one legend entry per
        /// sliced range. Unlike the bar and line builders, it adds no axes.
        /// </summary>
        private static void insertPie3DChart(Worksheet worksheet, bool hasexplosion)
        {
            // The explosion (in percent of the radius) is either 0 or 25, as in an exploded pie of
            // Excel, and the same value is applied to every pie series.
            int explosion = 0;
            if (hasexplosion) explosion = 25;

            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var bc = new Pie3DChart();
            plotArea.Charts.Add(bc);
            chartSpace.Legend = new Legend(chartSpace);
            var slice = new Slicer(worksheet);
            foreach (var series in slice.GetValueSeries<PieSeries>((nr, ds) => new PieSeries { Explosion = explosion, Values = nr, Categories = ds }))
            {
                bc.Series.Add(series);
            }
            foreach (var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Works like the 3-D pie builder but uses a flat PieChart and no 3-D view. The explosion
        /// is 25 when requested and 0 otherwise, and it is applied to every series.
        /// </summary>
        private static void insertPieChart(Worksheet worksheet, bool hasexplosion)
        {
            int explosion = 0;
            if (hasexplosion) explosion = 25;

            var plotArea = new PlotArea();

            var chartSpace = new ChartArea();

            chartSpace.PlotArea = plotArea;

            var bc = new PieChart();
            plotArea.Charts.Add(bc);
            chartSpace.Legend = new Legend(chartSpace);
            var slice = new Slicer(worksheet);
            foreach (var series in slice.GetValueSeries<PieSeries>((nr, ds) => new PieSeries { Explosion = explosion, Values = nr, Categories = ds }))
            {
                bc.Series.Add(series);
            }
            foreach (var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Wraps a finished chart area in a graphic frame and anchors it on the sheet. Every chart
        /// inserted here gets frame id 1 and the name mychart, since both are constants.
        /// </summary>
        private static void AddChartSpace(Worksheet worksheet, ChartArea chartSpace)
        {
            var ct = new GraphicFrame { Id = 1, Name = "mychart" };
            var gfc = new Graphic();
            ct.Graphic = gfc;
            gfc.ChartSpace = chartSpace;
            var anchor = createAnchor(worksheet, ct);
            worksheet.Anchors.Add(anchor);
        }

        /// <summary>
        /// Builds a 3-D line chart on the chart's own two axes. Series come from the selection, but
        /// this method adds no legend entries.
        /// </summary>
        private static void insertLine3DChart(Worksheet worksheet)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var lc = new Line3DChart();
            // As for 3-D bars, the chart area holds the 3-D view that Format 3-D Rotation edits.
            chartSpace.View3D = new View3D();
            plotArea.Axes.Add(lc.FirstAxis);
            plotArea.Axes.Add(lc.SecondAxis);
            plotArea.Charts.Add(lc);
            chartSpace.Legend = new Legend(chartSpace);
            var slice = new Slicer(worksheet);
            // With at most one sliced range, each point of the single series gets its own colour.
            lc.VaryColors = slice.ReferenceCount <= 1;
            foreach (var series in slice.GetValueSeries(
                (nr, ds) => new LineSeries { Values = nr, Categories = ds }))
            {

                lc.Series.Add(series);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Returns the common runtime type of all non-null cell values in the range, or null when
        /// the types differ or no such value exists. For the values 1.0, 2.5 and a text it returns
        /// null; for 1.0 and 2.5 alone it returns double.
        /// </summary>
        static Type uniformTypeOf(Range range)
        {
            Type t = null;
            foreach (var item in range.GetNonEmptyCells().Where(c => c.Value != null))
            {
                var value = item.Value.GetType();
                if(t == null)
                {
                    t = value;
                    continue;
                }
                if(t != value)
                {
                    return null;
                }
            }
            return t;
        }
        /// <summary>
        /// Builds a 3-D area chart on a bottom category axis and a left value axis, each set as the
        /// other's crossing axis. Series get only their values, not the category reference, and one
        /// legend entry is added per sliced range.
        /// </summary>
        private static void insertArea3DChart(Worksheet worksheet, Grouping grouping)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var axisx = new CategoryAxis() { Position = AxisPosition.Bottom };
            var axisy = new ValueAxis() { Position = AxisPosition.Left };

            axisx.Position = AxisPosition.Bottom;

            var ac = new Area3DChart();
            chartSpace.View3D = new View3D();

            plotArea.Axes.Add(axisx);
            axisx.CrossAxis = axisy;
            axisy.CrossAxis = axisx;
            plotArea.Axes.Add(axisy);
            plotArea.Charts.Add(ac);
            ac.Grouping = grouping;
            chartSpace.Legend = new Legend(chartSpace);

            var slice = new Slicer(worksheet);
            foreach (var series in slice.GetValueSeries<AreaSeries>((nr, ds) => new AreaSeries { Values = nr }))
            {
                ac.Series.Add(series);
            }
            foreach (var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }
        /// <summary>
        /// Builds a flat area chart. The axes are passed to the AreaChart constructor and also
        /// added to the plot area, and each series carries both its values and the category
        /// reference when the selection has one.
        /// </summary>
        private static void insertAreaChart(Worksheet worksheet, Grouping grouping)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var axisx = new CategoryAxis() { Position = AxisPosition.Bottom };
            axisx.Position = AxisPosition.Bottom;

            var axisy = new ValueAxis() { Position = AxisPosition.Left };
            var ac = new AreaChart(axisx, axisy);

            plotArea.Axes.Add(axisx);
            axisx.CrossAxis = axisy;
            axisy.CrossAxis = axisx;
            plotArea.Axes.Add(axisy);
            plotArea.Charts.Add(ac);
            ac.Grouping = grouping;
            chartSpace.Legend = new Legend(chartSpace);

            var slice = new Slicer(worksheet);
            foreach (var series in slice.GetValueSeries<AreaSeries>((nr, ds) => 
                new AreaSeries { Values = nr, Categories = ds }))
            {
                ac.Series.Add(series);
            }
            foreach(var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Builds a line chart whose Marker flag is set on the chart. When the flag is false, each
        /// series also gets a marker of style None, so no series draws markers.
        /// </summary>
        private static void insertLineChart(Worksheet worksheet, Grouping grouping, bool marker)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var ar = new LineChart {  Marker = marker };
            plotArea.Axes.Add(ar.VerticalAxis);
            plotArea.Axes.Add(ar.HorizontalAxis);
            plotArea.Charts.Add(ar);
            ar.Grouping = grouping;
            chartSpace.Legend = new Legend(chartSpace);

            var slice = new Slicer(worksheet);
            
            foreach (var series in slice.GetValueSeries(
                (nr, ds) => new LineSeries { Values = nr, Categories = ds }))
            {
                if(!marker) series.Marker = new Marker { Symbol = MarkerStyle.None };

                ar.Series.Add(series);
            }
            foreach (var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// Places a chart frame relative to the active pane: the first cell is offset by 4 from the
        /// pane's Top and by 1 from its Left, so Top 10 and Left 2 give (14, 3). The second cell is
        /// always (12, 12), and the size is fixed at 500 by 300 whatever the selection.
        /// </summary>
        private static TwoCellAnchor createAnchor(Worksheet w, GraphicFrame f)
        {
            var anchor = new TwoCellAnchor(w);
            anchor.Content = f;
            anchor.Cell = new CellAddress(w.ActivePane.Top + 4, w.ActivePane.Left + 1);
            anchor.SecondCell = new CellAddress(12, 12);
            anchor.ActualWidth = 500;
            anchor.ActualHeight = 300;
            return anchor;
        }

        /// <summary>
        /// Splits a worksheet range into series data. Build runs once in the constructor and fills
        /// the value references, the optional category reference and the optional series names.
        /// Later calls only read these, except GetLegendEntries and ReferenceCount, which slice the
        /// range again each time.
        /// </summary>
        class Slicer
        {
            private readonly Range _range;

            /// <summary>
            /// Holds one numeric reference per value slice, in slice order. Build fills it and
            /// GetValueReferences returns it as is.
            /// </summary>
            private List<RangeNumericReference> _numericReferences;

            /// <summary>
            /// Reference to the category slice, with its first cell excluded when series names were
            /// found. It stays null when the first slice is not treated as categories, and is then
            /// passed as null to every series factory.
            /// </summary>
            DataSource CategoryReference;

            /// <summary>
            /// Series names, one per value slice, each pointing at that slice's first cell. The
            /// list stays null unless Build found names in those cells.
            /// </summary>
            List<SeriesText> _texts;

            /// <summary>
            /// Slices the worksheet's current selection.
            /// </summary>
            public Slicer(Worksheet worksheet)
                : this(worksheet.Selection)
            {
            }

            List<LegendEntry> _legendEntries = new List<LegendEntry>();

            enum SlicerOrientation
            {
                Vertical,
                Horizontal
            }

            public Slicer(Range range)
            {
                _range = range;
                Build();
            }

            Range Range
            {
                get
                {
                    return _range;
                }
            }

            /// <summary>
            /// Returns column ranges for a vertical orientation and row ranges for a horizontal
            /// one. The default branch cannot be reached with the two defined values.
            /// </summary>
            System.Collections.Generic.IEnumerable<Range> GetSlicedRanges()
            {
                switch (Orientation)
                {
                    case SlicerOrientation.Vertical:
                        return Range.GetColumnRanges(Spreadsheet.Extensibility.RangeType.Dynamic);
                    case SlicerOrientation.Horizontal:
                        return Range.GetRowRanges(Spreadsheet.Extensibility.RangeType.Dynamic);
                    default:
                        throw new NotSupportedException();
                }
            }

            /// <summary>
            /// Slices along the longer side: a range taller than it is wide gives columns, and
            /// anything else, including a square, gives rows. A1:C10 (10 rows, 3 columns) is
            /// vertical and yields 3 column slices; A1:C3 is horizontal and yields 3 row slices.
            /// </summary>
            SlicerOrientation Orientation
            {
                get
                {
                    if (Range.RowSpan > Range.ColumnSpan)
                        return SlicerOrientation.Vertical;
                    else
                        return SlicerOrientation.Horizontal;
                }
            }

            public IEnumerable<RangeNumericReference> GetValueReferences()
            {
                return _numericReferences;
            }

            /// <summary>
            /// Decides the data layout in two tests and fills the references and legend data to
            /// match. A range that yields no slices leaves everything empty and _texts null.
            /// </summary>
            void Build()
            {
                _numericReferences = new List<RangeNumericReference>();
                var slicedRanges = new List<Range> (GetSlicedRanges());

                if (slicedRanges.Count == 0)
                    return;

                // A cell counts as non-numeric only when it holds a value other than a double, so
                // empty cells never make a slice look like text.
                System.Func<Cell, bool> nonNumeric = c => c.Value != null && !(c.Value is double);
                bool firstRangeIsCategory = false;

                // The first slice is treated as categories only when there are at least two slices
                // and some cell of it other than its top-left is non-numeric. The top-left is left
                // out of the test because it may be a header. For columns Month, Jan, Feb beside
                // Sales, 5, 7, the first column becomes the categories and the second is the
                // single value slice.
                if (slicedRanges.Count > 1)
                {
                    firstRangeIsCategory = slicedRanges.Count > 1 && 
                        slicedRanges[0].GetNonEmptyCells().Where(c => c != slicedRanges[0][0, 0]).Any(nonNumeric);
                }

                System.Collections.Generic.IEnumerable<Range> ranges;
                if (firstRangeIsCategory)
                {
                    
                    ranges = slicedRanges.Skip(1);
                }
                else
                {
                    
                    ranges = slicedRanges;
                }

                // If any remaining slice starts with a non-numeric cell, the first cell of every
                // value slice is taken as its series name, even in slices whose first cell is a
                // number.
                var first = ranges.Select(r => r[0, 0]);
                bool isLegend = first.Any(nonNumeric);

                var orientation = Orientation;
                if (isLegend)
                {
                    // The category reference also drops its first cell, so the categories line up
                    // with values that start one cell later.
                    if (firstRangeIsCategory)
                        CategoryReference = new RangeStringReference(
                            GetRangeWithoutLegend(slicedRanges[0], orientation)
                       );

                    _numericReferences.AddRange(ranges.Select(r =>
                                                              new RangeNumericReference(GetRangeWithoutLegend(r, orientation))
                                  ));
                    
                    


                    // Each value slice gets a series name pointing at its first cell and a legend
                    // entry numbered from 0.
                    _texts = new List<SeriesText>();
                    int index = 0;
                    foreach (var range in ranges)
                    {
                        var r = range;
                        var entry = new LegendEntry { Index = index };
                        _legendEntries.Add(entry);
                        _texts.Add(new SeriesText
                               {
                                   Reference = new RangeStringReference(new SingleCellRange(r[0, 0]))
                               });
                        index++;
                    }

                }
                else
                {
                    // Without series names, the categories and values cover whole slices, first
                    // cell included.
                    if (firstRangeIsCategory)
                        CategoryReference = new RangeStringReference(
                            slicedRanges[0]
                            );


                    _numericReferences.AddRange(ranges.Select(r => 
                        new RangeNumericReference(r)));

                    int index = 0;
                    foreach (var range in ranges)
                    {
                        var r = range;
                        _legendEntries.Add(new LegendEntry { Index = index });
                        index++;
                    }
                    
                }
            }

            /// <summary>
            /// Returns the range without its first cell along the slice direction by moving the
            /// top-left corner one step while keeping the bottom-right corner. Column slices move
            /// down a row and row slices move right a column. Ranges that are not a MultiCellsRange
            /// throw NotSupportedException.
            /// </summary>
            static Range GetRangeWithoutLegend(Range range, SlicerOrientation orientation)
            {
                if (range is MultiCellsRange)
                {
                    CellRelativeAddress addr;
                    switch (orientation)
                    {
                        case SlicerOrientation.Vertical:
                            addr = new CellRelativeAddress(1, 0); break;
                        default:
                            addr = new CellRelativeAddress(0, 1); break;
                    }
                    return CellsRange.Create(range.Worksheet, 
                        new RangeAddress(range.Address.TopLeft + addr, range.Address.BottomRight));
                }
                throw new NotSupportedException();
            }

            /// <summary>
            /// Yields one entry per sliced range, recomputed from the range on each enumeration, so
            /// a category slice also gets an entry. Indexes run from 0.
            /// </summary>
            public IEnumerable<LegendEntry> GetLegendEntries()
            {
                int i = 0;
                foreach (var item in GetSlicedRanges())
                {
                    var entry = new LegendEntry();
                    entry.Index = i;
                    yield return entry;
                    i++;
                }
            }


            /// <summary>
            /// Counts the slices, category slice included, by slicing the range again on each call.
            /// </summary>
            public int ReferenceCount
            {
                get
                {
                    return GetSlicedRanges().Count();
                }
            }

            /// <summary>
            /// Lazily turns each value reference into a series through the factory, which receives
            /// the reference and the category reference, or null if there is none. Names are
            /// attached only when Build found them. Index and Order are both set to the slice
            /// position from 0, overwriting whatever the factory set.
            /// </summary>
            public IEnumerable<T> GetValueSeries<T>(Func<RangeNumericReference, DataSource, T> factory) 
                where T : Series, new()
            {
                int i = 0;
                foreach (var valueRef in GetValueReferences())
                {
                    var series = factory(valueRef, CategoryReference);
                    if(_texts != null)
                    series.Text = _texts[i];
                    series.Index = i;
                    series.Order = i;
                    yield return series;
                    i++;
                }

                yield break;
            }

          

        }

        /// <summary>
        /// Builds a flat bar or column chart, depending on the direction, on the chart's own
        /// category and value axes. VaryColors is off so each series keeps one colour, and one
        /// legend entry is added per sliced range.
        /// </summary>
        static void insertAnyBarChart(Worksheet worksheet, BarDirection barDirection, BarGrouping barGrouping)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var bc = new BarChart { };
            plotArea.Axes.Add(bc.CategoryAxis);
            plotArea.Axes.Add(bc.ValueAxis);
            plotArea.Charts.Add(bc);
            bc.Direction = barDirection;
            bc.Grouping = barGrouping;
            chartSpace.Legend = new Legend(chartSpace);
            bc.VaryColors = false;
            var slice = new Slicer(worksheet);
            foreach (var series in slice.GetValueSeries((nr, ds) => new BarSeries { Values = nr, Categories = ds }))
            {
                bc.Series.Add(series);
            }
            foreach (var item in slice.GetLegendEntries())
            {
                chartSpace.Legend.Entries.Add(item);
            }
            AddChartSpace(worksheet, chartSpace);
        }

        /// <summary>
        /// 3-D counterpart of insertAnyBarChart: it adds a 3-D view to the chart area and applies
        /// the given bar shape. This method adds no legend entries.
        /// </summary>
        static void insertAnyBar3DChart(Worksheet worksheet, BarDirection barDirection, BarGrouping barGrouping, ChartShape shape)
        {
            var chartSpace = new ChartArea();

            var plotArea = new PlotArea();
            chartSpace.PlotArea = plotArea;

            var bc = new Bar3DChart { };
            chartSpace.View3D = new View3D();
            bc.Shape = shape;
            plotArea.Axes.Add(bc.CategoryAxis);
            plotArea.Axes.Add(bc.ValueAxis);
            plotArea.Charts.Add(bc);
            bc.Direction = barDirection;
            bc.Grouping = barGrouping;
            chartSpace.Legend = new Legend(chartSpace);
            var slice = new Slicer(worksheet);
            bc.VaryColors = false;

            foreach (var series in slice.GetValueSeries((nr, ds) => new BarSeries { Values = nr, Categories = ds }))
            {
                bc.Series.Add(series);
            }
            AddChartSpace(worksheet, chartSpace);
        }

    }
}
