namespace AlroRia.Spreadsheet.Extensibility {
   /// <summary>
   /// Flag values: ArgumentOrReference is the bitwise OR of the other two, so masking tests either
   /// bit.
   /// </summary>
   public enum ReferenceOption {
      ArgumentOnly = 0x01,//mask for both means both are included
      ReferenceOnly = 0x02,
      ArgumentOrReference = 0x03
   }
}
