/*
 * Shares one static StringBuilder for save keys and converts money to plain text.
 */
using System.Text;
using UnityEngine;

public class Global : Singleton<Global>
{
    public static StringBuilder _StringBuilder = new StringBuilder();

    public static string GetMoneyText(long value)
    {
        return value.ToString();
    }
}
