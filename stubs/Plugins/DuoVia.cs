// Stand-in for DuoVia.FuzzyStrings (not served here): written from this project's callers.
using System;
using System.Collections.Generic;

namespace DuoVia.FuzzyStrings
{
    /// <summary>
    /// Fuzzy string similarity.
    /// </summary>
    public static class DiceCoefficientExtensions
    {
        /// <summary>
        /// Dice's coefficient of the two strings' character bigrams: twice the number of shared
        /// bigrams over the total number of bigrams, from 0 (nothing shared) to 1 (the same).
        /// </summary>
        public static double DiceCoefficient(this string input, string comparedTo)
        {
            if (string.Equals(input, comparedTo, StringComparison.Ordinal))
            {
                return string.IsNullOrEmpty(input) ? 0 : 1;
            }

            List<string> inputBigrams = ToBigrams(input);
            List<string> comparedBigrams = ToBigrams(comparedTo);
            if (inputBigrams.Count == 0 || comparedBigrams.Count == 0)
            {
                return 0;
            }

            Dictionary<string, int> remaining = new Dictionary<string, int>();
            foreach (string bigram in comparedBigrams)
            {
                remaining[bigram] = remaining.TryGetValue(bigram, out int count) ? count + 1 : 1;
            }

            int shared = 0;
            foreach (string bigram in inputBigrams)
            {
                if (remaining.TryGetValue(bigram, out int count) && count > 0)
                {
                    remaining[bigram] = count - 1;
                    shared++;
                }
            }

            return 2.0 * shared / (inputBigrams.Count + comparedBigrams.Count);
        }

        private static List<string> ToBigrams(string text)
        {
            List<string> bigrams = new List<string>();
            if (text == null)
            {
                return bigrams;
            }

            for (int i = 0; i + 1 < text.Length; i++)
            {
                bigrams.Add(text.Substring(i, 2));
            }

            return bigrams;
        }
    }
}
