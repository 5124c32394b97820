/*
 * Scores how alike two strings are with the Levenshtein class and keeps the best score seen inside
 * a free-text column string. ReadScore pulls a number framed by two StringLookup markers out of
 * that column. WriteScore puts a number in, either replacing the framed number or appending a new
 * frame. FuzzyMatch ties these together so a column is rewritten only when a new score of at least
 * 90 beats the stored one, while IsNearMatch is a stateless range test on the same 0-100
 * similarity. All four methods swallow exceptions and fall back to a neutral value.
 */
using System;

namespace Licensing
{
    class FuzzyMatcher
    {
        #region ReadScore
        /// <summary>
        /// Returns the integer between the first opening marker and the next closing marker after
        /// it. It returns -1 when the column is empty, when either marker is absent, or when the
        /// text between them does not parse; a null column also ends in -1 through the catch.
        /// </summary>
        private static Int32 ReadScore(String helpColumn)
        {
            try
            {
                if (helpColumn == String.Empty)
                    return -1;
                Int32 startPos = helpColumn.IndexOf(StringLookup.Get(24809));
                if (startPos < 0) return -1;
                // Moves past the opening marker so the closing-marker search and the substring
                // both start at the first digit.
                startPos += StringLookup.Get(24809).Length;
                Int32 endPos = helpColumn.IndexOf(StringLookup.Get(8468), startPos);
                if (endPos < 0) return -1;
                return Int32.Parse(helpColumn.Substring(startPos, endPos - startPos));
            }
            catch
            {
                return -1;
            }
        }
        #endregion
        #region WriteScore
        /// <summary>
        /// Returns the column with the score stored in it. An empty column becomes just the framed
        /// score, a column without a complete frame gets a new frame appended, and an existing
        /// frame has its contents replaced.
        /// </summary>
        private static String WriteScore(Int32 score, String helpColumn)
        {
            try
            {
                if (helpColumn == String.Empty)
                    return StringLookup.Get(24809) + score.ToString() + StringLookup.Get(8468);

                Int32 startPos = helpColumn.IndexOf(StringLookup.Get(24809));
                if (startPos < 0)
                {
                    return helpColumn + StringLookup.Get(24809) + score.ToString() + StringLookup.Get(8468);
                }
                startPos += StringLookup.Get(24809).Length;
                Int32 endPos = helpColumn.IndexOf(StringLookup.Get(8468), startPos);
                if (endPos < 0)
                {
                    return helpColumn + StringLookup.Get(24809) + score.ToString() + StringLookup.Get(8468);
                }
                // Keeps everything up to and including the opening marker and everything from the
                // closing marker on, swapping only the text between them.
                return helpColumn.Substring(0, startPos) + score.ToString() + helpColumn.Substring(endPos, helpColumn.Length - endPos);
            }

            catch
            {
                // On failure, such as a null column, the input comes back unchanged.
                return helpColumn;
            }
        }
        #endregion

        #region IsNearMatch
        /// <summary>
        /// Reports whether the similarity of two strings falls inside a score window on the 0-100
        /// scale.
        /// </summary>
        public static Boolean IsNearMatch(String source, String target, Int32 minScore, Int32 maxScore)
        {
            try
            {
                if (source == target)
                {
                    // Identical strings count as a match only when the caller asks for exactly
                    // 100; otherwise they never match, even when maxScore is 100.
                    if (minScore == 100)
                        return true;
                    return false;
                }
                else
                {
                    VideoThumbnailCreator.Levenshtein levenshtein = new VideoThumbnailCreator.Levenshtein();
                    // Because ComputeDistance truncates, different strings can still score 100
                    // when their edit count times 100 is below the longer length.
                    var result = 100 - levenshtein.ComputeDistance(source, target);
                    // The lower bound is exclusive and the upper bound inclusive: with minScore 80
                    // and maxScore 95, a result of 80 fails and 95 passes.
                    if (result > minScore && result <= maxScore)
                        return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        #endregion
        #region FuzzyMatch
        public static VideoThumbnailCreator.FuzzyMatchResult FuzzyMatch(String source, String target, String helpColumn)
        {
            try
            {
                VideoThumbnailCreator.Levenshtein levenshtein = new VideoThumbnailCreator.Levenshtein();
                var result = 100 - levenshtein.ComputeDistance(source, target);
                if (result >= 90)
                {
                    // Returns -1 when the column holds no readable score, which is treated as
                    // "nothing stored yet".
                    Int32 storedScore = ReadScore(helpColumn);
                    if (storedScore == -1)
                    {
                        String helpcolumn = WriteScore(result, helpColumn);
                        return new VideoThumbnailCreator.FuzzyMatchResult { IsFuzzy = true, helpcolumn = helpcolumn };
                    }
                    // A stored score equal to or above the new one falls through and reports no
                    // match, so a column only ever reports improvements.
                    if (storedScore < result)
                    {
                        String helpcolumn = WriteScore(result, helpColumn);
                        return new VideoThumbnailCreator.FuzzyMatchResult { IsFuzzy = true, helpcolumn = helpcolumn };
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            // Reached for scores below 90, for stored scores that are not beaten, and after any
            // exception; helpcolumn then keeps its default empty string rather than the caller's
            // column.
            return new VideoThumbnailCreator.FuzzyMatchResult { IsFuzzy = false };
        }
        #endregion
    }
}
