/*
 * Stored entity that holds a subject Guid with its number and description, keyed by the inherited
 * Id.
 */
using System;
using LiteDB;

namespace SelvaRa.DB
{
    class SubjectEnt : EntityBase
    {
        public Guid SubjectID { get; set; }
        public string SubjectNbr { get; set; }
        public string Descr { get; set; }
    }
}
