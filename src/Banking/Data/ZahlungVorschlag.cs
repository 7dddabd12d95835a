/*
 * Protobuf-net message for a proposed payment. It has a required referenzId, sender account fields
 * under tags 10 to 13, recipient fields under 20 to 24, then purpose, amount and test flag under
 * 30 to 32. The eight account identifiers are optional and default to "", so any subset of them
 * can be filled, and the empty ones are left off the wire. Nothing here checks that any of them is
 * set.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
  /// <summary>
  /// -- Vorschlag für die Hinterlegung von Zahlungen beim Bankkonto
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZahlungVorschlag")]
  public class ZahlungVorschlag : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The tag numbering leaves gaps between groups. A new member fits into a gap, but reusing or
    /// changing an existing tag makes stored data read into the wrong member.
    /// </summary>
    private string _referenzId;
    /// <summary>
    /// The eight account fields start as "" to match their DefaultValue, so an absent field reads
    /// back as "" rather than null.
    /// </summary>
    private string _absenderIban = "";
    private string _absenderKonto = "";
    private string _absenderBlz = "";
    private string _absenderBic = "";
    private string _empfaengerIban = "";
    private string _empfaengerKonto = "";
    private string _empfaengerBlz = "";
    private string _empfaengerBic = "";
    /// <summary>
    /// empfaengerName and verwendungszweck are required yet start null, so a fresh instance has no
    /// value for them until they are assigned.
    /// </summary>
    private string _empfaengerName;
    private string _verwendungszweck;
    /// <summary>
    /// betrag is a double, so cent amounts are held as the nearest binary value: 0.1 + 0.2 gives
    /// 0.30000000000000004, and exact cent comparisons need rounding first.
    /// </summary>
    private double _betrag;
    /// <summary>
    /// test is required, so false is written explicitly instead of being omitted.
    /// </summary>
    private bool _test;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenzId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string referenzId
    {
      get { return _referenzId; }
      set { _referenzId = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"absenderIban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string absenderIban
    {
      get { return _absenderIban; }
      set { _absenderIban = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"absenderKonto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string absenderKonto
    {
      get { return _absenderKonto; }
      set { _absenderKonto = value; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"absenderBlz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string absenderBlz
    {
      get { return _absenderBlz; }
      set { _absenderBlz = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"absenderBic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string absenderBic
    {
      get { return _absenderBic; }
      set { _absenderBic = value; }
    }

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"empfaengerIban", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string empfaengerIban
    {
      get { return _empfaengerIban; }
      set { _empfaengerIban = value; }
    }

    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"empfaengerKonto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string empfaengerKonto
    {
      get { return _empfaengerKonto; }
      set { _empfaengerKonto = value; }
    }

    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"empfaengerBlz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string empfaengerBlz
    {
      get { return _empfaengerBlz; }
      set { _empfaengerBlz = value; }
    }

    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"empfaengerBic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string empfaengerBic
    {
      get { return _empfaengerBic; }
      set { _empfaengerBic = value; }
    }

    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"empfaengerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string empfaengerName
    {
      get { return _empfaengerName; }
      set { _empfaengerName = value; }
    }

    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"verwendungszweck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string verwendungszweck
    {
      get { return _verwendungszweck; }
      set { _verwendungszweck = value; }
    }

    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"betrag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double betrag
    {
      get { return _betrag; }
      set { _betrag = value; }
    }

    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"test", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool test
    {
      get { return _test; }
      set { _test = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member: fields with unknown tags read into this message are kept here,
    /// and the holder is created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
