/*
 * Maps int and bool both ways: any nonzero int becomes true, and true becomes 1.
 */
using UnityEngine;

public class Converter
{
    public static bool ConvertToBool(int value)
    {
        return value == 0 ? false : true;
    }

    public static int ConvertToInt(bool value)
    {
        return value == false ? 0 : 1;
    }

}
