using System;
using System.Text;
using System.Globalization;

namespace ChuckListForWave
{
    public static class DialectConversion
    {
        /// <summary>
        /// Converts the given Unicode string to a regular string without diacritic marks.
        /// </summary>
        /// <param name="input">The Unicode input.</param>
        /// <returns>The string without diacritic marks.</returns>
        public static String ConvertToStringWithoutDiacritics(String input)
        {
            //change distinguishing diacritic marks 'ł' and 'Ł'
            input = input.Replace('ł', 'l').Replace('Ł', 'L');

            //normalize and filter out the other unicode marks
            String normalizedString = input.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; ++i)
            {
                Char c = normalizedString[i];
                // FormD splits "é" into 'e' plus a combining accent; dropping the accent leaves
                // 'e'.
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(normalizedString[i]);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
