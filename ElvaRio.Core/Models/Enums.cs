namespace ElvaRio.Core.Models
{
    /// <summary>
    /// Kinds of query the builder makes. Add and Edit are the form modes for Insert and Update.
    /// </summary>
    public enum QueryTypes
    {
        Select, Insert, Update, Delete, Read,
        Add = Insert, Edit = Update
    }

    /// <summary>
    /// Column data types; names of one meaning share one value, so switches treat them alike.
    /// String is Unicode text (N'..'), ANSI_String plain text ('..').
    /// </summary>
    public enum DataTypes
    {
        Unknown, String, ANSI_String, Int, BigInt, Decimal, Float, Number, Bool, Date, DateTime,
        Int32 = Int, Integer = Int, IntValue = Int, Long = BigInt, Double = Float, Numeric = Number,
        Character = String, Char = String, Varchar = String, VarcharList = String, AnsiVarchar = ANSI_String, Year = Date
    }

    /// <summary>
    /// None is the default of a column that is no key and may stay empty.
    /// </summary>
    public enum ColumnKeyTypes
    {
        None, Primary, NotNullNotEmpty,
        PrimaryKey = Primary, NewIdPrimaryKey = Primary, NotNull = NotNullNotEmpty, ForeignKey = NotNullNotEmpty
    }

    /// <summary>
    /// Where the value of a new row's key (or of a column) comes from.
    /// </summary>
    public enum NewIDSources
    {
        None, AutoNumer, MaxValue, Sequence, SystemDateTime, CustomValue,
        MaxColumnValue = MaxValue
    }

    public enum JoinType
    {
        InnerJoin, OuterJoin, LeftJoin, RightJoin,
        Left = LeftJoin, LeftOuterJoin = LeftJoin
    }

    public enum SortTypes
    {
        Ascending, Descending,
        Asc = Ascending
    }

    public enum ComparisionTypes
    {
        Equals, Like, StartsWith, GreaterThanEquals
    }
}
