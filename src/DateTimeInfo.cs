/*
 * Pairs a date with a flag telling whether it is the first day.
 */
using System;

public struct DateTimeInfo
{
    public bool itIsFirstDay;
    public DateTime date;
}
