namespace DrameMex
{
    /// <summary>
    /// Holds the web action rules that InstructionHelper.ApplyRule finds by reflection: each is a
    /// public static void Rule_&lt;WebAction.ActionID&gt;(InstructionHelper). No rule is defined yet.
    /// </summary>
    public static class WebActionRules
    {
    }
}
