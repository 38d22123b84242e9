/*
 * Tests spelling money amounts in words, in Spanish or Catalan, for the euro, dollar and yen. It
 * also covers options for culture, currency, whether the currency is named and how many decimal
 * places are kept.
 */
using System;
using System.Globalization;
using Obravo.Utilities;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class SpellNumberTests
    {
        /// <summary>
        /// Builds options for a culture name, using the euro unless another currency is given.
        /// </summary>
        private static SpellNumber.Options Options(string culture, SpellNumber.CurrencyType currency = SpellNumber.CurrencyType.Euro)
        {
            return new SpellNumber.Options { Culture = new CultureInfo(culture), Currency = currency };
        }

        [Fact]
        public void SpellsAmountsInSpanishByDefault()
        {
            // Without options the amount is spelled in Spanish euros, with the cents following
            // after "con".
            Assert.Equal("doce euros con cinco céntimos", SpellNumber.Spell(12.05m));
            Assert.Equal("dos millones de euros", SpellNumber.Spell(2000000m));
            Assert.Equal("menos cuarenta y cinco euros con cincuenta céntimos", SpellNumber.Spell(-45.5m));
        }

        [Theory]
        [InlineData(0, "cero euros")]
        [InlineData(1, "un euro")]
        [InlineData(0.01, "un céntimo")]
        [InlineData(100, "cien euros")]
        [InlineData(101, "ciento un euros")]
        [InlineData(130, "ciento treinta euros")]
        [InlineData(1000, "mil euros")]
        [InlineData(2500, "dos mil quinientos euros")]
        [InlineData(1000000, "un millón de euros")]
        [InlineData(1234567, "un millón doscientos treinta y cuatro mil quinientos sesenta y siete euros")]
        [InlineData(32.999, "treinta y tres euros")]
        [InlineData(-0.001, "menos cero euros")]
        public void SpanishRules(double amount, string expected)
        {
            // InlineData cannot hold decimals, so the cases arrive as double and are cast. Amounts
            // are rounded to two places first: 32.999 becomes 33 with no cents, and -0.001 becomes
            // zero but keeps "menos".
            Assert.Equal(expected, SpellNumber.Spell((decimal)amount, Options("es-ES")));
        }

        [Fact]
        public void SpellsAmountsInCatalan()
        {
            Assert.Equal("quaranta-cinc euros amb vint-i-un cèntims", SpellNumber.Spell(45.21m, Options("ca-ES")));
            // In Catalan the millions take "d'" before "euros" but "de" before "dòlars".
            Assert.Equal("dos milions d'euros", SpellNumber.Spell(2000000m, Options("ca-ES")));
            Assert.Equal("dos milions de dòlars", SpellNumber.Spell(2000000m, Options("ca-ES", SpellNumber.CurrencyType.Dollar)));
            // A negative Catalan amount starts with "menys", and a whole amount has no cents part.
            Assert.Equal("menys cent iens", SpellNumber.Spell(-100m, Options("ca-ES", SpellNumber.CurrencyType.Yen)));
        }

        [Fact]
        public void NamesEachCurrencyAndItsCents()
        {
            Assert.Equal("un dólar con un centavo", SpellNumber.Spell(1.01m, Options("es-ES", SpellNumber.CurrencyType.Dollar)));
            // The yen's hundredth is "sen", which does not change in the plural.
            Assert.Equal("tres yenes con dos sen", SpellNumber.Spell(3.02m, Options("es-ES", SpellNumber.CurrencyType.Yen)));
        }

        [Fact]
        public void ChangingCultureOrCurrencyRebuildsTheWords()
        {
            var options = Options("ca-ES");
            // Changing Culture and Currency after the options are made still changes the words
            // used.
            options.Culture = new CultureInfo("es-ES");
            options.Currency = SpellNumber.CurrencyType.Dollar;
            Assert.Equal("dos millones de dólares", SpellNumber.Spell(2000000m, options));
        }

        [Fact]
        public void LeavesOutTheCurrencyAndKeepsTheDecimalPlacesAsked()
        {
            var options = Options("es-ES");
            options.AddCurrencyName = false;
            options.DecimalPlaces = 1;
            // With no currency name and one decimal place, 21.54 is spelled using only its first
            // decimal digit, "cinco".
            Assert.Equal("veintiun con cinco", SpellNumber.Spell(21.54m, options));
        }

        [Fact]
        public void RawSpellNeedsOptions()
        {
            Assert.Equal("novecientos noventa y nueve", SpellNumber.RawSpell(999, Options("es-ES")));
            // Unlike Spell, RawSpell has no default options and throws when given null.
            Assert.Throws<ArgumentNullException>(() => SpellNumber.RawSpell(1, null));
        }
    }
}
