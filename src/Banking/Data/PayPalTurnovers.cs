/*
 * Protobuf-net message for fetched PayPal turnover data, shaped like the bank turnover bundle. It
 * has a required fetch header (tag 1), a required bankaccount (tag 2) and a repeated turnover list
 * (tag 3), and fields with unknown tags are kept in the extension object.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// Abgerufene PayPal-Umsatzdaten
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PayPalTurnovers")]
  public class PayPalTurnovers : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// fetch and bankaccount start null and nothing here creates them, so they have to be assigned
    /// before anything reads through them.
    /// </summary>
    private global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Fetch _fetch;
    private global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.BankAccount _bankaccount;
    /// <summary>
    /// Read-only list created eagerly, so it is never null; deserialization adds entries to it, and
    /// an empty list writes no field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.PayPalTurnover> _turnover = new global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.PayPalTurnover>();

    public PayPalTurnovers() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fetch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Fetch fetch
    {
      get { return _fetch; }
      set { _fetch = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bankaccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.BankAccount bankaccount
    {
      get { return _bankaccount; }
      set { _bankaccount = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"turnover", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.PayPalTurnover> turnover
    {
      get { return _turnover; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
