namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Converts data.Value to data.TargetType when it knows how, and leaves data untouched
   /// otherwise.
   /// </summary>
   public interface IParameterConverter
   {
      void Convert(ConversionData data);
   }
}
