// Many files of this part call LINQ without importing it.
global using System.Linq;
global using AlroRia.Core.Diagnostics;
global using AlroRia.zDebug;
// Records call the formula factory of ParsedFormulaBase by its bare name.
global using static AlroRia.Spreadsheet.Formats.Biff.Records.ParsedFormulaBase;
