using System.Collections.Generic;

/// <summary>
/// Combinatorics helpers.
/// </summary>
public class MathAlgorithm<T>
{
    /// <summary>
    /// Every way to choose count items of items, each kept in the items' order.
    /// </summary>
    public static List<T[]> GetCombinationEx(T[] items, int count)
    {
        List<T[]> list = new List<T[]>();
        if (count <= 0 || count > items.Length)
        {
            return list;
        }
        int[] index = new int[count];
        for (int i = 0; i < count; i++)
        {
            index[i] = i;
        }
        while (true)
        {
            T[] comb = new T[count];
            for (int i = 0; i < count; i++)
            {
                comb[i] = items[index[i]];
            }
            list.Add(comb);
            // Moves the last index that can still move, and lines up the ones after it.
            int k = count - 1;
            while (k >= 0 && index[k] == items.Length - count + k)
            {
                k--;
            }
            if (k < 0)
            {
                return list;
            }
            index[k]++;
            for (int i = k + 1; i < count; i++)
            {
                index[i] = index[i - 1] + 1;
            }
        }
    }
}
