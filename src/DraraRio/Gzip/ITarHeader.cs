/*
 * Declares the metadata of one tar entry (name, mode, owner, group, size, timestamp) under a fixed
 * interop Guid; HeaderSize is read-only.
 */
using System;
using System.Runtime.InteropServices;

namespace DraraRio.Gzip
{
    [Guid("D2F05AA7-B5F7-491a-8B72-6CF86E48D637")]
    public interface ITarHeader
    {
        string FileName { get; set; }
        int Mode { get; set; }
        int UserId { get; set; }
        string UserName { get; set; }
        int GroupId { get; set; }
        string GroupName { get; set; }
        long SizeInBytes { get; set; }
        DateTime LastModification { get; set; }
        int HeaderSize { get; }
    }
}
