/*
 * Declares the contracts an object implements to be stored in full through a helper with versioned
 * read methods, or stored only by an id and rebuilt by a factory, plus the delegate shapes those
 * read and write methods take.
 */
namespace ReadWriteLib
{
    public interface IReadWritable
    {
        ReadWriteHelper RW_Helper { get;}
        RW_Version RW_Version { get;}

        void Read_v1(ReadWriter rw);
        void Write(ReadWriter rw);
    }

    public interface IReadWriteByReference<FactoryType>
    {
        string StringID { get;}
        RW_Version RW_Version { get;}
        FactoryType Factory { get;}
    }

    public interface IReadWriteFactory<T>
    {
        T CreateObject(string id, RW_Version version);
    }

    public interface IObjectFactory
    {
        string GetObjectId(object obj);
        object CreateObject(string id);
    }


    public delegate void ReadDelegate(ReadWriter s);
    public delegate void WriteDelegate(ReadWriter s);
    
}
