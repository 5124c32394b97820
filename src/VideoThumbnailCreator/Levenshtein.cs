/*
 * Measures how different two strings are as a Levenshtein edit distance scaled to 0-100 of the
 * longer string's length. ComputeDistance keeps only two rows of the dynamic-programming table,
 * while ComputeDistanceMatrix builds the full table with the private Minimum helper and also
 * prints the raw distance. FuzzyMatchResult carries FuzzyMatcher's verdict and updated column.
 */
using System;

namespace VideoThumbnailCreator
{
    /// <summary>
    /// Defaults describe "no match, no column text", which is what FuzzyMatcher returns on every
    /// failing path.
    /// </summary>
    public class FuzzyMatchResult
    {
        public Boolean IsFuzzy = false;
        public String helpcolumn = "";
    }

    public class Levenshtein
    {

        /// <summary>
        /// Returns 0 for equal strings and 100 when exactly one string is empty. Otherwise it
        /// returns the edit count times 100 divided by the longer length, truncated by integer
        /// division.
        /// </summary>
        public int ComputeDistance(String sRow, String sCol)
        {
            int RowLen = sRow.Length;  // length of sRow
            int ColLen = sCol.Length;  // length of sCol
            int RowIdx;              // iterates through sRow
            int ColIdx;              // iterates through sCol
            char Row_i;              // ith character of sRow
            char Col_j;              // jth character of sCol
            int cost;                   // cost

            /// Test string length
            if (Math.Max(sRow.Length, sCol.Length) > Math.Pow(2, 31))
                throw (new
                    Exception(Licensing.StringLookup.Get(24836) + Math.Pow(2, 31) + Licensing.StringLookup.Get(24927) + Math.Max(sRow.Length, sCol.Length) + Licensing.StringLookup.Get(3358)));

            // Step 1

            if (RowLen == 0)
            {
                // Two empty strings are treated as identical, giving 0.
                return ColLen == 0 ? 0 : 100;
            }

            if (ColLen == 0)
            {
                return 100;
            }

            /// Create the two vectors
            int[] v0 = new int[RowLen + 1];
            // Each array holds one column of the table, indexed by position in sRow; v0 is the
            // previous column and v1 the one being filled.
            int[] v1 = new int[RowLen + 1];
            int[] vTmp;

            /// Step 2
            /// Initialize the first vector
            for (RowIdx = 1; RowIdx <= RowLen; RowIdx++)
            {
                // v0[0] stays 0 from array initialisation, the distance between two empty
                // prefixes.
                v0[RowIdx] = RowIdx;
            }

            // Step 3

            /// Fore each column
            for (ColIdx = 1; ColIdx <= ColLen; ColIdx++)
            {
                /// Set the 0'th element to the column number
                v1[0] = ColIdx;

                // Fetched once per column, since it stays the same for every row in the inner
                // loop.
                Col_j = sCol[ColIdx - 1];


                // Step 4

                /// Fore each row
                for (RowIdx = 1; RowIdx <= RowLen; RowIdx++)
                {
                    Row_i = sRow[RowIdx - 1];

                    // Step 5

                    if (Row_i == Col_j)
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }

                    // Step 6

                    /// Find minimum
                    int m_min = v0[RowIdx] + 1;
                    int b = v1[RowIdx - 1] + 1;
                    // The three candidates are a deletion (same row in the previous column), an
                    // insertion (previous row in this column) and a substitution (the diagonal
                    // plus cost).
                    int c = v0[RowIdx - 1] + cost;

                    if (b < m_min)
                    {
                        m_min = b;
                    }
                    if (c < m_min)
                    {
                        m_min = c;
                    }

                    // The smallest candidate is the edit distance between the first RowIdx
                    // characters of sRow and the first ColIdx characters of sCol.
                    v1[RowIdx] = m_min;
                }
                /// Swap the vectors
                vTmp = v0;
                // After the swap, v0 holds the column just finished, so once the loop ends
                // v0[RowLen] is the full distance.
                v0 = v1;
                v1 = vTmp;


            }

            /// Step 7

            /// Value between 0 - 100
            int max = System.Math.Max(RowLen, ColLen);
            // For "kitten" and "sitting", the distance is 3 and max is 7, so the result is 300 / 7
            // = 42. A distance of 1 between 150-character strings gives 100 / 150 = 0.
            return 100 * (v0[RowLen]) / max;
        }

        /// <summary>
        /// Returns the smallest of three values; ComputeDistanceMatrix is its only caller.
        /// </summary>
        private Int32 Minimum(int a, int b, int c)
        {
            int mi = a;

            if (b < mi)
            {
                mi = b;
            }
            if (c < mi)
            {
                mi = c;
            }
            return mi;
        }

        /// <summary>
        /// Produces the same 0-100 scale as ComputeDistance, but it allocates the full (sNewLen+1)
        /// by (sOldLen+1) table and writes the raw distance to the console.
        /// </summary>
        public int ComputeDistanceMatrix(String sNew, String sOld)
        {
            int[,] matrix;              // matrix
            int sNewLen = sNew.Length;  // length of sNew
            int sOldLen = sOld.Length;  // length of sOld

            int sNewIndex;              // iterates through sNew
            int sOldIndex;              // iterates through sOld
            char sNewi;              // ith character of sNew
            char sOldj;              // jth character of sOld
            int cost;                   // cost

            /// Test string length
            if (Math.Max(sNew.Length, sOld.Length) > Math.Pow(2, 31))
                throw (new
                    Exception(Licensing.StringLookup.Get(24950) + Math.Pow(2, 31) + Licensing.StringLookup.Get(24927) + Math.Max(sNew.Length, sOld.Length) + Licensing.StringLookup.Get(3358)));


            // Step 1

            if (sNewLen == 0)
            {
                return sOldLen == 0 ? 0 : 100;
            }

            if (sOldLen == 0)
            {
                return 100;
            }

            matrix = new int[sNewLen + 1, sOldLen + 1];

            // Step 2

            for (sNewIndex = 0; sNewIndex <= sNewLen; sNewIndex++)
            {
                // The first column and first row hold the cost of building a prefix from an empty
                // string, one edit per character.
                matrix[sNewIndex, 0] = sNewIndex;
            }

            for (sOldIndex = 0; sOldIndex <= sOldLen; sOldIndex++)
            {
                matrix[0, sOldIndex] = sOldIndex;
            }

            // Step 3

            for (sNewIndex = 1; sNewIndex <= sNewLen; sNewIndex++)
            {
                sNewi = sNew[sNewIndex - 1];

                // Step 4

                for (sOldIndex = 1; sOldIndex <= sOldLen; sOldIndex++)
                {
                    sOldj = sOld[sOldIndex - 1];

                    // Step 5

                    if (sNewi == sOldj)
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }

                    // Step 6

                    matrix[sNewIndex, sOldIndex] = Minimum(matrix[sNewIndex - 1, sOldIndex] + 1, matrix[sNewIndex, sOldIndex - 1] + 1, matrix[sNewIndex - 1, sOldIndex - 1] + cost);
                }
            }
            // Step 7
            System.Console.WriteLine(Licensing.StringLookup.Get(25039) + matrix[sNewLen, sOldLen]);
            int max = System.Math.Max(sNewLen, sOldLen);

            // Scales the raw distance in the bottom-right cell by the longer length, truncating
            // the same way as ComputeDistance.
            return 100 * (matrix[sNewLen, sOldLen]) / max;
        }
    }
}
