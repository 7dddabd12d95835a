/*
 * Protobuf-net message for a payment, laid out like ZahlungVorschlag. It has referenceId and
 * senderSystem under tags 1 and 2, payer account fields under 10 to 13, remittee fields under 20
 * to 24, and reason, amount and test under 30 to 32. It adds an optional userdata string at tag
 * 33. PaymentDone embeds this type as its first member.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// -- Vorschlag für die Hinterlegung von Zahlungen beim Bankkonto
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Payment")]
  public class Payment : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// referenceId and senderSystem are required and start null; every other string except
    /// remitteeName and reasonForPayment starts as "".
    /// </summary>
    private string _referenceId;
    private string _senderSystem;
    /// <summary>
    /// Payer and remittee identifiers are optional with a "" default, so only the filled ones are
    /// written; this type does not check that any of them is set.
    /// </summary>
    private string _payerIban = "";
    private string _payerBankAccount = "";
    private string _payerBankCode = "";
    private string _payerBic = "";
    private string _remitteeIban = "";
    private string _remitteeBankAccount = "";
    private string _remitteeBankCode = "";
    private string _remitteeBic = "";
    private string _remitteeName;
    private string _reasonForPayment;
    private double _amount;
    private bool _test;
    private string _userdata = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string referenceId
    {
      get { return _referenceId; }
      set { _referenceId = value; }
    }

    /// <summary>
    /// Tags 1, 10 to 13, 20 to 24 and 30 to 32 carry the same wire types as in ZahlungVorschlag, so
    /// bytes of one read into the other field by field. senderSystem (tag 2) and userdata (tag 33)
    /// have no counterpart there and land in its extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"senderSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string senderSystem
    {
      get { return _senderSystem; }
      set { _senderSystem = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"payerIban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payerIban
    {
      get { return _payerIban; }
      set { _payerIban = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"payerBankAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payerBankAccount
    {
      get { return _payerBankAccount; }
      set { _payerBankAccount = value; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"payerBankCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payerBankCode
    {
      get { return _payerBankCode; }
      set { _payerBankCode = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"payerBic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payerBic
    {
      get { return _payerBic; }
      set { _payerBic = value; }
    }

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"remitteeIban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string remitteeIban
    {
      get { return _remitteeIban; }
      set { _remitteeIban = value; }
    }

    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"remitteeBankAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string remitteeBankAccount
    {
      get { return _remitteeBankAccount; }
      set { _remitteeBankAccount = value; }
    }

    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"remitteeBankCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string remitteeBankCode
    {
      get { return _remitteeBankCode; }
      set { _remitteeBankCode = value; }
    }

    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"remitteeBic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string remitteeBic
    {
      get { return _remitteeBic; }
      set { _remitteeBic = value; }
    }

    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"remitteeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string remitteeName
    {
      get { return _remitteeName; }
      set { _remitteeName = value; }
    }

    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"reasonForPayment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reasonForPayment
    {
      get { return _reasonForPayment; }
      set { _reasonForPayment = value; }
    }

    /// <summary>
    /// amount is a double: 19.99 is stored as the nearest binary value, so checks of equality
    /// against computed sums should round to cents first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double amount
    {
      get { return _amount; }
      set { _amount = value; }
    }

    /// <summary>
    /// Required, so a false test flag is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"test", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool test
    {
      get { return _test; }
      set { _test = value; }
    }

    /// <summary>
    /// Optional text under the highest tag; it is omitted when it is "", and reading data without
    /// it yields "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"userdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userdata
    {
      get { return _userdata; }
      set { _userdata = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member: fields with unknown tags read into a Payment are kept here,
    /// created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
