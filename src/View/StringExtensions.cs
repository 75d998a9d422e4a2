using System;
using System.Linq;

namespace TeamPlayer4.View
{
    public static class StringExtensions
    {

    /// <summary>
    /// Reverses the string, then shifts only the uppercase letters A-Z by 13 and leaves every other
    /// character as it is. Running it twice returns the input, so the same call both encodes and
    /// decodes. For example, "AB" is reversed to "BA" and becomes "ON". A null string throws on
    /// ToCharArray, and an empty string comes back empty.
    /// </summary>
    public static string ReverseRot13(this string str)
        {
            char[] array = str.ToCharArray();
            Array.Reverse(array);
            for (int i = 0; i < array.Length; i++)
            {
                char letter = array[i];

                if (letter >= 'A' && letter <= 'Z')
                {
                    // Figure out how far we are away from A
                    int index = letter - 'A';

                    // Move by 13, wrapping around if necessary
                    index = index + 13;
                    // Indexes run from 0 to 25, so adding 13 reaches at most 38 and one
                    // subtraction wraps it back into range.
                    if (index >= 26) index = index - 26;

                    // Convert back to a letter by adding the value of A
                    letter = (char)(index + 'A');

                    // And store in the array
                    array[i] = letter;
                }

                    }

            // Return the new string!
            return new string(array);
        }
}
}
