using System;
using NHibernate.SqlTypes;
using NHibernate.Type;

namespace DrameMex
{
    /// <summary>
    /// The NHibernate type of the fixed-width char(n) columns that the factories pad keys to: its
    /// parameters go out as fixed-length strings, so a padded and an unpadded value compare equal.
    /// Mappings name it as "DrameMex.AnsiStringFixedLength, DrameMex".
    /// </summary>
    [Serializable]
    public class AnsiStringFixedLength : AbstractStringType
    {
        public AnsiStringFixedLength() : base(new AnsiStringFixedLengthSqlType())
        {
        }

        public override string Name
        {
            get { return "AnsiStringFixedLength"; }
        }
    }
}
