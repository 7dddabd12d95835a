/*
 * Protobuf-net message that bundles one fetch of account turnovers. It holds a BankkontoAbruf
 * header (tag 1), the Bankkonto it concerns (tag 2) and a repeated list of BankkontoUmsatz entries
 * (tag 3); both nested types are declared inside this class. Dates travel as strings, and amounts
 * and balances as double, with bool flags marking whether a balance is present. Each class keeps
 * unknown wire fields in its own extension object.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// benutzt für aufbewahrung der banking-umsätze für die archivierung und im tmp-verzeichnis des banking-dienstes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Bankkontoumsaetze")]
  public class Bankkontoumsaetze : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Header and account start null and nothing in this class creates them, so code reading them
    /// on a freshly constructed instance gets null.
    /// </summary>
    private global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkontoumsaetze.BankkontoAbruf _bankkontoAbruf;
    private global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkonto _bankkonto;
    /// <summary>
    /// Created once and never replaced; deserialization adds to it, so reading into an instance
    /// that already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkontoumsaetze.BankkontoUmsatz> _bankkontoUmsaetze = new global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkontoumsaetze.BankkontoUmsatz>();

    public Bankkontoumsaetze() {}

    /// <summary>
    /// Header and account are nested messages, written as length-delimited sub-messages under their
    /// own tags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bankkontoAbruf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkontoumsaetze.BankkontoAbruf bankkontoAbruf
    {
      get { return _bankkontoAbruf; }
      set { _bankkontoAbruf = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bankkonto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkonto bankkonto
    {
      get { return _bankkonto; }
      set { _bankkonto = value; }
    }

    /// <summary>
    /// No IsRequired here: an empty list produces no field, and reading such data leaves the list
    /// empty, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"bankkontoUmsaetze", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data.Bankkontoumsaetze.BankkontoUmsatz> bankkontoUmsaetze
    {
      get { return _bankkontoUmsaetze; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Header of a fetch; its date-named members are strings, so any parsing into DateTime happens
    /// outside this type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BankkontoAbruf")]
    public class BankkontoAbruf : global::ProtoBuf.IExtensible
    {
      private string _referenzId = "";
      /// <summary>
      /// datumVonUtc and datumBisUtc are plain strings with "" defaults; no format is enforced
      /// here, and an unset value serializes to nothing.
      /// </summary>
      private string _datumVonUtc = "";
      private string _datumBisUtc = "";
      private string _herkunft;
      private string _organizationId;
      /// <summary>
      /// lfdAbrufNr uses TwosComplement, the plain varint encoding for int, in which any negative
      /// value takes ten bytes on the wire.
      /// </summary>
      private int _lfdAbrufNr;
      /// <summary>
      /// Each saldo double pairs with a has-flag; since 0.0 is a valid balance, consumers check
      /// hasEndsaldo or hasAnfangssaldo before using the value.
      /// </summary>
      private double _endsaldo;
      private bool _hasEndsaldo;
      private double _anfangssaldo;
      private bool _hasAnfangssaldo;
      /// <summary>
      /// Tag 1 is optional: an empty referenzId is not written, and a reader of data without it
      /// sees "".
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"referenzId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string referenzId
      {
        get { return _referenzId; }
        set { _referenzId = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"datumVonUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string datumVonUtc
      {
        get { return _datumVonUtc; }
        set { _datumVonUtc = value; }
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"datumBisUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string datumBisUtc
      {
        get { return _datumBisUtc; }
        set { _datumBisUtc = value; }
      }

      /// <summary>
      /// herkunft and organizationId are required but start null, unlike the optional members,
      /// which start as "".
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"herkunft", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string herkunft
      {
        get { return _herkunft; }
        set { _herkunft = value; }
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"organizationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string organizationId
      {
        get { return _organizationId; }
        set { _organizationId = value; }
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lfdAbrufNr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lfdAbrufNr
      {
        get { return _lfdAbrufNr; }
        set { _lfdAbrufNr = value; }
      }

      /// <summary>
      /// Required doubles are written even when they are 0.0, so the payload always carries both
      /// balances next to their flags.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"endsaldo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public double endsaldo
      {
        get { return _endsaldo; }
        set { _endsaldo = value; }
      }

      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hasEndsaldo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasEndsaldo
      {
        get { return _hasEndsaldo; }
        set { _hasEndsaldo = value; }
      }

      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"anfangssaldo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public double anfangssaldo
      {
        get { return _anfangssaldo; }
        set { _anfangssaldo = value; }
      }

      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasAnfangssaldo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasAnfangssaldo
      {
        get { return _hasAnfangssaldo; }
        set { _hasAnfangssaldo = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// One booked turnover; all twelve members are required, so protobuf-net writes each value even
    /// when it equals its default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BankkontoUmsatz")]
    public class BankkontoUmsatz : global::ProtoBuf.IExtensible
    {
      private string _referenzId;
      /// <summary>
      /// No ordering is enforced on orderNr; its value and the entry's position in the list are
      /// independent unless callers keep them aligned.
      /// </summary>
      private int _orderNr;
      private string _name;
      private string _verwendungszweck;
      private string _datumBuchungUtc;
      private string _datumWerterstellungUtc;
      /// <summary>
      /// betrag and saldo are double, while the in-memory turnover uses decimal, so converting
      /// between them passes through binary floating point and may not round-trip every decimal
      /// value exactly.
      /// </summary>
      private double _betrag;
      private string _waehrungskuerzel;
      private double _saldo;
      /// <summary>
      /// hasSaldo tells a zero saldo apart from a missing one; saldo itself is written either way.
      /// </summary>
      private bool _hasSaldo;
      /// <summary>
      /// These are the only two members spelled with a capital, and each attribute's Name repeats
      /// that spelling, so renaming the property keeps both the proto name and the tag.
      /// </summary>
      private string _GeschaeftsvorfallcodeSchluessel;
      private string _GeschaeftsvorfallcodeText;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenzId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string referenzId
      {
        get { return _referenzId; }
        set { _referenzId = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderNr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderNr
      {
        get { return _orderNr; }
        set { _orderNr = value; }
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"verwendungszweck", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string verwendungszweck
      {
        get { return _verwendungszweck; }
        set { _verwendungszweck = value; }
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"datumBuchungUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string datumBuchungUtc
      {
        get { return _datumBuchungUtc; }
        set { _datumBuchungUtc = value; }
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"datumWerterstellungUtc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string datumWerterstellungUtc
      {
        get { return _datumWerterstellungUtc; }
        set { _datumWerterstellungUtc = value; }
      }

      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"betrag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public double betrag
      {
        get { return _betrag; }
        set { _betrag = value; }
      }

      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"waehrungskuerzel", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string waehrungskuerzel
      {
        get { return _waehrungskuerzel; }
        set { _waehrungskuerzel = value; }
      }

      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"saldo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public double saldo
      {
        get { return _saldo; }
        set { _saldo = value; }
      }

      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasSaldo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasSaldo
      {
        get { return _hasSaldo; }
        set { _hasSaldo = value; }
      }

      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"GeschaeftsvorfallcodeSchluessel", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string GeschaeftsvorfallcodeSchluessel
      {
        get { return _GeschaeftsvorfallcodeSchluessel; }
        set { _GeschaeftsvorfallcodeSchluessel = value; }
      }

      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"GeschaeftsvorfallcodeText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string GeschaeftsvorfallcodeText
      {
        get { return _GeschaeftsvorfallcodeText; }
        set { _GeschaeftsvorfallcodeText = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Unknown tags read into a BankkontoUmsatz are kept here per entry; the holder is created
      /// only when createIfMissing is true.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }

}
