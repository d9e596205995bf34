/*
 * FormulaTextSource declares no members, so it holds no state and has no behavior.
 */
using System.Windows.Media.TextFormatting;
using System.Windows;
using AlroRia.Spreadsheet.Parsing;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.UI.Properties;

class FormulaTextSource 
{
}
