using System;
using Obravo.Utilities.Resources;

namespace Obravo.Utilities
{
    /// <summary>
    /// Extends the capabilities of the console
    /// </summary>
    public static class ConsoleEx
    {
        /// <summary>
        /// Synchronize lock
        /// </summary>
        private static readonly object SyncLock = new object();

        /// <summary>
        /// Read a line from the console
        /// </summary>
        /// <returns></returns>
        public static string ReadLine()
        {
            return Console.ReadLine();
        }

        /// <summary>
        /// Read a line from the console with a message
        /// </summary>
        /// <param name="message">Message to show to the user</param>
        /// <returns></returns>
        public static string ReadLine(string message)
        {
            Console.WriteLine(message);
            return ReadLine();
        }

        /// <summary>
        /// Write a text
        /// </summary>
        /// <param name="text">Text to print out</param>
        public static void Write(string text)
        {
            Console.Write(text);
        }
        /// <summary>
        /// Write a text with format
        /// </summary>
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void Write(string format, params object[] args)
        {            
            Console.Write(format, args);
        }

        /// <summary>
        /// Write a text with a color
        /// </summary>
        /// <param name="colorForeground">Foreground color</param>
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void WriteColor(ConsoleColor colorForeground, string format, params object[] args)
        {
            // The lock keeps another caller of these helpers from changing the colour between the
            // save and the restore, so the text comes out in the chosen colour and the old colour
            // comes back. It does not cover code that writes through Console directly.
            lock (SyncLock)
            {
                // The old colour is saved before the change so it can be put back after the write.
                // The restore is not in a finally block, so if Console.Write throws on a bad
                // format string the new colour stays in place.
                ConsoleColor resetColorFore = Console.ForegroundColor;
                Console.ForegroundColor = colorForeground;
                Console.Write(format, args);
                Console.ForegroundColor = resetColorFore;
            }            
        }

        /// <summary>
        /// Write a text with a color
        /// </summary>
        /// <param name="colorForeground">Foreground color</param>
        /// <param name="colorBackground">Background color</param>
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void WriteColor(ConsoleColor colorForeground, ConsoleColor colorBackground, string format, params object[] args)
        {
            // This is the same locking rule as the foreground-only overload, here covering both
            // colours so that neither one is left changed for another caller's output.
            lock (SyncLock)
            {
                ConsoleColor resetColorFore = Console.ForegroundColor;
                // Both colours are saved before either one is changed. Restoring only the
                // foreground would leave the new background behind any text written afterwards.
                ConsoleColor resetColorBack = Console.BackgroundColor;
                Console.ForegroundColor = colorForeground;
                Console.BackgroundColor = colorBackground;
                // The format string and its arguments go to Console.Write as given. Braces in text
                // that is not a format string must be doubled, or a FormatException is raised.
                Console.Write(format, args);
                Console.ForegroundColor = resetColorFore;
                Console.BackgroundColor = resetColorBack;
            }            
        }

        #region WriteColor

        /// <summary>
        /// Write a given text in black color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteBlack(string format, params object[] args)
        {
            // Each of these named helpers passes its format string and arguments to WriteColor, so
            // the same locking and colour-restore rules apply to every colour.
            WriteColor(ConsoleColor.Black, format, args);
        }

        /// <summary>
        /// Write a given text in blue color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteBlue(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Blue, format, args);
        }

        /// <summary>
        /// Write a given text in cyan color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteCyan(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Cyan, format, args);
        }

        /// <summary>
        /// Write a given text in DarkBlue color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkBlue(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkBlue, format, args);
        }

        /// <summary>
        /// Write a given text in DarkCyan color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkCyan(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkCyan, format, args);
        }

        /// <summary>
        /// Write a given text in DarkGray color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkGray(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkGray, format, args);
        }

        /// <summary>
        /// Write a given text in DarkGreen color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkGreen(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkGreen, format, args);
        }

        /// <summary>
        /// Write a given text in DarkMagenta color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkMagenta(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkMagenta, format, args);
        }

        /// <summary>
        /// Write a given text in DarkRed color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkRed(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkRed, format, args);
        }

        /// <summary>
        /// Write a given text in DarkYellow color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteDarkYellow(string format, params object[] args)
        {
            WriteColor(ConsoleColor.DarkYellow, format, args);
        }

        /// <summary>
        /// Write a given text in Gray color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteGray(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Gray, format, args);
        }

        /// <summary>
        /// Write a given text in Green color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteGreen(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Green, format, args);
        }

        /// <summary>
        /// Write a given text in Red color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteRed(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Red, format, args);
        }

        /// <summary>
        /// Write a given text in Magenta color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteMagenta(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Magenta, format, args);
        }

        /// <summary>
        /// Write a given text in White color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteWhite(string format, params object[] args)
        {
            WriteColor(ConsoleColor.White, format, args);
        }

        /// <summary>
        /// Write a given text in Yellow color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteYellow(string format, params object[] args)
        {
            WriteColor(ConsoleColor.Yellow, format, args);
        }
        #endregion
        /// <summary>
        /// Write a blank line to the user
        /// </summary>
        public static void WriteLine()
        {
            Console.WriteLine();
        }

        /// <summary>
        /// Write a line to the user
        /// </summary>
        /// <param name="text">Text to print out</param>
        public static void WriteLine(string text)
        {
            Console.WriteLine(text);
        }

        /// <summary>
        /// Write a line with a format to the user
        /// </summary>
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void WriteLine(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        /// <summary>
        /// Write a line with a color to the user
        /// </summary>
        /// <param name="colorForeground">Foreground color</param>        
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void WriteLineColor(ConsoleColor colorForeground, string format, params object[] args)
        {
            // The lock stops concurrent coloured writes from mixing colours. Because the colour is
            // restored only after WriteLine, the line ending is written in the chosen colour too.
            lock (SyncLock)
            {
                ConsoleColor resetColorFore = Console.ForegroundColor;
                Console.ForegroundColor = colorForeground;
                Console.WriteLine(format, args);
                // If WriteLine throws, the foreground colour is not restored, because there is no
                // finally block.
                Console.ForegroundColor = resetColorFore;
            }            
        }

        /// <summary>
        /// Write a line with a color to the user
        /// </summary>
        /// <param name="colorForeground">Foreground color</param>
        /// <param name="colorBackground">Background color</param>
        /// <param name="format">Text to print out with format</param>
        /// <param name="args">Arguments</param>
        public static void WriteLineColor(ConsoleColor colorForeground, ConsoleColor colorBackground, string format, params object[] args)
        {
            // Both colours are saved under the lock and restored after the line is written, so a
            // background colour set for one line does not carry into later output from these
            // helpers.
            lock (SyncLock)
            {
                ConsoleColor resetColorFore = Console.ForegroundColor;
                ConsoleColor resetColorBack = Console.BackgroundColor;
                Console.ForegroundColor = colorForeground;
                Console.BackgroundColor = colorBackground;
                Console.WriteLine(format, args);
                Console.ForegroundColor = resetColorFore;
                Console.BackgroundColor = resetColorBack;
            }            
        }

        #region WriteLineColor

        /// <summary>
        /// Write a given text in black color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineBlack(string format, params object[] args)
        {
            // Each of these named helpers passes its format string and arguments to
            // WriteLineColor, so every colour shares the same lock and restore behaviour.
            WriteLineColor(ConsoleColor.Black, format, args);
        }

        /// <summary>
        /// Write a given text in blue color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineBlue(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Blue, format, args);
        }

        /// <summary>
        /// Write a given text in cyan color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineCyan(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Cyan, format, args);
        }

        /// <summary>
        /// Write a given text in DarkBlue color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkBlue(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkBlue, format, args);
        }

        /// <summary>
        /// Write a given text in DarkCyan color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkCyan(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkCyan, format, args);
        }

        /// <summary>
        /// Write a given text in DarkGray color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkGray(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkGray, format, args);
        }

        /// <summary>
        /// Write a given text in DarkGreen color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkGreen(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkGreen, format, args);
        }

        /// <summary>
        /// Write a given text in DarkMagenta color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkMagenta(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkMagenta, format, args);
        }

        /// <summary>
        /// Write a given text in DarkRed color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkRed(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkRed, format, args);
        }

        /// <summary>
        /// Write a given text in DarkYellow color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineDarkYellow(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.DarkYellow, format, args);
        }

        /// <summary>
        /// Write a given text in Gray color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineGray(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Gray, format, args);
        }

        /// <summary>
        /// Write a given text in Green color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineGreen(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Green, format, args);
        }

        /// <summary>
        /// Write a given text in Red color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineRed(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Red, format, args);
        }

        /// <summary>
        /// Write a given text in Magenta color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineMagenta(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Magenta, format, args);
        }

        /// <summary>
        /// Write a given text in White color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineWhite(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.White, format, args);
        }

        /// <summary>
        /// Write a given text in Yellow color
        /// </summary>
        /// <param name="args"></param>
        /// <param name="format"></param>
        public static void WriteLineYellow(string format, params object[] args)
        {
            WriteLineColor(ConsoleColor.Yellow, format, args);
        }
        #endregion
        /// <summary>
        /// Press any key to continue
        /// </summary>
        public static void PressAnyKeyToContinue()
        {
            // Taking the same lock as the coloured writers means a prompt is never printed in the
            // middle of a coloured write from another caller.
            lock (SyncLock)
            {
                // Keys already in the input buffer are thrown away first, so an earlier key press
                // cannot answer the prompt before the user has seen it. Console.KeyAvailable
                // throws when input is redirected from a file or pipe.
                while (Console.KeyAvailable)
                {
                    Console.ReadKey(true);
                }
                // A blank line separates the prompt from the output before it.
                Console.WriteLine("");
                Console.WriteLine(Texts.ConsoleEx_PressAnyKeyToContinue);
                // The intercept flag stops the pressed key from being echoed to the console.
                Console.ReadKey(true);
            }
        }
    }
}
