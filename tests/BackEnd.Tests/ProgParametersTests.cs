/*
 * Checks how ProgParameters parses slash-prefixed switches into typed properties, and how
 * IsCorrect decides whether the switches given are enough for the chosen /DT data type. Each test
 * builds ProgParameters from an argument array, in the same shape as a command line, and then
 * asserts on the parsed values or on IsCorrect and ErrorCode.
 */
using System;
using BrileNo;
using Xunit;

namespace BackEnd.Tests
{
    public class ProgParametersTests
    {
        /// <summary>
        /// This /CI value is used in every complete and incomplete case, so those results depend
        /// only on the other switches; a shorter /CI value fails IsCorrect on its own.
        /// </summary>
        private const string Key = "/CI:0123456789ABCDEF0123456789ABCDEF0123";

        [Fact]
        public void DatesAreNorwegianAndToDateIsTheEndOfTheDay()
        {
            // Dates are day.month.year, and 29.02.2024 is a valid leap day; ToDate moves to
            // 23:59:59 so the whole last day counts, while the result file name comes back
            // upper-cased.
            var parameters = new ProgParameters(new[] { "/rf:result.txt", "/fd:31.01.2024", "/td:29.02.2024" });

            Assert.Equal("RESULT.TXT", parameters.ResultFile);
            Assert.Equal(new DateTime(2024, 1, 31), parameters.FromDate);
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), parameters.ToDate);
            Assert.True(parameters.FromDateSpecified && parameters.ToDateSpecified);
        }

        [Fact]
        public void YearsAreARangeCappedAtFiveOrAList()
        {
            // "2018-2025" covers eight years but is cut to its first five, 2018 to 2022;
            // underscores give a plain list, which is kept as written.
            var range = new ProgParameters(new[] { "/RF:R.TXT", "/YS:2018-2025" });
            var list = new ProgParameters(new[] { "/RF:R.TXT", "/YS:2020_2022_2025" });

            Assert.Equal(new[] { 2018, 2019, 2020, 2021, 2022 }, range.Years);
            Assert.Equal(5, range.NoOfYears);
            Assert.Equal(new[] { 2020, 2022, 2025 }, list.Years);
        }

        [Fact]
        public void DatesOfDsAreCappedAtFiveEachAtTheEndOfItsDay()
        {
            // Six dates are given but only five are kept, so the sixth is dropped; the fifth,
            // 31.05.2024, becomes 31.05.2024 23:59:59.
            var parameters = new ProgParameters(new[] { "/RF:R.TXT", "/DS:31.01.2024-29.02.2024-31.03.2024-30.04.2024-31.05.2024-30.06.2024" });

            Assert.Equal(5, parameters.NoOfDates);
            Assert.Equal(new DateTime(2024, 5, 31, 23, 59, 59), parameters.Dates[4]);
        }

        /// <summary>
        /// Each row pairs switches that IsCorrect accepts for a data type with a set that fails
        /// with ErrorCode 1: a required date or /DI left out, /AN:0 or a missing /BN, an unknown
        /// type, or a second, shorter /RF switch.
        /// </summary>
        [Theory]
        [InlineData("/DT:KONTOPLAN /DS:31.12.2024", "/DT:KONTOPLAN")]
        [InlineData("/DT:KONTOTRANS /FD:01.01.2024 /TD:31.12.2024", "/DT:KONTOTRANS /FD:01.01.2024")]
        [InlineData("/DT:MVATRANS /FD:01.01.2024 /TD:31.12.2024 /DI:3", "/DT:MVATRANS /FD:01.01.2024 /TD:31.12.2024")]
        [InlineData("/DT:BILAG /BN:3 /AN:2", "/DT:BILAG /BN:3 /AN:0")]
        [InlineData("/DT:EHFBILAG /BN:6 /AN:1", "/DT:EHFBILAG /AN:1")]
        [InlineData("/DT:FAKTURA /FD:01.01.2024 /TD:31.12.2024", "/DT:FAKTURA /TD:31.12.2024")]
        [InlineData("/DT:KRESKONTRO /FD:01.01.2024 /TD:31.12.2024", "/DT:KRESKONTRO")]
        [InlineData("/DT:LRESKONTRO /FD:01.01.2024 /TD:31.12.2024", "/DT:LRESKONTRO /FD:01.01.2024")]
        [InlineData("/DT:FAKTURADOC /DI:3F2B6C1E-8A41-4F0E-9D57-1C2A7E5B9A01", "/DT:FAKTURADOC")]
        [InlineData("/DT:GETTILLEGSPOST", "/DT:UKJENT")]
        [InlineData("/DT:CONNECTTEST", "/DT:CONNECTTEST /RF:R.T")]
        public void IsCorrectNeedsWhatEachDataTypeUses(string complete, string incomplete)
        {
            // Each string is split on spaces, so every switch becomes one array element, as on a
            // command line; /RF and the key always come first.
            var good = new ProgParameters(("/RF:RESULT.TXT " + Key + " " + complete).Split(' '));
            var bad = new ProgParameters(("/RF:RESULT.TXT " + Key + " " + incomplete).Split(' '));
            var shortKey = new ProgParameters(("/RF:RESULT.TXT /CI:0123456789 " + complete).Split(' '));

            Assert.True(good.IsCorrect());
            Assert.Equal(0, good.ErrorCode);
            Assert.False(bad.IsCorrect());
            Assert.Equal(1, bad.ErrorCode);
            Assert.False(shortKey.IsCorrect());
        }
    }
}
