/*
 * Exposes a GemBox row's height in whole pixels while the row stores it in twips, converting with
 * LengthUnitConverter in both directions.
 */
using System;
using System.Runtime.InteropServices;
using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyExcelRow")]
    [Guid("429E3E22-0BA2-402D-BB29-B0B2265AFE28")]
    [ComVisible(false)]
    public class MyExcelRow
    {
        private ExcelRow Row { get; }
        
        public MyExcelRow(ExcelRow row)
        {
            Row = row;
        }

        public int RowHeight
        { 
            // Midpoints round away from zero, so a height converting to 20.5 pixels reads as 21;
            // the setter rounds the twip value the same way.
            get { return Convert.ToInt32(Math.Round(LengthUnitConverter.Convert(Row.Height, LengthUnit.Twip, LengthUnit.Pixel), MidpointRounding.AwayFromZero)); }
            set { Row.Height = Convert.ToInt32(Math.Round(LengthUnitConverter.Convert(value, LengthUnit.Pixel, LengthUnit.Twip), MidpointRounding.AwayFromZero)); }
        }
    }
}
