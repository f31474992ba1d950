/*
 * Lists three session scopes; PerOperation is zero, so an unset SessionScope value starts as
 * PerOperation.
 */
namespace DrameMex
{
    public enum SessionScope
    {
        PerOperation = 0,

        FactoryScope = 1,

        SessionFactory = 2
    }
}
