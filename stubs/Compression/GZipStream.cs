// Stand-in for Unity.IO.Compression (gzip streams): not the vendor's code. Hands on to System.IO.Compression.
using System.IO;

namespace Unity.IO.Compression
{
    public enum CompressionMode { Decompress, Compress }

    public class GZipStream : System.IO.Compression.GZipStream
    {
        public GZipStream(Stream stream, CompressionMode mode) : this(stream, mode, false) { }

        public GZipStream(Stream stream, CompressionMode mode, bool leaveOpen)
            : base(stream, mode == CompressionMode.Compress
                ? System.IO.Compression.CompressionMode.Compress
                : System.IO.Compression.CompressionMode.Decompress, leaveOpen) { }
    }
}
