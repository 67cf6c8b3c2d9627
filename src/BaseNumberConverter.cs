/*
 * Converts between base-2 strings and ints with System.Convert; for example "101" gives 5, and 5
 * gives "101".
 */
using UnityEngine;

public class BaseNumberConverter 
{
    public static int ConvertBinToDec(string binaryNumber)
    {

        return System.Convert.ToInt32(binaryNumber, 2);
    }

    public static string ConvertNumberToBinary(int decimalNumber)
    {
        return System.Convert.ToString(decimalNumber, 2);
    }
}
