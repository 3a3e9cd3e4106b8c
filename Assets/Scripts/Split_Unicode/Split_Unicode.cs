/*
 * Converts text to and from per-syllable pieces of Korean Hangul. Split_String walks a string and
 * wraps each character in a CHARACTER: a precomposed syllable becomes its typing stages, and any
 * other character passes through alone. Combine_String walks a list of CHARACTER objects. It
 * rebuilds one char with Combine_Symbols from each entry whose first symbol is in the
 * compatibility jamo range, and copies other entries through. Both passes share the static
 * is_backslash flag, so a backslash read at the end of one call still affects the next call to
 * either method.
 */
using System.Collections.Generic;

namespace Split_Unicode
{
    /// <summary>
    /// Holds the symbols for one source character; as filled by _Split_String, the array has length
    /// 1 for a passed-through character, and 2 or 3 for a split syllable depending on whether it
    /// has a final consonant.
    /// </summary>
    public class CHARACTER
    {
        public char[] letter;

        public CHARACTER(int letter_count)
        {
            this.letter = new char[letter_count];
        }
        public CHARACTER(char consonant, char vowel)
        {
            letter = new char[2];
            letter[0] = consonant;
            letter[1] = vowel;
        }
        public CHARACTER(char consonant, char vowel, char final_consonant)
        {
            letter = new char[3];
            letter[0] = consonant;
            letter[1] = vowel;
            letter[2] = final_consonant;
        }
    }
    public class UTF8
    {
        // UTF8 "ㄱ"부터 "ㅎ"까지
        private static int[] consonant_begin_index = new int[]
        {     44032, 44620, 45208, 45796, 46384, 46972, 47560, 48148, 48736, 49324, 49912, 50500, 51088, 51676, 52264, 52852, 53440, 54028, 54616 };
        /// <summary>
        /// Positions in these strings follow the Unicode jamo order. consonant_begin_index holds
        /// 0xAC00 plus 588 (21 vowels times 28 finals) per initial consonant, so index i in
        /// consonant_str pairs with consonant_begin_index[i].
        /// </summary>
        private static string consonant_str = "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ";
        private static string vowel_str = "ㅏㅐㅑㅒㅓㅔㅕㅖㅗㅘㅙㅚㅛㅜㅝㅞㅟㅠㅡㅢㅣ";
        /// <summary>
        /// Index 0 is a space meaning no final consonant, which makes the string 28 long, matching
        /// final_consonant_count.
        /// </summary>
        private static string final_consonant_str = " ㄱㄲㄳㄴㄵㄶㄷㄹㄺㄻㄼㄽㄾㄿㅀㅁㅂㅄㅅㅆㅇㅈㅊㅋㅌㅍㅎ";
        private static int final_consonant_count = 28;

        /// <summary>
        /// Set when a backslash is read and cleared only when an 'n' follows; while it is set,
        /// every other character is dropped, both when splitting and when combining.
        /// </summary>
        private static bool is_backslash = false;
        public static char Combine_Symbols(char consonant, char vowel)
        {
            char[] letter = new char[2];

            letter[0] = consonant;
            letter[1] = vowel;
            return Combine_Symbols(letter);
        }
        public static char Combine_Symbols(char consonant, char vowel, char final_consonant)
        {
            char[] letter = new char[3];
            letter[0] = consonant;
            letter[1] = vowel;
            letter[2] = final_consonant;
            return Combine_Symbols(letter);
        }

        /// <summary>
        /// Expects [initial, vowel] or [initial, vowel, final] jamo, as produced by
        /// Split_Char_Original. A symbol missing from its string gives IndexOf -1; for the initial
        /// consonant this makes the array lookup throw.
        /// </summary>
        public static char Combine_Symbols(char[] origin_symbols)
        {
            int consonant_index = UTF8.consonant_str.IndexOf(origin_symbols[0]);
            int c = consonant_begin_index[consonant_index];
            int vowel_index = UTF8.vowel_str.IndexOf(origin_symbols[1]);
            int final_consonant_index = 0;
            if (origin_symbols.Length == 3)
            {
                final_consonant_index = UTF8.final_consonant_str.IndexOf(origin_symbols[2]);
            }
            // Example: ㅎ, ㅏ, ㄴ gives 54616 + 0 * 28 + 4 = 54620, which is 한.
            return (char)(c + vowel_index * UTF8.final_consonant_str.Length + final_consonant_index);
        }
        /// <summary>
        /// Entries that are null or empty are skipped, and an entry starting with a backslash emits
        /// nothing and only sets the flag.
        /// </summary>
        public static List<char> Combine_String(List<CHARACTER> list_symbols)
        {
            List<char> symbols = new List<char>();
            foreach (CHARACTER c in list_symbols)
            {
                if (c == null || c.letter == null || c.letter.Length == 0)
                    continue;

                if(is_backslash)
                {
                    // Only 'n' ends the escape, producing a newline; any other entry is discarded
                    // and the flag stays set.
                    if (c.letter[0] == 'n')
                    {
                        symbols.Add('\n');
                        is_backslash = false;
                    }
                    continue;
                }

                // The range 0x3131 to 0x3163 also covers vowels and compound finals such as ㄳ that
                // are not in consonant_str, so entries starting with those reach Combine_Symbols
                // and fail its consonant lookup.
                if (Check_Consonat_or_Vowel(c.letter[0]))
                {
                    symbols.Add(Combine_Symbols(c.letter));
                }
                else if (Check_Backslash(c.letter[0]))
                {
                    is_backslash = true;
                }
                else
                {
                    for (int i = 0; i < c.letter.Length; i++)
                    {
                        symbols.Add(c.letter[i]);
                    }
                }
            }
            return symbols;
        }

        /// <summary>
        /// 0xAC00 to 0xD7A3 is the precomposed Hangul syllable block: 19 * 21 * 28 = 11172
        /// characters.
        /// </summary>
        private static bool Check_Hangul(char c)
        {
            int integer_c = c;
            if (integer_c >= 0xAC00 && integer_c <= 0xD7A3)
                return true;
            return false;
        }

        private static bool Check_Consonat_or_Vowel(char c)
        {
            int integer_c = c;
            if (integer_c >= 0x3131 && integer_c <= 0x3163)
                return true;
            return false;
        }
        private static bool Check_Backslash(char c)
        {
            if (c == '\\')
                return true;
            return false;
        }
        /// <summary>
        /// Produces the staged form from Split_Char rather than the separate jamo form.
        /// </summary>
        public static List<CHARACTER> Split_String(string str)
        {
            return UTF8._Split_String(str, false);
        }

        private static List<CHARACTER> _Split_String(string str, bool is_original)
        {
            List<CHARACTER> list_symbols = new List<CHARACTER>();
            foreach (char c in str)
            {
                CHARACTER symbols = null;
                // The character right after a backslash is consumed here, and only 'n' becomes a
                // newline entry.
                if (is_backslash)
                {
                    if (c == 'n')
                    {
                        symbols = new CHARACTER(1);
                        symbols.letter[0] = '\n';
                        is_backslash = false;
                    }
                }
                else if (Check_Hangul(c))
                {
                    if(is_original)
                    {
                        char[] origin_c_array = Split_Char_Original(c);
                        symbols = new CHARACTER(origin_c_array.Length);
                        origin_c_array.CopyTo(symbols.letter, 0);
                    }
                    else
                    {
                        char[] splited_c_array = Split_Char(c);
                        symbols = new CHARACTER(splited_c_array.Length);
                        splited_c_array.CopyTo(symbols.letter, 0);
                    }
                }
                else if (Check_Backslash(c))
                {
                    is_backslash = true;
                }
                else
                {
                    symbols = new CHARACTER(1);
                    symbols.letter[0] = c;
                }
                if (symbols != null)
                    list_symbols.Add(symbols);
            }
            return list_symbols;
        }
        /// <summary>
        /// Returns the typing stages of a syllable rather than its jamo: for 한 it gives ㅎ, 하, 한,
        /// and for 하 it gives ㅎ, 하.
        /// </summary>
        private static char[] Split_Char(char origin_c)
        {
            int nConsonantSet = Find_Consonant_Set(origin_c);

            char c = UTF8.consonant_str[nConsonantSet];
            int nLetterIdx = origin_c - UTF8.consonant_begin_index[nConsonantSet];
            int nJongsungIdx = nLetterIdx % UTF8.final_consonant_count;
            // Subtracting the final index lands on the syllable with the same initial and vowel
            // but no final, because the final is the lowest-order part of the code.
            char withoutJongsung = (char)(origin_c - nJongsungIdx);

            if (nJongsungIdx == 0)
            {
                char[] splited_c_array = new char[2];

                splited_c_array[0] = c;
                splited_c_array[1] = withoutJongsung;
                return splited_c_array;
            }
            else
            {
                char[] splited_c_array = new char[3];

                splited_c_array[0] = c;
                splited_c_array[1] = withoutJongsung;
                splited_c_array[2] = origin_c;
                return splited_c_array;
            }
        }
        /// <summary>
        /// Returns the separate jamo. For example, 한 (54620) lies 4 past the ㅎ block start 54616,
        /// so the vowel index is 4 / 28 = 0 (ㅏ) and the final index is 4 % 28 = 4 (ㄴ).
        /// </summary>
        private static char[] Split_Char_Original(char origin_c)
        {
            int nConsonantSet = Find_Consonant_Set(origin_c);

            char c = UTF8.consonant_str[nConsonantSet];
            int nLetterIdx = origin_c - UTF8.consonant_begin_index[nConsonantSet];
            int nJungsungIdx = nLetterIdx / UTF8.final_consonant_count;
            char jungsung = UTF8.vowel_str[nJungsungIdx];
            int nJongsungIdx = nLetterIdx % UTF8.final_consonant_count;
            char jongsung = UTF8.final_consonant_str[nJongsungIdx];

            if (nJongsungIdx == 0)
            {
                char[] splited_c_array = new char[2];

                splited_c_array[0] = c;
                splited_c_array[1] = jungsung;
                return splited_c_array;
            }
            else
            {
                char[] splited_c_array = new char[3];

                splited_c_array[0] = c;
                splited_c_array[1] = jungsung;
                splited_c_array[2] = jongsung;
                return splited_c_array;
            }
        }
        /// <summary>
        /// Scans for the first block start greater than c and steps back one, giving the last block
        /// that starts at or below c. A char below 44032 would give -1, so the callers here reach
        /// it only with syllables that passed Check_Hangul.
        /// </summary>
        private static int Find_Consonant_Set(char c)
        {
            int c_integer = c;
            int i = 0;
            for (int lim = UTF8.consonant_begin_index.Length; i < lim; i++)
            {
                if (UTF8.consonant_begin_index[i] > c_integer)
                    break;
            }
            return i - 1;
        }
    }
}
