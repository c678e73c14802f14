using LiteDB;

namespace SelvaRa.Common
{
    /// <summary>Id conversions of database values, as extension methods.</summary>
    static class IdFunctions
    {
        /// <summary>The value as an ObjectId; empty gives ObjectId.Empty.</summary>
        public static ObjectId GetID(this object value) => PubFuncs.GetID(value);

        /// <summary>The value as an ObjectId; empty gives a new id.</summary>
        public static ObjectId CreateID(this object value) => PubFuncs.CreateID(value);
    }
}
