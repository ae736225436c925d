using Microsoft.Xna.Framework.Graphics;

namespace JalroDex.Screen
{
    public static class StringExtension
    {
        /// <summary>
        /// Greedy word wrap. Words are split on single spaces only, and existing newlines are not
        /// taken into account. A single word wider than maxWidth is never broken.
        /// </summary>
        public static string Wrap(this string text, int maxWidth, SpriteFont font)
        {
            string[] words = text.Split(' ');

            var current = "";
            var last_good = "";
            text = "";

            for (int i = 0; i < words.Length; i++)
            {
                if (i > 0) 
                    current += " ";
                
                current += words[i];

                if (font.MeasureString(current).X > maxWidth)
                {
                    // Lines are emitted from last_good, which still holds the text that fit before
                    // the word that overflowed.
                    text += last_good + "\n";
                    // The next line starts with the word that overflowed. The space added earlier
                    // is dropped. last_good starts again from that word.
                    current = words[i];
                    last_good = current;
                }
                else
                {
                    last_good = current;
                }
            }

            text += current;
            return text;
        }
    }

}
