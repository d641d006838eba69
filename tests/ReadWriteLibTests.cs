/*
 * An RWTestClass filled by SetValues is written under the key Root to a temporary file with
 * BinaryFileReadWriter. A new reader reads it back into a fresh instance, and Equals must report
 * the two as equal. The file is deleted whether or not the assert passes.
 */
using System.IO;
using ReadWriteLib;
using Xunit;

namespace AlveNia.Tests
{
    public class ReadWriteLibTests
    {
        [Fact]
        public void ObjectGraphWrittenToFileReadsBackEqual()
        {
            string file = Path.GetTempFileName();
            try
            {
                RWTestClass written = new RWTestClass();
                written.SetValues();
                ReadWriter rw = new BinaryFileReadWriter(file);
                rw.StartWriting();
                rw.Write("Root", written);
                rw.EndWriting();

                RWTestClass read = new RWTestClass();
                rw = new BinaryFileReadWriter(file);
                rw.StartReading();
                rw.Read<RWTestClass>("Root", ref read);
                rw.EndReading();

                Assert.True(written.Equals(read));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
