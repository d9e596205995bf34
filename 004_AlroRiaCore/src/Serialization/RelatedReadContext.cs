using System.Xml;
using System.IO.Packaging;
using System.IO;

namespace AlroRia.Core.Serialization
{
  /// <summary>
  /// Represents the context of reading a serialized data.
  /// </summary>
  public class RelatedReadContext : ReadContext
  {
    private Stream _stream;
    private PackageRelationship _relationship;

    /// <summary>
    /// Intializes the context.
    /// </summary>
    /// <param name="reader">The XML reader.</param>
    /// <param name="part">The package part serving as the parent of the reader.</param>
    /// <param name="namespaceUri">The namespace URI.</param>
    public RelatedReadContext(XmlReader reader, PackagePart part, string namespaceUri, Stream stream, PackageRelationship relationship)
      : base(reader, part, namespaceUri)
    {
      Relationship = relationship;
      _stream = stream;
    }

    /// <summary>
    /// The relationship that started the reading process.
    /// </summary>
    public PackageRelationship Relationship
    {
      get { return _relationship; }
      internal set { _relationship = value; }  
    }

    /// <summary>
    /// Disposes the object.
    /// </summary>
    public override void Dispose()
    {
      // The base is disposed first, and then the reader and the stream held by this context are
      // closed.
      base.Dispose();
      Reader.Close();
      _stream.Close();
    }

    /// <summary>
    /// Resets the reader.
    /// </summary>
    public void Reset()
    {
      // The old stream and reader are closed before reopening from Part, so reading restarts at
      // the beginning of the part. The stream given to the constructor is replaced here.
      _stream.Close();
      Reader.Close();

      _stream = Part.GetStream();
      Reader = XmlReader.Create(_stream);
    }
  }
}
