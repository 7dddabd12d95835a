/*
 * Defines protobuf-net data contracts for banking records: an account, a fetch header, single
 * turnovers, and a BankTurnovers message that nests one Fetch, one BankAccount and a repeated list
 * of Turnover. Each contract keeps its values in private fields behind plain properties. The
 * ProtoMember tag on each property, not its name or its position in the class, decides where the
 * value sits on the wire. Every class implements IExtensible, so fields a class does not declare
 * are kept while reading and written back on the next serialization. The fifteen-field contract at
 * the end reuses Turnover's tags 1 to 13 and adds two more.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// The tags 1 to 6 below are the wire identity of each value. Renumbering or reusing a tag makes
  /// data written earlier decode into the wrong property or land in the extension object, so new
  /// values need new, unused tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BankAccount")]
  public class BankAccount : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the three optional strings below, this field has no initializer, so a new BankAccount
    /// starts with iban null while accountNumber, bankCode and bic start as empty strings.
    /// </summary>
    private string _iban;
    /// <summary>
    /// The empty-string initializer matches DefaultValue("") on the property. protobuf-net skips
    /// writing a non-required member whose value equals its DefaultValue, and on reading an absent
    /// field this initializer stays in place, so an empty accountNumber round-trips as "" rather
    /// than null.
    /// </summary>
    private string _accountNumber = "";
    private string _bankCode = "";
    private string _bic = "";
    private bool _test;
    private int _bankingServiceProvider;
    /// <summary>
    /// Unknown-field store that protobuf-net fills when a stream contains tags this class does not
    /// declare; it is created lazily through GetExtensionObject and stays null while no such fields
    /// are seen.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// IsRequired = true makes protobuf-net write the member even when it holds the type's default,
    /// so test (false) and bankingServiceProvider (0) are present in every serialized account.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string iban
    {
      get { return _iban; }
      set { _iban = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accountNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountNumber
    {
      get { return _accountNumber; }
      set { _accountNumber = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bankCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bankCode
    {
      get { return _bankCode; }
      set { _bankCode = value; }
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
    /// <summary>
    /// TwosComplement gives the plain varint int32 encoding: small non-negative values take one or
    /// two bytes, while any negative value is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bankingServiceProvider", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bankingServiceProvider
    {
      get { return _bankingServiceProvider; }
      set { _bankingServiceProvider = value; }
    }
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls to reach extensionObject;
    /// Extensible.GetExtensionObject creates the store only when createIfMissing is true, so it
    /// returns null for an object that never saw unknown fields when asked not to create one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Fetch starts with three optional strings that default to "" (tags 1 to 3), followed by seven
    /// required members. The required source and organizationId strings have no initializer and
    /// start as null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Fetch")]
  public class Fetch : global::ProtoBuf.IExtensible
  {
    private string _referenceId = "";
    private string _fromDateUtc = "";
    private string _toDateUtc = "";
    private string _source;
    private string _organizationId;
    private int _fetchNumber;
    private double _endBalance;
    /// <summary>
    /// Nothing in endBalance's own encoding tells a set 0.0 from one never assigned, because the
    /// required double is always written. hasEndBalance is a separate value and its setter is
    /// independent, so assigning endBalance does not change it. The same holds for startBalance and
    /// hasStartBalance.
    /// </summary>
    private bool _hasEndBalance;
    private double _startBalance;
    private bool _hasStartBalance;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"referenceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string referenceId
    {
      get { return _referenceId; }
      set { _referenceId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fromDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string fromDateUtc
    {
      get { return _fromDateUtc; }
      set { _fromDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"toDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string toDateUtc
    {
      get { return _toDateUtc; }
      set { _toDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source
    {
      get { return _source; }
      set { _source = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"organizationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string organizationId
    {
      get { return _organizationId; }
      set { _organizationId = value; }
    }
    /// <summary>
    /// fetchNumber uses TwosComplement like the integer in BankAccount, and its setter does not
    /// validate, so zero and negative numbers are stored and written as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"fetchNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fetchNumber
    {
      get { return _fetchNumber; }
      set { _fetchNumber = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"endBalance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double endBalance
    {
      get { return _endBalance; }
      set { _endBalance = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hasEndBalance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasEndBalance
    {
      get { return _hasEndBalance; }
      set { _hasEndBalance = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"startBalance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double startBalance
    {
      get { return _startBalance; }
      set { _startBalance = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasStartBalance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasStartBalance
    {
      get { return _hasStartBalance; }
      set { _hasStartBalance = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Turnover declares all thirteen members as required and gives none of its strings an
    /// initializer, so a freshly created Turnover has every string null, amount and balance 0.0 and
    /// hasBalance false until they are set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Turnover")]
  public class Turnover : global::ProtoBuf.IExtensible
  {
    private string _referenceId;
    private int _orderNumber;
    private string _name;
    private string _purpose;
    private string _bookingDateUtc;
    private string _valueDateUtc;
    private double _amount;
    private string _currency;
    private double _balance;
    /// <summary>
    /// As in Fetch, this flag is set independently of _balance: assigning balance leaves hasBalance
    /// unchanged.
    /// </summary>
    private bool _hasBalance;
    private string _transactionCode;
    private string _transactionCodeText;
    private string _otherPartyAccount;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string referenceId
    {
      get { return _referenceId; }
      set { _referenceId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int orderNumber
    {
      get { return _orderNumber; }
      set { _orderNumber = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bookingDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bookingDateUtc
    {
      get { return _bookingDateUtc; }
      set { _bookingDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"valueDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string valueDateUtc
    {
      get { return _valueDateUtc; }
      set { _valueDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double balance
    {
      get { return _balance; }
      set { _balance = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasBalance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasBalance
    {
      get { return _hasBalance; }
      set { _hasBalance = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"transactionCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionCode
    {
      get { return _transactionCode; }
      set { _transactionCode = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"transactionCodeText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionCodeText
    {
      get { return _transactionCodeText; }
      set { _transactionCodeText = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"otherPartyAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string otherPartyAccount
    {
      get { return _otherPartyAccount; }
      set { _otherPartyAccount = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// BankTurnovers nests the other contracts as sub-messages: fetch at tag 1, bankaccount at tag
    /// 2, and each Turnover as one repeated tag-3 entry. A message with five turnovers therefore
    /// carries five tag-3 fields in list order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BankTurnovers")]
  public class BankTurnovers : global::ProtoBuf.IExtensible
  {
    private Fetch _fetch;
    private BankAccount _bankaccount;
    /// <summary>
    /// The list is created once and the field is readonly, so turnover never returns null.
    /// protobuf-net fills it by adding to this existing instance, and deserializing into an object
    /// that already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Turnover> _turnover = new global::System.Collections.Generic.List<Turnover>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fetch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Fetch fetch
    {
      get { return _fetch; }
      set { _fetch = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bankaccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BankAccount bankaccount
    {
      get { return _bankaccount; }
      set { _bankaccount = value; }
    }
    /// <summary>
    /// There is no IsRequired flag here. An empty list writes nothing for tag 3, and reading a
    /// message without tag-3 fields leaves the list empty rather than null. With no setter, callers
    /// change the contents only through the returned list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"turnover", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Turnover> turnover
    {
      get { return _turnover; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Mirrors Turnover member for member, with the same names, types and tags 1 to 13, and adds
    /// amountFee at tag 14 and amountNet at tag 15. Because the first thirteen tags agree, bytes
    /// written from this class and read as Turnover fill all thirteen Turnover properties and leave
    /// tags 14 and 15 in Turnover's extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PayPalTurnover")]
  public class PayPalTurnover : global::ProtoBuf.IExtensible
  {
    private string _referenceId;
    private int _orderNumber;
    private string _name;
    private string _purpose;
    private string _bookingDateUtc;
    private string _valueDateUtc;
    private double _amount;
    private string _currency;
    private double _balance;
    private bool _hasBalance;
    private string _transactionCode;
    private string _transactionCodeText;
    private string _otherPartyAccount;
    private double _amountFee;
    private double _amountNet;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string referenceId
    {
      get { return _referenceId; }
      set { _referenceId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int orderNumber
    {
      get { return _orderNumber; }
      set { _orderNumber = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bookingDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bookingDateUtc
    {
      get { return _bookingDateUtc; }
      set { _bookingDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"valueDateUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string valueDateUtc
    {
      get { return _valueDateUtc; }
      set { _valueDateUtc = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double balance
    {
      get { return _balance; }
      set { _balance = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasBalance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasBalance
    {
      get { return _hasBalance; }
      set { _hasBalance = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"transactionCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionCode
    {
      get { return _transactionCode; }
      set { _transactionCode = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"transactionCodeText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionCodeText
    {
      get { return _transactionCodeText; }
      set { _transactionCodeText = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"otherPartyAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string otherPartyAccount
    {
      get { return _otherPartyAccount; }
      set { _otherPartyAccount = value; }
    }
    /// <summary>
    /// Both extra amounts are required like the rest and are stored exactly as assigned. The class
    /// does not compute either from amount, so keeping amount, amountFee and amountNet consistent
    /// is up to whoever fills the object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"amountFee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double amountFee
    {
      get { return _amountFee; }
      set { _amountFee = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"amountNet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double amountNet
    {
      get { return _amountNet; }
      set { _amountNet = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
