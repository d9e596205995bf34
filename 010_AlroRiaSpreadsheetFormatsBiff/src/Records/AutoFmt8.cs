/*
 * Auto-format codes stored as ushort values in two separate numbered runs.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum AutoFmt8 : ushort
    {      
        /// <summary>
        /// The first run covers 0 to 20 consecutively; XL8_ITBLSIMPLE, being 0, is the default.
        /// </summary>
        XL8_ITBLSIMPLE = 0,	 
        XL8_ITBLCLASSIC1 = 1,	 
        XL8_ITBLCLASSIC2 = 2,	 
        XL8_ITBLCLASSIC3 = 3,	 
        XL8_ITBLACCOUNTING1 = 4,	 
        XL8_ITBLACCOUNTING2 = 5,	 
        XL8_ITBLACCOUNTING3 = 6,	 
        XL8_ITBLACCOUNTING4 = 7,	 
        XL8_ITBLCOLORFUL1 = 8,	 
        XL8_ITBLCOLORFUL2 = 9,	 
        XL8_ITBLCOLORFUL3 = 10,	 
        XL8_ITBLLIST1 = 11,	 
        XL8_ITBLLIST2 = 12,	 
        XL8_ITBLLIST3 = 13,	 
        XL8_ITBL3DEFFECTS1 = 14,	 
        XL8_ITBL3DEFFECTS2 = 15,	 
        /// <summary>
        /// XL8_ITBLNONE_GEN (16) and XL8_ITBLNONE_JPN (20) are distinct values; matching one does
        /// not match the other.
        /// </summary>
        XL8_ITBLNONE_GEN = 16,	 
        XL8_ITBLJAPAN2 = 17,	 
        XL8_ITBLJAPAN3 = 18,	 
        XL8_ITBLJAPAN4 = 19,
        XL8_ITBLNONE_JPN = 20,	  
        /// <summary>
        /// The second run starts at 0x1000 (4096) and ends at XL8_ITBLPTNONE 0x1015 (4117); values
        /// 21 to 4095 have no name.
        /// </summary>
        XL8_ITBLREPORT1 = 0x1000,	 
        XL8_ITBLREPORT2 = 0x1001,	 
        XL8_ITBLREPORT3 = 0x1002,	 
        XL8_ITBLREPORT4 = 0x1003,	 
        XL8_ITBLREPORT5 = 0x1004,	 
        XL8_ITBLREPORT6 = 0x1005,	 
        XL8_ITBLREPORT7 = 0x1006,	 
        XL8_ITBLREPORT8 = 0x1007,	 
        XL8_ITBLREPORT9 = 0x1008,	 
        XL8_ITBLREPORT10 = 0x1009,	 
        /// <summary>
        /// XL8_ITBLTABLE1 continues right after XL8_ITBLREPORT10 (0x1009), at 0x100a.
        /// </summary>
        XL8_ITBLTABLE1 = 0x100a,	 
        XL8_ITBLTABLE2 = 0x100b,	 
        XL8_ITBLTABLE3 = 0x100c,	 
        XL8_ITBLTABLE4 = 0x100d,	 
        XL8_ITBLTABLE5 = 0x100e,	 
        XL8_ITBLTABLE6 = 0x100f,	 
        XL8_ITBLTABLE7 = 0x1010,	 
        XL8_ITBLTABLE8 = 0x1011,	 
        XL8_ITBLTABLE9 = 0x1012,	 
        XL8_ITBLTABLE10 = 0x1013,	 
        XL8_ITBLPTCLASSIC = 0x1014,	 
        XL8_ITBLPTNONE = 0x1015,
    }
}
