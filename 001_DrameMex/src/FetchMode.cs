/*
 * Names three fetch modes; Default is zero, so an unset FetchMode field starts as Default.
 */
using System;

namespace DrameMex
{
    public enum FetchMode
    {
        Default = 0,
        Lazy = 1,
        Eager = 2
    }
}
