/*
 * Stored entity that holds a ClassID Guid linked to a SubjectID Guid, together with a number and a
 * description text.
 */
using System;
using LiteDB;

namespace SelvaRa.DB
{
    class QClassEnt : EntityBase
    {
        public Guid NewID;

        public Guid ClassID { get; set; }
        public Guid SubjectID { get; set; }
        public string ClassNbr { get; set; }
        public string Descr { get; set; }

    }
}
