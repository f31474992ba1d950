using System;
using System.Data.Common;
using NHibernate.Engine;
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

        public override void Set(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            base.Set(cmd, value, index, session);
            // Npgsql would send a string as text, against which char(n) drops its padding.
            Npgsql.NpgsqlParameter parameter = cmd.Parameters[index] as Npgsql.NpgsqlParameter;
            if (parameter != null)
                parameter.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Char;
        }

        public override string Name
        {
            get { return "AnsiStringFixedLength"; }
        }
    }
}
