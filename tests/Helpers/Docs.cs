using System;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace TheThucVanBan.Tests
{
    /// <summary>Mở văn bản mẫu trong tests/data qua stand-in của Word.</summary>
    public static class Docs
    {
        public static Document Open(string name, Application app = null)
        {
            // Without an app, each call creates a new Application. The undo test passes its own
            // app so that it can call UndoRecord. Files are read from the data folder beside the
            // test binaries.
            return (app ?? new Application()).Documents.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name));
        }
    }
}
