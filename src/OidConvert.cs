using System;
using LiteDB;

namespace SelvaRa
{
    /// <summary>
    /// Converts between the database's ObjectIds (12 bytes) and the Guids of the package entities:
    /// the 12 bytes followed by four zero bytes, so each converts back unchanged.
    /// </summary>
    static class OidConvert
    {
        public static Guid ToGuid(this object value)
        {
            if (value is Guid guid) return guid;
            ObjectId oid = value as ObjectId ?? PubFuncs.GetID(value is DBNull ? null : value);
            if (oid == ObjectId.Empty) return Guid.Empty;
            var bytes = new byte[16];
            Array.Copy(oid.ToByteArray(), bytes, 12);
            return new Guid(bytes);
        }

        public static ObjectId ToOId(this object value)
        {
            if (value is ObjectId oid) return oid;
            Guid guid = value is Guid g ? g : (value == null || value is DBNull ? Guid.Empty : new Guid(value.ToString()));
            if (guid == Guid.Empty) return ObjectId.Empty;
            var bytes = new byte[12];
            Array.Copy(guid.ToByteArray(), bytes, 12);
            return new ObjectId(bytes);
        }
    }
}
