/*
 * Names the five table providers by string; nameof makes each value equal its identifier, for
 * example "SqlServer".
 */
namespace Selretec.Constants
{
    public static class TableProviderConstant
    {
        public const string Azure = nameof(Azure);
        public const string MySQL = nameof(MySQL);
        public const string SQLite = nameof(SQLite);
        public const string SqlServer = nameof(SqlServer);
        public const string Dummy = nameof(Dummy);
    }
}
