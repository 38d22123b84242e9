// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class CsvLoadOptions
    {
        private readonly char _separator;

        public CsvLoadOptions(CsvType csvType)
        {
            // SemicolonDelimited is the only type there is here.
            _separator = ';';
        }

        /// <summary>
        /// Values may be enclosed in double quotes, with "" standing for one quote inside them
        /// </summary>
        public bool HasQuotedValues { get; set; }

        /// <summary>
        /// Whether a line break inside quotes continues the value instead of ending the record
        /// </summary>
        public bool AllowNewLineInQuotes { get; set; }

        /// <summary>
        /// Whether values that read as numbers become numbers; otherwise every value stays text
        /// </summary>
        public bool ParseNumbers { get; set; }

        public NumberStyles NumberStyles { get; set; } = NumberStyles.Float;

        /// <summary>
        /// The reader handed to ExcelFile.Load has already decoded the text with its own encoding.
        /// </summary>
        public Encoding Encoding { get; set; }

        internal IEnumerable<List<string>> ReadRecords(TextReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var record = new List<string>();
                var value = new StringBuilder();
                var quoted = false;
                for (var i = 0; ; i++)
                {
                    if (i == line.Length)
                    {
                        string nextLine;
                        if (!quoted || !AllowNewLineInQuotes || (nextLine = reader.ReadLine()) == null)
                        {
                            break;
                        }
                        value.Append('\n');
                        line = nextLine;
                        i = -1;
                        continue;
                    }

                    var character = line[i];
                    if (HasQuotedValues && character == '"')
                    {
                        if (quoted && i + 1 < line.Length && line[i + 1] == '"')
                        {
                            value.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = !quoted;
                        }
                    }
                    else if (character == _separator && !quoted)
                    {
                        record.Add(value.ToString());
                        value.Clear();
                    }
                    else
                    {
                        value.Append(character);
                    }
                }
                record.Add(value.ToString());
                yield return record;
            }
        }

        internal XLCellValue ToValue(string text)
        {
            double number;
            if (text.Length == 0)
            {
                return Blank.Value;
            }
            if (ParseNumbers && double.TryParse(text, NumberStyles, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            return text;
        }
    }
}
