/*
 * Protobuf-net message confirming a payment. It embeds the full Payment (tag 1) and adds a done-on
 * timestamp, an organizationId and a referenceIdBanking, all required, plus optional userdata (tag
 * 5). Because the embedded Payment has a userdata of its own, each level carries a separate value.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// -- Bestätigung der Hinterlegung von Zahlungen beim Finanzinstitut
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PaymentDone")]
  public class PaymentDone : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All four required members start null. The payment is held by reference, so changes made to
    /// that object after assignment show through this message.
    /// </summary>
    private global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Payment _payment;
    /// <summary>
    /// The timestamp is a string; no format is enforced here.
    /// </summary>
    private string _paymentDoneOnUtc;
    private string _organizationId;
    private string _referenceIdBanking;
    private string _userdata = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"payment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Payment payment
    {
      get { return _payment; }
      set { _payment = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"paymentDoneOnUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string paymentDoneOnUtc
    {
      get { return _paymentDoneOnUtc; }
      set { _paymentDoneOnUtc = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"organizationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string organizationId
    {
      get { return _organizationId; }
      set { _organizationId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"referenceIdBanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string referenceIdBanking
    {
      get { return _referenceIdBanking; }
      set { _referenceIdBanking = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"userdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userdata
    {
      get { return _userdata; }
      set { _userdata = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields with unknown tags read into a PaymentDone are kept here, apart from those inside the
    /// embedded Payment.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
