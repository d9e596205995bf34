/*
 * Implicit values 0 to 10 in listed order, with Sum as 0; inserting a member shifts every later
 * value.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum AggregationFunction
    {
        Sum,
        CountValues,
        Average,
        Max,
        Min,
        Product,
        CountNumbers,
        StatisticalStandardDeviationSample,
        StatisticalStandardDeviationPopulation,
        StatisticalVarianceSample,
        StatisticalVariancePopulation,
    }
}
