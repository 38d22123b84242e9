// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
namespace GemBox.Spreadsheet
{
    public static class LengthUnitConverter
    {
        public static double Convert(double value, LengthUnit fromUnit, LengthUnit toUnit)
        {
            return value * TwipsPer(fromUnit) / TwipsPer(toUnit);
        }

        /// <summary>
        /// 1440 twips to the inch, 2.54 centimetres to the inch and 96 pixels to the inch
        /// </summary>
        private static double TwipsPer(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Pixel: return 1440.0 / 96;
                case LengthUnit.Inch: return 1440;
                case LengthUnit.Centimeter: return 1440 / 2.54;
                default: return 1;
            }
        }
    }
}
