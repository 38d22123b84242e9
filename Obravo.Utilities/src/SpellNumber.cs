/*
 * Turns a decimal amount into words, using Catalan or Spanish vocabulary and an optional currency
 * name. Spell removes the sign, rounds, and splits the value into a whole part and a fractional
 * part scaled to whole sub-units. It passes each part through RawSpell and joins them with the
 * language's connecting words. RawSpell breaks a uint into millions, thousands, hundreds, tens and
 * a remainder, recursing for the millions and thousands counts, and looks every word up in
 * Options. Options keeps word tables for its current Culture and Currency pair and rebuilds them
 * whenever either property changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obravo.Utilities
{
    public static class SpellNumber
    {
        /// <summary>
        /// Available currencies
        /// </summary>
        public enum CurrencyType
        {
            /// <summary>
            /// Each value selects a pair of main and sub-unit names in Options, and in Catalan it
            /// also picks the word placed between an exact number of millions and the currency.
            /// </summary>
            Euro,
            Dollar,
            Yen
        }

        /// <summary>
        /// Spell a number in the given language
        /// </summary>
        /// <param name="number">Number to spell</param>
        /// <param name="options">Options used to spell the number</param>
        public static string Spell(decimal number, Options options = null)
        {
            // A missing options object is replaced by the defaults: current culture, euros,
            // currency name on and two decimal places.
            if (options == null)
            {
                // New set of options
                options = new Options();
            }

            // Get the sign
            bool negative = number < 0;
            // The magnitude is spelled as an unsigned value; the sign only returns at the end as
            // the Minus prefix.
            if (negative)
            {
                number = Math.Abs(number);
            }

            // Corregim el número: Per exemple 32.999 --> 33.00
            number = decimal.Round(number, (int)options.DecimalPlaces, MidpointRounding.AwayFromZero);

            // Extreiem la part entera i la part decimal
            uint intPart;
            // Stays zero for whole amounts, which skips the fractional branch further down.
            uint decimalPart = 0;
            // True only when rounding left a fractional part, for example 12.345 rounded to 12.35
            // with two places.
            if (number != decimal.Truncate(number))
            {
                // decimal.ToUInt32 truncates toward zero, so 12.35 gives 12; amounts above
                // uint.MaxValue throw OverflowException here or in the else branch.
                intPart = decimal.ToUInt32(number);
                // The fraction is scaled to whole sub-units: 0.35 times 10 to the power 2 gives
                // 35. With many decimal places the scaled value can exceed the uint range and
                // throw OverflowException.
                decimalPart = decimal.ToUInt32(decimal.Multiply((number - decimal.Truncate(number)), Convert.ToDecimal(Math.Pow(10, options.DecimalPlaces))));
            }
            else
            {
                intPart = decimal.ToUInt32(number);
            }

            // Process all the digits
            string result = "";
            // The whole part is spelled when nonzero, or when the entire amount is zero, so 0
            // reads "cero euros"; 0.50 skips this branch and yields only "cincuenta céntimos".
            if ((intPart > 0) || ((intPart == 0) && (decimalPart == 0)))
            {
                result += RawSpell(intPart, options);
                // Only a count of exactly 1 takes the singular name; 0 and every other count use
                // the plural.
                if (options.AddCurrencyName)
                {
                    // An exact nonzero number of millions takes OfUnion before the currency:
                    // 2000000 gives "dos millones de euros", and in Catalan with euros "dos
                    // milions d'euros".
                    if ((intPart != 0) && (intPart % 1000000 == 0))
                    {
                        // It is a Million
                        result += options.GetLanguageString(Options.StringId.OfUnion) + options.GetCurrencyName(intPart != 1);
                    }
                    else
                    {
                        // It is not an exact number of millions
                        result += " " + options.GetCurrencyName(intPart != 1);
                    }
                }
            }
            // Trace for 12.50 with Spanish words: the whole part gives "doce euros", WithUnion
            // adds " con ", RawSpell(50) adds "cincuenta", and the plural sub-unit name completes
            // "doce euros con cincuenta céntimos".
            if (decimalPart > 0)
            {
                // Add the 'and' sentence
                if (result.Length > 0)
                {
                    result += options.GetLanguageString(Options.StringId.WithUnion);
                }

                // Convert the decimals
                result += RawSpell(decimalPart, options);

                if (options.AddCurrencyName)
                {
                    // The singular is used only for exactly one sub-unit, as in "un céntimo".
                    result += " " + options.GetCurrencyFractionalPartName(decimalPart != 1);
                }
            }

            // Minus carries its own trailing space, so -5 gives "menos cinco euros".
            if (negative)
            {
                // Add negative sentence
                result = options.GetLanguageString(Options.StringId.Minus) + result;
            }

            return result;
        }

        /// <summary>
        /// Returns the spelled value of a number
        /// </summary>
        /// <param name="options">Options</param>
        /// <param name="number">number to spell</param>
        /// <returns>Words that spell the number</returns>
        public static string RawSpell(uint number, Options options)
        {
            // Unlike Spell, this entry point does not fall back to default options.
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            // Zero is reachable only from the top call, because the recursive calls below pass
            // only nonzero millions counts and thousands counts above one.
            if (number == 0)
            {
                return options.GetLanguageString(Options.StringId.Zero);
            }

            string result = "";

            uint millions = 0;
            uint thousands = 0;
            uint hundreds = 0;
            uint dozens = 0;
            uint remainder = number;

            // The number is peeled from the top: 2345678 leaves millions 2, thousands 345,
            // hundreds 6, tens 7 and remainder 8. A uint holds at most 4294 millions, which the
            // recursive call spells as an ordinary number.
            if (remainder >= 1000000)
            {
                millions = remainder / 1000000;
                remainder -= (millions * 1000000);
            }

            if (remainder >= 1000)
            {
                thousands = remainder / 1000;
                remainder -= (thousands * 1000);
            }

            if (remainder >= 100)
            {
                hundreds = remainder / 100;
                remainder -= (hundreds * 100);
            }

            // The cut at 31 matches the units table, which holds whole words for 1 to 30. Only 31
            // to 99 are split, for example 45 into tens 4 and remainder 5, so tens here range from
            // 3 to 9.
            if (remainder >= 31)
            {
                dozens = (remainder / 10);
                remainder -= (dozens * 10);
            }

            if (millions > 0)
            {
                // Add the millions first
                if (result.Length > 0)
                {
                    result += " ";
                }

                // The millions count is spelled recursively and followed by the singular or plural
                // word: 1 gives "un millón", 3 gives "tres millones".
                result += RawSpell(millions, options) + " " + ((millions == 1) ? options.GetLanguageString(Options.StringId.MillionSingular) : options.GetLanguageString(Options.StringId.MillionPlural));
            }

            if (thousands > 0)
            {
                // Add the 'thousants'
                if (result.Length > 0)
                {
                    result += " ";
                }

                // A single thousand is written as the bare word: 1000 gives "mil", while 2500
                // gives "dos mil quinientos".
                if (thousands > 1)
                {
                    result += RawSpell(thousands, options) + " ";
                }

                result += options.GetLanguageString(Options.StringId.Thousand);
            }

            if (hundreds > 0)
            {
                if (result.Length > 0)
                {
                    result += " ";
                }

                // An exact hundred reads entry 10 of the tens table rather than entry 1 of the
                // hundreds table, so 100 gives "cien" while 101 gives "ciento un".
                if ((hundreds == 1) && (dozens == 0) && (remainder == 0))
                {
                    // An exact 100 is spelled with its own single word
                    result += options.GetDozensLanguageString(10);
                }
                else
                {
                    result += options.GetHundredsLanguageString(hundreds);
                }
            }

            // Trace for 45 with Spanish words: "cuarenta", then DozensUnion " y ", then the unit
            // "cinco". Catalan uses "-" and yields "quaranta-cinc".
            if (dozens > 0)
            {
                if (result.Length > 0)
                {
                    result += " ";
                }

                // Add the 10's
                result += options.GetDozensLanguageString(dozens);

                // Add the unit join
                if (dozens >= 3 && remainder > 0)
                {
                    // The union is added only when a unit follows, so 40 ends as plain "cuarenta".
                    result += options.GetLanguageString(Options.StringId.DozensUnion);
                }
            }

            // Here the remainder is 1 to 30 when no tens were split off, or 1 to 9 after them, so
            // every lookup falls inside the units table.
            if (remainder > 0)
            {
                if (result.Length > 0)
                {
                    // Add a space unless the unit is joined to the dozens
                    if ((dozens < 3) || (remainder <= 0))
                    {
                        // Without tens, as in 215, this space separates "doscientos" from
                        // "quince".
                        result += " ";
                    }
                }

                // Add the unit
                result += options.GetUnitsLanguageString(remainder);
            }

            return result;
        }

        /// <summary>
        /// Wrapper that stores different configuration options to be used when spelling values
        /// </summary>
        public class Options
        {
            /// <summary>
            /// Language string identifiers
            /// </summary>
            internal enum StringId
            {
                /// <summary>
                /// These are keys into the word table. Both language branches fill every key, and
                /// Catalan sets OfUnion according to the currency.
                /// </summary>
                Zero,
                Thousand,
                MillionSingular,
                MillionPlural,
                EuroSingular,
                EuroPlural,
                EuroCentsSingular,
                EuroCentsPlural,
                DollarSingular,
                DollarPlural,
                DollarCentsSingular,
                DollarCentsPlural,
                YenSingular,
                YenPlural,
                YenCentsSingular,
                YenCentsPlural,
                Minus,
                /// <summary>
                /// Joins the whole and fractional parts in Spell.
                /// </summary>
                WithUnion,
                /// <summary>
                /// Joins split tens to a following unit in RawSpell.
                /// </summary>
                DozensUnion,
                /// <summary>
                /// Sits between an exact number of millions and the currency name.
                /// </summary>
                OfUnion,
            }

            /// <summary>
            /// Current culture
            /// </summary>
            private CultureInfo _culture;
            
            /// <summary>
            /// Get/set the culture info.
            /// </summary>
            public CultureInfo Culture
            {
                get { return _culture; }
                set
                {
                    // Tables are rebuilt only on an actual change. Assigning null passes this
                    // check and then fails inside CreateLanguageStrings when the language code is
                    // read.
                    if (!Equals(_culture, value))
                    {
                        _culture = value;
                        CreateLanguageStrings();
                    }
                }
            }

            /// <summary>
            /// Get/set the type of currency
            /// </summary>
            private CurrencyType _currency;

            /// <summary>
            /// Get/set the currency
            /// </summary>
            public CurrencyType Currency
            {
                get { return _currency; }
                set
                {
                    // A currency change must also rebuild the tables, because the Catalan OfUnion
                    // depends on the currency.
                    if (!Equals(_currency, value))
                    {
                        _currency = value;
                        CreateLanguageStrings();
                    }
                }
            }

            /// <summary>
            /// Get/set whether the currency name should be added to the spelling
            /// </summary>
            public bool AddCurrencyName { get; set; }

            /// <summary>
            /// Gets/sets the number of decimal places
            /// </summary>
            public uint DecimalPlaces { get; set; }

            /// <summary>
            /// Constructor with the default options
            /// </summary>
            public Options()
            {
                // The Culture assignment builds the tables while the currency field still holds
                // its default, Euro. The following Currency assignment then sees no change and
                // skips a second rebuild.
                Culture = CultureInfo.CurrentCulture;
                Currency = CurrencyType.Euro;
                AddCurrencyName = true;
                // Spell passes this to decimal.Round, which throws for values above 28.
                DecimalPlaces = 2;
            }

            /// <summary>
            /// Strings that change according with the cuirrent language
            /// </summary>
            private Dictionary<StringId, string> _words;

            /// <summary>
            /// Store the units names
            /// </summary>
            private Dictionary<uint, string> _units;

            /// <summary>
            /// Store the decines names
            /// </summary>
            private Dictionary<uint, string> _dozens;

            /// <summary>
            /// Store the hundresds names
            /// </summary>
            private Dictionary<uint, string> _hundreds;

            /// <summary>
            /// Reset all the language dictionaries
            /// </summary>
            private void ResetLanguageDictionaries()
            {
                // Existing dictionaries are cleared and reused. The capacities 30, 10 and 9 match
                // the highest keys that CreateLanguageStrings writes into the units, tens and
                // hundreds tables.
                if (_words == null)
                {
                    _words = new Dictionary<StringId, string>();
                }
                else
                {
                    _words.Clear();
                }

                if (_units == null)
                {
                    _units = new Dictionary<uint, string>(30);
                }
                else
                {
                    _units.Clear();
                }

                if (_dozens == null)
                {
                    _dozens = new Dictionary<uint, string>(10);
                }
                else
                {
                    _dozens.Clear();
                }

                if (_hundreds == null)
                {
                    _hundreds = new Dictionary<uint, string>(9);
                }
                else
                {
                    _hundreds.Clear();
                }
            }

            /// <summary>
            /// Create the language dictionaries
            /// </summary>
            private void CreateLanguageStrings()
            {
                // Reset all the language dictionaries
                ResetLanguageDictionaries();

                // Only the two-letter language code is checked, so every Catalan culture shares
                // one table; "es" and any other language get the Spanish words.
                switch (Culture.TwoLetterISOLanguageName)
                {
                    case "ca":
                        _words[StringId.Zero] = "zero";
                        _words[StringId.Thousand] = "mil";
                        _words[StringId.MillionSingular] = "milió";
                        _words[StringId.MillionPlural] = "milions";
                        _words[StringId.EuroSingular] = "euro";
                        _words[StringId.EuroPlural] = "euros";
                        _words[StringId.EuroCentsSingular] = "cèntim";
                        _words[StringId.EuroCentsPlural] = "cèntims";
                        _words[StringId.DollarSingular] = "dòlar";
                        _words[StringId.DollarPlural] = "dòlars";
                        _words[StringId.DollarCentsSingular] = "cèntim";
                        _words[StringId.DollarCentsPlural] = "cèntims";
                        _words[StringId.YenSingular] = "ien";
                        _words[StringId.YenPlural] = "iens";
                        _words[StringId.YenCentsSingular] = "sen";
                        _words[StringId.YenCentsPlural] = "sen";
                        _words[StringId.Minus] = "menys ";
                        _words[StringId.WithUnion] = " amb ";
                        _words[StringId.DozensUnion] = "-";
                        // Euro takes the elided " d'" because "euros" begins with a vowel; the
                        // other currencies take " de ".
                        switch (Currency)
                        {
                            case CurrencyType.Euro:
                                _words[StringId.OfUnion] = " d'";
                                break;
                            case CurrencyType.Dollar:
                            case CurrencyType.Yen:
                                _words[StringId.OfUnion] = " de ";
                                break;
                        }

                        // Entries run to 30 to match the threshold of 31 in RawSpell, so 21 to 29
                        // are stored whole instead of being built from tens and units.
                        _units[1] = "un";
                        _units[2] = "dos";
                        _units[3] = "tres";
                        _units[4] = "quatre";
                        _units[5] = "cinc";
                        _units[6] = "sis";
                        _units[7] = "set";
                        _units[8] = "vuit";
                        _units[9] = "nou";
                        _units[10] = "deu";
                        _units[11] = "onze";
                        _units[12] = "dotze";
                        _units[13] = "tretze";
                        _units[14] = "catorze";
                        _units[15] = "quinze";
                        _units[16] = "setze";
                        _units[17] = "disset";
                        _units[18] = "divuit";
                        _units[19] = "dinou";
                        _units[20] = "vint";
                        _units[21] = "vint-i-un";
                        _units[22] = "vint-i-dos";
                        _units[23] = "vint-i-tres";
                        _units[24] = "vint-i-quatre";
                        _units[25] = "vint-i-cinc";
                        _units[26] = "vint-i-sis";
                        _units[27] = "vint-i-set";
                        _units[28] = "vint-i-vuit";
                        _units[29] = "vint-i-nou";
                        _units[30] = "trenta";

                        // Entry 10 is not a ten but the word for an exact hundred, which RawSpell
                        // reads for 100 instead of the hundreds table.
                        _dozens[1] = "deu";
                        _dozens[2] = "vint";
                        _dozens[3] = "trenta";
                        _dozens[4] = "quaranta";
                        _dozens[5] = "cinquanta";
                        _dozens[6] = "seixanta";
                        _dozens[7] = "setanta";
                        _dozens[8] = "vuitanta";
                        _dozens[9] = "noranta";
                        _dozens[10] = "cent";

                        // Entry 1 is the form used when more digits follow the hundred.
                        _hundreds[1] = "cent";
                        _hundreds[2] = "dos-cents";
                        _hundreds[3] = "tres-cents";
                        _hundreds[4] = "quatre-cents";
                        _hundreds[5] = "cinc-cents";
                        _hundreds[6] = "sis-cents";
                        _hundreds[7] = "set-cents";
                        _hundreds[8] = "vuit-cents";
                        _hundreds[9] = "nou-cents";
                        break;
                    case "es":
                    default:
                        _words[StringId.Zero] = "cero";
                        _words[StringId.Thousand] = "mil";
                        _words[StringId.MillionSingular] = "millón";
                        _words[StringId.MillionPlural] = "millones";
                        _words[StringId.EuroSingular] = "euro";
                        _words[StringId.EuroPlural] = "euros";
                        _words[StringId.EuroCentsSingular] = "céntimo";
                        _words[StringId.EuroCentsPlural] = "céntimos";
                        _words[StringId.DollarSingular] = "dólar";
                        _words[StringId.DollarPlural] = "dólares";
                        _words[StringId.DollarCentsSingular] = "centavo";
                        _words[StringId.DollarCentsPlural] = "centavos";
                        _words[StringId.YenSingular] = "yen";
                        _words[StringId.YenPlural] = "yenes";
                        _words[StringId.YenCentsSingular] = "sen";
                        _words[StringId.YenCentsPlural] = "sen";
                        _words[StringId.Minus] = "menos ";
                        _words[StringId.WithUnion] = " con ";
                        _words[StringId.DozensUnion] = " y ";
                        _words[StringId.OfUnion] = " de ";

                        // Entry 1 is the form that precedes a noun, as in "un millón" or "un
                        // euro".
                        _units[1] = "un";
                        _units[2] = "dos";
                        _units[3] = "tres";
                        _units[4] = "cuatro";
                        _units[5] = "cinco";
                        _units[6] = "seis";
                        _units[7] = "siete";
                        _units[8] = "ocho";
                        _units[9] = "nueve";
                        _units[10] = "diez";
                        _units[11] = "once";
                        _units[12] = "doce";
                        _units[13] = "trece";
                        _units[14] = "catorce";
                        _units[15] = "quince";
                        _units[16] = "dieciséis";
                        _units[17] = "diecisiete";
                        _units[18] = "dieciocho";
                        _units[19] = "diecinueve";
                        _units[20] = "veinte";
                        _units[21] = "veintiun";
                        _units[22] = "veintidós";
                        _units[23] = "veintitrés";
                        _units[24] = "veinticuatro";
                        _units[25] = "veinticinco";
                        _units[26] = "veintiséis";
                        _units[27] = "veintisiete";
                        _units[28] = "veintiocho";
                        _units[29] = "veintinueve";
                        _units[30] = "treinta";

                        _dozens[1] = "diez";
                        _dozens[2] = "veinte";
                        _dozens[3] = "treinta";
                        _dozens[4] = "cuarenta";
                        _dozens[5] = "cincuenta";
                        _dozens[6] = "sesenta";
                        _dozens[7] = "setenta";
                        _dozens[8] = "ochenta";
                        _dozens[9] = "noventa";
                        _dozens[10] = "cien";

                        _hundreds[1] = "ciento";
                        _hundreds[2] = "doscientos";
                        _hundreds[3] = "trescientos";
                        _hundreds[4] = "cuatrocientos";
                        _hundreds[5] = "quinientos";
                        _hundreds[6] = "seiscientos";
                        _hundreds[7] = "setecientos";
                        _hundreds[8] = "ochocientos";
                        _hundreds[9] = "novecientos";
                        break;
                }
            }

            /// <summary>
            /// Internal method that returns a String for the current language.
            /// </summary>
            /// <param name="id">String identifier required</param>
            /// <returns>the string for the given identifier</returns>
            internal string GetLanguageString(StringId id)
            {
                // Like the three lookups below, a missing key throws KeyNotFoundException from the
                // dictionary indexer.
                return _words[id];
            }

            /// <summary>
            /// Internal method that returns a string for the given units in the selected language
            /// </summary>
            /// <param name="units">units number</param>
            internal string GetUnitsLanguageString(uint units)
            {
                // RawSpell asks only for 1 to 30, since 0 returns early.
                return _units[units];
            }

            /// <summary>
            /// Internal method that returns a string for the given dozens in the selected language
            /// </summary>
            /// <param name="dozens">dozens number</param>
            internal string GetDozensLanguageString(uint dozens)
            {
                // Keys 3 to 9 come from split tens, and key 10 comes from an exact hundred.
                return _dozens[dozens];
            }

            /// <summary>
            /// Internal method that returns a string for the given hundreds in the selected language
            /// </summary>
            /// <param name="hundreds">hundreds number</param>
            internal string GetHundredsLanguageString(uint hundreds)
            {
                return _hundreds[hundreds];
            }

            /// <summary>
            /// Get a currency name depending on the selected language
            /// </summary>
            /// <param name="plural">Whether to use plural</param>
            /// <returns></returns>
            internal string GetCurrencyName(bool plural)
            {
                // The plural flag comes from Spell, which passes false only for a count of exactly
                // one.
                switch (Currency)
                {
                    case CurrencyType.Euro:
                        return plural ? GetLanguageString(StringId.EuroPlural) : GetLanguageString(StringId.EuroSingular);
                    case CurrencyType.Dollar:
                        return plural ? GetLanguageString(StringId.DollarPlural) : GetLanguageString(StringId.DollarSingular);
                    case CurrencyType.Yen:
                        return plural ? GetLanguageString(StringId.YenPlural) : GetLanguageString(StringId.YenSingular);
                    default:
                        // Reached only by a CurrencyType value cast from a number outside the
                        // three named members.
                        throw new ArgumentOutOfRangeException(nameof(Currency), Currency, "Unknow currency");
                }
            }

            /// <summary>
            /// Get a currency fractional part name depending on the selected language
            /// </summary>
            /// <param name="plural">Whether to use plural</param>
            /// <returns></returns>
            internal string GetCurrencyFractionalPartName(bool plural)
            {
                // Yen uses the same sub-unit word for singular and plural in both languages.
                switch (Currency)
                {
                    case CurrencyType.Euro:
                        return plural ? GetLanguageString(StringId.EuroCentsPlural) : GetLanguageString(StringId.EuroCentsSingular);
                    case CurrencyType.Dollar:
                        return plural ? GetLanguageString(StringId.DollarCentsPlural) : GetLanguageString(StringId.DollarCentsSingular);
                    case CurrencyType.Yen:
                        return plural ? GetLanguageString(StringId.YenCentsPlural) : GetLanguageString(StringId.YenCentsSingular);
                    default:
                        throw new ArgumentOutOfRangeException(nameof(Currency), Currency, "Unknow currency");
                }
            }
        }
    }
}
