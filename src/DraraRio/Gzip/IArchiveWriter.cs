using System.Runtime.InteropServices;

namespace DraraRio.Gzip
{
    /// <summary>
    /// The fixed Guid names this interface to COM; Write takes a byte count and returns an int.
    /// </summary>
    [Guid("B7D2186F-D864-49e0-A808-FEC806019FF6")]
    public interface IArchiveDataWriter
    {
        bool CanWrite { get; }
        int Write(byte[] buffer, int count);
    }

    /// <summary>
    /// Delegate that defines the method that writes data
    /// into the archive using the <see cref="IArchiveDataWriter"/> object.
    /// </summary>
    public delegate void WriteDataDelegate(IArchiveDataWriter writer);
}
