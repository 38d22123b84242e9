/*
 * Runs a handful of Obravo.Utilities features once and prints what each gives to the console. It
 * then tries to create a spreadsheet class and an e-mail class, printing the message of any
 * exception instead of stopping.
 */
using System;
using System.Globalization;
using CalneLix.Spreadsheet;
using CalneLix.Windows;
using Obravo.Utilities;
using SendEmailTest;

namespace Example
{
    /// <summary>
    /// Plays the part of a program that creates the CalneLix classes through COM, which there is
    /// none of here, and calls Obravo.Utilities as such a program would.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine(SpellNumber.Spell(1234.56m));
            Console.WriteLine(SpellNumber.Spell(2000000m, new SpellNumber.Options { Culture = new CultureInfo("ca-ES") }));

            var days = new EnumStateManager<DayOfWeek>();
            // i runs from 0 through days.Count, so MoveNext is called Count + 1 times and its
            // results are printed on one line.
            for (var i = 0; i <= days.Count; i++)
            {
                Console.Write(days.MoveNext() + " ");
            }
            Console.WriteLine();

            ConsoleEx.WriteLineGreen("This line is {0}.", "green");

            var directory = new ActiveDirectory();
            Console.WriteLine("User: " + directory.GetUserName());
            Console.WriteLine("Host: " + directory.GetHostName());
            // Where IsInDomain is false, the text (none) is added directly after the domain name,
            // with no space between them.
            Console.WriteLine("Domain: " + directory.GetDomainName() + (directory.IsInDomain() ? "" : "(none)"));
            var groups = directory.GetUserGroups(directory.GetUserName());
            for (var i = 1; i <= groups.Count; i++)
            {
                Console.WriteLine("Group " + i + ": " + groups.ElementAt(i));
            }

            // Each construction sits in its own try, so an exception from the first still lets the
            // second run.
            try
            {
                new MyExcelSpreadsheet();
            }
            catch (Exception exception)
            {
                Console.WriteLine("MyExcelSpreadsheet: " + exception.Message);
            }

            try
            {
                new Email();
            }
            catch (Exception exception)
            {
                Console.WriteLine("Email: " + exception.Message);
            }
        }
    }
}
