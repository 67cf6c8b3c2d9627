/*
 * Turns numbers into display strings for the HUD.
 */
using UnityEngine;

public class TextFormatter : MonoBehaviour 
{
    public static string FormatScore(int score)
    {
        return score.ToString();
    }

    public static string FormatGansipoints(int gansipoints)
    {
        return gansipoints.ToString();
    }

    public static string FormatTicketsToSolvimex(int ticketsToSolvimex)
    {
        // Shows progress toward the 10 tickets a Solvimex run costs, for example 7 shows 7/10.
        return ticketsToSolvimex + "/10";
    }

    public static string FormatTattoosDetected(string binary)
    {
        // Left-pads with zeros up to Album.stickersLength; with a length of 8, "101" becomes
        // "00000101". Longer strings are returned unchanged.
        while(binary.Length < Album.stickersLength)
        {
            binary = "0" + binary;
        }

        return binary;
    }
}
