/*
 * A file path in the temp folder for one test, deleted when the test ends.
 */
using System;
using System.IO;

namespace EvriNor.Tests
{
    public sealed class TempFile : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            File.Delete(Path);
        }
    }
}
