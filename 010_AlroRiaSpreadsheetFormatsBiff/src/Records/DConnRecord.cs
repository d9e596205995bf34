/*
 * Reads a data connection record field by field from the shared BinaryReader. The parts come in
 * this order: a header, a flag word, version and refresh settings, five segmented Unicode strings,
 * optional table names and parameters, a connection body chosen by data source type, three string
 * sequences and an id. The helper classes below each read their own part in stream order and take
 * their sizes from counts stored in the stream, so the order of reads in every Read method is the
 * record layout and cannot be rearranged. Asserts compare the bytes consumed with length after
 * each group, and WriteContent throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DConnRecord : BiffRecord
    {
        byte bVerDbqueryEdit;
        byte bVerDbqueryRefreshableMin;
        byte bVerDbqueryRefreshed;
        /// <summary>
        /// Holds the body read by the dbt switch: a DConnUnicodeStringSegmented,
        /// DConnConnectionWeb, DConnConnectionOleDb or TxtQry, or null when dbt matches none of
        /// them.
        /// </summary>
        object connection;
        byte credMethod;
        DataSourceType dbt;
        bool fAlwaysUseConnectionFile;
        bool fBackgroundQuery;
        bool fDeleted;
        bool fRefreshOnLoad;
        bool fSaveData;
        bool fSavePwd;
        bool fStandAlone;
        bool fTableNames;
        bool fTablesOnlyHtml;
        FrtHeaderOld frtHeaderOld;
        ConnGrbitDbt grbitDbt;
        DConnId id;
        byte jp;
        uint rcc;
        UInt16 reserved;
        DConnStringSequence rgbEditWebPage;
        DConnStringSequence rgbSQL;
        DConnStringSequence rgbSQLSav;
        DConnUnicodeStringSegmented rgchConnectionDesc;
        DConnUnicodeStringSegmented rgchConnectionName;
        DConnUnicodeStringSegmented rgchSSOApplicationID;
        DConnUnicodeStringSegmented rgchSourceConnectionFile;
        DConnUnicodeStringSegmented rgchSourceDataFile;
        DConnUnicodeStringSegmented tableNames;
        UInt16 wHtmlFmt;
        UInt16 wRefreshInterval;
        /// <summary>
        /// Null unless fStandAlone was set when the record was read.
        /// </summary>
        DConnParameter[] _params;
        UInt16 ai;

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DConn; }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // Content start; every assert below measures the bytes consumed from here.
            long baseposition = context.Reader.BaseStream.Position;

            frtHeaderOld = new FrtHeaderOld(context.Reader);

            Contract.Assert(frtHeaderOld.rt == 2166);
            dbt = (DataSourceType)context.ReadUInt16();

            // Nine flag bits, 0x1 through 0x100. For example, ai 0x14 sets fTableNames (0x4) and
            // fStandAlone (0x10), which later decide whether tableNames and the parameters are
            // read.
            ai = context.ReadUInt16();
            fSavePwd = (ai & 1) != 0;
            fTablesOnlyHtml = (ai & 2) != 0;
            fTableNames = (ai & 4) != 0;
            fDeleted = (ai & 8) != 0;
            fStandAlone = (ai & 0x10) != 0;
            fAlwaysUseConnectionFile = (ai & 0x20) != 0;
            fBackgroundQuery = (ai & 0x40) != 0;
            fRefreshOnLoad = (ai & 0x80) != 0;
            fSaveData = (ai & 0x100) != 0;

            // Used only when fStandAlone is set; otherwise no parameters are read, whatever this
            // count holds.
            UInt16 cParams = context.ReadUInt16();
            reserved = context.ReadUInt16();
            jp = context.ReadByte();

            // A skipped byte that sits before grbitDbt; its value is not kept.
            context.ReadByte();
            grbitDbt = (ConnGrbitDbt)context.ReadUInt16();
            // Each assert of this form checks that reading has not run past length bytes from the
            // content start.
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);

            bVerDbqueryEdit = context.ReadByte();
            bVerDbqueryRefreshed = context.ReadByte();
            bVerDbqueryRefreshableMin = context.ReadByte();
            // Two UInt16 settings follow the version bytes, then rcc as four bytes and credMethod
            // as one.
            wRefreshInterval = context.ReadUInt16();
            wHtmlFmt = context.ReadUInt16();
            rcc = context.ReadUInt32();
            credMethod = context.ReadByte();

            // Consumed so that the strings start at the right offset; the value is never used.
            byte unused = context.ReadByte();
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            // These five strings are always present, in this order, and each is sized by its own
            // character total.
            rgchSourceDataFile = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            rgchSourceConnectionFile = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            rgchConnectionName = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            rgchConnectionDesc = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            rgchSSOApplicationID = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
            // Read only when bit 0x4 of ai is set; otherwise tableNames stays null and no bytes
            // are consumed.
            if (fTableNames) tableNames = new DConnUnicodeStringSegmented(context.Reader);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);

            if (fStandAlone)
            {
                // A cParams of zero gives an empty array; without fStandAlone, _params stays null.
                _params = new DConnParameter[cParams];
                for (int i = 0; i < cParams; i++)
                {
                    DConnParameter param = new DConnParameter(context.Reader);
                    _params[i] = param;
                }
            }
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);

            // Any dbt other than these four reads nothing here and leaves connection null, so the
            // SQL sequences follow at once.
            switch (dbt)
            {
                case DataSourceType.DBT_ODBC:
                    DConnUnicodeStringSegmented odbcConn = new DConnUnicodeStringSegmented(context.Reader);
                    connection = odbcConn;
                    break;

                case DataSourceType.DBT_WEB:
                    DConnConnectionWeb webConn = new DConnConnectionWeb();
                    webConn.Read(context.Reader);
                    connection = webConn;
                    break;

                case DataSourceType.DBT_OLEDB:
                    DConnConnectionOleDb oledbconn = new DConnConnectionOleDb();
                    oledbconn.Read(context.Reader);
                    connection = oledbconn;
                    break;
                case DataSourceType.DBT_TXT:
                    TxtQry txtqry = new TxtQry();
                    txtqry.Read(context.Reader);
                    connection = txtqry;
                    break;
            }
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);

            // The three sequences and the id are always read last, in this order.
            rgbSQL = new DConnStringSequence(context.Reader);
            rgbSQLSav = new DConnStringSequence(context.Reader);
            rgbEditWebPage = new DConnStringSequence(context.Reader);
            id = new DConnId();
            id.Read(context.Reader);

            long pos = context.Reader.BaseStream.Position;
            // After the id, exactly length bytes must have been read from the content start.
            Contract.Assert((pos - baseposition) == length);
            Contract.Assert((context.Reader.BaseStream.Position - baseposition) <= length);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            throw new NotSupportedException();
        }


    }

    /// <summary>
    /// Reads a text query body: fixed fields, then itwf format items, then the file name string.
    /// </summary>
    class TxtQry
    {
        UInt16 ae;
        UInt16 chCustom;	// 2 Delimiter character if DTP indicates custom. See table detailing using DTP to determine delimiting characters. 
        Byte chDecimal;	 // Character used as the decimal separator. Default value 0x2E   
        Byte chThousSep;// Character used as the thousands separator. Default value 0x2C
        Byte fl;	// 1 Unused, in future represents the textimport dialog box entry is used.
        int itwf;	// 4 Count of text format items, or 0 if no specific column format has been defined.
        XLUnicodeString rgchFile;
        List<TxtWf> rgtxtwf;
        int rowStartAt;
        UInt16 rt;
        UInt16 unused1;
        Byte unused2;

        public void Read(System.IO.BinaryReader reader)
        {
            rt = reader.ReadUInt16();
            // The flag word is read only to advance; its bits are dropped.
            UInt16 flags = reader.ReadUInt16();
            ae = reader.ReadUInt16();
            unused1 = reader.ReadUInt16();
            rowStartAt = reader.ReadInt32();
            fl = reader.ReadByte();
            chCustom = reader.ReadUInt16();
            unused2 = reader.ReadByte();
            // A signed count; zero or a negative value reads no TxtWf items.
            itwf = reader.ReadInt32();
            chDecimal = reader.ReadByte();
            chThousSep = reader.ReadByte();
            rgtxtwf = new List<TxtWf>();
            for (int i = 0; i < itwf; i++)
            {
                TxtWf txtWf = new TxtWf();
                txtWf.Read(reader);
                rgtxtwf.Add(txtWf);
            }
            // The file name string follows the format items.
            rgchFile = new XLUnicodeString();
            rgchFile.Read(reader);
        }
    }

    class TxtWf
    {
        UInt32 fieldStart;
        UInt32 fieldType;

        public void Read(System.IO.BinaryReader reader)
        {
            // fieldType comes before fieldStart in the stream, the reverse of the field
            // declarations.
            fieldType = reader.ReadUInt32();
            fieldStart = reader.ReadUInt32();
        }
    }

    class DConnConnectionOleDb
    {
        UInt16 cOleDb;
        UInt32 nDrillthroughRows;
        List<DConnUnicodeStringSegmented> rgConn;
        Byte[] rgIOleDbInvalid;
        List<UInt16> rgIOleDbValid;
        UInt16 unused;

        public void Read(System.IO.BinaryReader reader)
        {
            // Layout: a row count, cOleDb UInt16 indexes padded out to four two-byte slots, an
            // unused word, then cOleDb connection strings.
            nDrillthroughRows = reader.ReadUInt32();
            cOleDb = reader.ReadUInt16();
            rgIOleDbValid = new List<UInt16>();
            int i = 0;
            for (; i < cOleDb; i++) rgIOleDbValid.Add(reader.ReadUInt16());
            // Pads the index area to four slots: cOleDb 1 reads 6 bytes here and 4 reads none.
            // Above 4 the count goes negative, and BinaryReader.ReadBytes throws.
            rgIOleDbInvalid = reader.ReadBytes(2 * (4 - cOleDb));
            unused = reader.ReadUInt16();
            rgConn = new List<DConnUnicodeStringSegmented>();
            // Reuses i and reads one connection string per valid index.
            for (i = 0; i < cOleDb; i++)
            {
                rgConn.Add(new DConnUnicodeStringSegmented(reader));
            }
        }
    }

    class DConnConnectionWeb
    {
        DConnStringSequence rgbURL;
        DConnStringSequence rgbWebPost;

        public void Read(System.IO.BinaryReader reader)
        {
            // The URL sequence comes first, then rgbWebPost.
            rgbURL = new DConnStringSequence(reader);
            rgbWebPost = new DConnStringSequence(reader);
        }
    }

    class DConnId
    {
        Byte bType;
        Object data;

        public void Read(System.IO.BinaryReader reader)
        {
            // bType 0 reads nothing and leaves data null, 1 reads a segmented string, and 2 reads
            // a two-byte stream id. Any other value throws, which ends the whole record read.
            bType = reader.ReadByte();
            switch (bType)
            {
                case 0: break;
                case 1:
                    DConnUnicodeStringSegmented rgchConnId = new DConnUnicodeStringSegmented(reader);
                    data = rgchConnId;
                    break;
                case 2:
                    SXStreamID sxid = new SXStreamID();
                    sxid.Read(reader);
                    data = sxid;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    class SXStreamID
    {
        UInt16 idStm;

        public void Read(System.IO.BinaryReader reader)
        {
            idStm = reader.ReadUInt16();
        }
    }

    class DConnStringSequence
    {
        readonly List<DConnUnicodeStringSegmented> rgString;

        public DConnStringSequence(BinaryReader context)
        {
            // A UInt16 count followed by that many segmented strings; a count of zero consumes
            // only the two count bytes.
            var count = context.ReadUInt16();
            this.rgString = new List<DConnUnicodeStringSegmented>();
            for (var i = 0; i < count; i++)
            {
                var unistring = new DConnUnicodeStringSegmented(context);
                this.rgString.Add(unistring);
            }
        }
    }

    class DConnParameter
    {
        /// <summary>
        /// Holds either a segmented string or a DConnParamBindingValType, depending on bit 0 of
        /// pbtreserved.
        /// </summary>
        readonly DConnParamBinding paramBinding;
        readonly UInt16 pbtreserved;
        UInt16 aunused;
        DConnUnicodeStringSegmented rgchName;
        ODBCType wTypeSql;

        public DConnParameter(BinaryReader reader)
        {
            this.rgchName = new DConnUnicodeStringSegmented(reader);
            this.pbtreserved = reader.ReadUInt16();
            // Bit 0 of pbtreserved decides the binding format, but the binding itself is read only
            // after wTypeSql and aunused.
            var isDbqueryPbt = (this.pbtreserved & 1) != 0;
            this.wTypeSql = (ODBCType)reader.ReadUInt16();
            this.aunused = reader.ReadUInt16();
            this.paramBinding = new DConnParamBinding();
            this.paramBinding.Read(reader, isDbqueryPbt);
        }
    }

    class DConnParamBinding
    {
        object _value;

        public void Read(BinaryReader reader, Boolean pbt)
        {
            // A clear bit reads a segmented string; a set bit reads a typed value.
            if (!pbt)
            {
                this._value = new DConnUnicodeStringSegmented(reader);
            }
            else
            {
                this._value = new DConnParamBindingValType(reader);
            }
        }
    }

    class DConnParamBindingValType
    {
        readonly UInt16 wBindingValueGrbit;
        Object _value;

        public DConnParamBindingValType(BinaryReader reader)
        {
            this.wBindingValueGrbit = reader.ReadUInt16();
            // Each non-string case takes 8 bytes: a double, one byte plus 7 padding, or a UInt32
            // plus 4 unused. Case 2 skips 8 bytes before its string, and any other value throws.
            switch (wBindingValueGrbit)
            {
                case 1:
                    //dbl
                    _value = reader.ReadDouble();
                    break;

                case 2:
                    //strr
                    _value = new DConnParamBindingValString(reader);
                    break;

                case 4:
                    //bval
                    _value = new DConnParamBindingValByte(reader);
                    break;

                case 2048:
                    //lval
                    _value = new DConnParamBindingValInt(reader);
                    break;

                default:
                    throw new NotSupportedException();
            }
        }
    }

    class DConnParamBindingValInt
    {
        UInt32 val;

        public DConnParamBindingValInt(BinaryReader reader)
        {
            val = reader.ReadUInt32();
            // The second four bytes are read to advance and then dropped.
            UInt32 unused = reader.ReadUInt32();
        }
    }

    class DConnParamBindingValByte
    {
        Byte fVal;

        public DConnParamBindingValByte(BinaryReader reader)
        {
            fVal = reader.ReadByte();
            // Pads the one-byte value out to eight bytes.
            reader.ReadBytes(7);
        }
    }

    class DConnParamBindingValString
    {
        DConnUnicodeStringSegmented rgchBindingValueStr;

        public DConnParamBindingValString(BinaryReader reader)
        {
            // Eight bytes are skipped before the string begins.
            reader.ReadBytes(8);
            rgchBindingValueStr = new DConnUnicodeStringSegmented(reader);
        }
    }

    class DConnUnicodeStringSegmented
    {
        readonly XLUnicodeStringSegmented st;

        public DConnUnicodeStringSegmented(BinaryReader context)
        {
            this.st = new XLUnicodeStringSegmented();
            this.st.Read(context);
        }
    }

    class XLUnicodeStringSegmented
    {
        List<XLUnicodeString> strings;

        public void Read(BinaryReader reader)
        {
            // cchTotal is the total character count. Segments are read until their Cch values add
            // up to at least that total, so a total of 10 split 6 and 4 reads two segments, and a
            // total of 0 reads none.
            uint cchTotal = reader.ReadUInt32();
            this.strings = new List<XLUnicodeString>();
            int cchRead = 0;
            while (cchRead < cchTotal)
            {
                XLUnicodeString segment = new XLUnicodeString();
                segment.Read(reader);
                this.strings.Add(segment);
                cchRead += segment.Cch;
            }
        }
    }

    internal struct FrtHeaderOld
    {
        FrtFlags grbitFrt;
        internal UInt16 rt;

        public FrtHeaderOld(System.IO.BinaryReader reader)
        {
            // rt and then grbitFrt, four bytes in all, both read when the struct is constructed.
            rt = reader.ReadUInt16();
            grbitFrt = (FrtFlags)reader.ReadUInt16();
        }
    }
}
