/*
 * Protobuf-net contract for a list of bank account entries: its single repeated member, tag 1,
 * holds Bankkonto messages, and fields with unknown tags read from the wire are kept in the
 * extension object.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// bankkonten.xml
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Bankkonten")]
  public class Bankkonten : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only and created eagerly, so the list is never null; protobuf-net adds deserialized
    /// entries to it, and an empty list writes no field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkonto> _bankkonto = new global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkonto>();

    public Bankkonten() {}

    [global::ProtoBuf.ProtoMember(1, Name=@"bankkonto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkonto> bankkonto
    {
      get { return _bankkonto; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
