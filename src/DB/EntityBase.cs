/*
 * Gives every derived entity an integer Id, which LiteDB maps as the document key by convention.
 */
using LiteDB;

namespace SelvaRa.DB
{
    class EntityBase
    {
        public int Id { get; set; }
    }
}
