/*
 * Ranks three severity levels with values rising from Warning to Fatal, so numeric comparisons
 * follow that order.
 */
namespace DrameMex
{
    public enum Severity
    {
        Warning = 0,
        Error = 1,
        Fatal = 2
    }
}
