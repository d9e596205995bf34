/*
 * Twelve members with implicit values 0 to 11; LEMNORMAL is 0 and the default, and reordering
 * would change every later value.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum LEMMode
    {
        LEMNORMAL,
        LEMREFRESHCOPY,
        LEMREFRESHCACHE,
        LEMREFRESHCACHEUNDO,
        LEMREFRESHLOADED,
        LEMREFRESHTEMPLATE,
        LEMREFRESHREFRESH,
        LEMNOINSROWSSPREQUIRED,
        LEMNOINSROWSSPDOCLIB,
        LEMREFRESHLOADDISCARDED,
        LEMREFRESHLOADHASHVALIDATION,
        LEMNOEDITSPMODVIEW
    }
}
