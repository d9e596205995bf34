/*
 * Holds one shared instance of each converter used by the chart's bindings, exposed through static
 * properties so bindings reference a single object instead of constructing their own. Most
 * instances are created by static field initializers and returned unchanged by their getters;
 * OrSkipNullConverter is built on first read instead. Properties typed IValueConverter suit a
 * single Binding, and those typed IMultiValueConverter need a MultiBinding; a few return concrete
 * types instead. Because each instance is shared by every binding that uses it, any state a
 * converter keeps is shared too.
 */
namespace AlroRia.Chart.UI.Internals
{
    using System.Windows.Data;
    using AlroRia.Drawing.UI.Internals;
    #region ChartConvertes
    /// <summary>
    /// Static converters class
    /// </summary>
    public static class ChartConverters
    {
        #region ViewModel Factories
        /// <summary>
        /// The view-model factories are converters as well. ViewModelFactory and
        /// SimpleAxisInfoFactory take one bound value, while AxisInfoFactory and Axis3DInfoFactory
        /// are multi-value converters and so need a MultiBinding.
        /// </summary>
        public static IValueConverter ViewModelFactory { get { return _viewModelFactory; } }
        public static IMultiValueConverter AxisInfoFactory { get { return _axisInfoFactory; } }
        public static IMultiValueConverter Axis3DInfoFactory { get { return _axis3DInfoFactory; } }
        public static IValueConverter SimpleAxisInfoFactory { get { return _simpleAxisInfoFactory; } }
        /// <summary>
        /// Static readonly fields initialized at declaration are set before any static member of
        /// the class can be read, so the getters backed by them never return null.
        /// </summary>
        private static readonly ViewModelFactory _viewModelFactory = new ViewModelFactory();
        private static readonly AxisInfoFactory _axisInfoFactory = new AxisInfoFactory();
        private static readonly Axis3DInfoFactory _axis3DInfoFactory = new Axis3DInfoFactory();
        private static readonly SimpleAxisInfoFactory _simpleAxisInfoFactory = new SimpleAxisInfoFactory();
        #endregion

        public static IValueConverter InvertConverter { get { return _invertConverter; } }
        public static IValueConverter EnsureShapePropertiesConverter { get { return _ensureShapePropertiesConverter;
            } }
        public static IValueConverter HalfConverter {  get { return _halfConverter;} }
        public static IMultiValueConverter DataLabelConverter {  get { return _dataLabelConverter;} }

        public static IValueConverter PositionConverter { get { return _positionConverter; } }
        public static IMultiValueConverter MarkerStyleSizeToPathDataConverter { get { return _markerStyleSizeToPathDataConverter; } }
        public static IValueConverter MarkerAccessor { get { return _markerAccessor; } }
        public static IMultiValueConverter NumericValueToTooltipConverter { get { return _numericValueToTooltipConverter; } }
        public static IValueConverter LineDashPropertiesToStrokeDashArrayConverter { get { return _lineDashPropertiesToStrokeDashArrayConverter; } }
        public static IMultiValueConverter FillColorBaseSchemeToBrushConverter { get { return _fillColorBaseSchemeToBrushConverter; } }
        public static IValueConverter ForceUnitConverter { get { return _forceUnitConverter; } }
        public static IMultiValueConverter OrConverter { get { return _orConverter; } }
        /// <summary>
        /// Built on first read rather than at type initialization: a new OrConverter with SkipNull
        /// set to true, stored in _orSkipNullConverter and returned on later reads. It is a
        /// separate instance from the one behind OrConverter, so the two settings never mix.
        /// </summary>
        public static IMultiValueConverter OrSkipNullConverter
        {
            get
            {
                if (_orSkipNullConverter == null)
                 { _orSkipNullConverter = new OrConverter(){ SkipNull = true }; }
                return _orSkipNullConverter;
            }
        }
        public static IValueConverter OrientationToBooleanConverter { get { return _orientationToBooleanConverter; } }
        public static IMultiValueConverter ChartInfoFactory { get { return _chartInfoFactory; } }
        public static IValueConverter EnumEnumerator { get { return _enumEnumerator; } }
        public static IMultiValueConverter FormattingConverter { get { return _formattingConverter; } }
        public static IMultiValueConverter MinMaxToMajorInfoConverter { get { return _minMaxToMajorInfoConverter; } }
        public static IMultiValueConverter MinMaxToMinorInfoConverter { get {return _minMaxToMinorInfoConverter; } }
        public static IMultiValueConverter ProjectorFactory { get { return _projectorFactory; } }
        public static IMultiValueConverter CameraXYZToXConverter { get { return _cameraXyztoXConverter; } }
        public static IMultiValueConverter CameraXYZToYConverter { get { return _cameraXyztoYConverter; } }
        public static IMultiValueConverter CountAndGroupingToZMinimumConverter { get { return _countAndGroupingToZMinimumConverter; } }
        public static IMultiValueConverter CountAndGroupingToZAxisInfoConverter { get { return _countAndGroupingToAxisInfoConverter; } }
        public static IValueConverter ShapePropertiesObserverFactory { get {return _shapePropertiesObserverFactory; } }
        public static IValueConverter EnumToNameConverter { get { return _enumToNameConverter; } }
        public static IValueConverter IsOfTypeConverter { get { return _isOfTypeConverter; } }
        public static IMultiValueConverter Bar3DModelFactory { get { return _bar3DModelFactory; } }
        public static IMultiValueConverter SurfaceFactory { get { return _surfaceFactory; } }
        public static IMultiValueConverter Area3DModelFactory { get { return _area3DModelFactory; } }
        public static IMultiValueConverter Line3DModelFactory { get { return _line3DModelFactory; } }
        public static IMultiValueConverter CameraConverter { get { return _cameraConverter; } }
        /// <summary>
        /// DataPointsAccessor is a multi-value converter and DataPointsObserverFactory a
        /// single-value one; the binding kind must match the property type.
        /// </summary>
        public static IMultiValueConverter DataPointsAccessor { get { return _dataPointsAccessor; } }
        public static IValueConverter DataPointsObserverFactory { get { return _dataPointsObserverFactory; } }
        public static IMultiValueConverter MinMaxToMajorStepConverter { get { return _minMaxToMajorStepConverter; } }
        public static IMultiValueConverter MinMaxToMinorStepConverter { get { return _minMaxToMinorStepConverter; } }
        public static IMultiValueConverter MinMaxToValuesConverter { get { return _minMaxToValuesConverter; } }
        /// <summary>
        /// These two properties, and ThemeConverter below, are typed as their concrete classes
        /// instead of a converter interface, so code reading them gets the class type directly.
        /// </summary>
        public static FillPropertiesToBrushConverter FillPropertiesToBrushConverter { get { return _fillPropertiesToBrushConverter; } }
        public static ColorBaseToBrushConverter ColorBaseToBrushConverter { get { return _colorBaseToBrushConverter; } }

        public static IMultiValueConverter ChartAreaFillToBackgroundConverter { get { return _chartAreaFillToBackgroundConverter; } }
        public static IMultiValueConverter PlotAreaFillToBackgroundConverter { get { return _plotAreaFillToBackgroundConverter; } }
        public static IMultiValueConverter AreaSeriesToPointsConverter { get { return _areaSeriesToPointsConverter; } }
        public static IMultiValueConverter LineSeriesToGeometryConverter { get { return _lineSeriesToGeometryConverter; } }
        public static IMultiValueConverter ScatterSeriesToGeometryConverter { get { return _scatterSeriesToGeometryConverter; } }
        public static IMultiValueConverter BarSeriesToGeometryConverter { get { return _barSeriesToGeometryConverter; } }
        public static IMultiValueConverter SeriesToScatterValuesConverter { get { return _seriesToScatterValuesConverter; } }
        public static IMultiValueConverter PatternConverter { get { return _patternConverter; } }
        public static IMultiValueConverter NumericValueToArcDataConverter { get { return _numericValueToArcDataConverter; } }
        public static IMultiValueConverter ThemedElementToFillConverter { get { return _themedElementToFillConverter; } }
        public static ThemeConverter ThemeConverter { get { return _themeConverter; } }
        public static IMultiValueConverter StrokeConverter { get { return _strokeConverter; } }
        public static IMultiValueConverter LineFillPropertiesSchemeIndexToBrushConverter { get { return _lineFillPropertiesSchemeIndexToBrushConverter;} }

        public static IMultiValueConverter ScalerFactory { get { return _scalerFactory; } }
        public static IValueConverter ScatterChartObserverFactory { get { return _scatterChartObserverFactory; } }
        public static IValueConverter ScatterSeriesObserverFactory { get { return _scatterSeriesObserverFactory; } }
        public static IMultiValueConverter SeriesObserverFactory { get { return _seriesObserverFactory; } }

        public static IMultiValueConverter EffectConverter { get { return _effectConverter; } }

        /// <summary>
        /// Both throttling converters are ThrottlingConverter instances that differ only in type
        /// argument: NumValueThrottlingConverter uses AlroRia.Chart.NumericValue and
        /// ValueThrottlingConverter uses object. The property and field names differ, so pair them
        /// by the getter body.
        /// </summary>
        public static IMultiValueConverter NumValueThrottlingConverter { get { return _numericValueThrottlingConverter; } }
        public static IMultiValueConverter ValueThrottlingConverter { get { return _objectThrottlingConverter; } }

        private static readonly ThrottlingConverter<object> _objectThrottlingConverter = new ThrottlingConverter<object>();
        private static readonly ThrottlingConverter<AlroRia.Chart.NumericValue> _numericValueThrottlingConverter = new ThrottlingConverter<AlroRia.Chart.NumericValue>();
        private static readonly InvertConverter _invertConverter = new InvertConverter();
        private static readonly EnsureShapePropertiesConverter _ensureShapePropertiesConverter = new EnsureShapePropertiesConverter();
        private static readonly HalfConverter _halfConverter = new HalfConverter();
        private static readonly DataLabelConverter _dataLabelConverter = new DataLabelConverter();
        private static readonly PositionConverter _positionConverter = new PositionConverter();
        private static readonly MarkerStyleSizeToPathDataConverter _markerStyleSizeToPathDataConverter = new MarkerStyleSizeToPathDataConverter();
        private static readonly MarkerAccessor _markerAccessor = new MarkerAccessor();
        private static readonly NumericValueToTooltipConverter _numericValueToTooltipConverter = new NumericValueToTooltipConverter();
        private static readonly LineDashPropertiesToStrokeDashArrayConverter _lineDashPropertiesToStrokeDashArrayConverter = new LineDashPropertiesToStrokeDashArrayConverter();
        private static readonly FillColorBaseSchemeToBrushConverter _fillColorBaseSchemeToBrushConverter = new FillColorBaseSchemeToBrushConverter();
        private static readonly ForceUnitConverter _forceUnitConverter = new ForceUnitConverter();
        private static readonly OrConverter _orConverter = new OrConverter();

        /// <summary>
        /// Not readonly and not initialized here, because the OrSkipNullConverter getter assigns it
        /// on first read; until then it is null.
        /// </summary>
        private static OrConverter _orSkipNullConverter; 
        private static readonly OrientationToBooleanConverter _orientationToBooleanConverter = new OrientationToBooleanConverter();
        private static readonly ChartInfoFactory _chartInfoFactory = new ChartInfoFactory();
        private static readonly EnumEnumerator _enumEnumerator = new EnumEnumerator();
        private static readonly FormattingConverter _formattingConverter = new FormattingConverter();
        /// <summary>
        /// The major and minor info converters are the same class constructed with 6 and 30
        /// respectively. Each property returns its own instance, so swapping the arguments would
        /// swap what major and minor bindings receive.
        /// </summary>
        private static readonly MinMaxToInfoConverter _minMaxToMajorInfoConverter = new MinMaxToInfoConverter(6);
        private static readonly MinMaxToInfoConverter _minMaxToMinorInfoConverter = new MinMaxToInfoConverter(30);
        private static readonly ProjectorFactory _projectorFactory = new ProjectorFactory();
        /// <summary>
        /// The field names spell "Xyzto" while the properties spell "XYZTo"; CameraXYZToXConverter
        /// returns _cameraXyztoXConverter, and CountAndGroupingToZAxisInfoConverter returns
        /// _countAndGroupingToAxisInfoConverter.
        /// </summary>
        private static readonly CameraXYZToXConverter _cameraXyztoXConverter = new CameraXYZToXConverter();
        private static readonly CameraXYZToYConverter _cameraXyztoYConverter = new CameraXYZToYConverter();
        private static readonly CountAndGroupingToZMinimumConverter _countAndGroupingToZMinimumConverter = new CountAndGroupingToZMinimumConverter();
        private static readonly CountAndGroupingToZAxisInfoConverter _countAndGroupingToAxisInfoConverter = new CountAndGroupingToZAxisInfoConverter();

        private static readonly ShapePropertiesObserverFactory _shapePropertiesObserverFactory = new ShapePropertiesObserverFactory();
        /// <summary>
        /// The converter comes from AlroRia.Drawing.UI, which is not imported here, so it is
        /// written with its full namespace.
        /// </summary>
        private static readonly AlroRia.Drawing.UI.EnumToNameConverter _enumToNameConverter = new AlroRia.Drawing.UI.EnumToNameConverter();
        private static readonly IsOfTypeConverter _isOfTypeConverter = new IsOfTypeConverter();

        /// <summary>
        /// The 3D model factories for bar, surface, area and line are all exposed as multi-value
        /// converters, each receiving an array of bound values.
        /// </summary>
        private static readonly Bar3DModelFactory _bar3DModelFactory = new Bar3DModelFactory();
        private static readonly SurfaceFactory _surfaceFactory = new SurfaceFactory();
        private static readonly Area3DModelFactory _area3DModelFactory = new Area3DModelFactory();
        private static readonly Line3DModelFactory _line3DModelFactory = new Line3DModelFactory();

        private static readonly CameraConverter _cameraConverter = new CameraConverter();
        private static readonly DataPointsAccessor _dataPointsAccessor = new DataPointsAccessor();
        private static readonly DataPointsObserverFactory _dataPointsObserverFactory = new DataPointsObserverFactory();

        /// <summary>
        /// The step converters mirror the info converters, with one instance built with 6 for major
        /// and one built with 30 for minor.
        /// </summary>
        private static readonly MinMaxToStepConverter _minMaxToMajorStepConverter = new MinMaxToStepConverter(6);
        private static readonly MinMaxToStepConverter _minMaxToMinorStepConverter = new MinMaxToStepConverter(30);
        private static readonly MinMaxToValuesConverter _minMaxToValuesConverter = new MinMaxToValuesConverter();

        private static readonly FillPropertiesToBrushConverter _fillPropertiesToBrushConverter = new FillPropertiesToBrushConverter();
        private static readonly ColorBaseToBrushConverter _colorBaseToBrushConverter = new ColorBaseToBrushConverter();

        // Colors
        private static readonly ChartAreaFillToBackgroundConverter _chartAreaFillToBackgroundConverter = new ChartAreaFillToBackgroundConverter();
        private static readonly PlotAreaFillToBackgroundConverter _plotAreaFillToBackgroundConverter = new PlotAreaFillToBackgroundConverter();
        private static readonly AreaSeriesToPointsConverter _areaSeriesToPointsConverter = new AreaSeriesToPointsConverter();
        private static readonly LineSeriesToGeometryConverter _lineSeriesToGeometryConverter = new LineSeriesToGeometryConverter();
        private static readonly ScatterSeriesToGeometryConverter _scatterSeriesToGeometryConverter = new ScatterSeriesToGeometryConverter();
        private static readonly BarSeriesToGeometryConverter _barSeriesToGeometryConverter = new BarSeriesToGeometryConverter();
        private static readonly SeriesToScatterValuesConverter _seriesToScatterValuesConverter = new SeriesToScatterValuesConverter();
        private static readonly PatternConverter _patternConverter = new PatternConverter();
        private static readonly NumericValueToArcDataConverter _numericValueToArcDataConverter = new NumericValueToArcDataConverter();
        private static readonly ThemedElementToFillConverter _themedElementToFillConverter = new ThemedElementToFillConverter();
        private static readonly ThemeConverter _themeConverter = new ThemeConverter();
        private static readonly StrokeConverter _strokeConverter = new StrokeConverter();
        private static readonly LineFillPropertiesSchemeIndexToBrushConverter _lineFillPropertiesSchemeIndexToBrushConverter = new LineFillPropertiesSchemeIndexToBrushConverter();

        /// <summary>
        /// Among these factories, ScalerFactory and SeriesObserverFactory are multi-value, while
        /// ScatterChartObserverFactory and ScatterSeriesObserverFactory take a single value, as
        /// their property types show.
        /// </summary>
        private static readonly ScalerFactory _scalerFactory = new ScalerFactory();
        private static readonly ScatterChartObserverFactory _scatterChartObserverFactory = new ScatterChartObserverFactory();
        private static readonly ScatterSeriesObserverFactory _scatterSeriesObserverFactory = new ScatterSeriesObserverFactory();
        private static readonly SeriesObserverFactory _seriesObserverFactory = new SeriesObserverFactory();

        /// <summary>
        /// Not created here: it reuses the instance exposed by DrawingConverters.EffectConverter,
        /// so chart and drawing bindings share one effect converter. Unlike the other fields, it is
        /// typed by the interface, since only the value from that property is known here.
        /// </summary>
        private static readonly IMultiValueConverter _effectConverter = DrawingConverters.EffectConverter;
    }
    #endregion //ChartConverters
}
