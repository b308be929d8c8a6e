using System;

public static class MathHelper
{
    /// <summary>
    /// Rounds up, so a whole input stays as it is. For example, 3 stays 3, and 2.4 becomes 3.
    /// </summary>
    public static int RoundUpToWholeNumber(object value)
    {
        return Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(value)));
    }
}
