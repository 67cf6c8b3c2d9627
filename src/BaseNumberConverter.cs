using UnityEngine;

public class BaseNumberConverter 
{
    public static int ConvertBinToDec(string binaryNumber)
    {

        // Parses base 2; text that is not valid binary throws an exception.
        int nDec = System.Convert.ToInt32(binaryNumber, 2);
        return nDec;
    }

    public static string ConvertNumberToBinary(int decimalNumber)
    {
        // Negative numbers give 32 digits in two's complement.
        string nBin = System.Convert.ToString(decimalNumber, 2);
        return nBin;
    }
}
