/*
 * Protobuf-net message for one account entry with iban, konto, blz, bic and test under tags 1 to
 * 5; iban and test are required, while the other three are written only when they are not empty.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// Bankeintrag für bankkonten.xml
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Bankkonto")]
  public class Bankkonto : global::ProtoBuf.IExtensible
  {
    private string _iban;
    /// <summary>
    /// Each initializer matches the DefaultValue("") on its property: protobuf-net skips writing a
    /// member equal to its default and leaves the field alone when the member is absent on read, so
    /// an omitted value comes back as "" and not null.
    /// </summary>
    private string _konto = "";
    private string _blz = "";
    private string _bic = "";
    private bool _test;
    /// <summary>
    /// Tag numbers are the wire identity: renumbering any member stops existing serialized data
    /// from being read into it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string iban
    {
      get { return _iban; }
      set { _iban = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"konto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string konto
    {
      get { return _konto; }
      set { _konto = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"blz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string blz
    {
      get { return _blz; }
      set { _blz = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bic
    {
      get { return _bic; }
      set { _bic = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"test", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool test
    {
      get { return _test; }
      set { _test = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member: protobuf-net stores fields with unknown tags here, and creates
    /// the holder only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
