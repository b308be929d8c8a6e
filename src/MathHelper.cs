using System;

public static class MathHelper
{
    /// <summary>
    /// Adds one and floors, so a whole input also goes up by one. For example, 2 becomes 3, and 2.4
    /// becomes 3.
    /// </summary>
    public static int RoundUpToWholeNumber(object value)
    {
        return Convert.ToInt32(Math.Floor(Convert.ToDecimal(value) + 1));
    }
}
