/*
 * Builds, prints, parses and counts 8x8 boards held as nullable bools: null is an empty cell, and
 * true and false are the two stone colours. CreateStagePaturn fills an empty board with random
 * stones, optionally mirrored, until CountReversi reaches the requested total, then serializes it
 * with PrintPanel. CreatePanel reads that text back, so both must agree on the digits and
 * separators. GetAllRandPanel gives a full random board, SetHoll clears cells from a board, and
 * Debug_PrintPanel renders a board as symbols.
 */
using UnityEngine;

public class DataUtil
{
    /// <summary>
    /// PrintPanel writes this between the cells of a row and CreatePanel skips it; any other
    /// character in that position would be read as a cell.
    /// </summary>
    public static char widthS = ':';
    public static char heightS = '_';
    /// <summary>
    /// 奇数・偶数で符号が異なる。
    /// hsになると指定個数になるまでランダムで色を変化させる。孤立石できる可能性がある。
    /// </summary>


    public static string CreateStagePaturn(int putCount, bool hashiokiKinshi, bool kuroSiroOnaji, int paturn)
    {
        int boardSize = 8;
        //盤面情報を作成する
        bool?[,] board = new bool?[boardSize, boardSize];

        int maxNum = putCount;
        int count = 0;
        // One pass can add up to four stones and may overwrite earlier ones, so the total can
        // exceed putCount. putCount must not exceed the reachable cells (36 with edges excluded,
        // 64 otherwise) and paturn must be 0 to 3, or the loop never ends.
        while (CountReversi(board) < maxNum)
        {
            // Random.Range with ints excludes the upper bound, so edge-free placement picks 1 to 6
            // and otherwise 0 to 7.
            int w = hashiokiKinshi == false ? Random.Range(0, boardSize) : Random.Range(1, boardSize - 1);
            int h = hashiokiKinshi == false ? Random.Range(0, boardSize) : Random.Range(1, boardSize - 1);
            bool bo = Random.value < 0.5f ? true : false;
            // The mirror of index x is point - x, and with 8 cells it always differs from x, e.g.
            // 2 pairs with 5.
            int point = boardSize - 1;
            switch (paturn)
            {
                //左右反転（点対象　隣同士の色が異なる）
                case 0:

                    // Fills four cells: w=2, h=5 sets (2,5) and (5,2) to bo, and (2,2) and (5,5)
                    // to bo, or to !bo when kuroSiroOnaji is true.
                    board[w, h] = kuroSiroOnaji == false ? bo : bo;
                    board[point - w, point - h] = kuroSiroOnaji == false ? bo : bo;
                    board[w, point - h] = kuroSiroOnaji == false ? bo : !bo;
                    board[point - w, h] = kuroSiroOnaji == false ? bo : !bo;
                    break;
                case 1:

                    // Mirrors across the second index only; the copy takes the opposite colour
                    // when kuroSiroOnaji is true.
                    board[w, h] = kuroSiroOnaji == false ? bo : bo;
                    board[w, point - h] = kuroSiroOnaji == false ? bo : !bo;
                    break;
                case 2:

                    // Mirrors across the first index only, with the same colour rule as case 1.
                    board[w, h] = kuroSiroOnaji == false ? bo : bo;
                    board[point - w, h] = kuroSiroOnaji == false ? bo : !bo;
                    break;
                case 3:
                    board[w, h] = kuroSiroOnaji == false ? bo : bo;
                    break;
            }

            count++;

        }

        return PrintPanel(board);

    }
    /// <summary>
    /// 全パネルのランダムステージを作成
    /// 奇数・偶数で符号が異なる。
    /// </summary>
    /// <returns></returns>
    public static bool?[,] GetAllRandPanel()
    {
        bool?[,] big = new bool?[8, 8];

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                big[i, j] = Random.value < 0.5f ? true : false;
            }
        }

        return big;
    }

    /// <summary>
    /// Row by row, null becomes "0", false "1" and true "2", with widthS between cells and heightS
    /// after each row. An empty row gives "0:0:0:0:0:0:0:0_", and a whole board is 128 characters.
    /// </summary>
    public static string PrintPanel(bool?[,] panel)
    {
        bool kuro = true;
        string str = string.Empty;
        for (int h = 0; h < 8; h++)
        {
            for (int w = 0; w < 8; w++)
            {
                if (panel[h, w] == null)
                {
                    str += "0";
                }
                else
                {
                    if (panel[h, w] == kuro && panel[h, w] == true)
                    {
                        str += "2";
                    }
                    else
                    {
                        str += "1";
                    }
                }

                if ((w + 1) < 8)
                {
                    str += widthS.ToString();
                }
            }

            str += heightS.ToString();
        }

        return str;
    }

    /// <summary>
    /// Clears cMax stones in place and returns the same array. Picks that land on empty cells are
    /// retried, so cMax must not exceed the number of stones or the loop never ends.
    /// </summary>
    public static bool?[,] SetHoll(bool?[,] board, int cMax)
    {
        int count = 0;

        while (count < cMax)
        {
            int w = Random.Range(0, 8);
            int h = Random.Range(0, 8);

            if (board[w, h] != null)
            {
                count++;
                board[w, h] = null;
            }
        }
        return board;
    }

    /// <summary>
    /// Uses the same traversal as PrintPanel, but writes "_", "○" for true and "●" for false, with
    /// one line per row.
    /// </summary>
    public static string Debug_PrintPanel(bool?[,] panel)
    {
        bool kuro = true;
        string str = string.Empty;
        for (int h = 0; h < 8; h++)
        {
            for (int w = 0; w < 8; w++)
            {
                if (panel[h, w] == null)
                {
                    str += "_";
                }
                else
                {


                    if (panel[h, w] == kuro && panel[h, w] == true)
                    {
                        str += "○";
                    }
                    else
                    {
                        str += "●";
                    }
                }
            }

            str += "\n";
        }

        return str;
    }

    /// <summary>
    /// Reads cells in row-major order and skips whitespace and both separators. Any character other
    /// than 0, 1 or 2 still takes a cell as null. Reading stops at 64 cells, and missing cells stay
    /// null. An empty string returns null.
    /// </summary>
    public static bool?[,] CreatePanel(string text)
    {
        if (text.Length <= 0) return null;

        int boardSize = 8;

        char[] loadFiledata = text.ToCharArray();

        int panelCount = 0;
        bool?[,] big = new bool?[boardSize, boardSize];

        for (int i = 0; i < loadFiledata.Length; i++)
        {
            if (panelCount >= (boardSize * boardSize)) break;
            if (loadFiledata[i] == '\t' || loadFiledata[i] == '\n' || loadFiledata[i] == '\r' || loadFiledata[i] == widthS || loadFiledata[i] == heightS)
            {
                continue;
            }

            bool? stone = null;
            if (loadFiledata[i] == '0')
            {
                stone = null;
            }
            else if (loadFiledata[i] == '1')
            {
                stone = false;
            }
            else if (loadFiledata[i] == '2')
            {
                stone = true;
            }

            big[panelCount / boardSize, panelCount % boardSize] = stone;
            panelCount++;
        }

        return big;
    }



    /// <summary>
    /// Counts every non-null cell, because the two tests match true and false respectively.
    /// </summary>
    public static int CountReversi(bool?[,] _board)
    {
        bool kuro = true;

        int count = 0;

        for (int i = 0; i < (8 * 8); i++)
        {
            int w = i / 8;
            int h = i % 8;

            if (_board[w, h] == kuro && _board[w, h] == true)
            {
                count++;
            }
            else if (_board[w, h] == !kuro)
            {
                count++;
            }
        }

        return count;
    }
}
