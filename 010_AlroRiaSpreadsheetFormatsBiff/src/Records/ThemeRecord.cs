/*
 * Stores the workbook theme. A theme named Office is recorded only as the DefaultTheme marker; any
 * other theme is serialized into an in-memory package and kept as raw bytes. Reading takes a
 * 12-byte header, a 4-byte version and the rest as bytes. Writing emits the bytes only for a
 * custom theme, and Apply reopens the package and takes its first theme.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class ThemeRecord : WorkbookLevelRecord
    {
        ThemeType dwThemeVersion;
        FrtHeader frtHeader;

        byte[] rgb;

        public ThemeRecord(AlroRia.Drawing.Theme theme)
        {
            frtHeader._rt = 0x089E;
            frtHeader._grbitFrt = FrtFlags.fFrtRef;

            if (theme.Name == "Office")
                dwThemeVersion = ThemeType.DefaultTheme;
            else
            {
                dwThemeVersion = ThemeType.Theme;
                var ms = new System.IO.MemoryStream();
                var p = System.IO.Packaging.Package.Open(ms, System.IO.FileMode.CreateNew, System.IO.FileAccess.ReadWrite);
                var document = new AlroRia.Drawing.ThemeDocument();
                document.Themes.Add(theme);
                document.WritePackage(p);
                // The package is closed so its parts are written to the stream; the position is
                // then reset so the copy starts at the beginning.
                p.Close();
                ms.Position = 0;
                rgb = new byte[ms.Length];
                ms.Read(rgb, 0, rgb.Length);
            }
        }

        public ThemeRecord() { }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.Theme;
            }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            frtHeader.Read(context.Reader);
            System.Diagnostics.Contracts.Contract.Assert(frtHeader._rt == 0x089E);
            dwThemeVersion = (ThemeType)context.ReadUInt32();
            // Whatever follows the 12-byte header and 4-byte version is the theme package.
            rgb = context.ReadBytes(length - 12 - 4);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            frtHeader.Write(context);
            context.Write((uint)dwThemeVersion);
            if (dwThemeVersion == ThemeType.Theme)
                context.Write(rgb);
        }

        public override void Apply(BiffReaderWorkbookContext context)
        {
            // The default marker carries no package, so there is nothing to load.
            if (dwThemeVersion == ThemeType.DefaultTheme) return;
            var doc = new AlroRia.Drawing.ThemeDocument();
            var ms = new System.IO.MemoryStream(rgb);
            var p = System.IO.Packaging.Package.Open(ms);
            doc.ReadPackage(p);
            if (doc.Themes.Count > 0)
                context.Workbook.Theme = doc.Themes[0];
        }

        enum ThemeType : int
        {
            Theme = 0,
            DefaultTheme = 0x1E542,
        }
    }
}
